/*
 * Auto (0) or manual (1); same names as PrintMode but different numbers.
 */
using System;

namespace Cash.Model.Enum
{
    public enum PrintType
    {
        Auto = 0,
        Manual = 1
    }
}
