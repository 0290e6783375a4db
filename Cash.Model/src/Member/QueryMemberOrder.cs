using System;
using System.Text;using Cash.Model.Enum;

namespace Cash.Model.Member
{
    /// <summary>
    /// Order returned by a member order query; total_fee is in fen and held as text.
    /// </summary>
    public class QueryMemberOrder : BaseModel
    {
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 商户名称
        /// </summary>
        public string merchant_name { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_id { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string terminal_trace { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string terminal_time { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string trade_no { get; set; }
        /// <summary>
        /// 金额 分
        /// </summary>
        public string total_fee { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string trade_type { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        public string trade_state { get; set; }
        /// <summary>
        /// receipt_fee sits apart from total_fee; treat it as a distinct amount and do not assume
        /// the two are equal.
        /// </summary>
        public string user_id { get; set; }
        public string receipt_fee { get; set; }
    }
}
