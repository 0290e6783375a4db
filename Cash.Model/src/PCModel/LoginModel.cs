using System;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// Login reply holding the merchant, store, terminal and token used by later requests.
    /// </summary>
    public class LoginModel : BaseModel
    {
        /// <summary>
        /// 账户角色类型
        /// 0：管理员
        /// 1：收银员
        /// </summary>
        public Enum.RoleType RoleType { get; set; }
        /// <summary>
        /// Raw role from the server. RoleType is a separate typed value, and keeping the two in
        /// step is left to the caller.
        /// </summary>
        public string role_type { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string user_id { get; set; } = "";

        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        public string merchant_name { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string storeid { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        public string terminal_no { get; set; }

        /// <summary>
        /// 终端id
        /// </summary>
        public string terminalid { get; set; }

        /// <summary>
        /// token
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// 商户负责人
        /// </summary>
        public string merchant_person { get; set; }

        /// <summary>
        /// 商户负责人手机号
        /// </summary>
        public string merchant_phone { get; set; }

        /// <summary>
        /// 设置的用户名
        /// </summary>
        public string user_name { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string nick_name { get; set; }

        /// <summary>
        /// 登录邮箱
        /// </summary>
        public string login_email { get; set; }

        /// <summary>
        /// 登录手机号
        /// </summary>
        public string login_phone { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public string login_start_time { get; set; }
        /// <summary>
        /// 广播开关，默认关（调用回执打印时，查询商户信息，此状态为true，菜单支付广播商品金额）
        /// </summary>
        public string uni_print_receipt { get; set; }
        /// <summary>
        /// 品牌名
        /// </summary>
        public string brand_name { get; set; }

        /// <summary>
        /// 登录账户
        /// </summary>
        public string login_account { get; set; }
    }

    /// <summary>
    /// 升级接口信息
    /// </summary>
    public class UpdateData
    {
        /// <summary>
        /// 应用名称
        /// </summary>
        public string app_name { get; set; }

        /// <summary>
        /// 强制升级
        /// </summary>
        public string must_update { get; set; }

        /// <summary>
        /// 升级版本
        /// </summary>
        public string update_version { get; set; }

        /// <summary>
        /// 升级文案
        /// </summary>
        public string update_note { get; set; }

        /// <summary>
        /// 升级包下载链接
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// 人工uuid
        /// </summary>
        public string task_id { get; set; }
    }
}
