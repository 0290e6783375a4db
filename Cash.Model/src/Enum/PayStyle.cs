/*
 * Four payment kinds numbered 1 to 4, with Commonpay as 1.
 */
using System;

namespace Cash.Model.Enum
{
    public enum PayStyle
    {
        Commonpay = 1,
        HuabeiPay = 2,
        Prelicensing = 3,
        RuyiPay =4
    }
}
