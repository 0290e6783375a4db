/*
 * Default, open or shrunk state, each with a Chinese Description label.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum ExpandedState
    {
        [Description("默认")]
        Default = 0,
        [Description("展开")]
        Open = 1,
        [Description("收缩")]
        Shrink = 2
    }
}
