/*
 * Handover hot-key actions 0 to 4 with Chinese labels. Quit leaves after handover; the others
 * print a summary, the details or the last handover.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum HandWorkHotKey
    {
        /// <summary>
        /// 默认
        /// </summary>
        [Description("默认")]
        Default = 0,
        [Description("交班退出")]
        Quit = 1,
        [Description("打印汇总")]
        PrintStatic = 2,
        [Description("打印明细")]
        PrintDetail = 3,
        /// <summary>
        /// 当前代收员班次开始的时间
        /// </summary>
        [Description("打印上一次班结")]
        PrintLastHand = 4
    }
}
