/*
 * Shows an on-screen keyboard. It picks the keyboard program from the OS version, kills any
 * running TabTip, then starts the chosen executable only if it exists on disk.
 */
using System.Diagnostics;
using System.IO;

namespace Cash.Common
{
    public class KeyboardTool
    {
        private const string WindowsXP = "5.1";
        private const string Windows7 = "6.1";
        private static bool useTabTip;

        public static void PopupKeyBoard()
        {
            // Builds a "major.minor" string. Only "5.1" selects osk.exe; every other version,
            // including 6.1, uses TabTip.
            string os = System.Environment.OSVersion.Version.Major.ToString() + "." + System.Environment.OSVersion.Version.Minor.ToString();
            switch (os)
            {
                case WindowsXP:
                    useTabTip = false;
                    break;
                case Windows7:
                    useTabTip = true;
                    break;
                default:
                    useTabTip = true;
                    break;
            }
            #region 已弹开的键盘处理：
            //获取指定进程名称为name的所有进程            
            Process[] existing = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("TabTip"));
            // Every TabTip process is killed first, whichever keyboard is started afterwards.
            foreach (Process p in existing)
            {
                p.Kill(); //杀掉已经存在的系统软键盘
            }
            #endregion
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            // For a 32-bit process on 64-bit Windows, the common folder points to the x86 tree.
            // Rewriting it makes TabTip be looked up under the 64-bit Common Files.
            if (folder.Contains("Program Files (x86)"))
                folder = folder.Replace("Program Files (x86)", "Program Files");
            // The osk path reuses only the drive letter of the common files folder. For example,
            // "C" gives C:\WINDOWS\system32\osk.exe.
            string keyboardPath = "";
            if (useTabTip)
                keyboardPath = Path.Combine(folder, @"microsoft shared\ink\TabTip.exe");
            else
                keyboardPath = folder.Substring(0, 1) + ":\\WINDOWS\\system32\\osk.exe";

            // If the file is absent, nothing is started and the method simply returns.
            if (File.Exists(keyboardPath))
            {
                ProcessStartInfo start = new ProcessStartInfo()
                {
                    FileName = keyboardPath,
                    UseShellExecute = true,
                    CreateNoWindow = true,
                };
                Process.Start(start);
            }
        }
    }
}
