/*
 * Drives the Huabei instalment payment page. On load it resets the display fields and reads the
 * chosen instalment count from the cashier page view model. It also creates a payment process and
 * subscribes to five of its events. PaymentMethod checks the instalment, the amount and the
 * payment code, then starts the payment. The process reports back through the InPayment,
 * UnAnswered, Success, PayFail and TimeOut handlers, which switch the page's visibility flags and
 * record payStatus. After success, or after failure when FailClose is on, a countdown ends the
 * result screen; an Esc hook subscribed at that point does the same at once through
 * ReturnCashierMethod. UnloadedMethod drops the timer, the handlers and the hook.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Core.Pay;
using Cash.Core.Scan;
using Cash.Core.Sound;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.OrderManager;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;
using Cash.Core.Database.BLL;
using Cash.Model.PayModel;
using Cash.Discern;

namespace Cash.ViewModel.Main.Cashier
{
    /// <summary>
    /// 花呗支付页面控制
    /// </summary>
    public class HuaBeiPageControlViewModel:ViewModelBase
    {
        /// <summary>
        /// Guards the Esc hook so that only the first press calls ReturnCashierMethod. The Success
        /// and Fail handlers set it back to false when they subscribe the hook.
        /// </summary>
        private bool isEsc = false;
        
        /// <summary>
        /// Countdown in milliseconds for the result screen; each timer tick subtracts the 500 ms
        /// interval. The Success handler replaces it with pay_success_time when that is set, and
        /// the Fail handler replaces it with FailClose.Interval().
        /// </summary>
        private int duration = 3000;
        /// <summary>
        /// This is a System.Timers.Timer, so Elapsed runs off the UI thread. That is why
        /// Timer_Elapsed sends its window changes through DispatcherHelper.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Created and wired in LoadedMethod and released in UnloadedMethod. PaymentMethod calls
        /// Pay on it, so the page must have loaded before a payment starts.
        /// </summary>
        public PayProcessBassClass payProcess_Huabei;

        /// <summary>
        /// 支付结果对象
        /// </summary>
        private PayQueryModel payQueryModel;
        /// <summary>
        /// Set to a fresh GUID (32 hex digits, no dashes) for each payment in PaymentMethod. It is
        /// passed to SoundPlay.PlayerWait when the process reports it is waiting.
        /// </summary>
        private string token=null;
        /// <summary>
        /// Result of the current payment as seen by the event handlers. Timer_Elapsed and
        /// ReturnCashierMethod read it to decide what to do on leaving, then reset it to None.
        /// </summary>
        private PayStatus payStatus = PayStatus.None;

        public HuaBeiPageControlViewModel()
        {

        }

        #region 属性

        private bool unKnowResultVis;
        public bool UnKnowResultVis
        {
            get => unKnowResultVis;
            set
            {
                unKnowResultVis = value;
                RaisePropertyChanged(() => UnKnowResultVis);
            }
        }

        private string _currentPageTime;
        public string CurrentPageTime 
        {
            get { return _currentPageTime; }
            set { _currentPageTime = value;RaisePropertyChanged(() => CurrentPageTime); }
        }

        private string _totalMoney;
        public string TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; RaisePropertyChanged(() => TotalMoney); }
        }

        //备注信息
        private string _noteInfo;
        /// <summary>
        /// Assigned by HuabeiSelectControlViewModel.SelectOKMethod, and its setter raises no
        /// PropertyChanged. PaymentMethod sends the note from the cashier page view model, not this
        /// value.
        /// </summary>
        public string NoteInfo
        {
            get { return _noteInfo; }
            set
            {
                _noteInfo = value;
            }
        }

        #region 支付状态页面

        /// <summary>
        /// 支付中页面显示与隐藏
        /// </summary> 
        private bool _payingStatusVis;
        public bool PayingStatusVis
        {
            get { return _payingStatusVis; }
            set
            {
                _payingStatusVis = value;
                RaisePropertyChanged(() => PayingStatusVis);
            }
        }

        //支付中提示讯息
        private string _payTipStr;
        public string PayTipStr
        {
            get { return _payTipStr; }
            set
            {
                _payTipStr = value;
                RaisePropertyChanged(() => PayTipStr);
            }
        }

        //支付结果页面显示隐藏
        private bool _payResultVis;
        public bool PayResultVis
        {
            get { return _payResultVis; }
            set
            {
                _payResultVis = value;
                // Showing the result panel always hides the cancel button. Hiding the panel leaves
                // CancelButtonVis as it is, which is why LoadedMethod sets the button visible
                // after clearing this flag.
                if (_payResultVis) CancelButtonVis = Visibility.Collapsed;
                RaisePropertyChanged(() => PayResultVis);
            }
        }

        /// <summary>
        /// 支付成功时的提示
        /// </summary>
        private bool _payIsOKVis;
        public bool PayIsOKVis
        {
            get { return _payIsOKVis; }
            set
            {
                _payIsOKVis = value;
                RaisePropertyChanged(() => PayIsOKVis);
            }
        }
        /// <summary>
        /// 返回提示与支付失败详情
        /// </summary>
        private bool returnNoticeVis;
        public bool ReturnNoticeVis
        {
            get { return returnNoticeVis; }
            set
            {
                returnNoticeVis = value;
                RaisePropertyChanged(() => ReturnNoticeVis);
            }
        }

        //支付错误消息
        private string _payErrorStr;
        public string PayErrorStr
        {
            get { return _payErrorStr; }
            set
            {
                _payErrorStr = value;
                RaisePropertyChanged(() => PayErrorStr);
            }
        }
        #endregion

        #region 支付方式页面

        //付款码
        private string _userBarcode;
        public string UserBarcode
        {
            get { return _userBarcode; }
            set { _userBarcode = value;RaisePropertyChanged(() => UserBarcode); }
        }

        /// <summary>
        /// 付款码扫码输入区域显示与隐藏
        /// </summary>
        private bool _scanInputVis;
        public bool ScanInputVis
        {
            get { return _scanInputVis; }
            set
            {

                _scanInputVis = value;
                // Switches the global ScanerStyle to HuaBei while the scan area is shown and back
                // to Default when it is hidden. Every handler below that hides the area therefore
                // also restores the default style.
                if (_scanInputVis) 
                    GlobalData.ScanerStyle = ScanerStyle.HuaBei;
                else
                    GlobalData.ScanerStyle = ScanerStyle.Default;

                RaisePropertyChanged(() => ScanInputVis);
            }
        }

        /// <summary>
        /// 付款码手动输入区域显示与隐藏
        /// </summary>
        private bool _manualInputVis;
        public bool ManualInputVis
        {
            get { return _manualInputVis; }
            set
            {
                _manualInputVis = value;
                RaisePropertyChanged(() => ManualInputVis);
            }
        }
        #endregion

        //支付中的取消按钮显示与隐藏
        private Visibility _cancelButtonVis;
        public Visibility CancelButtonVis
        {
            get { return _cancelButtonVis; }
            set { _cancelButtonVis = value;RaisePropertyChanged(() => CancelButtonVis); }
        }

        private string _channelTradeNo;
        public string ChannelTradeNo
        {
            get { return _channelTradeNo; }
            set { _channelTradeNo = value;RaisePropertyChanged(() => ChannelTradeNo); }
        }

        private string _outTradeNo;

        public string OutTradeNo
        {
            get => _outTradeNo;
            set { _outTradeNo = value;RaisePropertyChanged(() => OutTradeNo); }
        }

        private string _terminalId;

        public string TerminalId
        {
            get => _terminalId;
            set { _terminalId = value;RaisePropertyChanged(() => TerminalId); }
        }

        private string _payType;
        public string PayType
        {
            get => _payType;
            set { _payType = value;RaisePropertyChanged(() => PayType); }
        }

        private string _payTime;
        public string PayTime
        {
            get => _payTime;
            set { _payTime = value;RaisePropertyChanged(() => PayTime); }
        }


        private string _installmentStr;
        public string InstallmentStr
        {
            get => _installmentStr;
            set { _installmentStr = value; RaisePropertyChanged(() => InstallmentStr); }
        }

        private PayCodeModel _payCodeInfo;
        public PayCodeModel PayCodeInfo
        {
            get => _payCodeInfo;
            set
            {
                _payCodeInfo = value;
                // Mirrors the code into UserBarcode. Assigning null, as UnloadedMethod does,
                // clears UserBarcode too.
                UserBarcode = _payCodeInfo?.code;
            }
        }

        private RelayCommand _loadedCmd;
        private RelayCommand _unloadedCmd;
        private RelayCommand returnDetailCmd;
        private RelayCommand _openManualInputCmd;
        private RelayCommand _returnCashierCmd;
        private RelayCommand _paymentCmd;

        public RelayCommand LoadedCmd
        {
            // Each command is created on first read and cached in its backing field, so bindings
            // keep getting the same instance.
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                       {
                           LoadedMethod();

                       }));
            set => _loadedCmd = value;
        }

        public RelayCommand UnloadedCmd
        {
            get => _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                       {
                           UnloadedMethod();

                       }));
            set => _unloadedCmd = value;
        }

        public RelayCommand ReturnDetailCmd
        {
            get => returnDetailCmd ?? (returnDetailCmd = new RelayCommand(() =>
            {
                ReturnDetailMethod();

            }));
            set => returnDetailCmd = value;
        }

        public RelayCommand OpenManualInputCmd
        {
            get => _openManualInputCmd ?? (_openManualInputCmd = new RelayCommand(() =>
                       {
                           OpenManualInputMethod();

                       }));
            set => _openManualInputCmd = value;
        }

        public RelayCommand ReturnCashierCmd
        {
            get => _returnCashierCmd ?? (_returnCashierCmd = new RelayCommand(() =>
                       {
                           ReturnCashierMethod();

                       }));
            set => _returnCashierCmd = value;
        }

        public RelayCommand PaymentCmd
        {
            get => _paymentCmd ?? (_paymentCmd = new RelayCommand(() =>
                       {
                           PaymentMethod();
                       }));
            set => _paymentCmd = value;
        }
        #endregion

        #region 定时
        /// <summary>
        /// 倒计时器初始化
        /// </summary>
        private void InitTimer()
        {
            // Creates and starts a timer only when none exists, so repeated calls keep a single
            // 500 ms tick running. The length of the countdown comes from duration, which callers
            // set around this call.
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 500;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// 页面加载
        /// </summary>
        private void LoadedMethod()
        {
            // Clears the previous transaction's details so a reopened page starts blank.
            // TotalMoney is left as HuabeiSelectControlViewModel set it.
            UserBarcode = null;
            PayErrorStr = null;
            ChannelTradeNo = null;
            OutTradeNo = null;
            TerminalId = null;
            PayType = null;
            PayTime = null;

            PayTipStr = "等待顾客确认，请稍后…";
            ScanInputVis = true;
            ManualInputVis = false;
            PayingStatusVis = false;
            PayResultVis = false;
            UnKnowResultVis = false;
            CancelButtonVis = Visibility.Visible;

            // HuaBeiResult holds the periods value chosen in
            // HuabeiSelectControlViewModel.SelectOKMethod. An empty value here makes PaymentMethod
            // refuse to pay.
            InstallmentStr = ViewModelLocator.Instance.CashierPageVM.HuaBeiResult;

            PayCodeInfo = new PayCodeModel();

            // A new process is created on every load, and UnloadedMethod removes these same five
            // handlers. Each load therefore needs a matching unload, or the old process keeps
            // calling into this view model.
            payProcess_Huabei = PayProcessFactory.Create(PayStyle.HuabeiPay, null);
            payProcess_Huabei.TimeOutEvent += PayProcess_Huabei_TimeOutEvent;
            payProcess_Huabei.UnAnsweredEvent += PayProcess_Huabei_UnAnsweredEvent;
            payProcess_Huabei.InPaymentEvent += PayProcess_Huabei_InPaymentEvent;
            payProcess_Huabei.SuccessEvent += PayProcess_Huabei_SuccessEvent;
            payProcess_Huabei.PayFailEvent += PayProcess_Huabei_PayFailEvent;
        }

        /// <summary>
        /// 页面卸载
        /// </summary>
        private void UnloadedMethod()
        {
            // Undoes what LoadedMethod and the result handlers set up: the countdown, the process
            // subscriptions and the Esc hook.
            timer?.Stop();
            timer?.Dispose();
            timer = null;

            PayCodeInfo = null;
            payQueryModel = null;
            if(payProcess_Huabei != null)
            {
                payProcess_Huabei.TimeOutEvent -= PayProcess_Huabei_TimeOutEvent;
                payProcess_Huabei.UnAnsweredEvent -= PayProcess_Huabei_UnAnsweredEvent;
                payProcess_Huabei.InPaymentEvent -= PayProcess_Huabei_InPaymentEvent;
                payProcess_Huabei.SuccessEvent -= PayProcess_Huabei_SuccessEvent;
                payProcess_Huabei.PayFailEvent -= PayProcess_Huabei_PayFailEvent;

                payProcess_Huabei = null;
            }

            GlobalData.isOutPut = false;

            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With duration 3000 and the 500 ms interval, the ticks show 2.5, 2.0 and so on down
            // to 0.0. The page switch happens on the sixth tick, about three seconds after
            // InitTimer.
            duration -= Convert.ToInt32(timer.Interval);
            CurrentPageTime = (duration / 1000.0).ToString("0.0");
            if (duration <= 0)
            {
                // The timer is released before anything else so that no later tick repeats the
                // page switch.
                if (timer != null)
                {
                    timer.Stop();
                    timer.Elapsed -= Timer_Elapsed;
                    timer.Close();
                    timer.Dispose();
                    timer = null;
                }
                // On success the cashier page is reopened on the UI thread. The main window is
                // also hidden when pay_close_success is set.
                if (payStatus == PayStatus.Success)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>  
                    {
                        ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
                        if (GlobalData.PayConfigModel.pay_close_success)
                        {
                            ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                        }
                    }));
                    // total_fee arrives in fen: "1234" becomes 12.34 yuan before it is passed to
                    // ClearPlat.
                    string total_fee = (Convert.ToDouble(payQueryModel.total_fee) / 100).ToString();
                    ViewModelLocator.Instance.ScanSuccessPageVM.ClearPlat(total_fee, payQueryModel.pay_type);
                }
                // A failure closes the main window only when FailClose is on; the Fail handler
                // starts this countdown only in that case.
                if (payStatus == PayStatus.Fail && FailClose.IsOpen())
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                    {
                        ViewModelLocator.Instance.MainVM.HideMainWindowMethod();

                    }));
                }

                // Reset so that a later Esc or return does not replay the success actions.
                payStatus = PayStatus.None;
            }
        }

        private void HookManager_KeyPressEscEvent()
        {
            // The hook can fire again before the page changes; only the first press after a result
            // acts.
            if (isEsc) return;
            isEsc = true;

            ReturnCashierMethod();
        }

        /// <summary>
        /// 打开收银页面
        /// </summary>
        public void ReturnCashierMethod()
        {
            // The countdown stops first so that Timer_Elapsed cannot repeat the page switch after
            // this manual return.
            timer?.Stop();
            timer?.Dispose();
            timer = null;
            ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();

            // ClearPlat runs only for a completed payment with a stored result. A missing
            // payQueryModel skips it without error.
            if (payStatus == PayStatus.Success)
            {
                if (payQueryModel != null)
                {
                    var total_fee = (Convert.ToDouble(payQueryModel.total_fee) / 100).ToString();
                    ViewModelLocator.Instance.ScanSuccessPageVM.ClearPlat(total_fee, payQueryModel.pay_type);
                }
            }
                
            var paidOk = payStatus == PayStatus.Success;
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
                if (paidOk && GlobalData.PayConfigModel.pay_close_success)
                {
                    ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                }
            }));

            // The window switch is queued before this reset, so it reads the status saved above,
            // not payStatus.
            payStatus = PayStatus.None;
        }

        /// <summary>
        /// 打开手动输入
        /// </summary>
        private void OpenManualInputMethod()
        {
            // Moving to manual entry hides the scan area, which also resets the global scanner
            // style, and hides the cancel button.
            ScanInputVis = false;
            ManualInputVis = true;
            CancelButtonVis = Visibility.Collapsed;
        }

        private void PayProcess_Huabei_SuccessEvent(object sender)
        {
            try
            {
                // Re-arms the Esc guard and hooks the key so the result screen can be left at
                // once. The hook stays attached until UnloadedMethod removes it.
                isEsc = false;
                HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;

                // Notifies the "StopTimer" message recipients and re-enables the main operation
                // buttons on the UI thread. PaymentMethod had locked those buttons.
                Messenger.Default.Send<bool>(true, "StopTimer");
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
                }));
                payStatus = PayStatus.Success;
                // The process passes its query result as sender. If it is not a PayQueryModel, the
                // next statement throws, and the catch below logs the error and clears isOutPut.
                payQueryModel = sender as PayQueryModel;
                //存储订单信息
                OrderModel orderModel = new OrderModel
                {
                    out_trade_no = payQueryModel.out_trade_no,
                    terminal_time = payQueryModel.terminal_time,
                    terminal_trace = payQueryModel.terminal_trace,
                    total_fee = payQueryModel.total_fee,
                    is_print = false,
                    order_type = 1 //订单类型为 收款 
                };
                PrinterConfigModel printerConfigModel = new PrinterConfigBLL().GetDefaultPrinter();
                // The order is stored with is_print false and order_type 1 before the screen
                // changes. A storage error therefore also lands in the catch and leaves the result
                // panels hidden.
                new OrderOperation().OrderWarehousing(orderModel, payQueryModel);
                //倒计时切换页面
                InitTimer();
                
                GlobalData.isOutPut = true;
                // pay_success_time is read as milliseconds, because each tick subtracts its 500 ms
                // interval from duration; "5000" gives ten ticks. A non-numeric value throws into
                // the catch.
                if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
                    duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
                ChannelTradeNo = payQueryModel.channel_trade_no;
                OutTradeNo = payQueryModel.out_trade_no;
                TerminalId = payQueryModel.terminal_id;
                PayType = payQueryModel.pay_type;
                PayTime = payQueryModel.terminal_time;

                // Shows the success result and hides every input and waiting panel.
                ScanInputVis = false;
                ManualInputVis = false;
                PayingStatusVis = false;
                UnKnowResultVis = false;
                CancelButtonVis = Visibility.Collapsed;
                PayIsOKVis = true;
                ReturnNoticeVis = true;
                PayResultVis = true;

                // Records this payment's type and amount with the suspension view model, then
                // zeroes its displayed total on the UI thread.
                ViewModelLocator.Instance.SuspensionVM.SetLastMoney(payQueryModel.pay_type, payQueryModel.total_fee);

                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";
                }));
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.ErrorLog("花呗交易成功页面跳转异常", ex);
                GlobalData.isOutPut = false;
            }            
        }

        private void PayProcess_Huabei_PayFailEvent(string msg)
        {
            // Follows the success path: it notifies "StopTimer", re-enables the buttons and hooks
            // Esc, but saves no order and stores no payQueryModel.
            payStatus = PayStatus.Fail;
            Messenger.Default.Send<bool>(true, "StopTimer");
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
            }));
            isEsc = false;
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;

            // When FailClose is on, the countdown uses FailClose.Interval(), and Timer_Elapsed
            // hides the main window at zero. When it is off, any running countdown is dropped and
            // the screen waits for the user.
            if (FailClose.IsOpen())
            {
                ReturnNoticeVis = true;
                duration = FailClose.Interval();
                InitTimer();
            }
            else
            {
                ReturnNoticeVis = false;
                timer?.Stop();
                timer?.Dispose();
                timer = null;
            }
            ScanInputVis = false;
            ManualInputVis = false;
            PayingStatusVis = false;
            UnKnowResultVis = false;
            PayIsOKVis = false;
            ReturnNoticeVis = false;
            PayResultVis = true;
            PayErrorStr = msg;

            SoundPlay.Play("支付失败");
        }


        /// <summary>
        /// 打开订单详情
        /// </summary>
        private void ReturnDetailMethod()
        {
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Detail);
        }

        private void PayProcess_Huabei_InPaymentEvent()
        {
            // Shows the waiting panel and starts the wait sound tied to the token created for this
            // payment.
            payStatus = PayStatus.Inpayment;
            PayTipStr = "等待用户支付...";
            PayingStatusVis = true;
            ScanInputVis = false;
            ManualInputVis = false;
            UnKnowResultVis = false;

            SoundPlay.PlayerWait(token);
        }

        private void PayProcess_Huabei_UnAnsweredEvent()
        {
            // Shows the same waiting panel with a different tip. payStatus is left unchanged.
            PayTipStr = "接收支付返回通知,请稍候...";
            PayingStatusVis = true;
            ScanInputVis = false;
            ManualInputVis = false;
            UnKnowResultVis = false;
        }

        /// <summary>
        /// 订单超时
        /// </summary>
        private void PayProcess_Huabei_TimeOutEvent()
        {
            // A timeout leaves the outcome unknown, so only the unknown-result panel is shown. The
            // countdown is dropped, no order is saved and Esc is not hooked.
            Messenger.Default.Send<bool>(true, "StopTimer");
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = true;
            }));
            timer?.Stop();
            timer?.Dispose();
            timer = null;
            payStatus = PayStatus.TimeOut;
            PayTipStr = "交易超时,请前往明细中查看订单状态";
            ScanInputVis = false;
            ManualInputVis = false;
            PayingStatusVis = false;
            PayResultVis = false;
            UnKnowResultVis = true;
            PayIsOKVis = false;
            ReturnNoticeVis = false;
            CancelButtonVis = Visibility.Collapsed;
        }

        public void PaymentMethod()
        {
            // Checks run in this order: instalment chosen, amount positive, code present and
            // parsable, no other payment running. Each failure shows a message on the main token
            // and returns before the process is called.
            if (string.IsNullOrWhiteSpace(InstallmentStr))
            {
                MessageControlManager.Show("请选择分期期数", GlobalData.MainToken);
                return;
            }

            if (string.IsNullOrWhiteSpace(TotalMoney) || Convert.ToDouble(TotalMoney) <= 0)
            {
                MessageControlManager.Show("输入的金额不正确", GlobalData.MainToken);
                return;
            }                

            //付款码需验证
            if (string.IsNullOrWhiteSpace(UserBarcode))
            {
                MessageControlManager.Show("付款码不能为空", GlobalData.MainToken);
                return;
            }
            // Assigning PayCodeInfo also overwrites UserBarcode with the parsed code, which is
            // then sent below.
            PayCodeInfo = ScanCode.Parse(UserBarcode);
            if (!PayCodeInfo.isOk)
            {
                UserBarcode = "";
                MessageControlManager.Show("付款码输入错误，请重试", GlobalData.MainToken);
                return;
            }

            if (GlobalData.isPay)
            {
                MessageControlManager.Show("正在支付中，无法交易", GlobalData.MainToken);
                return;
            }

            // Locks the main operation buttons and suspends DiscernManager for the payment. The
            // Success, PayFail and TimeOut handlers re-enable the buttons.
            ViewModelLocator.Instance.MainVM.OperationButtonIsEnabled = false;
            DiscernManager.Suspend();

            token = Guid.NewGuid().ToString("N");
            payStatus = PayStatus.Inpayment;
            CancelButtonVis = Visibility.Visible;
            var payModel = new PayCodeModel
            {
                code = UserBarcode.Trim()
            };
            // The amount goes in fen: 12.34 yuan becomes "1234". double.ToString() keeps 15
            // significant digits, so the product prints as a whole number.
            payProcess_Huabei.Pay(payModel, (Convert.ToDouble(TotalMoney) * 100).ToString(),InstallmentStr,
                ViewModelLocator.Instance.CashierPageVM.NoteInfo?.Trim());
        }
        #endregion
    }
}
