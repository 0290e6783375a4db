/*
 * Role kinds 0 to 13. Admin and cashier roles 0 to 4 carry Chinese Description labels, while roles
 * 5 to 13 have no Description attribute at all.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum RoleType
    {
        [Description("商户管理员")]
        MerchantAdmin = 0,
        [Description("门店管理员")]
        StoreAdmin = 1,
        [Description("终端管理员")]
        TerminalAdmin =2,
        [Description("商户收银员")]
        MerchantCashier = 3,
        [Description("门店收银员")]
        StoreCashier =4,
        防损员 = 5,
        导购员 = 6,
        其他 = 7,
        店员 = 8,
        M1 = 9,
        Store = 10,
        Manager = 11,
        RoleTypeSales = 12,
        RoleTypeShop = 13
    }
}
