using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cash.Core.Scan;

namespace Cash.Hook
{
    /// <summary>
    /// Global low-level mouse hook that reports left-button presses, with screen coordinates,
    /// through MouseClickCallback.
    /// </summary>
    public class MouseHook
    {
        private static int hMouseHook;

        /// <summary>
        /// Kept in a static field so the delegate passed to native code stays reachable and is not
        /// collected while the hook is installed.
        /// </summary>
        public static HookManager.HookProc MouseHookProcedure;

        /// <summary>
        /// Invoked with no null check on every left-button press, so it must be assigned before
        /// Start is called.
        /// </summary>
        public static Action<int, int> MouseClickCallback;

        private const int WM_MOUSEMOVE = 0x200;

        private const int WM_LBUTTONDOWN = 0x201;

        private const int WM_RBUTTONDOWN = 0x204;

        private const int WM_MBUTTONDOWN = 0x207;

        private const int WM_LBUTTONUP = 0x202;

        private const int WM_RBUTTONUP = 0x205;

        private const int WM_MBUTTONUP = 0x208;

        private const int WM_LBUTTONDBLCLK = 0x203;

        private const int WM_RBUTTONDBLCLK = 0x206;

        private const int WM_MBUTTONDBLCLK = 0x209;

        private const int WM_KEYDOWN = 0x100;

        private const int WM_KEYUP = 0x101;

        private const int WM_SYSKEYDOWN = 0x104;

        private const int WM_SYSKEYUP = 0x105;

        /// <summary>
        /// Does nothing while a hook is already held, so repeated calls install only one hook.
        /// </summary>
        public static void Start()
        {
            if (hMouseHook == 0)
            {
                MouseHookProcedure = new HookManager.HookProc(MouseHookProc);
                // Hook type 14 with thread id 0 installs a system-wide low-level mouse hook.
                hMouseHook = HookManager.SetWindowsHookEx(14, MouseHookProcedure, Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]), 0);
                if (hMouseHook == 0)
                {
                    Stop();
                }
            }
        }

        public static void Stop()
        {
            if (hMouseHook != 0)
            {
                HookManager.UnhookWindowsHookEx(hMouseHook);
                hMouseHook = 0;
            }
        }

        /// <summary>
        /// Runs for every mouse event on the system, so its work must stay short. The event always
        /// goes on to the next hook.
        /// </summary>
        private static int MouseHookProc(int nCode, int wParam, IntPtr lParam)
        {
            // A negative nCode must go straight to CallNextHookEx without processing.
            if (nCode >= 0)
            {
                MouseButtons button = MouseButtons.None;
                switch (wParam)
                {
                    case WM_LBUTTONDOWN:
                        button = MouseButtons.Left;
                        break;
                    case WM_RBUTTONDOWN:
                        button = MouseButtons.Right;
                        break;
                    case WM_MBUTTONDOWN:
                        button = MouseButtons.Middle;
                        break;
                }
                int clicks = 0;
                if (button != 0)
                {
                    // These are the left and right double-click codes. The switch above
                    // never sets a button for them, so this branch is not reached from those
                    // codes.
                    if (wParam == WM_LBUTTONDBLCLK || wParam == WM_RBUTTONDBLCLK)
                    {
                        clicks = 2;
                    }
                    else
                    {
                        clicks = 1;
                    }
                }
                MouseHookStruct mouseHookStruct = (MouseHookStruct)Marshal.PtrToStructure(lParam, typeof(MouseHookStruct));
                MouseEventArgs mouseEventArgs = new MouseEventArgs(button, clicks, mouseHookStruct.pt.x, mouseHookStruct.pt.y, 0);
                if (mouseEventArgs.Button == MouseButtons.Left)
                {
                    // Only button-down messages (0x201) reach this point, so one left click fires
                    // the callback once, not again on release.
                    MouseClickCallback(mouseEventArgs.X, mouseEventArgs.Y);
                }
            }
            return HookManager.CallNextHookEx(hMouseHook, nCode, wParam, lParam);
        }

        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;

            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class MouseHookStruct
        {
            public POINT pt;

            public int hwnd;

            public int wHitTestCode;

            public int dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class KeyboardHookStruct
        {
            public int vkCode;

            public int scanCode;

            public int flags;

            public int dwExtraInfo;
        }
    }
}
