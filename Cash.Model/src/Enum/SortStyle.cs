/*
 * Two sort kinds, File (1) and Dictionary (2).
 */
using System;
using System.Collections.Generic;

namespace Cash.Model.Enum
{
    public enum SortStyle
    {
        File=1,
        Dictionary=2
    }
}
