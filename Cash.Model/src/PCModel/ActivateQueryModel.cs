namespace Cash.Model.PCModel
{
    /// <summary>
    /// Reply to an activation query identifying the merchant, store and terminal.
    /// </summary>
    public class ActivateQueryModel : BaseModel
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
        /// 商户负责人
        /// </summary>
        public string merchant_person { get; set; }

        /// <summary>
        /// 商户负责人手机号
        /// </summary>
        public string merchant_phone { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        public string terminal_no { get; set; }
        /// <summary>
        /// 是否为定制端
        /// 1.是
        /// 2.否
        /// </summary>
        public string is_oem { get; set; }
    }
}
