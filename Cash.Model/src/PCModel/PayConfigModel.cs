namespace Cash.Model.PCModel
{
    /// <summary>
    /// 收款配置信息
    /// </summary>
    public class PayConfigModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 收款消息语音
        /// </summary>
        public bool voice_status { get; set; }

        /// <summary>
        /// 语音秒数
        /// </summary>
        public string voice_size { get; set; }

        /// <summary>
        /// 大码开关
        /// </summary>
        public bool big_pay { get; set; }

        /// <summary>
        /// 大码金额
        /// </summary>
        public string big_pay_fee { get; set; }

        /// <summary>
        /// 收款小票
        /// </summary>
        public bool receivable_printer { get; set; }

        /// <summary>
        /// 付款退回小票
        /// </summary>
        public bool refund_printer { get; set; }

        /// <summary>
        /// 预授权开单打印
        /// </summary>
        public bool pre_print { get; set; }

        /// <summary>
        /// 收款页面自动关闭
        /// </summary>
        public bool pay_close_success { get; set; }

        /// <summary>
        /// 工具输出付款码
        /// </summary>
        public bool output_paycode { get; set; }

        /// <summary>
        /// 扫码页关闭倒计时
        /// </summary>
        public string scan_code_time { get; set; }

        /// <summary>
        /// 支付成功关闭倒计时
        /// </summary>
        public string pay_success_time { get; set; }

        /// <summary>
        /// 无金额键盘切换快付
        /// </summary>
        public bool nomoney_open_simple { get; set; }

        /// <summary>
        /// 金额取整配置
        /// </summary>
        public string round_set { get; set; }
    }
}
