/*
 * Selects list, details or summary view, numbered 1 to 3.
 */
using System;
using System.Collections.Generic;

namespace Cash.Model.Enum
{
    public enum DetailStyle
    {
        List = 1,
        Details = 2,
        Summary =3
    }
}
