using System;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// 退款信息
    /// </summary>
    public class RefundInfoModel
    {
        /// <summary>
        /// 退款金额
        /// </summary>
        public string refund_fee { get; set; }

        /// <summary>
        /// 退款单号
        /// </summary>
        public string refund_trade_no { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_id { get; set; }

        /// <summary>
        /// 刷脸终端号
        /// </summary>
        public string faceterminal_id { get; set; }

        /// <summary>
        /// 扫码退款终端号
        /// </summary>
        public string queryterminal_id { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 退款类型
        /// </summary>
        public Enum.PayStyle PayStyle { get; set; }

        /// <summary>
        /// Phones linked to the refund. The property has the same name as the PhoneInfo type, but
        /// it holds the query reply, not a single entry.
        /// </summary>
        public QueryPhoneInfoModel PhoneInfo { get; set; }
    }
}
