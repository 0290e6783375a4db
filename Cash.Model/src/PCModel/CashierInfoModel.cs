using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// Reply listing the cashier accounts. users_list may be null when the list is empty.
    /// </summary>
    public class CashierInfoModel : BaseModel
    {
        public List<UserInfo> users_list { get; set; }
    }

    /// <summary>
    /// One cashier account as returned by the server.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        public string account { get; set; }

        /// <summary>
        /// 登录类型
        /// </summary>
        public string login_type { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string nick_name { get; set; }

        /// <summary>
        /// 角色类型
        /// </summary>
        public string role_type { get; set; }

        /// <summary>
        /// userid
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 展示名称
        /// </summary>
        public string display_name { get; set; }

        /// <summary>
        /// 员工类型
        /// </summary>
        public string user_type { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string phone { get; set; }
    }

    /// <summary>
    /// Local account record. It adds login details to UserInfo.
    /// </summary>
    public class UserInfoAll : UserInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string user_name { get; set; }

        /// <summary>
        /// 员工邮箱
        /// </summary>
        public string login_email { get; set; }

        /// <summary>
        /// 自动登录
        /// </summary>
        public int auto_login { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string login_pwd { get; set; }




    }
}
