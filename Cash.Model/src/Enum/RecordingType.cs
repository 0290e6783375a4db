/*
 * Recording target: clear platform (0) or total fee fill (1).
 */
using System;

namespace Cash.Model.Enum
{
    public enum RecordingType
    {
        ClearPlatForm = 0,
        TotalFeeFill =1
    }
}
