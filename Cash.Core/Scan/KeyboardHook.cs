using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Cash.Core.Scan
{
    /// <summary>
    /// 低级键盘钩子（WH_KEYBOARD_LL），供扫码枪（ScanCode）与清台/简易收银的按键监听（ClearPlatMonitor）共用；
    /// 有使用者时装上，没有时卸下。程序自己补发的按键（LLKHF_INJECTED）不再处理。
    /// </summary>
    internal static class KeyboardHook
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct KBDLLHOOKSTRUCT
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int LLKHF_INJECTED = 0x10;
        private static HookManager.HookProc proc;
        private static int hook;
        private static int users;
        private static readonly object locker = new object();

        public static void Use()
        {
            lock (locker)
            {
                if (users++ > 0) return;
                proc = Callback;
                using (var module = Process.GetCurrentProcess().MainModule)
                    hook = HookManager.SetWindowsHookEx(WH_KEYBOARD_LL, proc, GetModuleHandle(module.ModuleName), 0);
            }
        }

        public static void Release()
        {
            lock (locker)
            {
                if (users == 0 || --users > 0) return;
                HookManager.UnhookWindowsHookEx(hook);
                hook = 0;
            }
        }

        private static int Callback(int nCode, int wParam, IntPtr lParam)
        {
            if (nCode >= 0 && (wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN))
            {
                var info = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                if ((info.flags & LLKHF_INJECTED) == 0)
                {
                    var data = new KeyboardData { VirtualKeyCode = info.vkCode, Char = ToChar(info.vkCode) };
                    bool taken = ClearPlatMonitor.OnKey(data);
                    if (ScanCode.OnKey(data, Environment.TickCount, !taken) || taken) return 1;
                }
            }
            return HookManager.CallNextHookEx(hook, nCode, wParam, lParam);
        }

        /// <summary>
        /// 扫码枪只发数字与字母：虚拟键码 0-9、A-Z、小键盘 0-9
        /// </summary>
        internal static char ToChar(int vk)
        {
            if ((vk >= 0x30 && vk <= 0x39) || (vk >= 0x41 && vk <= 0x5A)) return (char)vk;
            if (vk >= 0x60 && vk <= 0x69) return (char)('0' + vk - 0x60);
            return '\0';
        }

        /// <summary>
        /// 补发按键（按下并抬起）
        /// </summary>
        public static void Send(int vk)
        {
            keybd_event((byte)vk, 0, 0, UIntPtr.Zero);
            keybd_event((byte)vk, 0, 2, UIntPtr.Zero);
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
    }
}
