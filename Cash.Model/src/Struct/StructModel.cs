using Cash.Model.Enum;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cash.Model.Struct
{
    /// <summary>
    /// 结构体
    /// </summary>
    public class StructModel
    {
        /// <summary>
        /// 矩形区域（Win32 RECT）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public Rectangle ToRectangle()
            {
                return new Rectangle(left, top, right - left, bottom - top);
            }
        }

        /// <summary>
        /// 窗口信息（Win32 WINDOWINFO）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWINFO
        {
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;
        }

        /// <summary>
        /// 识别启动参数
        /// </summary>
        public struct DiscernParam
        {
            /// <summary> 收银风格 </summary>
            public CashStyle cashStyle;
            /// <summary> 放大倍数 </summary>
            public double multiple;
            /// <summary> 数据纯化 </summary>
            public bool preventDisturb;
            /// <summary> 中文干扰 </summary>
            public bool chiDisturb;
            /// <summary> 收款金额确认 </summary>
            public bool moneyConfirm;
        }

        /// <summary>
        /// 播报内容
        /// </summary>
        public struct PlayStruct
        {
            /// <summary> 播报文字 </summary>
            public string msg;
            /// <summary> 是否为金额 </summary>
            public bool is_money;
            /// <summary> 外部音频文件 </summary>
            public string external_file;
        }

        /// <summary>
        /// 系统品牌型号
        /// </summary>
        public struct SystemInfo
        {
            /// <summary> 品牌 </summary>
            public string brand;
            /// <summary> 型号 </summary>
            public string model;
        }
    }
}
