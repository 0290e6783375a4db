
namespace Cash.Model.PCModel
{
    /// <summary>
    /// Terminal feature switches. The bool fields deserialize to false when a key is missing, which
    /// turns that feature off.
    /// </summary>
    public class OtherConfigModel : BaseModel
    {
        /// <summary>
        /// Row key for this stored configuration.
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 启动后下单（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_boot_order { get; set; }

        /// <summary>
        /// 悬浮窗（ true 启用 false 禁用 ）
        /// </summary>
        public bool float_window { get; set; }

        /// <summary>
        /// 显示上次下单（ true 启用 false 禁用 ）
        /// </summary>
        public bool show_last { get; set; }

        /// <summary>
        /// 结果显示窗（ true 启用 false 禁用 ）
        /// </summary>
        public bool msg_window { get; set; }

        /// <summary>
        /// 显示时间
        /// </summary>
        public int msg_show_time { get; set; }

        /// <summary>
        /// 交接班（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_work_sett { get; set; }

        /// <summary>
        /// 是否开启预下单（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_pre { get; set; }

        /// <summary>
        /// 是否开启花呗分期（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_huabei { get; set; }

        /// <summary>
        /// 是否开启订单详情（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_detail { get; set; }

        /// <summary>
        /// 是否开户会员（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_member { get; set; }

        /// <summary>
        /// 是否开启会员付款码（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_member_code { get; set; }

        /// <summary>
        /// 是否开启扫码退款（ true 启用 false 禁用 ）
        /// </summary>
        public bool is_scancode_refund { get; set; }

        /// <summary>
        /// 是否开启自动销账（ true 启用 false 禁用 ）
        /// </summary>
        public bool automatic_write_off { get; set; }

        /// <summary>
        /// 是否开启网络代理（ true 启用 false 禁用 ）
        /// </summary>
        public bool network_agent { get; set; }

        /// <summary>
        /// 代理服务器地址
        /// </summary>
        public string proxy_server { get; set; }

        /// <summary>
        /// 代理服务器端口
        /// </summary>
        public string proxy_server_port { get; set; }

        /// <summary>
        /// 清除缓存(开启该配置启动收银机会话将被清除。如果账号未勾选自动登录请使用账号密码登录)
        /// </summary>
        public bool auto_clear_plat { get; set; }


    }
}
