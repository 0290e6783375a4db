/*
 * Code-behind for the floating real-time cashier window. It passes its native handle to
 * UnActivationWin.WindowStyle once the handle exists, and lets the user drag the window by its
 * border.
 */
using Cash.ViewModel;
using System;
using System.Windows;
using System.Windows.Interop;
using Cash.Core.Tool;

namespace Cash.Views.FloatingWin
{
    /// <summary>
    /// 悬浮窗-实时收款
    /// </summary>
    public partial class SimpleCashierWindow : Window
    {
        public SimpleCashierWindow()
        {
            InitializeComponent();
            // The handle does not exist until SourceInitialized, so styling is deferred to that
            // event.
            this.SourceInitialized += SimpleCashierWindow_SourceInitialized;
        }

        private void SimpleCashierWindow_SourceInitialized(object sender, EventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            UnActivationWin.WindowStyle(hwnd);
        }

        private void Border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is held, which this check ensures.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void SimpleWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
