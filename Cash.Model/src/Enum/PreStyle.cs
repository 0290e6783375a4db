/*
 * Fifteen operation kinds numbered 1 to 15 without gaps. They cover pay and refund, the
 * pre-authorisation steps and member operations, then collection, receipts and further print or
 * order kinds.
 */
using System;

namespace Cash.Model.Enum
{
    public enum PreStyle
    {
        Pay = 1,
        Refund = 2,
        preAuthBar = 3,
        ///预授权撤销
        preAuthCancel = 4,
        ///预授完成
        preAuthFinish = 5,
        ///预授权完成撤销
        preAuthFinishCancel = 6,
        ///会员充值
        MemberRecharge = 7,
        ///会员支付
        MemberBalance = 8,
        ///会员余额退款
        MemberBalanceRefund = 9,
        collection = 10,
        InvoiceSmallTicket = 11,
        scanOrderPrinter = 12,
        agent_order = 13,
        ticketCenter = 14,
        encash = 15
    }
}
