using Cash.LogManager;
using Microsoft.Win32;
using System;
using System.IO;

namespace Cash.Helper
{
    /// <summary>
    /// 字体注册表修复：打印失败时，删除注册表中指向已不存在字体文件的字体项
    /// </summary>
    public static class FontsClearupHelper
    {
        private const string FontsKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";

        /// <summary>
        /// 修复注册表字体
        /// </summary>
        /// <param name="fontsFolder">字体目录，为空时取系统字体目录</param>
        public static void FixRegistryFonts(string fontsFolder = null)
        {
            if (string.IsNullOrEmpty(fontsFolder))
                fontsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(FontsKey, true))
                {
                    if (key == null)
                        return;
                    foreach (string name in key.GetValueNames())
                    {
                        string file = key.GetValue(name) as string;
                        if (string.IsNullOrEmpty(file))
                            continue;
                        string path = Path.IsPathRooted(file) ? file : Path.Combine(fontsFolder, file);
                        if (!File.Exists(path))
                        {
                            key.DeleteValue(name, false);
                            Log4NetManager.WriteLog("删除无效字体注册项:" + name + "=" + file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("修复注册表字体失败", ex);
            }
        }
    }
}
