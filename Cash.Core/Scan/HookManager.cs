using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cash.Core.Scan
{
    /// <summary>
    /// 全局键盘钩子：把 Esc 键交给订阅了 KeyPressEscEvent 的页面（返回/关闭）；并给鼠标钩子提供 Win32 入口
    /// </summary>
    public static class HookManager
    {
        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);
        public delegate void KeyPressEscEventHandler();

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private static HookProc keyboardProc;
        private static int keyboardHook;
        private static KeyPressEscEventHandler keyPressEsc;

        /// <summary>
        /// 第一个订阅者装上钩子，最后一个退订时卸下
        /// </summary>
        public static event KeyPressEscEventHandler KeyPressEscEvent
        {
            add
            {
                if (keyPressEsc == null)
                {
                    keyboardProc = KeyboardProc;
                    keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, keyboardProc, Marshal.GetHINSTANCE(typeof(HookManager).Module), 0);
                }
                keyPressEsc += value;
            }
            remove
            {
                keyPressEsc -= value;
                if (keyPressEsc == null && keyboardHook != 0)
                {
                    UnhookWindowsHookEx(keyboardHook);
                    keyboardHook = 0;
                }
            }
        }

        private static int KeyboardProc(int nCode, int wParam, IntPtr lParam)
        {
            if (nCode >= 0 && wParam == WM_KEYDOWN && Marshal.ReadInt32(lParam) == (int)Keys.Escape)
                keyPressEsc?.Invoke();
            return CallNextHookEx(keyboardHook, nCode, wParam, lParam);
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);
    }

    /// <summary>
    /// 一次按键（扫码枪逐键输入时的一个键）
    /// </summary>
    public class KeyboardData
    {
        public int VirtualKeyCode { get; set; }
        public char Char { get; set; }
    }
}
