/*
 * Classifies a code as default, pay code, order or member, 0 to 3.
 */
using System;

namespace Cash.Model.Enum
{
    public enum CodeType
    {
        Default=0,
        PayCode=1,
        Order=2,
        Member=3
    }
}
