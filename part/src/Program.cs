/*
 * Opens the Cash3\config folder under the roaming application-data directory, taken from
 * Environment or, when that is empty, from the registry's Shell Folders key, and reports a missing
 * folder on the console.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace 打开配置文件目录
{
    class Program
    {
        static void Main(string[] args)
        {
            string sPath = ApplicationData() + "\\Cash3\\config";

            if (Directory.Exists(sPath))
            {
                Process.Start(sPath);
            }
            else
            {
                Console.WriteLine("配置文件目录打开失败，目录不存在");
                // Waits for a key so the message stays visible before the console closes.
                Console.ReadKey();
            }

        }
        /// <summary>
        /// 取得所有者应用程序的漫游文件夹（本地登录）
        /// </summary>
        private static string ApplicationData()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            if (!string.IsNullOrEmpty(path))
            {
                return path;
            }
            else
            {
                return OpenRegistryPath(
                            Registry.CurrentUser,
                            "/software/microsoft/windows/currentversion/explorer/shell folders"
                            ).GetValue("AppData").ToString();
            }
        }
        /// <summary>
        /// 取得注册表
        /// </summary>
        private static RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            // Drops the leading slash and adds a trailing one, so "/a/b" becomes "a/b/" and every
            // segment ends in a slash.
            s = s.Remove(0, 1) + "/";
            while (s.IndexOf("/") != -1)
            {
                // Each pass opens one segment under the previous key and cuts it from s, stopping
                // once no slash remains.
                root = root.OpenSubKey(s.Substring(0, s.IndexOf("/")));
                s = s.Remove(0, s.IndexOf("/") + 1);
            }
            return root;
        }
    }
}
