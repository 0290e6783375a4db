/*
 * Reads facts about the local Windows machine: the OS generation from Environment.OSVersion,
 * whether an HHD Software redistributable DLL exists on one of several drive letters, and the
 * system manufacturer and model. Manufacturer and model come from running systeminfo.exe and
 * parsing its Chinese-localized output. If the executable is missing, it is first copied from the
 * application's Resources folder into System32. Failures there are logged, and "其他" is returned
 * for any value not read.
 */
using Cash.Model.Enum;
using Cash.Model.Struct;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;

namespace Cash.Helper
{
    public static class SysInfoHelper
    {
        public static bool IsWinXp()
        {
            // The major version is compared as text, and 5 covers the whole 5.x family.
            return Environment.OSVersion.Version.Major.ToString() =="5";
        }
     
        public static WinVersion GetVersionOS()
        {
            if (Environment.OSVersion.Version.Major.ToString() == "5")
            {
                return WinVersion.XP;
            }
            else
            {
                if (Environment.OSVersion.Version.Major.ToString() == "6")
                {
                    // Only 6.1 is split out by build number. 6.0 and every other version fall
                    // through to the final return.
                    if (Environment.OSVersion.Version.Minor.ToString() == "1")
                    { 
                        //Windows 7

                        if (Environment.OSVersion.Version.Build.ToString() == "7600")
                        {
                            return WinVersion.WIN7;
                        }
                        else  if (Environment.OSVersion.Version.Build.ToString() == "7601")
                        {
                            return WinVersion.WIN7SP1;
                        }
                        // Any 6.1 build other than 7600 or 7601 is still reported as plain WIN7.
                        return WinVersion.WIN7;
                    }
                }

                // Every version that is neither 5.x nor 6.1 ends here, including 6.0, 6.2 and
                // 10.0.
                return WinVersion.WIN10;
              
            }
        }

        public static bool CheckHhdFile()
        {
            // Drives C to F are checked for the x86 folder and drives G to J for the x64 folder.
            // The first match returns true.
            if (File.Exists(@"C:\Program Files\HHD Software\SPMC_redist\x86\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"D:\Program Files\HHD Software\SPMC_redist\x86\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"E:\Program Files\HHD Software\SPMC_redist\x86\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"F:\Program Files\HHD Software\SPMC_redist\x86\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"G:\Program Files\HHD Software\SPMC_redist\x64\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"H:\Program Files\HHD Software\SPMC_redist\x64\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"I:\Program Files\HHD Software\SPMC_redist\x64\hhdspmc.dll"))
            {
                return true;
            }
            else if (File.Exists(@"J:\Program Files\HHD Software\SPMC_redist\x64\hhdspmc.dll"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取系统品牌型号
        /// </summary>
        /// <returns></returns>
        public static StructModel.SystemInfo GetSystemInfo()
        {
            StructModel.SystemInfo result = new StructModel.SystemInfo();
            result.brand = "其他";
            result.model = "其他";

            try
            {
                // The path is built from the systemdrive variable, so "C:" gives
                // "C:\Windows\System32\systeminfo.exe".
                var system32Path = Environment.GetEnvironmentVariable("systemdrive");

                system32Path += "\\Windows\\System32\\systeminfo.exe"; 
                if (!File.Exists(system32Path))
                {

                    // The bundled executable is copied only when none exists. This needs write
                    // access to System32, and a failure is caught below, leaving the defaults.
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory+"Resources\\Packs\\systeminfo.exe", system32Path);
                }

                using (Process p = new Process())
                {
                    // Started by name without a shell, so the executable is located through the
                    // normal search path.
                    p.StartInfo.FileName = "systeminfo";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.Start();
                    
                    // All output is read before parsing. Lines are split on '\n', and the '\r' is
                    // removed from each line below.
                    List<String> list = new List<string>(p.StandardOutput.ReadToEnd().Split('\n'));
                    // Takes the first line containing the manufacturer label and strips the label
                    // and its padding. If no line matches, indexing [0] throws and the values not
                    // yet set keep "其他".
                    result.brand = list.Where(a => a.Contains("系统制造商:")).ToList()[0].Replace("系统制造商:       ", "").Replace("\r", "").Trim();
                    result.model = list.Where(a => a.Contains("系统型号:")).ToList()[0].Replace("系统型号:         ", "").Replace("\r", "").Trim();
                }
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.ErrorLog("获取系统品牌型号异常", ex);
            }
            return result;
        }

    }
}
