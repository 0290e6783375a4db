using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 会员充值类型
    /// </summary>
    public enum RechargeType
    {
        /// <summary>
        /// 固定金额
        /// </summary>
        [Description("固定金额充值")]
        FIXED,
        /// <summary>
        /// 任意额度充值
        /// </summary>
        [Description("任意额度充值")]
        ANY
    }
}
