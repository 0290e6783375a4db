/*
 * Marks a button as disabled (1) or available (2).
 */
using System;

namespace Cash.Model.Enum
{
    public enum ButtonStyle
    {
        Disable = 1,
        Available = 2
    }
}
