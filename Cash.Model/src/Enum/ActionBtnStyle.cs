/*
 * Two-value enum for an add (0) or reduce (1) button action.
 */
using System;

namespace Cash.Model.Enum
{
    public enum ActionBtnStyle
    {
        Add = 0,
        Reduce = 1
    }
}
