/*
 * Tesseract version choice: Default (0), Ver2 (1) or Ver3 (2).
 */
using System;

namespace Cash.Model.Enum
{
    public enum TesseractVer
    {
        Default=0,
        Ver2 = 1,
        Ver3 =2
    }
}
