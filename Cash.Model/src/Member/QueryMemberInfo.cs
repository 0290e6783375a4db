using System;

namespace Cash.Model.Member
{
    /// <summary>
    /// Marked Serializable so an instance can be copied or stored with binary serialisation;
    /// balance is already in yuan, unlike the fen amounts elsewhere.
    /// </summary>
    [Serializable]
    public class QueryMemberInfo : BaseModel
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_id { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string member_no { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string member_card_no { get; set; }
        /// <summary>
        /// 注册手机号
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 会员状态
        /// </summary>
        public string member_status { get; set; }
        /// <summary>
        /// 会员昵称||微信昵称
        /// </summary>
        public string nick_name { get; set; }
        /// <summary>
        /// 性别 男 | 女
        /// </summary>
        public string sex { get; set; }
        /// <summary>
        /// 会员积分
        /// </summary>
        public string score { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string level { get; set; }
        /// <summary>
        /// 会员等级名称
        /// </summary>
        public string level_desc { get; set; }
        /// <summary>
        /// 会员余额转换成元
        /// </summary>
        public string balance { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public string birthday { get; set; }
        /// <summary>
        /// 会员注册时间
        /// </summary>
        public string register_time { get; set; }
        /// <summary>
        /// 会员信息更新时间
        /// </summary>
        public string update_time { get; set; }

    }
}
