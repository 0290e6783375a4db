
namespace Cash.Model.PCModel
{
    /// <summary>
    /// Merchant and terminal context returned at sign-in. access_token travels with it, so it
    /// should not be logged or persisted carelessly.
    /// </summary>
    public class MerchantInfoModel : BaseModel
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
        /// 联系人
        /// </summary>
        public string merchant_person { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string merchant_phone { get; set; }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string login_phone { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string storeid { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 终端账户
        /// </summary>
        public string terminal_no { get; set; }

        /// <summary>
        /// token
        /// </summary>
        public string access_token { get; set; }


        /// <summary>
        /// 是否OEM 1：是 0：否
        /// </summary>
        public string is_oem { get; set; }


        /// <summary>
        /// oem
        /// </summary>
        public oem_info oem_info { get; set; }
    }

    /// <summary>
    /// Branding data, read when is_oem is "1". The lowercase class name must stay as it is because
    /// it is also the property name.
    /// </summary>
    public class oem_info
    {
        /// <summary>
        /// 首页logo url
        /// </summary>
        public string index_logo_url { get; set; }

        /// <summary>
        /// 桌面logo url
        /// </summary>
        public string desk_logo_url { get; set; }

        /// <summary>
        /// 悬浮窗logo url
        /// </summary>
        public string suspension_logo_url { get; set; }

        /// <summary>
        /// 弹窗底部注解
        /// </summary>
        public string copyright { get; set; }

        /// <summary>
        /// 客服电话
        /// </summary>
        public string customerservicephone { get; set; }

        /// <summary>
        /// 语音播报url
        /// </summary>
        public string audio_file_url { get; set; }

        /// <summary>
        /// 收银机左侧页面广告语（可支持换行 \n）
        /// </summary>
        public string slogan { get; set; }

    }
}
