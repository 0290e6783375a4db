namespace Cash.Model.PCModel
{
    /// <summary>
    /// Merchant-level switches. They are strings, not bools, so callers compare against the
    /// server's text values.
    /// </summary>
    public class MerchantInfoConfigModel
    {
        /// <summary>
        /// 打印模板
        /// </summary>
        public string ticket_style { get; set; }

        /// <summary>
        /// 自动重启
        /// </summary>
        public string restart { get; set; }

        /// <summary>
        /// 自动清台开关
        /// </summary>
        public string auto_clear_platform { get; set; }
    }
}
