using System;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 优惠类型
    /// </summary>
    public enum MarketType
    {
        /// <summary>
        /// 满减
        /// </summary>
        FULL_REDUCTION = 0,
        /// <summary>
        /// 满折
        /// </summary>
        FULL_DISCOUNT = 1,
        timelimitdiscount = 2
    }
}
