/*
 * Payment state from None (0) through Success, Fail and Inpayment to TimeOut (4).
 */
using System;

namespace Cash.Model.Enum
{
    public enum PayStatus
    {
        None = 0,
        Success = 1,
        Fail = 2,
        Inpayment = 3,
        TimeOut = 4
    }
}
