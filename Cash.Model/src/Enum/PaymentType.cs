/*
 * Payment channel numbered 0 to 3, with Default as 0.
 */
using System;

namespace Cash.Model.Enum
{
    public enum PaymentType
    {
        Default = 0,
        Alipay =1,
        WeChat = 2,
        YunPay = 3
    }
}
