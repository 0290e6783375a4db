/*
 * Cash-register styles numbered 0 to 6, with Default as 0.
 */
using System;

namespace Cash.Model.Enum
{
    public enum CashStyle
    {
        Default = 0,
        CaiMoMo = 1,
        ChaoYing = 2,
        TianCai = 3,
        SISS = 4,
        美哒收银 = 5,
        颂大师 = 6
    }
}
