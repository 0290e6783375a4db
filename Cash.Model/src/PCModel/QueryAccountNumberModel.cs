namespace Cash.Model.PCModel
{
    /// <summary>
    /// Reply naming the account to log in with. The type field tells where it came from.
    /// </summary>
    public class QueryAccountNumberModel : BaseModel
    {
        /// <summary>
        /// 账号
        /// </summary>
        public string account { get; set; }

        /// <summary>
        /// 账户类型
        /// 0.交接班管理员赋予登录账号
        /// 1.当前端初始登录账号
        /// </summary>
        public string type { get; set; }
    }
}
