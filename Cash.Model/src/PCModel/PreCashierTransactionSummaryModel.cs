/*
 * Carries preauthorization totals per payment type for a time span and inherits the BaseModel
 * status fields; each record pairs a count with a fee for preauth, cancel, finish and refund, all
 * as strings.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    public class PreCashierTransactionSummaryModel : BaseModel
    {
        /// <summary>
        /// Defaults to null, so check it before iterating.
        /// </summary>
        public List<PreSummaryRecord> datalist { get; set; }

        public string login_start_time { get; set; }

        public string end_time { get; set; }
    }

    public class PreSummaryRecord
    {

        public string pay_type { get; set; }

        public string pay_type_msg { get; set; }

        public string total_preauth_num { get; set; }

        public string total_preauth_fee { get; set; }

        public string total_cancel_num { get; set; }

        public string total_cancel_fee { get; set; }

        public string total_finish_num { get; set; }

        public string total_finish_fee { get; set; }

        public string total_refund_num { get; set; }

        public string total_refund_fee { get; set; }
    }
}
