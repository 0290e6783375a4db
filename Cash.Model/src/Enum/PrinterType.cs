/*
 * Printer connection kinds 0 to 5, from Default through USB, network, serial and LPT to
 * driver-free.
 */
using System;

namespace Cash.Model.Enum
{
    public enum PrinterType
    {
        Default =0,
        USB = 1,
        NetWork =2,
        SeriapPort=3,
        LPT=4,
        DriveFree=5,
    }
}
