/*
 * Thin helpers over Win32Func calls for inspecting windows, classifying modifier keys and changing
 * a window's topmost state. GetWindowInfo collects a handle's WINDOWINFO, class name and title
 * into a DiscernWindowInfo. SetTopmost changes z-order while keeping the window's current
 * rectangle.
 */
using Cash.Model.PCModel.Discern;
using Cash.Model.Struct;
using System;
using System.Text;

namespace Cash.Common.Win32
{
    /// <summary>
    /// Windows API函数包装类
    /// </summary>
    public static class Win32Utils
    {
        /// <summary>
        /// 扩展函数 构造当前窗体信息
        /// </summary>
        /// <param name="hWnd">句柄</param>
        /// <returns>构造后的窗体信息</returns>
        public static DiscernWindowInfo GetWindowInfo(IntPtr hWnd)
        {
            // One 256-byte buffer is reused, first for the class name and then for the title. Each
            // decode reads only the count returned by its own call, so bytes left over from the
            // class name are ignored.
            byte[] nameBuffer = new byte[256];
            //构造窗体信息模型
            DiscernWindowInfo dwi = new DiscernWindowInfo(hWnd);
            //构建窗口信息采集器
            StructModel.WINDOWINFO pwi = new StructModel.WINDOWINFO();
            Win32Func.GetWindowInfo(hWnd, ref pwi);

            int nRet = Win32Func.GetClassName(hWnd, nameBuffer, nameBuffer.Length);
            dwi.ClassName = System.Text.Encoding.Default.GetString(nameBuffer, 0, nRet);
            nRet = Win32Func.GetWindowText(hWnd, nameBuffer, nameBuffer.Length);
            dwi.WindowText = System.Text.Encoding.Default.GetString(nameBuffer, 0, nRet);
            dwi.WndInfo = pwi;
            return dwi;
        }

        /// <summary>
        /// 封装了窗口标题获取函数
        /// </summary>
        public static String GetWindowText(IntPtr hWnd)
        {
            // Capacity is the title length plus one for the terminating null the API writes. A
            // window with no title yields an empty string.
            StringBuilder text = new StringBuilder(Win32Func.GetWindowTextLength(hWnd) + 1);
            Win32Func.GetWindowText(hWnd, text, text.Capacity);
            return text.ToString();
        }

        /// <summary>
        /// 检查功能键是否存在
        /// </summary>
        /// <param name="VirtualKeyCode"></param>
        /// <returns></returns>
        public static bool CheckkeysComb(int VirtualKeyCode)
        {
            // True for the listed generic and left/right Shift, Control and Alt codes and for
            // 0xA3; any other key code returns false.
            if (VirtualKeyCode == Win32Func.VK_LSHIFT ||
                    VirtualKeyCode == Win32Func.VK_RSHIFT ||
                    VirtualKeyCode == Win32Func.VK_LCONTROL ||
                    VirtualKeyCode == 0xA3 ||
                    VirtualKeyCode == Win32Func.VK_LMENU ||
                    VirtualKeyCode == Win32Func.VK_RMENU ||
                    VirtualKeyCode == Win32Func.VK_SHIFT ||
                    VirtualKeyCode == Win32Func.VK_CONTROL ||
                    VirtualKeyCode == Win32Func.VK_MENU)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 设置窗口是否置顶
        /// </summary>
        /// <param name="hWnd">句柄</param>
        /// <param name="istop">是否置顶标志</param>
        public static void SetTopmost(IntPtr hWnd, bool istop = true)
        {
            // A zero handle is ignored rather than passed to the API.
            if (hWnd == IntPtr.Zero)
            {
                return;
            }
            Win32Func.Rect rect = new Win32Func.Rect();
            Win32Func.GetWindowRect(hWnd, out rect);
            if (istop)
            {
                // Position and size come from the current rectangle, so only the z-order changes.
                // For example, left 100 and right 400 give a width of 300. The flags are 0.
                Win32Func.SetWindowPos(hWnd, (IntPtr)Win32Func.HWND_TOPMOST, rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top, 0);
            }
            else
            {
                Win32Func.SetWindowPos(hWnd, (IntPtr)Win32Func.HWND_NOTOPMOST, rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top, 0);
            }
        }
    }
}
