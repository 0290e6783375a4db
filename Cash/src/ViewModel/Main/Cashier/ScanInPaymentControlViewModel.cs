/*
 * Runs the page shown while a scanned payment is pending. SendPayRequest creates a pay process,
 * subscribes to its five events and sends the customer's code with the amount in cents, and
 * LoadedMethod starts a 65-second countdown. Success leads to the success page via
 * ScanSuccessPageControlViewModel.InitData, failure to the fail page with its message, and a
 * timeout from the process or the countdown to the unknown-result page. Each of these exits, and a
 * confirmed cancel from the CancelTradingControl dialog, first detaches and drops the process
 * through UnloadPayProcess.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Pay;
using Cash.Core.Scan;
using Cash.Core.Sound;
using Cash.Model.Enum;
using Cash.Views.Main.Cashier;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;

namespace Cash.ViewModel.Main.Cashier
{
    public class ScanInPaymentControlViewModel : ViewModelBase
    {
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why Timer_Elapsed
        /// sends display updates through DispatcherHelper.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// 支付对象
        /// </summary>
        public PayProcessBassClass payProcess;

        /// <summary>
        /// Regenerated as a 32-hex-digit GUID (format "N") on every SendPayRequest and passed to
        /// SoundPlay.PlayerWait once the process reports the payment in progress.
        /// </summary>
        private string token;
        /// <summary>
        /// 监听时长,毫秒
        /// </summary>
        private int duration;

        private string _totalMoney;
        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalMoney { get => _totalMoney; set { _totalMoney = value; RaisePropertyChanged(() => TotalMoney); } }

        private string _payTipStr;
        /// <summary>
        /// 支付提示信息
        /// </summary>
        public string PayTipStr { get => _payTipStr; set { _payTipStr = value; RaisePropertyChanged(() => PayTipStr); } }

        private string _currentPageTime;
        /// <summary>
        /// 当前倒计时
        /// </summary>
        public string CurrentPageTime { get => _currentPageTime; set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); } }

        /// <summary>
        /// No change notification is raised; the value is only read, trimmed, when SendPayRequest
        /// builds the pay code, so it must be non-null by then.
        /// </summary>
        private string _userBarcode;
        /// <summary>
        /// 顾客二维码
        /// </summary>
        public string UserBarcode { get => _userBarcode; set { _userBarcode = value; } }

        private string _noteInfo;
        /// <summary>
        /// 备注信息
        /// </summary>
        public string NoteInfo { get => _noteInfo; set { _noteInfo = value; RaisePropertyChanged(() => NoteInfo); } }

        /// <summary>
        /// False while the cancel dialog is open; CancelTrading_Closed and LoadedMethod set it back
        /// to true.
        /// </summary>
        private bool _returnBtnIsCancel;
        /// <summary>
        /// 取消和关闭容器
        /// </summary>
        public bool ReturnBtnIsCancel { get => _returnBtnIsCancel; set { _returnBtnIsCancel = value; RaisePropertyChanged(() => ReturnBtnIsCancel); } }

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
            ReturnBtnIsCancel = true;
            // 65000 ms gives a 65-second countdown; integer division makes the first display "65".
            duration = 65000;
            CurrentPageTime = (duration / 1000).ToString();

            // The callers navigate here and call SendPayRequest at once, before the page loads:
            // the process it is paying with is kept, so a cancel reaches it.
            if (payProcess == null)
            {
                payProcess = PayProcessFactory.Create(PayStyle.Commonpay);//创建新的支付过程
                payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
                payProcess.SuccessEvent += PayProcess_SuccessEvent;
                payProcess.PayFailEvent += PayProcess_PayFailEvent;
            }
            // The timer is created only when none exists, so a repeated Loaded event does not
            // start a second countdown.
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 1000;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public void ReturnCashierMethod()
        {
            ReturnBtnIsCancel = false;

            //弹窗设值让扫码反射不提示并交易取消
            GlobalData.IsWindowVisual = true;
            // The dialog has to be built on the UI thread. ShowDialog blocks inside this queued
            // action until ClickCmd sets DialogResult and closes the window.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CancelTradingControl cancelTrading = new CancelTradingControl();
                cancelTrading.Owner = ViewModelLocator.Instance.MainVM.CurrentWindow;
                //关闭时启用扫码枪
                cancelTrading.Closed += CancelTrading_Closed;
                var result = cancelTrading.ShowDialog().Value;
                // Only a confirmed cancel tears down. The timer is stopped before Pay_Cancel so
                // TimerComplete cannot start its own cancel and timeout navigation during
                // teardown. On false the payment and countdown simply continue.
                if (result)
                {
                    //关闭轮询任务
                    CloseTimer();
                    //支付事件取消支付
                    payProcess?.Pay_Cancel();
                    //关闭支付
                    UnloadPayProcess();
                    //开启功能按钮
                    ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
                    ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
                }
            });
        }
        /// <summary>
        /// 弹窗关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelTrading_Closed(object sender, EventArgs e)
        {
            // Closed fires for both answers and before ShowDialog returns, so the button state and
            // the shared flag are restored even on a confirmed cancel.
            ReturnBtnIsCancel = true;
            GlobalData.IsWindowVisual = false;
        }

        /// <summary>
        /// 释放容器
        /// </summary>
        private void UnloadPayProcess()
        {
            // Handlers are detached before the reference is dropped, so events raised later by the
            // old process no longer reach this view model. The countdown is also reset so the next
            // payment starts again from 65 seconds.
            if (payProcess != null)
            {
                payProcess.TimeOutEvent -= PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent -= PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent -= PayProcess_InPaymentEvent;
                payProcess.SuccessEvent -= PayProcess_SuccessEvent;
                payProcess.PayFailEvent -= PayProcess_PayFailEvent;
            }
            payProcess = null;

            duration = 65000;
            CurrentPageTime = (duration / 1000).ToString();
        }

        /// <summary>
        /// 支付失败事件
        /// </summary>
        /// <param name="msg"></param>
        private void PayProcess_PayFailEvent(string msg)
        {
            //关闭容器
            UnloadPayProcess();
            //声音提示客户失败
            SoundPlay.Play("支付失败");
            // Navigation and the fail text run on the UI thread. The message goes to the shared
            // ScanFailPageVM instance after NavigateTo, and the main buttons disabled in
            // SendPayRequest are enabled again.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "ScanFail");
                ViewModelLocator.Instance.ScanFailPageVM.PayErrorStr = msg;
                ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
            });
        }

        /// <summary>
        /// 支付事件-支付中
        /// </summary>
        private void PayProcess_InPaymentEvent()
        {
            PayTipStr = "等待用户支付...";

            //播放语音，循环有声音
            SoundPlay.PlayerWait(token);
        }

        /// <summary>
        /// 支付事件-接收通知
        /// </summary>
        private void PayProcess_UnAnsweredEvent()
        {
            PayTipStr = "接收支付返回通知,请稍候...";
        }

        /// <summary>
        /// 支付事件-支付超时
        /// </summary>
        private void PayProcess_TimeOutEvent()
        {
            //关闭容器
            UnloadPayProcess();
            // Also reached from TimerComplete, so a process timeout and the countdown ending both
            // navigate to the same page.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "ScanUnKnow");
                //开启功能按键
                ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
            });
        }

        /// <summary>
        /// 页面卸载
        /// </summary>
        public void UnloadedMethod()
        {
            //关闭Timer
            CloseTimer();

            //关闭容器
            if (payProcess != null)
            {
                // Same detaching as UnloadPayProcess, but the countdown is not reset here;
                // LoadedMethod sets it again on the next load.
                payProcess.TimeOutEvent -= PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent -= PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent -= PayProcess_InPaymentEvent;
                payProcess.SuccessEvent -= PayProcess_SuccessEvent;
                payProcess.PayFailEvent -= PayProcess_PayFailEvent;

                payProcess = null;
            }
            // Clears the receipt-output flag shared with the success and fail pages.
            GlobalData.isOutPut = false;
        }

        /// <summary>
        /// 关闭定时任务
        /// </summary>
        private void CloseTimer()
        {
            // Once timer is null, further calls do nothing, so the cancel path, TimerComplete and
            // page unload can all call it in any order.
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;//一定要移除
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// 发送支付请求
        /// </summary>
        public void SendPayRequest()
        {
            // Makes and hooks a process unless one is attached; the page's LoadedMethod, which runs
            // after this call, keeps it.
            if (payProcess == null)
            {
                payProcess = PayProcessFactory.Create(PayStyle.Commonpay);//创建新的支付过程
                payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
                payProcess.SuccessEvent += PayProcess_SuccessEvent;
                payProcess.PayFailEvent += PayProcess_PayFailEvent;
            }
            PayTipStr = "等待顾客确认,请稍后…";

            // A fresh token for each request.
            token = Guid.NewGuid().ToString("N");

            // Stays disabled until the fail or timeout handler, a confirmed cancel, or the success
            // page's unload enables the buttons again.
            ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = false;

            //实例化一个支付码对象
            Model.PCModel.PayCodeModel payCode = new Model.PCModel.PayCodeModel()
            {
                code = UserBarcode.Trim(),
            };

            // The amount is parsed as a double and scaled to cents: "12.5" becomes 1250 and is
            // sent as the string "1250". A TotalMoney that does not parse as a number throws here,
            // before anything is sent.
            payProcess.Pay(payCode, (Convert.ToDouble(TotalMoney) * 100).ToString(), null, NoteInfo);
        }

        /// <summary>
        /// 支付事件-支付成功
        /// </summary>
        private void PayProcess_SuccessEvent(object sender)
        {
            //关闭容器
            UnloadPayProcess();

            // The raw event sender is forwarded to InitData, which treats it as a PayQueryModel.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "ScanSuccess");
                ViewModelLocator.Instance.ScanSuccessPageVM.InitData(sender);
            });
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each 1000 ms tick subtracts the interval. 65000 reaches 0 on the 65th tick, and that
            // tick runs TimerComplete instead of updating the display.
            duration -= Convert.ToInt32(timer.Interval);

            if (duration <= 0)
            {
                TimerComplete();
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentPageTime = (duration / 1000).ToString();
            });
        }

        /// <summary>
        /// 定时任务完成
        /// </summary>
        private void TimerComplete()
        {
            CloseTimer();
            // The process is cancelled only when the shared GlobalData.isPay flag is set. Either
            // way, the page then takes the same teardown and navigation as a timeout raised by the
            // process.
            if (GlobalData.isPay)
            {
                payProcess?.Pay_Cancel();
            }

            //调用清理支付过程，防止订单内存溢出，或者交易超时事件。
            PayProcess_TimeOutEvent();
        }
    }
}
