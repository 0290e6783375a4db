/*
 * Code-behind for the main shell window, which routes menu clicks to MainVM and keeps three menu
 * entries in step with global feature flags. The constructor subscribes to three Messenger tokens
 * and drops every subscription on unload. Menu visibility is set once on Loaded and again whenever
 * a matching message arrives. Closing the window only hides it, and hiding or showing it starts or
 * suspends DiscernManager. The native window handle is captured once the window source exists.
 */
using GalaSoft.MvvmLight.Messaging;
using HandyControl.Data;
using HandyControl.Tools.Extension;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace Cash.Views.Main
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Property

        public MainWindow()
        {
            InitializeComponent();
            //模块菜单显示隐藏消息
            Messenger.Default.Register<Visibility>(this, "PreMenu", PreMenuMethod);
            // Each handler ignores the Visibility payload and re-reads the global flag, so a
            // message only acts as a signal to refresh.
            Messenger.Default.Register<Visibility>(this, "DetailMenu", DetailMenuMethod);
            Messenger.Default.Register<Visibility>(this, "ChangeMenu", ChangeMenuMethod);

            this.Loaded += MainWindow_Loaded;
            // Unregister(this) removes every Messenger registration for this window at once.
            this.Unloaded += (sender, e) => Messenger.Default.Unregister(this);
            SourceInitialized += MainWindow_SourceInitialized;
        }

        /// <summary>
        /// Window handle filled in on SourceInitialized; it stays IntPtr.Zero before that event has
        /// run.
        /// </summary>
        private IntPtr intPtr;
        public IntPtr IntPtr { get => intPtr; }

        #endregion

        #region Method

        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            // The HWND exists only after SourceInitialized, so it cannot be read in the
            // constructor.
            intPtr = new WindowInteropHelper(this).Handle;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            #region 菜单栏判断隐藏

            // Flag true gives Visible, false gives Collapsed, which also frees the menu entry's
            // layout space.
            this.Pre_Menu.Visibility = Cash.Common.Global.GlobalData.IsPreOpen ?
                                        Visibility.Visible : Visibility.Collapsed;

            this.Detail_Menu.Visibility = Cash.Common.Global.GlobalData.IsDetailOpen ?
                                        Visibility.Visible : Visibility.Collapsed;

            this.Change_Menu.Visibility = Cash.Common.Global.GlobalData.IsWorkSettOpen ?
                                          Visibility.Visible : Visibility.Collapsed;

            #endregion
        }

        private void ChangeMenuMethod(Visibility obj)
        {
            Change_Menu.Visibility = Cash.Common.Global.GlobalData.IsWorkSettOpen ?
                                          Visibility.Visible : Visibility.Collapsed;
        }

        private void DetailMenuMethod(Visibility obj)
        {
            Detail_Menu.Visibility = Cash.Common.Global.GlobalData.IsDetailOpen ?
                                        Visibility.Visible : Visibility.Collapsed;
        }

        private void PreMenuMethod(Visibility obj)
        {
            Pre_Menu.Visibility = Cash.Common.Global.GlobalData.IsPreOpen ?
                                        Visibility.Visible : Visibility.Collapsed;
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, hence the check before calling it.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void Cashier_Menu_Click(object sender, RoutedEventArgs e)
        {
            // Every module menu click passes the same two gates: MainVM must allow a window to
            // open, and no loading overlay may be showing.
            if (!ViewModel.ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            if (ViewModel.ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            ViewModel.ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
        }

        private void Refund_Menu_Click(object sender, RoutedEventArgs e)
        {
            if (!ViewModel.ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            if (ViewModel.ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            ViewModel.ViewModelLocator.Instance.MainVM.OpenRefundPageMethod(false);
        }

        private void Detail_Menu_Click(object sender, RoutedEventArgs e)
        {
            if (!ViewModel.ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            if (ViewModel.ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            ViewModel.ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Detail);
        }

        private void Pre_Menu_Click(object sender, RoutedEventArgs e)
        {
            if (!ViewModel.ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            if (ViewModel.ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            ViewModel.ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Pre);
        }

        private void Change_Menu_Click(object sender, RoutedEventArgs e)
        {
            if (!ViewModel.ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            if (ViewModel.ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            ViewModel.ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Changeshifts);
        }

        private void Setting_Menu_Click(object sender, RoutedEventArgs e)
        {
            if (!ViewModel.ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            if (ViewModel.ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            ViewModel.ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Setting);
        }

        private void Exit_Menu_Click(object sender, RoutedEventArgs e)
        {
            // Exit skips both gates, so it works even while loading.
            ViewModel.ViewModelLocator.Instance.MainVM.ExitProgramMethod();
        }

        private void MainWin_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Visibility changes before a login has been recorded are ignored.
            if (Cash.Common.Global.GlobalData.loginInfo == null)
                return;

            if (MainWin.Visibility == Visibility.Visible)
            {
                // When the main window becomes visible, a visible simple cashier window is closed
                // first and DiscernManager is suspended; when it is hidden again, DiscernManager
                // is started.
                if (ViewModel.ViewModelLocator.Instance.SimpleCashierVM.currentWindow?.Visibility == Visibility.Visible)
                    ViewModel.ViewModelLocator.Instance.SimpleCashierVM.BtnCloseMethod();
                Discern.DiscernManager.Suspend();
            }
            else
            {
                Discern.DiscernManager.Start();
            }
        }

        private void MainWin_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding keeps this window instance alive; hiding then fires
            // IsVisibleChanged, which restarts DiscernManager.
            e.Cancel = true;
            this.Hide();
        }

        private void HeadGravatar_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!ViewModel.ViewModelLocator.Instance.MainVM.MenuPopup)
            {
                // Only sets MenuPopup on enter; nothing here sets it back to false.
                ViewModel.ViewModelLocator.Instance.MainVM.MenuPopup = true;
            }
        }

        private void HeadGravatar_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        #endregion
    }
}
