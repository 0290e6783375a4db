/*
 * Overlay window placed over one candidate child window's client rectangle. Double-clicking the
 * overlay picks that window. The pick is saved through DiscernBLL with its class name, rectangle
 * and sequence number. If other candidates share its height, its rank among them by X and by Y is
 * also saved as horizontal and vertical indexes. CloseAllWinArea is then invoked so the owner can
 * close every overlay from the same search.
 */
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.PCModel.Discern;
using Cash.Model.Struct;
using Cash.Common.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// WinArea.xaml 的交互逻辑
    /// </summary>
    public partial class WinArea : Window
    {
        private WinQuery winQueryPara;
        public List<WinQuery> BasicData { get; set; }
        private DiscernBLL discernBLL = new DiscernBLL();
        public Action CloseAllWinArea;
        public WinArea(WinQuery param)
        {
            winQueryPara = param;
            InitializeComponent();
            var rect = param.Info.WndInfo.rcClient.ToRectangle();
            double scaleX, scaleY;
            // Converts device pixels to WPF device-independent units using the screen DPI. At 144
            // DPI the scale is 1.5, so a 300-pixel-wide client area becomes a 200-unit-wide
            // window.
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                scaleX = g.DpiX / 96.0;
                scaleY = g.DpiY / 96.0;
            }
            Width = rect.Width / scaleX;
            Height = rect.Height / scaleY;
            Top = rect.Top / scaleY;
            Left = rect.Left / scaleX;
        }
        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var winBasicInfo = winQueryPara.Info.WndInfo;
            Rectangle point = winBasicInfo.rcClient.ToRectangle();
            WindowInfo winInfo = new WindowInfo()
            {
                class_name = winQueryPara.Info.ClassName,
                Rect = point,
                number = winQueryPara.number,
                horizontal_index = 0,
                vertical_index = 0
            };
            // Saved first with both indexes at 0, so a window with no same-height siblings keeps
            // 0, 0.
            discernBLL.UpdateWinInfo(winInfo);
            List<WinQuery> findHeight = new List<WinQuery>();
            foreach (var item in BasicData)
            {
                // Re-reads each candidate's window info and updates the shared BasicData items in
                // place.
                var info = Win32Utils.GetWindowInfo(item.intPtr);
                item.Info = info;
                winBasicInfo = info.WndInfo;
                // Siblings are matched only by exact client-area height.
                if (winBasicInfo.rcClient.ToRectangle().Height == point.Height)
                {
                    findHeight.Add(item);
                }
            }

            if (findHeight.Count > 1)
            {
                int minLeftIndex = 0;
                int minTopIndex = 0;
                List<int> xs = new List<int>();
                List<int> ys = new List<int>();
                for (int i = 0; i < findHeight.Count; i++)
                {
                    winBasicInfo = Win32Utils.GetWindowInfo(findHeight[i].intPtr).WndInfo;
                    var rect = winBasicInfo.rcClient.ToRectangle();
                    xs.Add(rect.X);
                    ys.Add(rect.Y);
                }
                // Sorting X and Y separately turns this window's coordinates into ranks. For
                // example, siblings at X 10, 300 and 600 with this window at 300 give horizontal
                // index 1. FindIndex returns -1 if no fresh coordinate equals the position
                // captured in point before the loop.
                xs.Sort();
                ys.Sort();
                minLeftIndex = xs.FindIndex(a => a == point.X);
                minTopIndex = ys.FindIndex(a => a == point.Y);
                winInfo.horizontal_index = minLeftIndex;
                winInfo.vertical_index = minTopIndex;
                discernBLL.UpdateWinInfo(DisCernInfo.Horizontalindex,minLeftIndex);
                discernBLL.UpdateWinInfo(DisCernInfo.Verticalindex, minTopIndex);
            }
            CloseAllWinArea?.Invoke();//关闭此次查询的其他窗口
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists only after the native window is created, so topmost is set
            // on Loaded rather than in the constructor.
            Win32Utils.SetTopmost(new WindowInteropHelper(this).Handle, true);
        }
    }
}
