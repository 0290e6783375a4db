using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// Detail response for a single order. Each list may be null when the response omits it, so
    /// check before iterating.
    /// </summary>
    public class SingleOrderInfoModel : BaseModel
    {
        public FlowingWaterDetail singel_detail { get; set; }

        public List<RefundDetail> refund_list { get; set; }

        public List<DiscountDetail> discount_list { get; set; }

        public List<Invoice> invoice_list { get; set; }
    }

    /// <summary>
    /// Full order record. All amounts and times are strings, so callers must parse them before
    /// doing arithmetic.
    /// </summary>
    public class FlowingWaterDetail
    {
        public string operator_id { get; set; }

        public string channel_trade_no { get; set; }

        public string merchant_no { get; set; }

        public string merchant_name { get; set; }

        public string store_name { get; set; }

        public string terminal_no { get; set; }

        /// <summary>
        /// The spelling is kept exactly, because it must match the serialized key.
        /// </summary>
        public string payname { get; set; }

        public string operator_name { get; set; }

        public string pay_type { get; set; }

        public string pay_type_msg { get; set; }

        public string pay_mode { get; set; }

        public string pay_status_code { get; set; }

        public string pay_status_msg { get; set; }

        public string order_body { get; set; }

        public string refund_time { get; set; }

        public string settle_time { get; set; }

        public string end_time { get; set; }

        public string terminal_time { get; set; }

        public string terminal_trace { get; set; }

        public string out_trade_no { get; set; }

        public string out_refund_no { get; set; }

        public string total_fee { get; set; }

        public string order_amount { get; set; }

        public string final_amount { get; set; }

        public string final_no { get; set; }

        public string trade_no { get; set; }

        /// <summary>
        /// Refund amount. Compare it with un_refund_fee before starting a further refund.
        /// </summary>
        public string refund_fee { get; set; }

        public string poundage { get; set; }

        public string balance { get; set; }

        public string terminal_type { get; set; }

        public string is_binding_printer { get; set; }

        public string attach { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
		public string consumption_money { get; set; }

        /// <summary>
        /// 等值金额
        /// </summary>
        public string equate_money { get; set; }

        /// <summary>
        /// 用券金额
        /// </summary>
        public string electric_coupon_money { get; set; }

        /// <summary>
        /// 代金券金额
        /// </summary>
        public string cash_coupon_money { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string total_save_money { get; set; }

        /// <summary>
        /// 实际消费金额
        /// </summary>
        public string actual_consumption_money { get; set; }

        /// <summary>
        /// 银行卡开户行编码
        /// </summary>
        public string bank_code { get; set; }

        /// <summary>
        /// 银行卡卡号
        /// </summary>
        public string bank_card { get; set; }

        /// <summary>
        /// 贷款分期期数
        /// </summary>
        public string period { get; set; }

        /// <summary>
        /// 参与优惠
        /// </summary>
        public string benifit_status { get; set; }

        /// <summary>
        /// 商家实际支付金额
        /// </summary>
        public string pay_amount { get; set; }

        /// <summary>
        /// 交易手续费
        /// </summary>
        public string business_fee { get; set; }

        /// <summary>
        /// 运营服务费
        /// </summary>
        public string consumer_fee { get; set; }

        /// <summary>
        /// 退款状态消息
        /// </summary>
        public string refund_status_msg { get; set; }

        /// <summary>
        /// 剩余可退金额
        /// </summary>
        public string un_refund_fee { get; set; }
	
		/// <summary>
		/// 订单类型
		/// </summary>
		public string order_type { get; set; }

        /// <summary>
        /// 发票代码
        /// </summary>
        public string invoice_code { get; set; }
    }

    /// <summary>
    /// One refund made against an order, as listed in refund_list.
    /// </summary>
    public class RefundDetail
    {
        /// <summary>
        /// 退款时间
        /// </summary>
        public string refund_time { get; set; }

        /// <summary>
        /// 退款单号
        /// </summary>
        public string refund_no { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 支付方式信息
        /// </summary>
        public string pay_type_msg { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public string refund_fee { get; set; }

        /// <summary>
        /// 支付状态码
        /// </summary>
        public string pay_status_code { get; set; }

        /// <summary>
        /// 支付状态消息
        /// </summary>
        public string pay_status_msg { get; set; }
    }

    /// <summary>
    /// One discount applied to an order, as listed in discount_list.
    /// </summary>
    public class DiscountDetail
    {
        /// <summary>
        /// 优惠类型
        /// </summary>
        public string discount_type { get; set; }
        /// <summary>
        /// 优惠类型信息
        /// </summary>
        public string discount_type_msg { get; set; }
        /// <summary>
        /// 优惠方式
        /// </summary>
        public string discount_value { get; set; }

        /// <summary>
        /// 优惠活动名称
        /// </summary>
        public string discount_name { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discount_fund { get; set; }
    }

    /// <summary>
    /// 发票信息
    /// </summary>
    public class Invoice
    {
        /// <summary>
        /// 发票代码
        /// </summary>
        public string invoice_code { get; set; }
        /// <summary>
        /// 发票数量
        /// </summary>
        public string invoice_num { get; set; }
        /// <summary>
        /// 红票流水号
        /// </summary>
        public string blue_invoice_serino { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        public string invoice_type { get; set; }
    }


    /// <summary>
    /// 预下单详情
    /// </summary>
    public class SinglePreQueryModel : BaseModel
    {
        /// <summary>
        /// 详情对象
        /// </summary>
        public DetailsPreStream Singel_detail { get; set; }

        /// <summary>
        /// 预撤销详情集合
        /// </summary>
        public List<PreCancelInfo> Cancel_list { get; set; }

        /// <summary>
        /// 发票信息列表
        /// </summary>
        public List<Invoice> Invoice_list { get; set; }

    }

    /// <summary>
    /// 预下单详情对象
    /// </summary>
    public class DetailsPreStream
    {
        /// <summary>
        /// 渠道单号
        /// </summary>
        public string channel_trade_no { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        public string merchant_name { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_no { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string operator_name { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 支付方式信息
        /// </summary>
        public string pay_type_msg { get; set; }

        /// <summary>
        /// 交易模式
        /// </summary>
        public string pay_mode { get; set; }

        /// <summary>
        /// 支付状态码
        /// </summary>
        public string pay_status_code { get; set; }

        /// <summary>
        /// 支付状态消息
        /// </summary>
        public string pay_status_msg { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string order_body { get; set; }

        /// <summary>
        /// 终端时间
        /// </summary>
        public string terminal_time { get; set; }

        /// <summary>
        /// 清算日期
        /// </summary>
        public string settle_time { get; set; }

        /// <summary>
        /// 机具流水
        /// </summary>
        public string terminal_trace { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string final_no { get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string trade_no { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public string order_amount { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public string final_amount { get; set; }

        /// <summary>
        /// 货币类型
        /// </summary>
        public string balance { get; set; }

        /// <summary>
        /// 手续费
        /// </summary>
        public string poundage { get; set; }

        /// <summary>
        /// 终端类型
        /// </summary>
        public string terminal_type { get; set; }

        /// <summary>
        /// 附加数据
        /// </summary>
        public string attach { get; set; }

        /// <summary>
        /// 剩余可退金额
        /// </summary>
        public string un_refund_fee { get; set; }

        /// <summary>
        /// 交易完成时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        ///是否支持部分退款(0.不支持1.支持)
        /// </summary>
        public string is_refund_partial { get; set; }

    }

    /// <summary>
    /// 预下单详情对象
    /// </summary>
    public class PreCancelInfo
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        public string merchant_name { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }
        /// <summary>
        /// 退款时间
        /// </summary>
        public string refund_time { get; set; }

        /// <summary>
        /// 退款单号
        /// </summary>
        public string refund_no { get; set; }

        /// <summary>
        /// 机具流水
        /// </summary>
        public string terminal_trace { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 支付方式信息
        /// </summary>
        public string pay_type_msg { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public string refund_fee { get; set; }

        /// <summary>
        /// 支付状态码
        /// </summary>
        public string pay_status_code { get; set; }

        /// <summary>
        /// 支付状态消息
        /// </summary>
        public string pay_status_msg { get; set; }
    }

}
