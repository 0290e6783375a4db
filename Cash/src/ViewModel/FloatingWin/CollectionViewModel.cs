/*
 * Drives a floating payment-status window through waiting, success, failure and timeout states,
 * and closes it. Outside code calls FirstInit, then Paying, UnAnswered, PaySuccess, PayFail or
 * TimeOut; each sets payStatus and the bound properties, and most start the shared countdown timer
 * through InitTimer. Timer_Elapsed runs on the UI thread, counts duration down, refreshes the
 * button text and, once duration reaches zero, acts on payStatus. Every close path (ESC, the close
 * button, CloseOrCancelCmd, countdown expiry on success) goes through CloseOrCancelMethod, which
 * cancels through SuspensionVM, stops the timer, hides the window and runs ClearPlat. The ESC hook
 * is attached in FirstInit and detached in UnloadedMethod.
 */
using Cash.Common.Global;
using Cash.Core.Scan;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using System.Timers;
using GalaSoft.MvvmLight.Command;
using Cash.Helper;
using Cash.Model.PayModel;
using System.Windows.Controls;
using Cash.Core.Database.BLL;
using Cash.Model.PCModel;
using Cash.Common;
using Cash.LogManager;
using Cash.Core.ClearPlat;
using Cash.Discern;
using Window = System.Windows.Window;
using Cash.Model.Enum;

namespace Cash.ViewModel.FloatingWin
{
    /// <summary>
    /// 收款模式状态栏VM
    /// </summary>
    public class CollectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned by LoadedMethod from the command parameter. Closing only hides this window, so
        /// the same window and view model are reused for the next payment.
        /// </summary>
        public Window currentWindow;
        /// <summary>
        /// 支付状态
        /// </summary>
        private PayStatus payStatus = PayStatus.None;
        /// <summary>
        /// The single countdown timer; null means no countdown is running. Every stop path calls
        /// Stop, then Dispose, then sets it to null, so InitTimer can create a fresh one later.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Stored by PaySuccess and read by ClearPlat for pay_type and total_fee.
        /// </summary>
        private PayQueryModel _data;
        /// <summary>
        /// Text prefix for the button; Timer_Elapsed appends the remaining seconds to it.
        /// </summary>
        private string template;
        private string btnText;
        private string failMsg;
        private Visibility failMsgVisual;
        private ImageSource _payImg;
        private string _totalMoney;
        private string _payResultStr;
        private string _payType;
        private string _orderNumber;
        private string _tradeTime;
        private bool _tradeResultsVis;
        private Brush _payFontBrush;
        private bool _btnCloseVis;
        /// <summary>
        /// Milliseconds left on the countdown. Each tick subtracts the timer interval. In this
        /// class only the Duration setter, PaySuccess and PayFail assign it, so FirstInit, Paying
        /// and UnAnswered continue from whatever value remains.
        /// </summary>
        private int duration = 3000;
        private Visibility moneyVisual;
        private Visibility timeOutTipVisual;



        public CollectionViewModel()
        {

        }
        /// <summary>
        /// 状态栏窗口显示的时间
        /// </summary>
        public int Duration
        {
            get
            {
                return duration;
            }
            set
            {
                // Raises no change notification; the new value reaches the UI only through BtnText
                // on the next tick.
                duration = value;
            }
        }
        /// <summary>
        /// 关闭按钮文字
        /// </summary>
        public string BtnText
        {
            get { return btnText; }
            set { btnText = value; RaisePropertyChanged(() => BtnText); }
        }
        /// <summary>
        /// 失败信息
        /// </summary>
        public string FailMsg
        {
            get { return failMsg; }
            set
            {
                failMsg = value;
                // Keeps FailMsgVisual in step with the text: null or empty collapses the message,
                // anything else shows it.
                if (!string.IsNullOrEmpty(value))
                {
                    FailMsgVisual = Visibility.Visible;
                }
                else
                {
                    FailMsgVisual = Visibility.Collapsed;
                }
                RaisePropertyChanged(() => FailMsg);
            }
        }

        /// <summary>
        /// 失败信息显示状态
        /// </summary>
        public Visibility FailMsgVisual
        {
            get { return failMsgVisual; }
            set { failMsgVisual = value; RaisePropertyChanged(() => FailMsgVisual); }
        }
        /// <summary>
        /// 支付状态图
        /// </summary>
        public ImageSource PayImg
        {
            get { return _payImg; }
            set { _payImg = value; RaisePropertyChanged(() => PayImg); }
        }

        /// <summary>
        /// 收款金额
        /// </summary>
        public string TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; RaisePropertyChanged(() => TotalMoney); }
        }
        /// <summary>
        /// 支付状态
        /// </summary>
        public string PayResultStr
        {
            get { return _payResultStr; }
            set { _payResultStr = value; RaisePropertyChanged(() => PayResultStr); }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayType
        {
            get { return _payType; }
            set
            {
                _payType = value;
                // Picks the payment icon from the code. 010, 020 and 110 each have their own
                // image, and any other non-empty code gets pay_ok.png. A null or empty code leaves
                // PayImg unchanged.
                if (!string.IsNullOrEmpty(_payType))
                {
                    var img = _payType;
                    switch (img)
                    {
                        case "010":
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_weixin.png");
                            break;
                        case "020":
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_zhifubao.png");
                            break;
                        case "110":
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_yunshanfu.png");
                            break;
                        default:
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_ok.png");
                            break;
                    }
                }
                RaisePropertyChanged(() => PayType);
            }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; RaisePropertyChanged(() => OrderNumber); }
        }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string TradeTime
        {
            get { return _tradeTime; }
            set { _tradeTime = value; RaisePropertyChanged(() => TradeTime); }
        }
        /// <summary>
        /// 交易结果小票显示
        /// </summary>
        public bool TradeResultsVis
        {
            get { return _tradeResultsVis; }
            set { _tradeResultsVis = value; RaisePropertyChanged(() => TradeResultsVis); }
        }
        /// <summary>
        /// 支付字体颜色
        /// </summary>
        public Brush PayFontBrush
        {
            get { return _payFontBrush; }
            set { _payFontBrush = value; RaisePropertyChanged(() => PayFontBrush); }
        }
        /// <summary>
        /// 关闭按钮显示
        /// </summary>
        public bool BtnCloseVis
        {
            get { return _btnCloseVis; }
            set { _btnCloseVis = value; RaisePropertyChanged(() => BtnCloseVis); }
        }
        /// <summary>
        /// 金额显示状态，控制金额显示
        /// </summary>
        public Visibility MoneyVisual
        {
            get { return moneyVisual; }
            set { moneyVisual = value; RaisePropertyChanged(() => MoneyVisual); }
        }

        public Visibility TimeOutTipVisual
        {
            get { return timeOutTipVisual; }
            set { timeOutTipVisual = value; RaisePropertyChanged(() => TimeOutTipVisual); }
        }
        /// <summary>
        /// 收款窗口加载完成事件
        /// </summary>
        private RelayCommand<Window> _loadedCmd;
        /// <summary>
        /// This command and the ones below are created lazily on first read and then cached.
        /// </summary>
        public RelayCommand<Window> LoadedCmd
        {
            get
            {
                if (this._loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<Window>(p => LoadedMethod(p), false);
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }
        /// <summary>
        /// 收款窗口卸载完成事件
        /// </summary>
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (this._unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod(), false);
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }
        /// <summary>
        /// 关闭按钮命令
        /// </summary>
        private RelayCommand _btnCloseCmd;
        public RelayCommand BtnCloseCmd
        {
            get
            {
                if (this._btnCloseCmd == null)
                {
                    _btnCloseCmd = new RelayCommand(() => BtnCloseMethod(), false);
                }
                return _btnCloseCmd;
            }
            set { _btnCloseCmd = value; }
        }
        /// <summary>
        /// 收款窗口加载完成后的方法
        /// </summary>
        public void LoadedMethod(Window win)
        {
            // Only resets state and captures the window; it starts no timer.
            payStatus = PayStatus.None;
            currentWindow = win;
            MoneyVisual = Visibility.Visible;
            TimeOutTipVisual = Visibility.Collapsed;
            FailMsg = string.Empty;
        }
        /// <summary>
        /// ESC按键
        /// </summary>
        private void ScanCode_KeyPressEscEvent()
        {
            // The hook event can arrive off the UI thread, so the work is marshalled. A press is
            // ignored while the window is not visible, so ESC does not cancel anything when no
            // status is shown.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
             {
                 if (currentWindow.Visibility != Visibility.Visible)
                 {
                     return;
                 }
                 CloseOrCancelMethod();
             });
        }

        /// <summary>
        /// 正在支付
        /// </summary>
        public void Paying(string templateStr)
        {
            // Marks the payment as in progress. InitTimer keeps any running timer, and BtnText is
            // not set here; the next tick builds it from template.
            payStatus = PayStatus.Inpayment;
            FailMsg = string.Empty;
            template = templateStr;
            InitTimer();
            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_ing.png");
            PayResultStr = "等待用户支付...";
            MoneyVisual = Visibility.Visible;
            TimeOutTipVisual = Visibility.Collapsed;
            TradeResultsVis = false;
            PayFontBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));
        }
        /// <summary>
        /// 首次出方法的初始化
        /// </summary>
        public void FirstInit()
        {
            payStatus = PayStatus.None;
            template = "取消Esc";
            // Sets the button text right away so it is not blank before the first tick. With
            // duration 3000 it reads template followed by "(3s)".
            BtnText = string.Format("{0}({1}s)", template, duration / 1000);
            InitTimer();
            FailMsg = string.Empty;
            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_ing.png");
            PayResultStr = "支付中...";
            MoneyVisual = Visibility.Visible;
            TimeOutTipVisual = Visibility.Collapsed;
            TradeResultsVis = false;
            PayFontBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));

            // Removing before adding keeps repeated FirstInit calls from subscribing the handler
            // twice.
            HookManager.KeyPressEscEvent -= ScanCode_KeyPressEscEvent;
            HookManager.KeyPressEscEvent += ScanCode_KeyPressEscEvent;
        }

        /// <summary>
        /// 支付成功
        /// </summary>
        /// <param name="templateStr"></param>
        /// <param name="data"></param>
        public void PaySuccess(string templateStr, PayQueryModel data)
        {
            // The status is set on the caller's thread, and the display updates are queued to the
            // UI thread.
            payStatus = PayStatus.Success;
            /*收款模式下收款成功后窗口显示时间使用全局后台配置*/
            if (!string.IsNullOrWhiteSpace(Cash.Common.Global.GlobalData.PayConfigModel?.pay_success_time))
            {
                // The configured value is taken as milliseconds, like duration. Convert.ToInt32
                // throws if the text is not a whole number.
                duration = Convert.ToInt32(Cash.Common.Global.GlobalData.PayConfigModel?.pay_success_time);
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                FailMsg = string.Empty;
                _data = data;
                template = templateStr;
                InitTimer();
                // Sets the tick length explicitly, including when InitTimer kept a timer that was
                // already running.
                timer.Interval = 500;
                MoneyVisual = Visibility.Visible;
                TimeOutTipVisual = Visibility.Collapsed;
                PayResultStr = "收款成功";
                var print = new PayMentBLL();
                // The receipt panel appears only if receivable_printer is on and a default printer
                // exists whose print_type is not PrinterType.Default.
                TradeResultsVis = print.Query().receivable_printer;
                var printBll = new PrinterConfigBLL();
                PrinterConfigModel printerModel = printBll.GetDefaultPrinter();
                if (printerModel == null || printerModel.print_type == (int)PrinterType.Default)
                {
                    TradeResultsVis = false;
                }
                // total_fee is in cents and shown with two decimals, for example "1234" becomes
                // "12.34". double.Parse throws on non-numeric text.
                TotalMoney = (double.Parse(data.total_fee) / 100.0).ToString("#0.00");
                PayFontBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1B80FF"));
                PayType = data.pay_type;
                OrderNumber = data.out_trade_no;
                TradeTime = Command.DateFormatStr(data.terminal_time);
            });
        }
        /// <summary>
        /// 支付失败
        /// </summary>
        /// <param name="msg"></param>
        public void PayFail(string msg)
        {
            // The status is set immediately, and the rest runs on the UI thread.
            payStatus = PayStatus.Fail;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                //支付失败后，若支付失败不关闭，则失败关闭时间取主模式配置
                if (FailClose.IsOpen())
                {
                    // If failed payments close on their own, the countdown restarts with
                    // FailClose.Interval; expiry then only hides the window. Otherwise the timer
                    // stops and the button shows template with no seconds, so the window stays
                    // until the user closes it.
                    duration = FailClose.Interval();
                    InitTimer();
                }
                else
                {
                    timer?.Stop();
                    timer?.Dispose();
                    timer = null;
                    BtnText = template ?? "";
                }
                MoneyVisual = Visibility.Visible;
                TimeOutTipVisual = Visibility.Collapsed;
                PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_error.png");
                PayResultStr = "收款失败";
                FailMsg = msg;
                TradeResultsVis = false;
                PayFontBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF685B"));
            });
        }
        /// <summary>
        /// 支付超时
        /// </summary>
        public void TimeOut()
        {
            // Runs without marshalling; Timer_Elapsed calls it already on the UI thread. It stops
            // the countdown for good and swaps the amount for the timeout tip, so only ESC or the
            // close button dismisses the window.
            payStatus = PayStatus.TimeOut;
            FailMsg = string.Empty;
            timer?.Stop();
            timer?.Dispose();
            timer = null;
            MoneyVisual = Visibility.Collapsed;
            TimeOutTipVisual = Visibility.Visible;
            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_unknown.png");
            PayResultStr = "结果未知";
            TradeResultsVis = false;
            BtnText = "取消ESC";
        }
        /// <summary>
        /// 未应答（本地支付未知调用）
        /// </summary>
        public void UnAnswered()
        {
            // Returns to the in-progress state, so if the countdown expires the transaction is
            // cancelled and TimeOut is shown. duration is not reset, so the remaining time carries
            // on.
            payStatus = PayStatus.Inpayment;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                InitTimer();
                FailMsg = string.Empty;
                TimeOutTipVisual = Visibility.Collapsed;
                template = "取消Esc";
                PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + "Resources\\Images\\悬浮窗\\pay_ing.png");
                PayResultStr = "接收支付返回通知,请稍候...";
                TradeResultsVis = false;
                PayFontBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));
            });
        }
        /// <summary>
        /// 初始化计时器
        /// </summary>
        private void InitTimer()
        {
            // Creates a timer only when none exists, so calling it during a countdown neither
            // restarts the countdown nor changes duration. Elapsed fires on a thread-pool thread.
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 500;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
                timer.Start();
            }
        }
        /// <summary>
        /// 计时器回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //计时器回调方法是子线程，需要使用主线程
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // At zero or below the timer is stopped first, then payStatus picks the
                    // outcome: in progress cancels and shows TimeOut, success closes through
                    // CloseOrCancelMethod, and a failure with FailClose on only hides the window
                    // and skips ClearPlat. Any other status falls through to the text update, with
                    // no timer left.
                    if (duration <= 0)
                    {
                        timer?.Stop();
                        timer?.Dispose();
                        timer = null;
                        //通知服务继续扫码，清空二维码
                        if (payStatus == PayStatus.Inpayment)
                        {
                            //状态栏弹框没有关闭之前，新的交易进来，直接取消该交易
                            //点击取消按钮逻辑
                            ViewModelLocator.Instance.SuspensionVM.Cancel();
                            TimeOut();
                            return;
                        }
                        //支付成功窗口显示之后，自动关闭
                        if (payStatus == PayStatus.Success)
                        {
                            CloseOrCancelMethod();
                            return;
                        }
                        if (payStatus == PayStatus.Fail && FailClose.IsOpen())
                        {
                            currentWindow?.Hide();
                            return;
                        }
                    }
                    if (payStatus == PayStatus.Success || payStatus == PayStatus.Fail)
                    {
                        // Success and failure show tenths of a second, so 2500 displays as
                        // "(2.5s)". Other states use integer division, so 2500 displays as "(2s)".
                        BtnText = string.Format("{0}({1:0.0}s)", template, (double)duration / 1000); //对于秒的double再取秒不是整数了
                    }
                    else
                    {
                        BtnText = string.Format("{0}({1}s)", template, duration / 1000);
                    }
                    if (timer != null)
                    {
                        // With duration 3000 and a 500 ms interval, the value shown on each tick
                        // goes 3000, 2500, … 500. The sixth tick brings duration to 0, and the
                        // seventh tick acts on it, about 3.5 seconds after the start.
                        duration -= Convert.ToInt32(timer.Interval);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged, not rethrown, so a failing tick does not reach the
                    // dispatcher.
                    Log4NetManager.ErrorLog("插件模式计时器异常", ex);
                }
            });
        }
        /// <summary>
        /// Static, so it is shared by every instance of this class.
        /// </summary>
        private static readonly object obj = new object();
        private void ClearPlat()
        {
            // Checked once outside the lock and again inside it. Only one caller finds Success and
            // resets it to None, so the clearing work runs once per successful payment.
            if (payStatus != PayStatus.Success)
            {
                return;
            }
            lock (obj)
            {
                if (payStatus == PayStatus.Success)
                {
                    payStatus = PayStatus.None;
                    // When auto_clear_plat is on, the amount is passed in yuan as default double
                    // text; for example a total_fee of "1200" gives "12", not "12.00".
                    // BeforeExecution and AfterExecution are supplied as callbacks.
                    bool autoClearPlat = new ControlBLL().Query().auto_clear_plat;
                    if (autoClearPlat)
                    {
                        string totalmoney = (Convert.ToDouble(_data.total_fee) / 100.0).ToString();
                        ClearPlatModular.Instance.ClearPayMoneySystem(_data.pay_type, totalmoney, BeforeExecution, AfterExecution);
                    }
                    else
                    {
                        // Without auto clearing, the main window is hidden if pay_close_success is
                        // set, and isOutPut is cleared either way.
                        if (Cash.Common.Global.GlobalData.PayConfigModel.pay_close_success)
                        {
                            ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                        }
                        GlobalData.isOutPut = false;
                    }
                }
                // Runs for any caller that saw Success on entry, even if another caller already
                // reset the status. CloseOrCancelMethod calls DiscernManager.Start again after
                // ClearPlat returns.
                DiscernManager.Start();
            }

        }

        private void AfterExecution()
        {
            // Queued to the UI thread; the floating window is shown again only if the float_window
            // setting is on.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ControlBLL ctlBLL = new ControlBLL();
                if (ctlBLL.Query().float_window)
                {
                    ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Visible;
                }
            });
        }

        private void BeforeExecution()
        {
            // Uses a blocking Invoke, so the main window is hidden and the floating window
            // collapsed before the clear-plat work continues.
            DispatcherHelper.UIDispatcher.Invoke(new System.Action(() =>
            {
                ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;
            }));

        }



        /// <summary>
        /// 取消或者关闭收款窗口方法
        /// </summary>
        private void CloseOrCancelMethod()
        {
            //状态栏弹框没有关闭之前，新的交易进来，直接取消该交易
            //点击取消按钮逻辑
            ViewModelLocator.Instance.SuspensionVM.Cancel();

            // The timer is stopped before the window is hidden, so no pending countdown can act
            // after the close. ClearPlat runs after the hide and still uses _data and the current
            // payStatus.
            timer?.Stop();
            timer?.Dispose();
            timer = null;
            BtnText = string.Empty;
            TotalMoney = string.Empty;
            currentWindow?.Hide();
            ClearPlat();
            DiscernManager.Start();
        }
        /// <summary>
        /// 收款窗口卸载完成后的方法
        /// </summary>
        private void UnloadedMethod()
        {
            // Clears what the window displayed. Setting PayType to null skips the icon mapping, so
            // PayImg stays null until a new code arrives.
            PayImg = null;
            TotalMoney = null;
            PayResultStr = null;
            FailMsg = string.Empty;
            PayType = null;
            OrderNumber = null;
            TradeTime = null;
            TradeResultsVis = false;
            BtnCloseVis = false;
            MoneyVisual = Visibility.Visible;
            TimeOutTipVisual = Visibility.Collapsed;

            // Detaches ESC; FirstInit attaches it again for the next payment.
            HookManager.KeyPressEscEvent -= ScanCode_KeyPressEscEvent;
        }
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        public void BtnCloseMethod()
        {
            // Shares the close path used by ESC, CloseOrCancelCmd and countdown expiry after a
            // successful payment.
            CloseOrCancelMethod();
        }
        /// <summary>
        /// 取消命令
        /// </summary>
        private RelayCommand closeOrCancelCmd;
        public RelayCommand CloseOrCancelCmd
        {
            get
            {
                if (this.closeOrCancelCmd == null)
                {
                    closeOrCancelCmd = new RelayCommand(() => CloseOrCancelMethod(), false);
                }
                return closeOrCancelCmd;
            }
            set { closeOrCancelCmd = value; }
        }
    }
}
