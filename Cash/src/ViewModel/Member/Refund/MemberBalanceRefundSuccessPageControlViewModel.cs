/*
 * Shows the result page after a member balance refund succeeds, then returns to the member balance
 * detail view after a configurable countdown or when Esc is pressed. InitData fills the bound
 * refund fields, prints a receipt if the payment settings ask for one, and starts a 500 ms timer
 * that counts the remaining time down. Navigation goes only through ReturnMethod, so the timer,
 * the Esc hook and the bound ReturnCmd all lead to the same single return. LoadedMethod attaches
 * the Esc hook, and UnloadedMethod detaches it, stops the timer and clears the amount.
 */
using Cash.ViewModel.Setting.Print;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Common.Global;
using Cash.Core.Scan;

namespace Cash.ViewModel.Member.Refund
{
    /// <summary>
    /// 余额退款A：微交易退款（当面付/H5支付）
    /// 退款成功处理页面
    /// </summary>
    public class MemberBalanceRefundSuccessPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by the first Esc press so that later presses are ignored; it is reset to false on
        /// load, on init and on unload.
        /// </summary>
        private bool isEsc;
        private Timer timer;
        /// <summary>
        /// Milliseconds left before the automatic return; each timer tick subtracts the 500 ms
        /// interval.
        /// </summary>
        private int duration;
        /// <summary>
        /// Static, so every instance of this view model shares one lock around ReturnMethod.
        /// </summary>
        private static readonly object obj = new object();
        /// <summary>
        /// Once true, ReturnMethod returns at once, so navigation happens only once per showing of
        /// the page.
        /// </summary>
        private bool isBack = false;//已按下返回

        private string _currentPageTime;
        private string _refund_amt;
        private string _refund_trade_no;
        private string _terminal_id;
        private Visibility _printTxtVis;
        #region 属性
        /// <summary>
        /// 页面跳转倒数时间
        /// </summary>
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        public string Refund_amt
        {
            get { return _refund_amt; }
            set { _refund_amt = value; RaisePropertyChanged(() => Refund_amt); }
        }

        /// <summary>
        /// 退款流水号
        /// </summary>
        public string Refund_trade_no
        {
            get { return _refund_trade_no; }
            set { _refund_trade_no = value; RaisePropertyChanged(() => Refund_trade_no); }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        public string Terminal_id
        {
            get { return _terminal_id; }
            set { _terminal_id = value; RaisePropertyChanged(() => Terminal_id); }
        }
        /// <summary>
        /// 打印完成提示
        /// </summary>
        public Visibility PrintTxtVis
        {
            get { return _printTxtVis; }
            set { _printTxtVis = value; RaisePropertyChanged(() => PrintTxtVis); }
        }
        #endregion  

        /// <summary>
        /// 加载操作
        /// </summary>
        public RelayCommand LoadedCmd
        {
            // Builds the command on first read and reuses it afterwards; the setter can replace
            // it.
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
        private RelayCommand _loadedCmd;

        /// <summary>
        /// 卸载操作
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
        private RelayCommand _unloadedCmd;

        /// <summary>
        /// 返回操作
        /// </summary>
        public RelayCommand ReturnCmd
        {
            get
            {
                if (_returnCmd == null)
                {
                    _returnCmd = new RelayCommand(() =>
                    {
                        ReturnMethod();
                    });
                }
                return _returnCmd;
            }
            set { _returnCmd = value; }
        }
        private RelayCommand _returnCmd;

        #region 行为  

        public MemberBalanceRefundSuccessPageControlViewModel()
        {

        }

        /// <summary>  
        /// 加载  
        /// </summary>  
        public void LoadedMethod()
        {
            // Hides the maximize and restore buttons of the minor window while this page is shown.
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;

            // pay_success_time is read as milliseconds; Convert.ToInt32 throws FormatException if
            // the text is not an integer.
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
            isBack = false;
            isEsc = false;
            // The handler is added on each load and removed in UnloadedMethod; a new delegate with
            // the same target and method counts as equal, so the removal matches.
            HookManager.KeyPressEscEvent += new HookManager.KeyPressEscEventHandler(HookManager_KeyPressEscEvent);
        }

        /// <summary>  
        /// 卸载  
        /// </summary>  
        public void UnloadedMethod()
        {
            isBack = false;
            isEsc = false;
            // Removes the global key hook so a page that has been unloaded no longer reacts to
            // Esc.
            HookManager.KeyPressEscEvent -= new HookManager.KeyPressEscEventHandler(HookManager_KeyPressEscEvent);
            CloseTimer();
            Refund_amt = string.Empty;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="resultModel"></param>
        public void InitData(MemberRefundResultModel resultModel)
        {
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
            // Shows seconds with one decimal place; for example, 3000 ms gives "3.0".
            CurrentPageTime = ((double)duration / 1000).ToString("0.0");
            isBack = false;
            isEsc = false;

            // Passes the fee through a double, so a value such as 12.50 is displayed as 12.5.
            Refund_amt = Convert.ToDouble(resultModel.refund_fee).ToString();
            Refund_trade_no = resultModel.refund_trade_no;
            Terminal_id = resultModel.terminal_id;

            // The refund_printer flag in the stored payment settings decides whether a receipt is
            // printed and whether the print notice is shown.
            var payMentModel = new PayMentBLL().Query();
            if (payMentModel.refund_printer)
            {
                PrintTxtVis = Visibility.Visible;
                //打印
                var _printProvider = new PrintProvider();
                // The receipt is looked up by refund trade number with the member balance refund
                // style.
                _printProvider.MemberAutoPrint(this.Refund_trade_no, PreStyle.MemberBalanceRefund);
            }
            else
            {
                PrintTxtVis = Visibility.Collapsed;
            }

            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
            // marshals UI updates through the dispatcher.
            timer = new System.Timers.Timer();
            timer.Interval = 500;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            timer.Start();
        }

        /// <summary>
        /// Esc键按下事件
        /// </summary>
        void HookManager_KeyPressEscEvent()
        {
            // Guards against repeated Esc presses calling ReturnMethod again.
            if (isEsc) return;
            isEsc = true;
            ReturnMethod();
        }

        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Worked example: with 3000 ms the ticks give 2500, 2000, 1500, 1000, 500 and then 0,
            // so the return happens on the sixth tick, about 3 seconds after start.
            duration -= Convert.ToInt32(timer.Interval);

            if (duration <= 0)
            {
                TimerComplete();
                return;
            }

            // The bound countdown text must be changed on the UI thread, not on the timer thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentPageTime = ((double)duration / 1000).ToString("0.0");
            });
        }

        /// <summary>
        /// Stops the timer, unhooks Elapsed, disposes it and clears the field; the null check makes
        /// a second call do nothing, since both ReturnMethod and UnloadedMethod call it.
        /// </summary>
        private void CloseTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= new System.Timers.ElapsedEventHandler(Timer_Elapsed);
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void TimerComplete()
        {
            ReturnMethod();
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void ReturnMethod()
        {
            // The shared lock and the isBack flag together ensure that a timer tick and an Esc
            // press arriving at the same time lead to only one navigation.
            lock (obj)
            {
                if (isBack) return;
                isBack = true;

                // Stopped before navigating so that no further ticks call back into a page that is
                // being left.
                CloseTimer();

                // Navigation may start on the timer thread, so the window change is queued on the
                // UI dispatcher.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Vip_BalanceDetail);
                });
            }
        }

        #endregion  
    }
}
