/*
 * Handover print choice: summary (0), detailed (1) or no printing (2).
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum HandWorkPrintState
    {
        [Description("汇总")]
        Summary = 0,
        [Description("明细")]
        Detailed = 1,
        [Description("不打印")]
        NotPrint = 2
    }
}
