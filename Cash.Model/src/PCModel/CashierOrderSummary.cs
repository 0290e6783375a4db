/*
 * Holds a member transaction summary response and the record shapes for recharge and balance
 * totals; the response type inherits the BaseModel status fields, and every count and amount is
 * kept as a string.
 */
namespace Cash.Model.PCModel
{
    public class MemberTransactionSummaryModel : BaseModel
    {
        /// <summary>
        /// A plain string rather than a list of MemberSummaryRecharge, so any records inside it
        /// have to be parsed separately.
        /// </summary>
        public string recharge_data_list { get; set; }
        public string balance_data { get; set; }
        public string login_start_time { get; set; }
        public string end_time { get; set; }
    }

    public class MemberSummaryRecharge
    {
        public string pay_type { get; set; }
        public string pay_type_msg { get; set; }
        public string total_pay_num { get; set; }
        public string total_pay_fee { get; set; }
        public string total_refund_num { get; set; }
        public string total_refund_fee { get; set; }
        public string settle_time { get; set; }
    }

    public class MemberSummaryBalance
    {
        public string total_balance_num { get; set; }
        public string total_balance_fee { get; set; }
        public string total_balance_pay_num { get; set; }
        public string total_balance_pay_fee { get; set; }
        public string total_balance_refund_num { get; set; }
        public string total_balance_refund_fee { get; set; }
    }
}
