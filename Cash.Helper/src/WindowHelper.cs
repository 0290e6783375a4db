using System;
using Cash.Model.Enum;

namespace Cash.Helper
{
    /// <summary>Which Windows the cashier runs on.</summary>
    public static class WindowHelper
    {
        public static bool IsWindowsXP() =>
            Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5;

        /// <summary>The Windows version: XP (5.x), 7 (6.0-6.1, SP1 when the service pack says so), 8 (6.2-6.3), 10 after.</summary>
        public static WinVersion GetVersionOS()
        {
            Version v = Environment.OSVersion.Version;
            if (v.Major == 5) return WinVersion.XP;
            if (v.Major == 6 && v.Minor <= 1)
                return Environment.OSVersion.ServicePack.Contains("1") ? WinVersion.WIN7SP1 : WinVersion.WIN7;
            if (v.Major == 6) return WinVersion.WIN8;
            return WinVersion.WIN10;
        }
    }
}
