/*
 * Tells a current shift handover (1) from a remedy one (2).
 */
using System;

namespace Cash.Model.Enum
{
    public enum ChangeShiftsType
    {
        Current = 1,
        Remedy = 2
    }
}
