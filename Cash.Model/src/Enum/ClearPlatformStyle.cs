/*
 * Chooses hot key (0) or recording (1) as clear-platform style.
 */
using System;

namespace Cash.Model.Enum
{
    public enum ClearPlatformStyle
    {
        HotKey =0,
        Recording =1
    }
}
