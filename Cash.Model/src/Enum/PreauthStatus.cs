using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 预授权状态
    /// </summary>
    public enum PreauthStatus
    {
        /// <summary>
        /// 预授权
        /// </summary>
        [Description("预授权")]
        Preauth = 1,
        /// <summary>
        /// 预授权完成
        /// </summary>
        [Description("预授权完成")]
        Complete = 2,
        /// <summary>
        /// 预授权撤销
        /// </summary>
        [Description("预授权撤销")]
        Cancel = 3,
        /// <summary>
        /// 预授权完成撤销
        /// </summary>
        [Description("预授权完成撤销")]
        CompleteCancel = 4
    }
}
