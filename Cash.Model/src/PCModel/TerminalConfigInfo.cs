namespace Cash.Model.PCModel
{
    /// <summary>
    /// Local terminal preferences. The nullable fields let "never set" be told apart from false or
    /// zero, for example a window position that has not yet been saved.
    /// </summary>
    public class TerminalConfigInfo
    {
        /// <summary>
        /// 唯一键
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 是否记住密码
        /// </summary>
        public bool? remember_pwd { get; set; }
        /// <summary>
        /// 是否自动登录
        /// </summary>
        public bool? auto_login { get; set; }
        /// <summary>
        /// 悬浮窗位置left
        /// </summary>
        public int? float_win_left { get; set; }
        /// <summary>
        /// 悬浮窗位置top
        /// </summary>
        public int? float_win_top { get; set; }
        /// <summary>
        /// 改良型打印小票方式
        /// </summary>
        public string uni_print_receipt { get; set; }
        /// <summary>
        /// 简易键盘开关（0.开启，1.关闭）
        /// </summary>
        public int simple_keyboard_state { get; set; }
        /// <summary>
        /// 简易键盘位置left
        /// </summary>
        public int? simple_left { get; set; }
        /// <summary>
        /// 简易键盘位置top
        /// </summary>
        public int? simple_top { get; set; }
        /// <summary>
        /// 是否需要按日期划分交接班统计(Y.是,N.否)
        /// </summary>
        public string handover_time_flag { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public int version { get; set; }
        /// <summary>
        /// 设备品牌
        /// </summary>
        public string brand { get; set; }
        /// <summary>
        /// 设备型号
        /// </summary>
        public string model { get; set; }
    }
}
