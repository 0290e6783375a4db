/*
 * Numbers the two area kinds as 0 and 1.
 */
using System;

namespace Cash.Model.Enum
{
    /// <summary>
    /// 主次收款区域类型
    /// </summary>
    public enum MultipleAreasType
    {
        Main=0,
        Secondary =1
    }
}
