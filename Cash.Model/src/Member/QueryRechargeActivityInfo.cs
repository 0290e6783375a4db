using System.Collections.Generic;

namespace Cash.Model.Member
{
    /// <summary>
    /// fixed_rule is the raw JSON and fixed_rule_list its parsed form; the list only applies when
    /// recharge_type is FIXED.
    /// </summary>
    public class QueryRechargeActivityInfo : BaseModel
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
        /// 充值类型 FIXED-固定 ANY-任意充值
        /// </summary>
        public string recharge_type { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 客户可手动输入开关
        /// </summary>
        public string manual_switch { get; set; }
        /// <summary>
        /// 固定充值规则集合（原 fixed_rule_str字符串）
        /// </summary>
        public string fixed_rule { get; set; }
        public List<fixed_rule> fixed_rule_list { get; set; }
    }
    /// <summary>
    /// Lowercase name so it lines up with the JSON key; each entry pairs a recharge threshold with
    /// its rule.
    /// </summary>
    public class fixed_rule
    {
        /// <summary>
        /// 充值门槛
        /// </summary>
        public string threshold { get; set; }
        /// <summary>
        /// 充值规则
        /// </summary>
        public string value { get; set; }
    }
}
