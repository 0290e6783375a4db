/*
 * Main screen sections numbered 1 to 8, from Cashier through Login.
 */
using System;

namespace Cash.Model.Enum
{
    public enum MainBoundary
    {
        Cashier = 1,
        Refund = 2,
        Prelicensing = 3,
        Detail = 4,
        Shifthandover = 5,
        Setting = 6,
        About = 7,
        Login = 8
    }
}
