/*
 * Two parties for discount interest: business (1) and consumer (2).
 */
using System;

namespace Cash.Model.Enum
{
    public enum DiscountinterestStyle
    {
        business = 1,
        consumer =2
    }
}
