/*
 * Member recharge or pay; no values are given, so Recharge is 0 and Pay is 1.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 会员操作类型 2015-10-22
    /// </summary>
    public enum MemberOperationType
    {
        [Description("会员充值")]
        Recharge,
        [Description("会员支付")]
        Pay
    }
}
