/*
 * Carries success and refund totals per payment type for a time span and inherits the BaseModel
 * status fields; counts and fees are strings.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    public class CashierTransactionSummaryModel : BaseModel
    {
        /// <summary>
        /// Defaults to null, not empty, so check it before iterating.
        /// </summary>
        public List<SummaryRecord> datalist { get; set; }

        public string login_start_time { get; set; }

        public string end_time { get; set; }
    }

    public class SummaryRecord
    {

        public string pay_type { get; set; }

        public string pay_type_msg { get; set; }

        public string total_success_num { get; set; }

        public string total_success_fee { get; set; }

        public string total_refund_num { get; set; }

        public string total_refund_fee { get; set; }
    }
}
