using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    /// <summary>
    /// Description is the label shown; Small is 0 and so is the default.
    /// </summary>
    public enum PrintFrontSize
    {
        /// <summary>
        /// 小
        /// </summary>
        [Description("小")]
        Small = 0,
        /// <summary>
        /// 中
        /// </summary>
        [Description("中")]
        Middle = 1,
        /// <summary>
        /// 大
        /// </summary>
        [Description("大")]
        Big = 2
    }
}
