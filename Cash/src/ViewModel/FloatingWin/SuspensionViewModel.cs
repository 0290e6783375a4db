/*
 * Drives a floating window that takes a payment code and an amount, starts a payment through a
 * PayProcessBassClass, and shows each outcome in its own icon and in a separate CollectionWindow
 * whose view model is reached through ViewModelLocator. PaymentMethod suspends DiscernManager,
 * shows the collection window and calls Pay. The process then raises in-payment, unanswered,
 * timeout, success or fail events, which this class passes to the UI thread; the success and fail
 * handlers start DiscernManager again. A success also stores the order and updates the
 * last-payment panel through SetLastMoney. UnloadedMethod closes the collection window and
 * detaches from the payment process, and LoadedMethod rebuilds both when they are null.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Extend;
using Cash.Core.Oem;
using Cash.Core.Pay;
using Cash.Core.Sound;
using Cash.Discern;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.OrderManager;
using Cash.Views.About;
using Cash.Views.FloatingWin;
using Cash.Views.Vessel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Interactivity;
using System;
using System.Windows;
using ConvertExtend = Cash.Core.Extend.ConvertExtend;
using ImageHelper = Cash.Helper.ImageHelper;

namespace Cash.ViewModel.FloatingWin
{
    public class SuspensionViewModel : ViewModelBase
    {
        /// <summary>
        /// Created in the constructor, or in LoadedMethod when null, and closed and set to null by
        /// UnloadedMethod; the payment handlers show it again whenever it is hidden.
        /// </summary>
        private CollectionWindow collectionWindow;                   //收款窗体
        /// <summary>
        /// Built by PayProcessFactory with all five outcome events wired to this class;
        /// UnloadedMethod unhooks them and nulls the field, and LoadedMethod builds a new one.
        /// </summary>
        private PayProcessBassClass payProcess;                      //扫码支付
        /// <summary>
        /// Queried for show_last on each call in LoadedMethod and SetLastMoney, so a changed
        /// setting is seen without rebuilding this view model.
        /// </summary>
        private ControlBLL controlBLL = new ControlBLL();

        /// <summary>
        /// Assigned only by LoadedMethod; ResetLocation does nothing until it is set.
        /// </summary>
        private SuspensionWindow currentWindow;                      //当前页面

        /// <summary>
        /// A new 32-hex-digit GUID for each PaymentMethod call, handed to SoundPlay.PlayerWait when
        /// the in-payment event fires.
        /// </summary>
        private string token;                  //语音token值

        /// <summary>
        /// Set by Cancel and cleared by LoadedMethod and PaymentMethod. Only the in-payment and
        /// unanswered handlers check it; the timeout, success and fail handlers run whatever its
        /// value.
        /// </summary>
        private bool isCancel;             //是否取消扫码

        #region 收款桌贴
        /// <summary>
        /// Collapsed by LoadedMethod on every load; nothing else in this class changes it.
        /// </summary>
        private Visibility suspensionVisual;

        /// <summary>
        /// 收款码桌贴可视性
        /// </summary>
        public Visibility SuspensionVisual
        {
            get { return suspensionVisual; }
            set
            {
                suspensionVisual = value;
                RaisePropertyChanged(() => SuspensionVisual);
            }
        }

        /// <summary>
        /// Outer last-payment panel: Visible through DisplayLastMoney and Collapsed through
        /// CloseLastMoney, chosen on load by the show_last setting.
        /// </summary>
        private Visibility lastMoneyPackVisual;

        /// <summary>
        /// 上笔记录窗口可视性
        /// </summary>
        public Visibility LastMoneyPackVisual
        {
            get { return lastMoneyPackVisual; }
            set
            {
                lastMoneyPackVisual = value;
                RaisePropertyChanged(() => LastMoneyPackVisual);
            }
        }

        /// <summary>
        /// This flag, TipMsgVisual and LastMoneyVisual start Collapsed in DisplayLastMoney and are
        /// switched to Visible by SetLastMoney once an amount arrives.
        /// </summary>
        private Visibility logoImgVisual;

        /// <summary>
        /// 上笔logo可视性
        /// </summary>
        public Visibility LogoImgVisual
        {
            get { return logoImgVisual; }
            set
            {
                logoImgVisual = value;
                RaisePropertyChanged(() => LogoImgVisual);
            }
        }

        /// <summary>
        /// Chosen from pay_type in SetLastMoney; a code not listed there gets default48.png.
        /// </summary>
        private System.Windows.Media.ImageSource lastLogoSource;

        public System.Windows.Media.ImageSource LastLogoSource
        {
            get { return lastLogoSource; }
            set
            {
                lastLogoSource = value;
                RaisePropertyChanged(() => LastLogoSource);
            }
        }

        private Visibility tipMsgVisual;

        /// <summary>
        /// 上笔文本消息可视性
        /// </summary>
        public Visibility TipMsgVisual
        {
            get { return tipMsgVisual; }
            set
            {
                tipMsgVisual = value;
                RaisePropertyChanged(() => TipMsgVisual);
            }
        }

        private Visibility lastMoneyVisual;

        public Visibility LastMoneyVisual
        {
            get { return lastMoneyVisual; }
            set
            {
                lastMoneyVisual = value;
                RaisePropertyChanged(() => LastMoneyVisual);
            }
        }

        /// <summary>
        /// Holds the stored amount divided by 100 with two decimals, so "1235" shows as "12.35";
        /// CloseLastMoney empties it.
        /// </summary>
        private string lastMoneyText;

        public string LastMoneyText
        {
            get { return lastMoneyText; }
            set
            {
                lastMoneyText = value;
                RaisePropertyChanged(() => LastMoneyText);
            }
        }

        /// <summary>
        /// Visible from DisplayLastMoney until the first SetLastMoney call hides it.
        /// </summary>
        private Visibility notLastTipMsgVisual;

        /// <summary>
        /// 无上笔记录消息可视性
        /// </summary>
        public Visibility NotLastTipMsgVisual
        {
            get { return notLastTipMsgVisual; }
            set
            {
                notLastTipMsgVisual = value;
                RaisePropertyChanged(() => NotLastTipMsgVisual);
            }
        }

        #endregion

        #region 收款码桌贴属性

        /// <summary>
        /// Opened by OpenMenuMethod. Each page-switch command and ExitAppMethod set it back to
        /// false before forwarding to MainVM.
        /// </summary>
        private bool _menuPopup;

        public bool MenuPopup
        {
            get { return _menuPopup; }
            set
            {
                _menuPopup = value;
                RaisePropertyChanged(() => MenuPopup);
            }
        }

        /// <summary>
        /// 桌贴图标
        /// </summary>
        private System.Windows.Media.ImageSource _payImg;

        /// <summary>
        /// Status icon. It takes a per-pay_type icon on success, pay_ing.png while paying or
        /// unanswered, pay_unknown.png on timeout, pay_error.png on failure, and the OemInfo image
        /// after Cancel.
        /// </summary>
        public System.Windows.Media.ImageSource PayImg
        {
            get { return _payImg; }
            set
            {
                _payImg = value;
                RaisePropertyChanged(() => PayImg);
            }
        }

        /// <summary>
        /// 订单备注信息
        /// </summary>
        private string _noteInfo;

        /// <summary>
        /// Trimmed and passed as the last Pay argument; a null note is passed on as null through
        /// the ?. operator.
        /// </summary>
        public string NoteInfo
        {
            get { return _noteInfo; }
            set
            {
                _noteInfo = value;
                RaisePropertyChanged(() => NoteInfo);
            }
        }

        /// <summary>
        /// 订单金额
        /// </summary>
        private string _totalMoney;

        /// <summary>
        /// Kept as text and converted by ConvertExtend.ThousandToString in PaymentMethod; set back
        /// to "0.00" after a successful payment and on unload.
        /// </summary>
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged(() => TotalMoney);
            }
        }

        /// <summary>
        /// 传递的现金支付码信息
        /// </summary>
        private PayCodeModel _payCodeInfo;

        /// <summary>
        /// Raises no change notification, unlike the other properties; PaymentMethod returns early
        /// when it is null or its code is empty.
        /// </summary>
        public PayCodeModel PayCodeInfo
        {
            get { return _payCodeInfo; }
            set { _payCodeInfo = value; }
        }



        /// <summary>
        /// 详情
        /// </summary>
        private Visibility _isDetailVis;

        /// <summary>
        /// Copied from GlobalData.IsDetailOpen on each load, as the two flags below are from
        /// IsPreOpen and IsWorkSettOpen.
        /// </summary>
        public Visibility IsDetailVis
        {
            get { return _isDetailVis; }
            set
            {
                _isDetailVis = value;
                RaisePropertyChanged(() => IsDetailVis);
            }

        }
        /// <summary>
        /// 预下单控制位可见性
        /// </summary>
        private Visibility _isPreVis;

        public Visibility IsPreVis
        {
            get { return _isPreVis; }
            set
            {
                _isPreVis = value;
                RaisePropertyChanged(() => IsPreVis);
            }

        }
        private Visibility _isWorkVis;

        public Visibility IsWorkVis
        {
            get { return _isWorkVis; }
            set
            {
                _isWorkVis = value;
                RaisePropertyChanged(() => IsWorkVis);
            }

        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SuspensionViewModel()
        {
            // Events are attached here, and LoadedMethod attaches them again only to a newly built
            // process after UnloadedMethod has detached and dropped the old one, so each process
            // instance is wired once.
            collectionWindow = new CollectionWindow();
            payProcess = PayProcessFactory.Create((PayStyle)1, null);
            payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
            payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
            payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
            payProcess.SuccessEvent += PayProcess_SuccessEvent;
            payProcess.PayFailEvent += PayProcess_PayFailEvent;
        }

        #region 命令属性

        /// <summary>
        /// Read-only; the window comes in through LoadedCmd.
        /// </summary>
        public SuspensionWindow CurrentWindow
        {
            get { return currentWindow; }
        }

        RelayCommand<SuspensionWindow> _loadedCmd;
        /// <summary>
        /// 加载事件
        /// </summary>
        public RelayCommand<SuspensionWindow> LoadedCmd
        {
            get
            {
                // Each command below is built lazily on first get and reused after that; its
                // setter lets a caller replace it.
                if (_loadedCmd == null)
                {
                    // The command parameter is the window itself, which LoadedMethod stores for
                    // positioning.
                    _loadedCmd = new RelayCommand<SuspensionWindow>((p) => { LoadedMethod(p); }, false);
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        RelayCommand _unloadedCmd;
        /// <summary>
        /// 卸载事件
        /// </summary>
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    // Bound to unload, which tears down the collection window and the payment
                    // subscriptions.
                    _unloadedCmd = new RelayCommand(() => { UnloadedMethod(); }, false);
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }

        /// <summary>
        /// 显示主界面命令
        /// </summary>
        RelayCommand _showMainCmd;
        public RelayCommand ShowMainCmd
        {
            get
            {
                if (_showMainCmd == null)
                {
                    _showMainCmd = new RelayCommand(() => { ShowMainMethod(); }, false);
                }
                return _showMainCmd;
            }
            set { _showMainCmd = value; }
        }

        RelayCommand _openMenuCmd;
        /// <summary>
        /// 打开菜单命令
        /// </summary>
        public RelayCommand OpenMenuCmd
        {
            get
            {
                if (_openMenuCmd == null)
                {
                    _openMenuCmd = new RelayCommand(() => { OpenMenuMethod(); }, false);
                }
                return _openMenuCmd;
            }
            set { _openMenuCmd = value; }
        }

        RelayCommand _openCashierCmd;
        /// <summary>
        /// 打开收银界面命令
        /// </summary>
        public RelayCommand OpenCashierCmd
        {
            get
            {
                if (_openCashierCmd == null)
                {
                    _openCashierCmd = new RelayCommand(() => { OpenCashierMethod(); }, false);
                }
                return _openCashierCmd;
            }
            set { _openCashierCmd = value; }
        }

        RelayCommand _openRefundCmd;
        /// <summary>
        /// 打开退款页面命令
        /// </summary>
        public RelayCommand OpenRefundCmd
        {
            get
            {
                if (_openRefundCmd == null)
                {
                    _openRefundCmd = new RelayCommand(() => { OpenRefundMethod(); }, false);
                }
                return _openRefundCmd;
            }
            set { _openRefundCmd = value; }
        }

        RelayCommand _openDetailCmd;
        /// <summary>
        /// 打开明细页面命令
        /// </summary>
        public RelayCommand OpenDetailCmd
        {
            get
            {
                if (_openDetailCmd == null)
                {
                    _openDetailCmd = new RelayCommand(() => { OpenDetailMethod(); }, false);
                }
                return _openDetailCmd;
            }
            set { _openDetailCmd = value; }
        }

        RelayCommand _openPreCmd;
        /// <summary>
        /// 打开预下单页面命令
        /// </summary>
        public RelayCommand OpenPreCmd
        {
            get
            {
                if (_openPreCmd == null)
                {
                    _openPreCmd = new RelayCommand(() => { OpenPreMethod(); }, false);
                }
                return _openPreCmd;
            }
            set { _openPreCmd = value; }
        }

        RelayCommand _openChangeshiftsCmd;
        /// <summary>
        /// 打开交接班页面命令
        /// </summary>
        public RelayCommand OpenChangeshiftsCmd
        {
            get
            {
                if (_openChangeshiftsCmd == null)
                {
                    _openChangeshiftsCmd = new RelayCommand(() => { OpenChangeshiftsMethod(); }, false);
                }
                return _openChangeshiftsCmd;
            }
            set { _openChangeshiftsCmd = value; }
        }

        RelayCommand _openSettingCmd;
        /// <summary>
        /// 打开设置页面命令
        /// </summary>
        public RelayCommand OpenSettingCmd
        {
            get
            {
                if (_openSettingCmd == null)
                {
                    _openSettingCmd = new RelayCommand(() => { OpenSettingMethod(); }, false);
                }
                return _openSettingCmd;
            }
            set { _openSettingCmd = value; }
        }


        RelayCommand _exitAppCmd;
        /// <summary>
        /// 退出应用程序命令
        /// </summary>
        public RelayCommand ExitAppCmd
        {
            get
            {
                if (_exitAppCmd == null)
                {
                    _exitAppCmd = new RelayCommand(() => { ExitAppMethod(); }, false);
                }
                return _exitAppCmd;
            }
            set { _exitAppCmd = value; }
        }
        #endregion

        #region 加载方法
        public void LoadedMethod(SuspensionWindow win)
        {
            // Must be stored before ResetLocation runs, because that method returns early while
            // currentWindow is null.
            currentWindow = win;

            SuspensionVisual = Visibility.Collapsed;

            // false restores the saved position and falls back to the default corner only when
            // nothing usable is saved.
            ResetLocation(false);





            // Menu entries follow GlobalData switches that are read again on every load.
            IsWorkVis = GlobalData.IsWorkSettOpen ? Visibility.Visible : Visibility.Collapsed;

            IsPreVis = GlobalData.IsPreOpen ? Visibility.Visible : Visibility.Collapsed;

            IsDetailVis = GlobalData.IsDetailOpen ? Visibility.Visible : Visibility.Collapsed;

            // Clears a cancel left over from an earlier session so in-payment and unanswered
            // events are handled again.
            isCancel = false;


            // Rebuilds what UnloadedMethod tore down, with the same PayStyle value and handler
            // wiring as the constructor; on the first load both fields are already set.
            if (payProcess == null)
            {
                payProcess = PayProcessFactory.Create((PayStyle)1, null);
                payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
                payProcess.SuccessEvent += PayProcess_SuccessEvent;
                payProcess.PayFailEvent += PayProcess_PayFailEvent;
            }

            if (collectionWindow == null)
            {
                collectionWindow = new CollectionWindow();
            }

            // show_last chooses between the empty last-payment panel and a hidden one.
            var control = controlBLL.Query();
            if (control.show_last)
            {
                DisplayLastMoney();
            }
            else
            {
                CloseLastMoney();
            }
        }
        #endregion

        #region 打开主城窗口命令
        /// <summary>
        /// 打开主城窗口方法
        /// </summary>
        private void ShowMainMethod()
        {
            // Does nothing unless MainVM reports that its window can be opened.
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            var mainVM = ViewModelLocator.Instance.MainVM;

            MinorWindow minorWin = mainVM.CurrentMinorWin;
            // The main window is pushed to the top only when neither the minor window nor the
            // about window is showing; otherwise the command has no effect.
            if (minorWin == null || minorWin.Visibility != Visibility.Visible)
            {
                AboutWindow aboutWin = mainVM.CurrentAboutWin;
                if (aboutWin == null || aboutWin.Visibility != Visibility.Visible)
                {
                    ControlCommands.PushMainWindow2Top.Execute(null);
                }
            }
        }
        /// <summary>
        /// 钱包支付失败事件
        /// </summary>
        /// <param name="msg"></param>
        private void PayProcess_PayFailEvent(string msg)
        {
            try
            {
                // The UI work goes through DispatcherHelper, which runs it at once on the UI
                // thread and queues it otherwise. The finally starts DiscernManager again, which
                // PaymentMethod suspended.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_error.png");

                    // Shown again if hidden so that CollectionVM's failure state is on screen.
                    if (collectionWindow.Visibility != Visibility.Visible)
                    {
                        collectionWindow.Show();
                    }

                    ViewModelLocator.Instance.CollectionVM.PayFail(msg);
                    // Plays the "支付失败" sound with 0 as the second argument.
                    Cash.Core.Sound.SoundPlay.Play("支付失败", 0);
                });
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("插件模式支付失败", ex);
            }
            finally
            {
                DiscernManager.Start();
            }
        }
        /// <summary>
        /// 钱包支付支付中事件
        /// </summary>
        private void PayProcess_InPaymentEvent()
        {
            // Skipped after Cancel so a late event cannot put the paying state back on screen.
            if (isCancel)
            {
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_ing.png");
                // "取消Esc" is the text CollectionVM.Paying receives while the payment is pending.
                ViewModelLocator.Instance.CollectionVM.Paying("取消Esc");
            });

            // Called outside the dispatcher, with the token created for this payment in
            // PaymentMethod.
            SoundPlay.PlayerWait(token);
        }
        /// <summary>
        /// 支付未明事件
        /// </summary>
        private void PayProcess_UnAnsweredEvent()
        {
            // Ignored after Cancel, like the in-payment event.
            if (isCancel)
            {
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_ing.png");
                ViewModelLocator.Instance.CollectionVM.UnAnswered();
            });
        }
        /// <summary>
        /// 钱包支付超时事件
        /// </summary>
        private void PayProcess_TimeOutEvent()
        {
            // Unlike the in-payment and unanswered handlers, this runs even after Cancel.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_unknown.png");
                ViewModelLocator.Instance.CollectionVM.TimeOut();
            });
        }
        #endregion

        #region 卸载方法
        private void UnloadedMethod()
        {
            // Closing and nulling the window makes LoadedMethod build a new one on the next load.
            collectionWindow?.Close();
            collectionWindow = null;
            NoteInfo = null;
            TotalMoney = "0.00";
            // Replaced with a new model rather than set to null.
            PayCodeInfo = new PayCodeModel();

            // Detaching before dropping the reference stops the old process from calling back into
            // this view model.
            if (payProcess != null)
            {
                payProcess.TimeOutEvent -= PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent -= PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent -= PayProcess_InPaymentEvent;
                payProcess.SuccessEvent -= PayProcess_SuccessEvent;
                payProcess.PayFailEvent -= PayProcess_PayFailEvent;
                payProcess = null;
            }
        }
        #endregion

        #region 支付成功事件
        private void PayProcess_SuccessEvent(object obj)
        {
            try
            {
                // All work runs through the dispatcher; the finally starts DiscernManager again
                // once the work has been run or queued.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Set before the order is stored; the catch sets it back to false.
                    GlobalData.isOutPut = true;
                    // The success payload is expected to be a PayQueryModel.
                    PayQueryModel payInfo = obj as PayQueryModel;

                    // Each listed pay_type code picks its own icon file, and any other code gets
                    // pay_ok.png.
                    switch (payInfo.pay_type)
                    {
                        case "010":
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_weixin.png");
                            break;
                        case "020":
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_zhifubao.png");
                            break;
                        case "110":
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_yunshanfu.png");
                            break;
                        default:
                            PayImg = ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\pay_ok.png");
                            break;
                    }
                    // Builds the local order from the payment result, marked unprinted with type
                    // WorkConsume, and passes it to OrderWarehousing together with the full
                    // result.
                    var orderInfo = new OrderModel();
                    orderInfo.out_trade_no = payInfo.out_trade_no;
                    orderInfo.terminal_time = payInfo.terminal_time;
                    orderInfo.terminal_trace = payInfo.terminal_trace;
                    orderInfo.total_fee = payInfo.total_fee;
                    orderInfo.is_print = false;
                    orderInfo.order_type = (int)OrderType.WorkConsume;

                    var orderOperation = new OrderOperation();
                    orderOperation.OrderWarehousing(orderInfo, payInfo);

                    // Goes through the locator's SuspensionVM rather than this instance directly.
                    // SetLastMoney returns early when show_last is off or total_fee is empty.
                    ViewModelLocator.Instance.SuspensionVM.SetLastMoney(payInfo.pay_type, payInfo.total_fee);


                    if (collectionWindow.Visibility != Visibility.Visible)
                    {
                        collectionWindow.Show();
                    }
                    // CollectionVM receives the button text "关闭" and the whole payment result.
                    ViewModelLocator.Instance.CollectionVM.PaySuccess("关闭", payInfo);

                    var discer = new DiscernBLL().QueryDiscernInfo();
                    // Only the MultipleArea discern mode sends the "Multi" message, with "1" as
                    // its body.
                    if (discer.discern_type == DiscernType.MultipleArea)
                    {
                        Messenger.Default.Send<string>("1", "Multi");
                    }
                    // Cleared last, so a repeated PaymentMethod call finds a zero amount and
                    // returns without paying again.
                    TotalMoney = "0.00";
                });
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("插件模式支付成功异常", ex);
                GlobalData.isOutPut = false;
            }
            finally
            {
                DiscernManager.Start();
            }

        }
        #endregion

        #region 收款码窗体属性

        public void PaymentMethod()
        {
            // The converted value is what gets checked and charged below, not TotalMoney itself.
            var totalMoney = ConvertExtend.ThousandToString(TotalMoney);

            // Returns with no side effects when there is no payment code or the amount is blank,
            // zero or negative.
            if (_payCodeInfo == null || string.IsNullOrEmpty(_payCodeInfo.code) || string.IsNullOrWhiteSpace(totalMoney) || Convert.ToDouble(totalMoney) <= 0)
            {
                return;
            }

            // Also returns while GlobalData.isPay is true.
            if (GlobalData.isPay)
            {
                return;
            }

            // Closes the simple cashier and pauses DiscernManager before paying; the success and
            // fail handlers start it again.
            ViewModelLocator.Instance.SimpleCashierVM.BtnCloseMethod();
            DiscernManager.Suspend();


            this.token = Guid.NewGuid().ToString("N");                             //语音token值
            // 60 * 1000 gives 60000, set on CollectionVM together with an empty button text before
            // the window is shown.
            ViewModelLocator.Instance.CollectionVM.Duration = 60 * 1000;
            ViewModelLocator.Instance.CollectionVM.BtnText = "";
            // Showing the window and FirstInit run at once on the UI thread and are queued
            // otherwise, in which case Pay below may start first.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.CollectionVM.TotalMoney = totalMoney;

                if (collectionWindow.Visibility != Visibility.Visible)
                {
                    collectionWindow.Show();
                }

                ViewModelLocator.Instance.CollectionVM.FirstInit();
            });

            // Reset before Pay so that an earlier Cancel does not suppress this payment's events.
            this.isCancel = false;

            // The amount is multiplied by 100 and rounded half away from zero, so "12.345" becomes
            // 1234.5, then 1235, and is sent as "1235"; the note is trimmed.
            payProcess.Pay(_payCodeInfo, Math.Round(Convert.ToDecimal(totalMoney) * 100, 0, MidpointRounding.AwayFromZero).ToString("0"), null, NoteInfo?.Trim());

        }

        public void Cancel()
        {
            // The cancel flag and Pay_Cancel apply only while a payment process exists; the icon
            // goes back to the OemInfo image in every case.
            if (payProcess != null)
            {
                isCancel = true;
                payProcess.Pay_Cancel();
            }

            PayImg = OemInfo.GetImageSource(LogPath.Suspension);
        }
        #endregion

        #region 打开菜单

        /// <summary>
        /// 打开菜单
        /// </summary>
        private void OpenMenuMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }

            // Also ignored while the loading view is showing.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }

            MenuPopup = true;
        }
        #endregion

        #region 页面切换

        /// <summary>
        /// 打开收银界面
        /// </summary>
        private void OpenCashierMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            MenuPopup = false;
            // Closes the minor window before switching the main page. The Detail, Setting, Pre and
            // Changeshifts entries instead open the minor window with a MenuType.
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
        }

        /// <summary>
        /// 打开退款页面
        /// </summary>
        private void OpenRefundMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            MenuPopup = false;
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            ViewModelLocator.Instance.MainVM.OpenRefundPageMethod(false);
        }
        /// <summary>
        /// 打开明细页面
        /// </summary>
        private void OpenDetailMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            MenuPopup = false;
            // Opens the minor window on MenuType.Detail; the three methods below differ only in
            // the MenuType they pass.
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Detail);
        }

        /// <summary>
        /// 打开设置页面
        /// </summary>
        private void OpenSettingMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            MenuPopup = false;
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Setting);
        }

        /// <summary>
        /// 打开预下单页面
        /// </summary>
        private void OpenPreMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            MenuPopup = false;
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Pre);
        }

        /// <summary>
        /// 打开交接班页面
        /// </summary>
        private void OpenChangeshiftsMethod()
        {
            if (!ViewModelLocator.Instance.MainVM.IsOpenWindow())
            {
                return;
            }
            MenuPopup = false;
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Changeshifts);
        }        
        #endregion

        /// <summary>
        /// 设置窗口位置
        /// </summary>
        /// <param name="isreset"></param>
        internal void ResetLocation(bool isreset)
        {
            if (currentWindow == null)
            {
                return;
            }
            // Default position: 20 units left of the work area's right edge and one window height
            // below its top. With right 1920, width 200, top 0 and height 80, this gives Left 1700
            // and Top 80, which is then saved as whole numbers.
            if (isreset)
            {
                var temp = SystemParameters.WorkArea;
                currentWindow.Left = (temp.Right - currentWindow.Width - 20);
                currentWindow.Top = (temp.Top + currentWindow.Height);

                // Only float_win_left and float_win_top are set on the TerminalConfigInfo passed
                // to Update.
                new TerminalConfigBLL().Update(new TerminalConfigInfo()
                {
                    float_win_left = (int)currentWindow.Left,
                    float_win_top = (int)currentWindow.Top
                });
            }
            else
            {
                var termConfig = new TerminalConfigBLL().Query();
                // A saved value of 0 or less on either axis counts as unset, so a window saved
                // against the left or top edge falls back to the default corner.
                if (termConfig != null && termConfig.float_win_left > 0 && termConfig != null && termConfig.float_win_top > 0)
                {
                    // Stored values are cast to int before they are applied.
                    currentWindow.Left = (int)termConfig.float_win_left;
                    currentWindow.Top = (int)termConfig.float_win_top;
                }
                else
                {
                    var temp = SystemParameters.WorkArea;
                    currentWindow.Left = (temp.Right - currentWindow.Width - 20);
                    currentWindow.Top = (temp.Top + currentWindow.Height);
                }
            }
        }

        #region 显示上笔记录
        public void DisplayLastMoney()
        {
            // Shows the panel with only the no-last-payment message; SetLastMoney later swaps in
            // the logo, label and amount.
            LastMoneyPackVisual = Visibility.Visible;
            LogoImgVisual = Visibility.Collapsed;
            TipMsgVisual = Visibility.Collapsed;
            LastMoneyVisual = Visibility.Collapsed;
            NotLastTipMsgVisual = Visibility.Visible;
        }
        public void CloseLastMoney()
        {
            // Hides the panel and clears the amount; the logo and label flags keep their current
            // values.
            LastMoneyPackVisual = Visibility.Collapsed;
            LastMoneyText = string.Empty;
        }



        public void SetLastMoney(string pay_type, string money)
        {
            // The config is read again on every call, so turning show_last off stops updates at
            // once.
            var config = controlBLL.Query();//查询配置信息
            if (!config.show_last)
            {
                return;
            }

            if (string.IsNullOrEmpty(money))
            {
                return;
            }
            // Runs on the UI thread. A money value that decimal.Parse rejects is logged by the
            // catch, and any visibility changes made before the parse stay in place.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // Each flag is changed only when it is in the opposite state, so notifications
                    // are raised only when the value actually flips.
                    if (NotLastTipMsgVisual == Visibility.Visible)
                    {
                        NotLastTipMsgVisual = Visibility.Collapsed;
                    }
                    if (LogoImgVisual == Visibility.Collapsed)
                    {
                        LogoImgVisual = Visibility.Visible;
                    }
                    if (TipMsgVisual == Visibility.Collapsed)
                    {
                        TipMsgVisual = Visibility.Visible;
                    }
                    if (LastMoneyVisual == Visibility.Collapsed)
                    {
                        LastMoneyVisual = Visibility.Visible;
                    }

                    // money is divided by 100 here, so "5" becomes "0.05" and "1235" becomes
                    // "12.35".
                    decimal amount = decimal.Parse(money);
                    LastMoneyText = (amount / 100).ToString("0.00");

                    // Uses the same codes as the success icons plus "700"; any other code gets
                    // default48.png.
                    switch (pay_type)
                    {
                        case "020":
                            LastLogoSource = Helper.ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\zfb48.png");
                            break;
                        case "010":
                            LastLogoSource = Helper.ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\wechat48.png");
                            break;
                        case "110":
                            LastLogoSource = Helper.ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\ysf48.png");
                            break;
                        case "700":
                            LastLogoSource = Helper.ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\member48.png");
                            break;
                        default:
                            LastLogoSource = Helper.ImageHelper.GetImageSource(AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\悬浮窗\default48.png");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("设置上笔金额异常", ex);
                }

            });
        }
        #endregion

        
        #region 退出应用程序
        /// <summary>
        /// 退出应用程序方法
        /// </summary>
        private void ExitAppMethod()
        {
            // Closes the menu before asking MainVM to exit; unlike the other menu entries, it does
            // not check IsOpenWindow.
            MenuPopup = false;
            ViewModelLocator.Instance.MainVM.ExitProgramMethod();
        }
        #endregion
    }

}
