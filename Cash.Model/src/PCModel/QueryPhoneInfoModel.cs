using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    public class QueryPhoneInfoModel : BaseModel
    {
        /// <summary>
        /// 类型 1：接口扫 2：UI扫
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// May be null when no phones are linked.
        /// </summary>
        public List<PhoneInfo> phonelist { get; set; }
    }

    /// <summary>
    /// 手机信息列表model
    /// </summary>
    public class PhoneInfo
    {
        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneid { get; set; }

        /// <summary>
        /// 手机号描述：部分为员工邮箱
        /// </summary>
        public string refund_phone { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string nick_name { get; set; }

        /// <summary>
        /// 展示名称
        /// </summary>
        public string displayname { get; set; }
    }
}
