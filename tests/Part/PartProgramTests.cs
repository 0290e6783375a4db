using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Part
{
    public class PartProgramTests
    {
        [Fact]
        public void MissingConfigFolderPrintsItsMessageAndWaitsForAKey()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part.exe");
            var home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            var info = new ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : exe,
                Type.GetType("Mono.Runtime") != null ? "\"" + exe + "\"" : "")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = home;
            info.EnvironmentVariables["APPDATA"] = home;
            using (var p = Process.Start(info))
            {
                p.StandardInput.Close();
                var saida = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(20000));
                Assert.Contains("配置文件目录打开失败，目录不存在", saida);
            }
        }
    }
}
