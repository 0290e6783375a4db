/*
 * Implicit values 0 to 4, as the labels say: no rounding, drop fen, drop jiao and fen, round at
 * fen, round at jiao.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum RoundSetting
    {
        [Description("不抹零")]
        DoNothing,
        [Description("分抹零")]
        FloorPercent,
        [Description("角分抹零")]
        FloorTenth,
        [Description("分四舍五入")]
        RoundPercent,
        [Description("角四舍五入")]
        RoundTenth,
    }
}
