using System;
using System.IO;

namespace Enterprise.Tests.CashCommon
{
    /// <summary>
    /// Under Mono the application data folder follows XDG_CONFIG_HOME: pointing it at a temp
    /// folder before GlobalData is first used keeps the Config.ini that LocalResources creates
    /// out of the user's home.
    /// </summary>
    internal static class CashHome
    {
        internal static void Ensure()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME")))
                return;
            string home = Path.Combine(Path.GetTempPath(), "cashhome" + Guid.NewGuid().ToString("N"));
            // The cashier's installer lays the Cash3/Config folder; GlobalData only names files in it.
            Directory.CreateDirectory(Path.Combine(home, "Cash3", "Config"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home + Path.DirectorySeparatorChar);
        }
    }
}
