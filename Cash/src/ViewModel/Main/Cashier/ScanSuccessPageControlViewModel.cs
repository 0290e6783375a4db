/*
 * Runs the payment-success page. After navigating here, ScanInPaymentControlViewModel calls
 * InitData with the pay result. InitData fills the bound fields, stores the order through
 * OrderOperation, updates the floating window's last amount and starts a countdown in 500 ms
 * steps. The countdown ending, the Escape key and the return command all lead to
 * ReturnCashierMethod, which a lock and the isBack flag let run once per display: it stops the
 * timer, opens the cashier page and settles the amount through ClearPlatModular. LoadedMethod and
 * UnloadedMethod take the display time from GlobalData.PayConfigModel and attach or detach the
 * global Escape handler.
 */
using Cash.Common.Global;
using Cash.Core.ClearPlat;
using Cash.Core.Database.BLL;
using Cash.Core.Scan;
using Cash.Core.Sound;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;

namespace Cash.ViewModel.Main.Cashier
{
    public class ScanSuccessPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Being static, this lock is shared by all instances. It serializes the timer thread, the
        /// Escape hook and command callers entering ReturnCashierMethod.
        /// </summary>
        private static readonly object obj = new object();

        private bool isEsc;
        private Timer timer;

        private PayQueryModel payQueryModel;
        /// <summary>
        /// 显示时长,毫秒
        /// </summary>
        private int duration;

        /// <summary>
        /// Set by the first completed ReturnCashierMethod and cleared by InitData and
        /// UnloadedMethod, so each display returns and settles only once.
        /// </summary>
        private bool isBack;

        private string _currentPageTime;
        public string CurrentPageTime { get => _currentPageTime; set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); } }

        private string _totalMoney;

        public string TotalMoney { get => _totalMoney; set { _totalMoney = value; RaisePropertyChanged(() => TotalMoney); } }


        private string _channelTradeNo;

        public string ChannelTradeNo { get => _channelTradeNo; set { _channelTradeNo = value; RaisePropertyChanged(() => ChannelTradeNo); } }

        private string _outTradeNo;

        public string OutTradeNo { get => _outTradeNo; set { _outTradeNo = value; RaisePropertyChanged(() => OutTradeNo); } }


        private string _terminalId;
        public string TerminalId { get => _terminalId; set { _terminalId = value; RaisePropertyChanged(() => TerminalId); } }

        private string _payType;
        public string PayType { get => _payType; set { _payType = value; RaisePropertyChanged(() => PayType); } }

        private string _payTime;
        public string PayTime { get => _payTime; set { _payTime = value; RaisePropertyChanged(() => PayTime); } }

        private RelayCommand _loadedCmd;
        /// <summary>
        /// 页面加载
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    });
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;

        /// <summary>
        /// 页面卸载
        /// </summary>
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    });
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _returnCashierCmd;

        /// <summary>
        /// 返回收银界面
        /// </summary>
        public RelayCommand ReturnCashierCmd
        {
            get
            {
                if (_returnCashierCmd == null)
                {
                    _returnCashierCmd = new RelayCommand(() =>
                    {
                        ReturnCashierMethod();
                    });
                }
                return _returnCashierCmd;
            }
            set { _returnCashierCmd = value; }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        public void LoadedMethod()
        {
            // pay_success_time is read as milliseconds; a missing or blank setting falls back to
            // 3000 ms. A value that is not numeric makes Convert.ToInt32 throw.
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                duration = Convert.ToInt32(GlobalData.PayConfigModel.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
            // Shown with one decimal: 3000 becomes "3.0", and a configured "4500" becomes "4.5".
            CurrentPageTime = (duration / 1000.0).ToString("0.0");

            //订阅Esc事件(HookManager)
            isEsc = false;
            // The event is static, so the handler stays attached until UnloadedMethod removes it.
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;
        }

        /// <summary>
        /// 页面卸载
        /// </summary>
        public void UnloadedMethod()
        {
            isBack = false;
            isEsc = false;
            //取消Esc事件
            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;

            CloseTimer();
            payQueryModel = null;
            // Dropping payQueryModel makes a later ReturnCashierMethod skip the settlement step.
            TotalMoney = string.Empty;
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                duration = Convert.ToInt32(GlobalData.PayConfigModel.pay_success_time);
            }
            else
            {
                duration = 3000;
            }

            GlobalData.isOutPut = false;
            // Re-enables the main buttons that SendPayRequest disabled before the payment.
            ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        public void InitData(object sender)
        {
            CurrentPageTime = (duration / 1000.0).ToString("0.0");

            isBack = false;

            GlobalData.isOutPut = true;//打印小票

            // A new timer is created without checking for an old one, so CloseTimer (through
            // return or unload) is expected to have run since the previous InitData.
            timer = new Timer();
            timer.Interval = 500;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();

            // The "as" cast gives null for anything other than a PayQueryModel, and the next line
            // then throws.
            payQueryModel = sender as PayQueryModel;
            // total_fee is in cents: "1250" is shown as "12.5".
            TotalMoney = (Convert.ToDouble(payQueryModel.total_fee) / 100).ToString();
            ChannelTradeNo = payQueryModel.channel_trade_no;
            OutTradeNo = payQueryModel.out_trade_no;
            TerminalId = payQueryModel.terminal_id;
            PayType = payQueryModel.pay_type;
            PayTime = payQueryModel.terminal_time;

            //打印小票
            Model.PCModel.PrinterConfigModel printerConfig = new PrinterConfigBLL().GetDefaultPrinter();

            Model.PCModel.OrderModel order = new Model.PCModel.OrderModel();
            order.out_trade_no = payQueryModel.out_trade_no;
            order.terminal_time = payQueryModel.terminal_time;
            order.terminal_trace = payQueryModel.terminal_trace;
            order.total_fee = payQueryModel.total_fee;
            order.is_print = false;
            order.order_type = 1;
            // The order goes to OrderWarehousing with is_print false, together with the full pay
            // result.
            new Cash.OrderManager.OrderOperation().OrderWarehousing(order, payQueryModel);

            // Floating-window values are bound to the UI, so they are set through the dispatcher.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.SuspensionVM.SetLastMoney(payQueryModel.pay_type, payQueryModel.total_fee);//设置最后一次金额
                ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";//清空悬浮窗应收账款
            });
        }

        private void HookManager_KeyPressEscEvent()
        {
            // Only the first Escape after LoadedMethod returns; ReturnCashierMethod's own isBack
            // guard covers racing with the timer.
            if (isEsc)
            {
                return;
            }
            isEsc = true;
            ReturnCashierMethod();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // 500 ms per tick: with 3000 ms the display shows 2.5, 2.0, 1.5, 1.0 and 0.5, and the
            // sixth tick reaches 0 and calls TimerComplete.
            duration -= Convert.ToInt32(timer.Interval);

            if (duration <= 0)
            {
                TimerComplete();
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentPageTime = (duration / 1000.0).ToString("0.0");
            });
        }

        private void CloseTimer()
        {
            // Once timer is null, repeated calls do nothing. Elapsed is detached before disposal.
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;//一定要移除
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void TimerComplete()
        {
            ReturnCashierMethod();
        }

        /// <summary>
        /// 结果集清算
        /// </summary>
        /// <param name="money"></param>
        public void ClearPlat(string money, string pay_type)
        {
            // BeforeExecution and AfterExecution are passed to ClearPlatModular as callbacks. When
            // pay_close_success is set, the main window is hidden again after the call returns.
            ClearPlatModular.Instance.ClearPayMoneySystem(pay_type, money, BeforeExecution, AfterExecution);
            if (GlobalData.PayConfigModel.pay_close_success)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //隐藏主窗口
                    ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                });
               
            }
        }

        private void AfterExecution()
        {
            // Shows the floating window only when the stored control settings enable it. The main
            // window comes back unless pay_close_success keeps it hidden.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ControlBLL control = new ControlBLL();
                if (control.Query().float_window)
                {
                    ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Visible;
                }
                //关闭付款成功页面时不需要跳转页面。由扫码类型页面跳转
                if (!GlobalData.PayConfigModel.pay_close_success)
                {
                    //显示主窗口
                    ViewModelLocator.Instance.MainVM.ShowMainMethod();
                }

            });
        }

        private void BeforeExecution()
        {
            // Uses the blocking Invoke rather than BeginInvoke, so the main window is hidden and
            // the floating window collapsed before this callback returns.
            DispatcherHelper.UIDispatcher.Invoke(new Action(() =>
            {
                //隐藏主窗口
                ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                //关闭悬浮窗
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// 返回收银界面（可能会触发并发操作）
        /// </summary>
        public void ReturnCashierMethod()
        {
            lock (obj)
            {
                // A second caller (timer, Escape or the button) racing the first finds isBack set
                // and leaves without navigating or settling again.
                if (isBack)
                {
                    return;
                }
                isBack = true;
                CloseTimer();
                // Navigation is only queued to the UI thread; the settlement below runs on the
                // caller's thread while still holding the lock.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
                });
                if (payQueryModel != null)//为了以防万一，支付成功时会记录流水
                {
                    // Converts cents back to a decimal amount for settlement: "1250" becomes
                    // "12.5".
                    string money = (Convert.ToDouble(payQueryModel.total_fee) / 100).ToString();
                    ClearPlat(money, payQueryModel.pay_type);
                }
                //关闭付款成功页面时不需要跳转页面。由扫码类型页面跳转
                if (GlobalData.PayConfigModel.pay_close_success)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        //隐藏主窗口
                        ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                    });
                }
            }
        }
    }
}
