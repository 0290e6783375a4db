/*
 * Floating window that the user drags around the screen. After each drag it saves the new position
 * to the terminal config through TerminalConfigBLL, but skips the write when the position matches
 * the last one saved. Double-clicking the payment status image opens the main cashier page, but
 * only when several main view model and window conditions allow it. The native handle is captured
 * at SourceInitialized and exposed through the IntPtr property.
 */
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Core.Tool;
using Cash.Model;
using Cash.Model.PCModel;
using Cash.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Button = System.Windows.Controls.Button;

namespace Cash.Views.FloatingWin
{
    /// <summary>
    /// 悬浮窗
    /// </summary>
    public partial class SuspensionWindow : Window
    {
        /// <summary>
        /// Stays IntPtr.Zero until SourceInitialized has fired.
        /// </summary>
        private IntPtr intPtr;

        public IntPtr IntPtr
        {
            get { return intPtr; }
        }

        public SuspensionWindow()
        {
            InitializeComponent();
            this.SourceInitialized += SuspensionWindow_SourceInitialized;
        }

        private void SuspensionWindow_SourceInitialized(object sender, EventArgs e)
        {
            intPtr = new WindowInteropHelper(this).Handle;
        }

        //记录最后一次的TOP值
        double lastTop;
        //记录最后一次的Left值
        double lastLeft;
        private void Border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // DragMove blocks until the mouse button is released, so when SaveLocation runs
                // the button reads Released and Top and Left hold the dropped position.
                DragMove();
            }
            SaveLocation(e);
        }

        private void PayImgStatus_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
            SaveLocation(e);
        }

        /// <summary>
        /// lastTop and lastLeft start at 0, so the first drag saves unless the window is still at
        /// 0,0. A drop at the same spot as the last save writes nothing.
        /// </summary>
        private void SaveLocation(MouseButtonEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // A Pressed state here means no drag has completed, so there is no final position to
            // store.
            if (e.LeftButton != MouseButtonState.Released)
            {
                return;
            }

            if (lastTop.Equals(this.Top) && lastLeft.Equals(this.Left))
            {
                return;
            }

            TerminalConfigBLL configBLL = new TerminalConfigBLL();
            // The int casts truncate, so a Left of 120.7 is stored as 120.
            configBLL.Update(new TerminalConfigInfo()
            {
                float_win_left = (int)this.Left,
                float_win_top = (int)this.Top,
            });
            // The remembered position is updated only after the write, so the next unchanged drop
            // is skipped.
            lastTop = this.Top;
            lastLeft = this.Left;
        }

        private void PayImgStatus_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Four conditions must all hold before the cashier page opens. MainVM.IsOpenWindow
            // must be true, no loading overlay may be showing, no ClearPlatDisplay window may be
            // open, and neither the minor window nor the about window may be visible.
            if (ViewModelLocator.Instance.MainVM.IsOpenWindow() == false)
            {
                return;
            }
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            foreach (var item in System.Windows.Application.Current.Windows)
            {
                if (item.GetType() == typeof(Cash.CashControls.Setting.ClearPlatDisplay))
                {
                    return;
                }
            }
            // With ?. a null window compares as not Visible, so a window that doesn't exist counts
            // as closed.
            if (ViewModelLocator.Instance.MainVM.CurrentMinorWin?.Visibility != Visibility.Visible && ViewModelLocator.Instance.MainVM.CurrentAboutWin?.Visibility != Visibility.Visible)
            {
                ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
            }
        }
    }
}
