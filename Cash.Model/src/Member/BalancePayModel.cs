
namespace Cash.Model.Member
{
    ///<summary> 储值会员支付请求 对象 </summary>
    public class BalancePayRequest
    {
        /// <summary>
        /// 支付方式（ALIPAY_BAR 支付宝 WX_BAR 微信）（必传项）
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 机具流水
        /// </summary>
        public string pay_trace { get; set; }

        /// <summary>
        /// 请求支付时间（终端）
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 会员卡号（必传项）
        /// </summary>
        public string member_no { get; set; }

        /// <summary>
        /// 请求支付金额（必传，但需要通过优惠查询接口（储值会员）--终端实扣）
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 指定要消耗的活动编号 用作筛选相关优惠 查询接口（终端添加参数）
        /// </summary>
        public string activity_no { get; set; }

        /// <summary>
        /// 储值流水号
        /// </summary>
        public string serial_number { get; set; }

        /// <summary>
        /// 卡券号
        /// </summary>
        public string coupon_no { get; set; }

        /// <summary>
        /// 使用积分
        /// </summary>
        public string score { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string order_body { get; set; }
    }

    ///<summary> 储值会员支付结果 对象 </summary>
    public class BalancePayResponse : BaseModel
    {
        /// <summary>
        /// 支付方式（ALIPAY_BAR 支付宝 WX_BAR 微信）（必传项）
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 商户名称（请求终端传值，在查询商户信息时返回可直接回传）
        /// </summary>
        public string merchant_name { get; set; }

        /// <summary>
        /// 商户号（请求终端传值，在查询商户信息时返回可直接回传）
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 终端ID（请求终端传值，在查询商户信息时返回可直接回传）
        /// </summary>
        public string terminal_id { get; set; }

        /// <summary>
        /// 机具流水
        /// </summary>
        public string terminal_trace { get; set; }

        /// <summary>
        /// 终端时间
        /// </summary>
        public string terminal_time { get; set; }

        /// <summary>
        /// （必传项）交易金额（请求终端传值，积分为单位）单位：分
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 代金券抵扣金额
        /// </summary>
        public string receipt_fee { get; set; }

        /// <summary>
        /// 交易流水
        /// </summary>
        public string trade_no { get; set; }
    }

    ///<summary> 储值会员支付优惠信息 对象 </summary>
    public class DisCountInfo
    {
        /// <summary> 优惠金额 </summary>
        public int DisCountFee { get; set; }
        /// <summary> 使用积分 </summary>
        public int ScoreFee { get; set; }
    }


    /// <summary>
    /// The code and data are kept as raw strings.
    /// </summary>
    public class MemberRefundSendCodeResultModel : BaseModel
    {
        public string message { get; set; }
        public string code { get; set; }
        public string data { get; set; }
    }

    /// <summary>
    /// Member refund result, with refund_fee as a string.
    /// </summary>
    public class MemberRefundResultModel : BaseModel
    {
        public string merchant_no { get; set; }
        public string terminal_id { get; set; }
        public string refund_trade_no { get; set; }
        public string refund_fee { get; set; }
    }
}
