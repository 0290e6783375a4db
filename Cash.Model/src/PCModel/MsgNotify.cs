namespace Cash.Model.PCModel
{
    /// <summary>
    /// Result carried between components. Defaults mean failure with an empty message.
    /// </summary>
    public class MsgNotify
    {
        /// <summary>
        /// 通讯消息
        /// </summary>
        public string Msg { get; set; } = "";
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsOk { get; set; } = false;
    }

    /// <summary>
    /// Result of a phone verification step. Defaults mean not verified, with empty strings instead
    /// of null.
    /// </summary>
    public class PhoneMsgNotify
    {
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNum { get; set; } = "";
        /// <summary>
        /// 验证码
        /// </summary>
        public string VerifyCode { get; set; } = "";
        /// <summary>
        /// 功能result
        /// </summary>
        public bool IsOk { get; set; } = false;
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneID { get; set; } = "";
    }
}
