using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Cash.Core.Tool
{
    /// <summary>
    /// 开机自启：当前用户（或全部用户）注册表 Run 项下以程序名登记本程序
    /// </summary>
    public static class PowerBoot
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private static string AppName => Process.GetCurrentProcess().ProcessName;
        private static string AppPath => Process.GetCurrentProcess().MainModule.FileName;

        public static void Start()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(RunKey))
                key.SetValue(AppName, "\"" + AppPath + "\"");
        }

        public static void Stop()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey, true))
                key?.DeleteValue(AppName, false);
        }

        public static bool GetAutoStart(bool allUsers)
        {
            using (var key = (allUsers ? Registry.LocalMachine : Registry.CurrentUser).OpenSubKey(RunKey))
                return key?.GetValue(AppName) != null;
        }
    }

    /// <summary>
    /// 不抢焦点的窗口：点它时前台收银软件仍保有焦点
    /// </summary>
    public static class UnActivationWin
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        public static void WindowStyle(IntPtr hwnd)
        {
            SetWindowLong(hwnd, GWL_EXSTYLE, GetWindowLong(hwnd, GWL_EXSTYLE) | WS_EX_NOACTIVATE);
        }

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
