using System;

namespace Cash.Model.Enum
{
    /// <summary>
    /// Menu entries; the Vip_ values 4 to 7 cover member functions.
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// 交易明细
        /// </summary>
        Detail = 0,
        /// <summary>
        /// 交班管理
        /// </summary>
        Changeshifts = 1,
        /// <summary>
        /// 设置中心
        /// </summary>
        Setting = 2,
        /// <summary>
        /// 预授权
        /// </summary>
        Pre = 3,
        /// <summary>
        /// 会员收款
        /// </summary>
        Vip_Pay = 4,
        /// <summary>
        /// 会员充值
        /// </summary>
        Vip_Recharge = 5,
        /// <summary>
        /// 余额明细
        /// </summary>
        Vip_BalanceDetail = 6,
        /// <summary>
        /// 会员充值明细
        /// </summary>
        Vip_RechargeDetail = 7
    }
}
