/*
 * Runs the refund page from order lookup to result. The cashier enters or scans an order number,
 * and OpenRefundPaenlMethod loads the order and works out the refundable amount. BtnRefundMethod
 * checks the amount and opens either the service password dialog or the phone code dialog. That
 * dialog's event calls StartRefundMethod, which sends the refund on a worker thread and ends in
 * RefundOKMethod or RefundErrorMethod. Visibility flags pick the shown panel, and some of their
 * setters also change scanner mode or the back button, or start a countdown. InitData must run
 * first because it sets Server and the order models.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.OrderManager;
using Cash.Service;
using Cash.ViewModel.Main.PopupWindow;
using Cash.Views.Main;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Cash.ViewModel.Main.Refund
{
    /// <summary>
    /// Holds one order at a time. OrderInfo, RefundInfo and callBack are replaced by each lookup or
    /// reset instead of being kept side by side.
    /// </summary>
    public class RefundPageControlViewModel : ViewModelBase
    {
        //计时器
        System.Timers.Timer timer;
        /// <summary>
        /// 订单信息
        /// </summary>
        SingleOrderInfoModel OrderInfo;
        /// <summary>
        /// 退款信息
        /// </summary>
        RefundInfoModel RefundInfo;
        /// <summary>
        /// Taken from the login view model in InitData and null until then. Server calls below use
        /// ?., so a null Server yields a null response, which OpenRefundPaenlMethod and
        /// StartRefundMethod report as an error.
        /// </summary>
        ServerManager Server;

        /// <summary>
        /// 退款后信息
        /// </summary>
        PayQueryModel payQueryModel;

        /// <summary>
        /// Set by OpenRefundPaenlMethod and invoked when the page goes back to the input screen,
        /// either after the success countdown or from ReturnRefundHomeCmd.
        /// </summary>
        Action callBack;

        /// <summary>
        /// Seconds left on the success screen before it resets. InitData and Timer_Elapsed set it
        /// back to 3.
        /// </summary>
        private int _currentPageTime;
        public int CurrentPageTime
        {
            get { return _currentPageTime; }
            set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); }
        }


        private string _outTradeNumber;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OutTradeNumber
        {
            get { return _outTradeNumber; }
            set { _outTradeNumber = value; RaisePropertyChanged(() => OutTradeNumber); }
        }

        private string _payMoney;
        /// <summary>
        /// 支付金额
        /// </summary>
        public string PayMoney
        {
            get { return _payMoney; }
            set { _payMoney = value; RaisePropertyChanged(() => PayMoney); }
        }

        private string _canbackMoney;
        /// <summary>
        /// 可退款金额
        /// </summary>
        public string CanbackMoney
        {
            get { return _canbackMoney; }
            set { _canbackMoney = value; RaisePropertyChanged(() => CanbackMoney); }
        }

        private string _refundMoney;
        /// <summary>
        /// 退款金额
        /// </summary>
        public string RefundMoney
        {
            get { return _refundMoney; }
            set { _refundMoney = value; RaisePropertyChanged(() => RefundMoney); }
        }

        private bool _btnRefundIsEnabled;
        /// <summary>
        /// 退款按钮是否可用
        /// </summary>
        public bool BtnRefundIsEnabled
        {
            get { return _btnRefundIsEnabled; }
            set { _btnRefundIsEnabled = value; RaisePropertyChanged(() => BtnRefundIsEnabled); }
        }


        private bool _manualInputVis;

        /// <summary>
        /// 手动输入订单号或扫描订单界面是否显示
        /// </summary>
        public bool ManualInputVis
        {
            get { return _manualInputVis; }
            // Every assignment also sets the global scanner style: true selects ScanerStyle.Refund
            // and false selects ScanerStyle.Default.
            set
            {
                _manualInputVis = value;
                if (_manualInputVis)
                {
                    GlobalData.ScanerStyle = ScanerStyle.Refund;
                }
                else
                {
                    GlobalData.ScanerStyle = ScanerStyle.Default;
                }
                RaisePropertyChanged(() => ManualInputVis);
            }
        }


        private bool _refundPaenlVis;
        /// <summary>
        /// 退款面板是否显示
        /// </summary>
        public bool RefundPaenlVis
        {
            get { return _refundPaenlVis; }
            // Also shows the main window's back button only while the refund panel is visible.
            // UnloadedMethod hides it again.
            set
            {
                _refundPaenlVis = value;
                if (_refundPaenlVis)
                {
                    ViewModelLocator.Instance.MainVM.BackVis = Visibility.Visible;
                }
                else
                {
                    ViewModelLocator.Instance.MainVM.BackVis = Visibility.Collapsed;
                }
                RaisePropertyChanged(() => RefundPaenlVis);
            }
        }

        private bool _refundingVis;
        /// <summary>
        /// 退款中是否显示
        /// </summary>
        public bool RefundingVis
        {
            get { return _refundingVis; }
            set { _refundingVis = value; RaisePropertyChanged(() => RefundingVis); }
        }

        private bool _refundResultVis;

        /// <summary>
        /// 退款结果是否显示
        /// </summary>
        public bool RefundResultVis
        {
            get { return _refundResultVis; }
            set
            {
                _refundResultVis = value;
                // The countdown starts only if RefundIsOKVis is already true when this becomes
                // true, so RefundIsOKVis must be set first, as RefundOKMethod does.
                // RefundErrorMethod sets it false first, so a failed refund gets no countdown.
                if (_refundResultVis && _refundIsOKVis)
                {
                    //打开计时器
                    timer = new System.Timers.Timer();
                    // With no synchronizing object, Elapsed fires once per second on a thread pool
                    // thread, not on the UI thread.
                    timer.Interval = 1000;
                    timer.Elapsed += Timer_Elapsed;
                    timer.Start();
                }
                RaisePropertyChanged(() => RefundResultVis);
            }
        }

        private bool _refundIsOKVis;
        /// <summary>
        /// 是否退款成功
        /// </summary>
        public bool RefundIsOKVis
        {
            get { return _refundIsOKVis; }
            set { _refundIsOKVis = value; RaisePropertyChanged(() => RefundIsOKVis); }
        }

        private string _refundErrorStr;
        /// <summary>
        /// 退款错误信息
        /// </summary>
        public string RefundErrorStr
        {
            get { return _refundErrorStr; }
            set { _refundErrorStr = value; RaisePropertyChanged(() => RefundErrorStr); }
        }

        private bool _moneyReadOnly;
        /// <summary>
        /// 金额输入框只读属性
        /// </summary>
        public bool MoneyReadOnly
        {
            get { return _moneyReadOnly; }
            set { _moneyReadOnly = value; RaisePropertyChanged(() => MoneyReadOnly); }
        }

        private string _channelTradeNo;
        /// <summary>
        /// 渠道订单号
        /// </summary>
        public string ChannelTradeNo
        {
            get { return _channelTradeNo; }
            set { _channelTradeNo = value; RaisePropertyChanged(() => ChannelTradeNo); }
        }


        private string _outTradeNo;
        /// <summary>
        /// 退款订单号
        /// </summary>
        public string OutTradeNo
        {
            get { return _outTradeNo; }
            set { _outTradeNo = value; RaisePropertyChanged(() => OutTradeNo); }
        }


        private string _terminalId;
        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalId
        {
            get { return _terminalId; }
            set { _terminalId = value; RaisePropertyChanged(() => TerminalId); }
        }

        private string _payType;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayType
        {
            get { return _payType; }
            set { _payType = value; RaisePropertyChanged(() => PayType); }
        }

        private string _payTime;
        /// <summary>
        /// 支付时间
        /// </summary>
        public string PayTime
        {
            get { return _payTime; }
            set { _payTime = value; RaisePropertyChanged(() => PayTime); }
        }


        private string _verifyCodeStr;
        /// <summary>
        /// 验证码
        /// </summary>
        public string VerifyCodeStr
        {
            get { return _verifyCodeStr; }
            set { _verifyCodeStr = value; RaisePropertyChanged(() => VerifyCodeStr); }
        }

        private PayCodeModel _payCodeInfo;
        /// <summary>
        /// 条码关注信息
        /// </summary>
        public PayCodeModel PayCodeInfo
        {
            get { return _payCodeInfo; }
            set
            {
                _payCodeInfo = value;
                // Copies the scanned code into OutTradeNumber, so assigning PayCodeInfo replaces
                // any typed order number, and a null PayCodeInfo clears it.
                OutTradeNumber = _payCodeInfo?.code;
                RaisePropertyChanged(() => this.PayCodeInfo);
            }
        }
        #region 命令
        private RelayCommand _loadedCmd;

        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }, false);
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }



        private RelayCommand _unloadedCmd;

        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                    _unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    }, false);
                return _unloadedCmd;
            }
            set
            {
                _unloadedCmd = value;
            }
        }

        private RelayCommand<TextCompositionEventArgs> _moneyInputCmd;
        /// <summary>
        /// 数字输入框输入验证
        /// </summary>
        public RelayCommand<TextCompositionEventArgs> MoneyInputCmd
        {
            get
            {
                if (_moneyInputCmd == null)
                    _moneyInputCmd = new RelayCommand<TextCompositionEventArgs>((p) =>
                    {
                        MoneyInputMethod(p);

                    }, false);
                return _moneyInputCmd;
            }
            set
            {
                _moneyInputCmd = value;
            }
        }

        private RelayCommand _openRefundPaenlCmd;
        /// <summary>
        /// 打开退款界面
        /// </summary>
        public RelayCommand OpenRefundPaenlCmd
        {
            get
            {
                if (_openRefundPaenlCmd == null)
                    _openRefundPaenlCmd = new RelayCommand(() =>
                    {
                        OpenRefundPaenlMethod();
                    }, false);
                return _openRefundPaenlCmd;
            }
            set
            {
                _openRefundPaenlCmd = value;
            }
        }


        private RelayCommand _btnRefundCmd;
        /// <summary>
        /// 退款按钮命令
        /// </summary>
        public RelayCommand BtnRefundCmd
        {
            get
            {
                if (_btnRefundCmd == null)
                    _btnRefundCmd = new RelayCommand(() =>
                    {
                        BtnRefundMethod();
                    }, false);
                return _btnRefundCmd;
            }
            set
            {
                _btnRefundCmd = value;
            }
        }


        private RelayCommand _againRefundCmd;
        /// <summary>
        /// 重新退款命令
        /// </summary>
        public RelayCommand AgainRefundCmd
        {
            get
            {
                if (_againRefundCmd == null)
                    _againRefundCmd = new RelayCommand(() =>
                    {
                        // Calls InitData with isJump false, returning to the order number input
                        // screen without invoking callBack.
                        InitData();
                    }, false);
                return _againRefundCmd;
            }
            set
            {
                _againRefundCmd = value;
            }
        }

        private RelayCommand _eturnRefundHomeCmd;
        /// <summary>
        /// 返回退款首页
        /// </summary>
        public RelayCommand ReturnRefundHomeCmd
        {
            get
            {
                if (_eturnRefundHomeCmd == null)
                    _eturnRefundHomeCmd = new RelayCommand(() =>
                    {
                        ReturnRefundHomMethod();
                    }, false);
                return _eturnRefundHomeCmd;
            }
            set
            {
                _eturnRefundHomeCmd = value;
            }
        }
        #endregion

        public RefundPageControlViewModel()
        {
        }


        #region 方法

        /// <summary>
        /// 已加载
        /// </summary>
        private void LoadedMethod()
        {
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="isJump">是否跳转到退款面板</param>
        public void InitData(bool isJump = false)
        {
            //初始化基本参数
            CurrentPageTime = 3;
            OutTradeNumber = null;
            PayMoney = null;
            CanbackMoney = null;
            RefundMoney = null;
            RefundErrorStr = null;
            ChannelTradeNo = null;
            OutTradeNo = null;
            TerminalId = null;
            PayType = null;
            PayTime = null;
            BtnRefundIsEnabled = true;
            VerifyCodeStr = null;

            // With isJump true the page opens straight on the refund panel and skips the input
            // screen. Either branch goes through the ManualInputVis and RefundPaenlVis setters, so
            // scanner style and back button change too.
            if (isJump)
            {
                //直接跳转到退款面板
                ManualInputVis = false;
                RefundPaenlVis = true;
            }
            else
            {
                //设置输入界面显示
                ManualInputVis = true;
                RefundPaenlVis = false;
            }

            RefundingVis = false;
            RefundResultVis = false;
            MoneyReadOnly = false;
            // Fresh models, so a new refund cannot reuse the previous order's details, PayStyle or
            // phone data.
            OrderInfo = new SingleOrderInfoModel();
            RefundInfo = new RefundInfoModel();
            // Runs after OutTradeNumber is set to null, so the PayCodeInfo setter decides the
            // final OutTradeNumber from the new model's code.
            PayCodeInfo = new PayCodeModel();

            // Stops the countdown of an earlier success screen. Setting RefundResultVis false
            // above does not stop it by itself.
            timer?.Stop();
            timer?.Dispose();
            // Read again on every reset, so the page uses whatever interface the login view model
            // holds at that moment.
            Server = ViewModelLocator.Instance.Login.ServerInterface;
        }


        /// <summary>
        /// 页面关闭
        /// </summary>
        private void UnloadedMethod()
        {
            // Leaving the page stops any running countdown and hides the back button that the
            // RefundPaenlVis setter may have shown.
            timer?.Stop();
            timer?.Dispose();
            ViewModelLocator.Instance.MainVM.BackVis = Visibility.Collapsed;
            RefundResultVis = false;
        }

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on the timer's thread. Starting from 3, ticks give 2, 1, then 0, so the third
            // tick (about three seconds after success shows) queues the reset.
            CurrentPageTime -= 1;
            if (CurrentPageTime <= 0)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // InitData stops and disposes this timer; callBack then lets the caller react
                    // to the finished refund.
                    InitData();
                    if(callBack!=null) callBack();
                });
                // Set back right away on this thread, so ticks arriving before the queued InitData
                // stops the timer count down from 3 again instead of queueing another reset.
                CurrentPageTime = 3;
            }
        }


        /// <summary>
        /// 退款金额输入验证
        /// </summary>
        private void MoneyInputMethod(TextCompositionEventArgs e)
        {
            // Runs for each typed piece of text before it reaches the box, and setting Handled to
            // true drops it. The check appends the new text to RefundMoney, so "12.3" plus "4"
            // tests "12.34", wherever the caret is.
            e.Handled = !ValidatorHelper.ValidateDecimal(RefundMoney + e.Text);
        }



        /// <summary>
        /// 打开退款界面
        /// </summary>
        public void OpenRefundPaenlMethod(Action CallBack = null)
        {
            if (string.IsNullOrWhiteSpace(OutTradeNumber))
            {
                MessageControlManager.Show("订单号不能为空！", GlobalData.MainToken);
                return;
            }
            else if (OutTradeNumber.Length < 16 || OutTradeNumber.Length > 32)
            {
                // Order numbers shorter than 16 or longer than 32 characters are rejected and the
                // field is cleared. Length is measured before Trim, so surrounding spaces count
                // here but are not sent in the request.
                MessageControlManager.Show("订单号错误！", GlobalData.MainToken);
                OutTradeNumber = "";
                return;
            }
            // While the loading dialog shows, a lookup is already running, so another press or
            // scan is ignored.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MainToken);
            //获取订单信息
            callBack = CallBack;
            // The lookup runs on a worker thread. The loading dialog is closed on the UI thread
            // before the response is checked.
            TaskExHelper.Run(() =>
            {
                string orderResult = Server?.PC_OrderDetails(OutTradeNumber.Trim());

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog.Close();
                });

                // An empty response, an unparsed one or an unsuccessful one each go to
                // RefundErrorMethod, which switches straight to the failure result screen.
                if (string.IsNullOrEmpty(orderResult))
                {
                    RefundErrorMethod("网络异常,请检查网络是否正常");
                    return;
                }
                OrderInfo = RequestHelper.ResponseCheck<SingleOrderInfoModel>(orderResult);
                if (OrderInfo == null)
                {
                    RefundErrorMethod("网络异常,请检查网络是否正常");
                    return;
                }
                if (!OrderInfo.success)
                {
                    RefundErrorMethod(OrderInfo.return_msg);
                    return;
                }
                // The order must belong to the merchant logged in on Server. A missing detail
                // block compares null with the merchant number.
                if (OrderInfo.singel_detail?.merchant_no != Server?.Merchant_no)
                {
                    RefundErrorMethod($"商户号不匹配");
                    return;
                }
                if (!string.IsNullOrEmpty(OrderInfo.singel_detail?.total_fee))
                {
                    // total_fee is in cents: "1234" becomes 12.34 and is shown with two decimals
                    // as "12.34".
                    PayMoney = (Convert.ToDouble(OrderInfo.singel_detail.total_fee) / 100).ToString("f2");
                }
                //计算可退款金额
                if (OrderInfo.singel_detail?.pay_status_code == "5")
                {
                    //退款订单，可退金额为0         
                    CanbackMoney = 0.ToString();
                }
                else if (!string.IsNullOrEmpty(OrderInfo.singel_detail?.total_fee))
                {
                    if (OrderInfo.refund_list?.Count > 0)
                    {
                        // When balance is below total_fee, refund entries with status "5" are
                        // summed and taken from total_fee. For example, total_fee "10000", balance
                        // "6000" and one entry of refund_fee "4000" give abs(10000 − 4000) / 100 =
                        // 60, shown as "60" and locked into RefundMoney.
                        if (Convert.ToDouble(OrderInfo.singel_detail?.total_fee) > Convert.ToDouble(OrderInfo.singel_detail?.balance))
                        {
                            MoneyReadOnly = true;
                            //计算可退金额
                            CanbackMoney = ((Math.Abs(Math.Abs(Convert.ToDouble(OrderInfo.singel_detail.total_fee) - OrderInfo.refund_list.AsEnumerable().Where(a => a.pay_status_code == "5").Sum(p => Math.Abs(Convert.ToInt32(p.refund_fee)))))) / 100).ToString();
                            RefundMoney = CanbackMoney;
                        }
                        else
                        {
                            // Here balance is at least total_fee, so the sum of status "5" refunds
                            // is taken from balance. For example, balance "10000" and one refund
                            // of "2500" give "75". These amounts use plain ToString, so 12.5 shows
                            // as "12.5", unlike PayMoney.
                            CanbackMoney = ((Math.Abs(Math.Abs(Convert.ToDouble(OrderInfo.singel_detail.balance) - OrderInfo.refund_list.AsEnumerable().Where(a => a.pay_status_code == "5").Sum(p => Math.Abs(Convert.ToInt32(p.refund_fee)))))) / 100).ToString();
                        }
                    }
                    else
                    {
                        //没有退款记录,可退金额为订单金额
                        CanbackMoney = (Convert.ToDouble(OrderInfo.singel_detail.total_fee) / 100).ToString();
                    }
                }

                if (Convert.ToDouble(OrderInfo.singel_detail?.total_fee) > Convert.ToDouble(OrderInfo.singel_detail?.balance))
                {
                    MoneyReadOnly = true;
                    RefundMoney = CanbackMoney;
                }

                // Switches from the input screen to the refund panel, which also shows the back
                // button through the RefundPaenlVis setter.
                ManualInputVis = false;
                RefundPaenlVis = true;
            });

        }

        /// <summary>
        /// 退款按钮
        /// </summary>
        private void BtnRefundMethod()
        {
            if (string.IsNullOrEmpty(RefundMoney))
            {
                MessageControlManager.Show("退款金额不能为空", GlobalData.MainToken);
                return;
            }
            // Both amounts are parsed with the current culture, so a comma or dot decimal
            // separator follows the machine's settings. Text that is not a number counts as 0.
            if (double.TryParse(RefundMoney, out double refundMoney) && refundMoney > Convert.ToDouble(CanbackMoney))
            {
                MessageControlManager.Show("退款金额不能大于可退金额",GlobalData.MainToken);
                return;
            }
            // Rejects zero and negative amounts, including the "0" locked in for an order with
            // nothing left to refund.
            if (refundMoney <= 0)
            {
                MessageControlManager.Show("退款金额不正确",GlobalData.MainToken);
                return;
            }
            // A non-empty period marks an instalment order. The PayStyle chosen here later decides
            // which refund call StartRefundMethod makes.
            if (!string.IsNullOrEmpty(OrderInfo.singel_detail?.period))
            {
                //退分期
                RefundInfo.PayStyle = PayStyle.HuabeiPay;
            }
            else
            {
                //退款
                RefundInfo.PayStyle = PayStyle.Commonpay;
            }
            RefundInfo.refund_trade_no = OutTradeNumber;
            // Converts yuan to cents as a double. double.ToString() keeps 15 significant digits,
            // so 0.29 * 100 prints as "29".
            RefundInfo.refund_fee = (Convert.ToDouble(RefundMoney) * 100).ToString();
            // This is the terminal that took the original order, not necessarily this machine.
            RefundInfo.queryterminal_id = OrderInfo.singel_detail?.terminal_no;

            DialogEx dialog = LoadingControlManager.Show(GlobalData.MainToken);
            TaskExHelper.Run(() =>
            {
                // Disabled until a result comes back; RefundOKMethod and RefundErrorMethod turn it
                // back on. If verification is cancelled, it is turned back on when the dialog closes.
                BtnRefundIsEnabled = false;
                //查询退款需要验证手机
                string result = Server?.PC_RefundAuthPhone();


                QueryPhoneInfoModel PhoneData = RequestHelper.ResponseCheck<QueryPhoneInfoModel>(result);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog?.Close();

                    // Takes the password path when this terminal and this user made the order
                    // (both must match, since && binds before ||) or when the phone query returns
                    // type "3". Every other case, including a null PhoneData, goes to the phone
                    // code dialog.
                    if (OrderInfo.singel_detail?.terminal_no == Server?.Terminal_no && OrderInfo.singel_detail?.operator_id == Server?.User_id
                    || (PhoneData != null && PhoneData.type == "3"))
                    {
                        //退款操作是由自己操作的，那么就走服务密码验证
                        ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent += VerifyPwdVM_PasswordEvent;
                        VerifyPasswordControl verifyPasswordControl = new VerifyPasswordControl
                        {
                            Owner = (Window)ViewModelLocator.Instance.MainVM.CurrentWindow
                        };

                        verifyPasswordControl.ShowDialog();
                        ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent -= VerifyPwdVM_PasswordEvent;
                        // If verification started a refund, RefundingVis is true and the button
                        // stays disabled until RefundOKMethod or RefundErrorMethod runs.
                        if (!RefundingVis) BtnRefundIsEnabled = true;
                        return;
                    }


                    // Passes the phone query result on with the refund info before the code dialog
                    // opens.
                    RefundInfo.PhoneInfo = PhoneData;
                    //打开验证码窗口
                    ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent += VerifyPhoneVM_PhoneEvent;
                    ViewModelLocator.Instance.VerifyPhoneVM.sendType = "7";
                    VerifyPhoneControl verifyPhoneControl = new VerifyPhoneControl
                    {
                        Owner = (Window)ViewModelLocator.Instance.MainVM.CurrentWindow
                    };

                    verifyPhoneControl.ShowDialog();
                    ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent -= VerifyPhoneVM_PhoneEvent;
                    if (!RefundingVis) BtnRefundIsEnabled = true;
                });
            });
        }

        private void VerifyPhoneVM_PhoneEvent(PhoneMsgNotify verifyData)
        {
            // The code is stored before StartRefundMethod runs, because the refund call sends
            // VerifyCodeStr. The page moves to the refunding state first.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                VerifyCodeStr = verifyData.VerifyCode;
                ManualInputVis = false;
                RefundPaenlVis = false;
                RefundingVis = true;
                StartRefundMethod();
            });
        }

        private void VerifyPwdVM_PasswordEvent(MsgNotify verifyData)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // A failed or missing password result starts nothing. On this path the refund
                // sends whatever VerifyCodeStr holds, which InitData and both result handlers
                // reset to null.
                if (verifyData != null && verifyData.IsOk)
                {
                    ManualInputVis = false;
                    RefundPaenlVis = false;
                    RefundingVis = true;
                    StartRefundMethod();
                }
            });
        }


        /// <summary>
        /// 开始退款
        /// </summary>
        private void StartRefundMethod()
        {
            // Filled inside the worker closure.
            string result = null;
            TaskExHelper.Run(() =>
            {
                // The amount is worked out again from RefundMoney times 100, the same way as
                // RefundInfo.refund_fee.
                if (RefundInfo.PayStyle == PayStyle.Commonpay)
                {
                    result = Server?.Pay_Refund((Convert.ToDouble(RefundMoney) * 100).ToString(), OutTradeNumber, VerifyCodeStr);
                }
                else if (RefundInfo.PayStyle == PayStyle.HuabeiPay)
                {
                    result = Server?.Pay_FenqiRefund((Convert.ToDouble(RefundMoney) * 100).ToString(), OutTradeNumber, VerifyCodeStr);
                }
                // A null or empty reply, including one from a null Server or a PayStyle matching
                // neither branch, ends as "退款失败".
                if (!string.IsNullOrEmpty(result))
                {
                    PayQueryModel data = null;
                    try
                    {
                        // A body that is not valid JSON is logged and then handled like a missing
                        // reply.
                        data = JsonConvert.DeserializeObject<PayQueryModel>(result);
                    }
                    catch (Exception ex)
                    {
                        Log4NetManager.ErrorLog("退款数据解析失败", ex);
                    }
                    if (data == null)
                    {
                        RefundErrorMethod("网络异常,请检查网络是否正常");
                        return;
                    }
                    // return_code "01" with result_code "01" means success. Any other
                    // combination ends the refunding state with the server's message, or
                    // "退款失败" when it sends none.
                    if (data.return_code == "01")
                    {
                        if (data.result_code == "01")
                        {
                            //退款成功
                            RefundOKMethod(data);
                        }
                        else
                        {
                            RefundErrorMethod(string.IsNullOrEmpty(data.return_msg) ? "退款失败" : data.return_msg);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(data.return_msg))
                        {
                            RefundErrorMethod(data.return_msg);
                        }
                        else
                        {
                            RefundErrorMethod("退款失败");
                        }
                    }
                }
                else
                {
                    RefundErrorMethod("退款失败");
                }
            });
        }


        /// <summary>
        /// 返回退款首页
        /// </summary>
        private void ReturnRefundHomMethod()
        {
            // Stops the success countdown so it cannot reset the page a second time. The method
            // then resets to the input screen and invokes callBack, the same end the countdown
            // reaches after three seconds.
            timer?.Stop();
            timer?.Dispose();
            InitData();
            if(callBack!=null) callBack();
        }

        /// <summary>
        /// 退款成功
        /// </summary>
        private void RefundOKMethod(PayQueryModel obj)
        {

            // payQueryModel ends up holding the server reply itself; the new instance created
            // first is replaced at once.
            payQueryModel = new PayQueryModel();
            payQueryModel = obj;

            //隐藏(显示)操作界面
            ChannelTradeNo = obj.out_refund_no;
            OutTradeNo = obj.out_trade_no;
            TerminalId = obj.terminal_id;
            PayType = obj.pay_type;
            PayTime = obj.terminal_time;

            ManualInputVis = false;
            RefundPaenlVis = false;
            RefundingVis = false;
            // Set before RefundResultVis so that setter sees success and starts the three-second
            // countdown.
            RefundIsOKVis = true;
            RefundResultVis = true;
            BtnRefundIsEnabled = true;
            VerifyCodeStr = null;

            // Records the refund as a local order: the refund number becomes out_trade_no and the
            // refunded amount becomes total_fee, with order_type 2 and is_print false. It is
            // stored through OrderOperation.OrderWarehousing together with the full server reply.
            OrderModel order = new OrderModel();
            order.out_trade_no = obj.out_refund_no;
            order.terminal_time = obj.terminal_time;
            order.terminal_trace = obj.terminal_trace;
            order.total_fee = obj.refund_fee;
            order.is_print = false;
            order.order_type = 2;
            OrderOperation orderOperation = new OrderOperation();
            orderOperation.OrderWarehousing(order, obj);
        }



        /// <summary>
        /// 退款失败
        /// </summary>
        private void RefundErrorMethod(string errorMsg)
        {
            //隐藏(显示)操作界面
            ManualInputVis = false;
            RefundPaenlVis = false;
            RefundingVis = false;
            // Set false before RefundResultVis becomes true, so no countdown starts. The failure
            // screen stays until AgainRefundCmd or ReturnRefundHomeCmd.
            RefundIsOKVis = false;
            RefundResultVis = true;
            RefundErrorStr = errorMsg;
            // Re-enables the refund button and drops the verification code, so a retry never
            // reuses the old code.
            BtnRefundIsEnabled = true;
            VerifyCodeStr = null;
        }

        #endregion





    }
}
