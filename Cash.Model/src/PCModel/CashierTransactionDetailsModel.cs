/*
 * Carries a cashier's transaction detail list for a time span and inherits the BaseModel status
 * fields; each Detail keeps its amounts and status codes as strings.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    public class CashierTransactionDetailsModel : BaseModel
    {
        /// <summary>
        /// Defaults to null rather than an empty list, so check it before iterating.
        /// </summary>
        public List<Detail> datalist { get; set; }

        public string login_start_time { get; set; }

        public string end_time { get; set; }
    }

    public class Detail
    {
        public string pay_type { get; set; }

        public string pay_type_msg { get; set; }

        public string out_trade_no { get; set; }

        public string balance { get; set; }

        public string pay_status_code { get; set; }

        public string pay_status_msg { get; set; }

        public string settle_time { get; set; }

        public string total_fee { get; set; }
    }
}
