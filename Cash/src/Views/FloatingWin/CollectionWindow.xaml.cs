/*
 * Code-behind for a draggable payment-prompt window. Once the native window handle exists it is
 * passed to UnActivationWin.WindowStyle. Pressing the left mouse button on the border drags the
 * window. A countdown button is the window's Esc button only while it is visible and enabled.
 */
using Cash.Common.Global;
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Core.Tool;
using Cash.Model;
using Cash.ViewModel;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Button = System.Windows.Controls.Button;

namespace Cash.Views.FloatingWin
{
    /// <summary>
    /// 收款提示框
    /// </summary>
    public partial class CollectionWindow : Window
    {
        public CollectionWindow()
        {
            InitializeComponent();
            // WindowInteropHelper only returns a real handle from SourceInitialized onward, so the
            // style call cannot run in the constructor itself.
            this.SourceInitialized += CollectionWindow_SourceInitialized;
        }

        private void CollectionWindow_SourceInitialized(object sender, EventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            UnActivationWin.WindowStyle(hwnd);
        }
        private void Border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // DragMove throws unless the left button is down, hence the Pressed check first.
                DragMove();
            }
        }

        private void CountdownButtonBorder_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = sender as Button;
            // This is re-evaluated on every visibility change. IsCancel lets Esc click the button,
            // so a hidden or disabled button gives up the key and Esc does nothing here.
            if (button.Visibility == Visibility.Visible && button.IsEnabled == true)
            {
                button.IsCancel = true;
                return;
            }
            button.IsCancel = false;
        }
    }
}
