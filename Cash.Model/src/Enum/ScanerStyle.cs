/*
 * Scan context 0 to 8: default, cashier, collection, pre-auth, refund and member flows.
 */
using System;

namespace Cash.Model.Enum
{
    public enum ScanerStyle
    {
        Default=0,
        Cashier=1,
        Collection=2,
        Pre = 3,
        HuaBei = 4,
        Refund = 5,
        MemberRecharge = 6,
        MemberRechargeQuery = 7,
        MemberPay = 8
    }
}
