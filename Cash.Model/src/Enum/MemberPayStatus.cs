using System;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 会员明细订单支付状态
    /// </summary>
    public enum MemberPayStatus
    {
        /// <summary>
        /// 支付成功
        /// </summary>
        支付成功 = 1,
        /// <summary>
        /// 支付失败
        /// </summary>
        支付失败 = 2,
        /// <summary>
        /// 受理成功
        /// </summary>
        受理成功 = 3,
        /// <summary>
        /// 退款成功
        /// </summary>
        退款成功 = 5,
        /// <summary>
        /// 退款失败
        /// </summary>
        退款失败 = 6,
        /// <summary>
        /// 退款中
        /// </summary>
        退款中 = 8
    }
}
