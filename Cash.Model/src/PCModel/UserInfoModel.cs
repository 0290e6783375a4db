
namespace Cash.Model.PCModel
{
    /// <summary>
    /// Signed-in user. Properties with JsonProperty map to snake_case keys. The rest rely on their
    /// own names matching the keys.
    /// </summary>
    public class UserInfoModel : BaseModel
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "user_id")]
        public string User_Id { get; set; }


        /// <summary>
        /// 账号名称
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "user_name")]
        public string User_Name { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "nick_name")]
        public string Nick_Name { get; set; }

        /// <summary>
        /// 登录邮箱
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "login_email")]
        public string Login_Email { get; set; }

        /// <summary>
        /// 用户类型  1、普通   2、系统 
        /// </summary>
        public string user_type { get; set; }

        /// <summary>
        /// 角色类型  1、管理员   2、录入员  3验货员
        /// </summary>
        public string role_type { get; set; }

        /// <summary>
        /// 登录手机号码
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "login_phone")]
        public string Login_Phone { get; set; }

        /// <summary>
        /// 登陆账号
        /// </summary>
        public string login_account { get; set; }

        /// <summary>
        /// 自动登录（0不启用、1启用）
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "auto_login")]
        public string Auto_Login { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "login_pwd")]
        public string Login_Pwd { get; set; }

        /// <summary>
        /// 当前版本号
        /// </summary>
        public int  agreement_version { get; set; }

        /// <summary>
        /// 是否需要同意协议 0否 1是
        /// </summary>
        public int is_agreement { get; set; }

    }
}
