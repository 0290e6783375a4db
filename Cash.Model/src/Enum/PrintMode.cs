/*
 * Auto (1) or manual (2) printing; PrintType uses 0 and 1 instead.
 */
using System;

namespace Cash.Model.Enum
{
    public enum PrintMode
    {
        Auto = 1,
        Manual =2
    }
}
