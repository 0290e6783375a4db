using System;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 自动识别金额 类型
    /// </summary>
    public enum Pattern
    {
        /// <summary>
        /// Auto or manual amount reading; there is no 0 member.
        /// </summary>
        Auto = 1,
        Manual = 2
    }
}
