/*
 * Input mode: code-scanning gun (1) or soft keyboard (2).
 */
using System;

namespace Cash.Model.Enum
{
    public enum KeyBoardStyle
    {
        Codescanninggunmode = 1,
        Softkeyboardmode =2
    }
}
