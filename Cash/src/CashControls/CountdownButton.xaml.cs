/*
 * A WPF button that counts down once per second from CountTime, which defaults to 60. When the
 * count runs out or a cancel is confirmed, it stops its timer and navigates back according to the
 * pay style. A System.Timers.Timer is created on Loaded, and each tick is sent to the UI thread to
 * decrement CountTime. Clicking opens a CancelTradingControl dialog, and only a confirmed dialog
 * calls StopTimer. The "CancelPay" and "StopTimer" messenger messages let other code end the
 * countdown; the handlers are re-registered on every Loaded and removed on Unloaded.
 */
using Cash.Common.Global;
using Cash.Model.Enum;
using Cash.ViewModel;
using Cash.Views.Main.Cashier;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls
{
    /// <summary>
    /// CountdownButton.xaml 的交互逻辑
    /// </summary>
    public partial class CountdownButton : Button
    {
        /// <summary>
        /// Replaced by a new instance on each Loaded. Its Elapsed event is raised off the UI
        /// thread, so the tick handler must dispatch before touching CountTime.
        /// </summary>
        Timer timer;
        /// <summary>
        /// 倒计时时间
        /// </summary>
        public static readonly DependencyProperty CountTimeProperty =
            DependencyProperty.Register("CountTime", typeof(int), typeof(CountdownButton)
                , new FrameworkPropertyMetadata(60, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// 支付方式
        /// </summary>
        public static readonly DependencyProperty CurrentTypeProperty =
            DependencyProperty.Register("CurrentType", typeof(Cash.Model.Enum.PayStyle), typeof(CountdownButton)
                , new PropertyMetadata(Cash.Model.Enum.PayStyle.Commonpay));

        /// <summary>
        /// 是否显示倒计时按钮
        /// </summary>
        public static readonly DependencyProperty IsVisibleStopTimerProperty =
            DependencyProperty.Register("IsVisibleStopTimer", typeof(bool), typeof(CountdownButton)
                , new PropertyMetadata(true));

        /// <summary>
        /// Set only by a click that is not a Prelicensing click. StopTimer and OnStopTimerMethod
        /// close it if it is still visible.
        /// </summary>
        Views.Main.Cashier.CancelTradingControl cancelTrading;

        public CountdownButton()
        {
            InitializeComponent();

            // Loaded unregisters and registers these same handlers again, so registering here as
            // well does not make them fire twice once the button is loaded.
            Messenger.Default.Register<bool>(this, "CancelPay", OnCancelPayMethod);
            Messenger.Default.Register<bool>(this, "StopTimer", OnStopTimerMethod);

            this.Loaded += CountdownButton_Loaded;
            this.Unloaded += CountdownButton_Unloaded;
            this.Click += CountdownButton_Click;
        }

        /// <summary>
        /// 点击按钮关闭页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountdownButton_Click(object sender, RoutedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(()=> {
                ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
            });
            
            // Prelicensing shows no confirmation dialog and stops at once, which cancels the
            // prelicensing pay process and opens the pre page.
            if (CurrentType==Cash.Model.Enum.PayStyle.Prelicensing)
            {
                StopTimer();
                return;
            }

            GlobalData.IsWindowVisual = true;

            cancelTrading = new CancelTradingControl();

            // The dialog is owned by the main window when it is visible, otherwise by the minor
            // window. A false or null result leaves the countdown running.
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                if (ViewModelLocator.Instance.MainVM.CurrentWindow.Visibility == Visibility.Visible)
                {
                    cancelTrading.Owner = ViewModelLocator.Instance.MainVM.CurrentWindow;
                    
                }
                else
                {
                    cancelTrading.Owner = ViewModelLocator.Instance.MinorVM.CurrentWin;
                    
                }

                bool dialogShow = cancelTrading.ShowDialog().GetValueOrDefault();
                if (dialogShow)
                {
                    StopTimer();
                }
            });
        }

        /// <summary>
        /// A false payload is ignored. A true payload takes the same path as the timer running out,
        /// including navigation.
        /// </summary>
        private void OnCancelPayMethod(bool obj)
        {
            if (obj)
            {
                StopTimer();
            }
        }

        /// <summary>
        /// Only halts the countdown and closes an open cancel dialog. Unlike StopTimer, it neither
        /// navigates nor re-enables the operation button. The null checks cover a message that
        /// arrives before the first Loaded.
        /// </summary>
        private void OnStopTimerMethod(bool obj)
        {
            timer?.Stop();
            timer?.Dispose();
            
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                if (cancelTrading != null && cancelTrading.Visibility == Visibility.Visible)
                {
                    cancelTrading.Close();
                }
            });
        }

        public int CountTime
        {
            get { return (int)GetValue(CountTimeProperty); }
            set { SetValue(CountTimeProperty, value); }
        }

        public Cash.Model.Enum.PayStyle CurrentType
        {
            get { return (Cash.Model.Enum.PayStyle)GetValue(CurrentTypeProperty); }
            set { SetValue(CurrentTypeProperty, value); }
        }


        #region 事件处理
        /// <summary>
        /// 按钮加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountdownButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example when the button is re-added to the tree.
            // Unregistering first keeps a single copy of each handler.
            Messenger.Default.Unregister(this);
            Messenger.Default.Register<bool>(this, "CancelPay", OnCancelPayMethod);
            Messenger.Default.Register<bool>(this, "StopTimer", OnStopTimerMethod);

            // CountTime is not reset here, so a reloaded button resumes from its current value.
            // For example, after 20 ticks a reload continues from 40.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        /// <summary>
        /// 按钮丢弃事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountdownButton_Unloaded(object sender, RoutedEventArgs e)
        {
            if (timer != null)
            {
                timer?.Stop();
                timer?.Dispose();
            }

            // Unloading re-enables the button.
            this.IsEnabled = true;

            Messenger.Default.Unregister(this);
        }

        /// <summary>
        /// 计时器执行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.CountTime -= 1;
                // Because the check uses <= rather than ==, a CountTime set to 0 before loading
                // drops to -1 on the first tick and still stops.
                if (this.CountTime <= 0)
                {
                    StopTimer();
                }
            });
        }

        /// <summary>
        /// 计时器停止操作
        /// </summary>
        public void StopTimer()
        {
            // The dialog is closed directly, while the navigation below is dispatched to the UI
            // thread.
            if (cancelTrading != null && cancelTrading.Visibility == Visibility.Visible)
            {
                cancelTrading.Close();
            }
            timer?.Stop();
            timer?.Dispose();

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Commonpay returns to the cashier page. HuabeiPay first cancels the Huabei pay
                // process if one exists, then returns to the cashier page. Prelicensing cancels
                // the pre-scan pay process and opens the pre page. Any other style only re-enables
                // the operation button.
                if (CurrentType == Cash.Model.Enum.PayStyle.Commonpay)
                {
                    ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();

                }
                else if (CurrentType == Cash.Model.Enum.PayStyle.HuabeiPay)
                {
                    ViewModelLocator.Instance.HuabeiPageVM.payProcess_Huabei?.Pay_Cancel();

                    ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
                }
                else if (CurrentType == Cash.Model.Enum.PayStyle.Prelicensing)
                {
                    ViewModelLocator.Instance.PreScanPage.payProcess?.Pay_Cancel();
                    ViewModelLocator.Instance.PreMainWindow.OpenPrePageMethod();
                }

                ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
            });
        }

        /// <summary>
        /// 是否显示倒计时按钮
        /// </summary>
        public bool IsVisibleStopTimer
        {
            get { return (bool)GetValue(IsVisibleStopTimerProperty); }
            set { SetValue(IsVisibleStopTimerProperty, value); }
        }
        /// <summary>
        /// Hiding the button stops the countdown only while IsVisibleStopTimer is true, which is
        /// the default, and it does not navigate.
        /// </summary>
        private void Self_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility != Visibility.Visible && IsVisibleStopTimer)
            {
                timer?.Stop();
                timer?.Dispose();
            }
        }
        #endregion
    }
}
