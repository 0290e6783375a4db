/*
 * Single (0) or dual (1) OCR setup.
 */
using System;

namespace Cash.Model.Enum
{
    public enum OcrStyle
    {
        Single = 0,
        Dual = 1
    }
}
