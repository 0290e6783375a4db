/*
 * Member refund outcome: success is 1 and failure is 2.
 */
using System;

namespace Cash.Model.Enum
{
    public enum MemberRefundStatus
    {
        退款成功 = 1,
        退款失败 = 2
    }
}
