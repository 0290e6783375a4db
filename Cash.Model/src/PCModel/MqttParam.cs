namespace Cash.Model.PCModel
{
    /// <summary>
    /// Payload of a pushed message. msg_type decides which of the other fields are meaningful.
    /// </summary>
    public class MqttParam
    {
        /// <summary>
        /// 消息类型
        /// 1.新订单
        /// 2.退款消息
        /// 99.测试语音播报
        /// </summary>
        public string msg_type { get; set; }

        /// <summary>
        /// 消息文案
        /// </summary>
        public string msg_content { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// success：成功
        /// failed：失败
        /// </summary>
        public string result_code { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 交易类型
        /// 微信：[U,J,z]
        /// 支付宝：[E,K,y]
        /// 银联：[X]
        /// 银联二维码：[V]
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 终端交易流水号
        /// </summary>
        public string terminal_trace { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string trade_time { get; set; }

        /// <summary>
        /// 附加数据
        /// </summary>
        public string attach { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_no { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string store_id { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 交易类型
        /// 01 消费
        /// 07 退货
        /// </summary>
        public int consume_type { get; set; }
    }
}
