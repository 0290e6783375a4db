/*
 * OCR state: on, off, paused, or camera not connected, 0 to 3.
 */
using System;

namespace Cash.Model.Enum
{
    public enum OcrStatus
    {
        ON=0,
        OFF=1,
        PAUSE=2,
        CameraUnconnected = 3
    }
}
