/*
 * Setting pages 1 to 7, from printer through account number to other.
 */
using System;

namespace Cash.Model.Enum
{
    public enum SetUpStyle
    {
        Printer = 1,
        Cashquicken =2,
        Refundreceived=3,
        Smallticketstyle=4,
        Shortcutkey=5,
        Accountnumber =6,
        Other=7
    }
}
