/*
 * A small window for recording one screen point. Start runs MouseHook, whose click callback stores
 * each click that lands outside this window. Finish hands the stored point to MoneyFill and then
 * runs CloseWindow, and Restart clears the point. While the window is loaded, a 500 ms timer keeps
 * re-asserting its topmost flag. CloseWindow stops the hook and the timer, shows the SuspensionVM
 * panel again and runs CloseCallBack.
 */
using Cash.Common.Win32;
using Cash.Hook;
using Cash.ViewModel;
using System;
using System.Drawing;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// RecordingClearPlatform.xaml 的交互逻辑
    /// </summary>
    public partial class RecordingClearPlatform : Window
    {
        private Timer timer;
        public Action CloseCallBack;

        public RecordingClearPlatform()
        {
            InitializeComponent();
            // 窗口位置
            Top = 54;
            // The left edge is half the primary screen width minus 150; on a 1920-wide screen,
            // Left is 810.
            Left = SystemParameters.PrimaryScreenWidth * 0.5 - 150;

            // Registers this window's handler as the hook's static click callback, so it is in
            // place before RecordingStartBtn starts the hook.
            MouseHook.MouseClickCallback = MouseClickCallback;
            title.Text = "设置回填坐标";
        }

        System.Drawing.Point point;
        public Action<System.Drawing.Point> MoneyFill;
        /// <summary>
        /// Stores the click in point and shows it, unless the click falls strictly inside this
        /// window's client rectangle, so presses on the window's own buttons are not recorded. For
        /// a client rect at (800,54) sized 300x100, a click at (900,80) is ignored, while one at
        /// (800,80) lies on the edge and is kept.
        /// </summary>
        private void MouseClickCallback(int x, int y)
        {
            var cashScreenInfo = Win32Utils.GetWindowInfo(new WindowInteropHelper(this).Handle);
            Rectangle CashScreenRect = cashScreenInfo.WndInfo.rcClient.ToRectangle();
            
            System.Drawing.Point mousePoint = new System.Drawing.Point(x, y);
            if (mousePoint.X > CashScreenRect.Location.X && mousePoint.X < CashScreenRect.Location.X + CashScreenRect.Width && mousePoint.Y > CashScreenRect.Location.Y && mousePoint.Y < CashScreenRect.Location.Y + CashScreenRect.Height)
            {
                return;
            }

            PointTip.Text = $"X{x},Y{y}";
            point.X = x;
            point.Y = y;


        }

        /// <summary>
        /// Only CloseCallBack is invoked here; this method does not call Close on the window
        /// itself.
        /// </summary>
        private void CloseWindow()
        {
            MouseHook.Stop();
            timer.Stop();
            timer.Dispose();
            ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Visible;
            CloseCallBack?.Invoke();
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            timer = new Timer
            {
                Interval = 500
            };
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the handle lookup and SetTopmost are
            // marshalled to the UI dispatcher.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Win32Utils.SetTopmost(new WindowInteropHelper(this).Handle, true);
            }));
        }

        private void RecordingStartBtn_Click(object sender, RoutedEventArgs e)
        {
            // 开始记录
            PointTip.Text = "请点击定位";
            MouseHook.Start();
            // The floating suspension panel is hidden while recording and is shown again only in
            // CloseWindow.
            ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;
            RecordingStartBtn.Visibility = Visibility.Collapsed;
            Recording.Visibility = Visibility.Visible;
        }

        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            MouseHook.Stop();
            // (0,0) means no point recorded yet, so Finish does nothing and the hook stays
            // stopped until Restart; a genuine click at the screen's top-left corner cannot be kept.
            if (point.X == 0 && point.Y == 0)
                return;
            MoneyFill?.Invoke(point);
            CloseWindow();
        }

        private void RestartBtn_Click(object sender, RoutedEventArgs e)
        {
            PointTip.Text = "请点击定位";
            // Resets to the unrecorded marker and starts the hook again if a Finish with no point
            // stopped it (Start does nothing while it runs), so the next outside click is recorded.
            point.X = 0;
            point.Y = 0;
            MouseHook.Start();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow();
        }
    }
}
