
namespace Cash.Model.PayModel
{
    /// <summary>
    /// Payment or refund query result. trade_state ranges from 0 to 11, as listed in its summary.
    /// </summary>
    public class PayQueryModel : BaseModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string id { get; set; }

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
        /// 终端id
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
        /// 订单总金额
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 退款总金额
        /// </summary>
        public string refund_fee { get; set; }

        /// <summary>
        /// 交易完成时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 商户交易单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 渠道单号（渠道全局唯一流水号，订单查询接口支持传入此单号）
        /// </summary>
        public string channel_order_no { get; set; }

        /// <summary>
        /// 支付渠道交易号 (微信或支付宝生成的交易流水号)
        /// </summary>
        public string channel_trade_no { get; set; }

        /// <summary>
        /// 交易状态（0.初始,1.提交,2.支付成功,3.支付失败,4.退款成功,5.退款失败,6.部分退款,7.关闭,8.取消支付,9.撤消支付,10.预下单成功,11.撤销预下单）
        /// </summary>
        public string trade_state { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 储值会员余额显示
        /// </summary>
        public string attach { get; set; }

        /// <summary>
        /// 代金券抵扣金额
        /// </summary>
        public string receipt_fee { get; set; }

        /// <summary>
        /// 支付流水
        /// </summary>
        public string pay_trace { get; set; }

        /// <summary>
        /// 请求终端应答时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 支付状态码
        /// </summary>
        public string pay_status_code { get; set; }

        /// <summary>
        /// 支付状态消息
        /// </summary>
        public string pay_status_msg { get; set; }

        /// <summary>
        /// 商户退款单号（请求终端传值，商户侧必须唯一有序递增，可用纯数字字符流水 或者 时间字符串 ）
        /// </summary>
        public string out_refund_no { get; set; }

        /// <summary>
        /// 渠道方订单号
        /// </summary>
        public string orig_trade_no { get; set; }

        /// <summary>
        /// 优惠券集合
        /// </summary>
        public string coupon_list { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public string order_amount { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public string final_amount { get; set; }

        /// <summary>
        /// 结算流水
        /// </summary>
        public string final_no { get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string trade_no { get; set; }





    }
}
