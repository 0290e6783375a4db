using Cash.Model;

namespace Cash.Core.Pay
{
    /// <summary>
    /// 预授权操作（冻结、完成、撤销）的应答
    /// </summary>
    public class PreQuery : BaseModel
    {
        public string out_trade_no { get; set; }
        public string channel_trade_no { get; set; }
        public string out_refund_no { get; set; }
        public string merchant_no { get; set; }
        public string merchant_name { get; set; }
        public string terminal_id { get; set; }
        public string terminal_time { get; set; }
        public string terminal_trace { get; set; }
        public string end_time { get; set; }
        public string pay_type { get; set; }
        public string pay_status_code { get; set; }
        public string order_type { get; set; }
        public string order_amt { get; set; }
        public string finish_amt { get; set; }
        public string total_fee { get; set; }
        public string receipt_fee { get; set; }
        public string refund_fee { get; set; }
        public string attach { get; set; }
    }
}
