/*
 * Shows the result of a successful pre-authorization step, then returns to the pre-authorization
 * entry page after a countdown. Init fills the fields and starts a 500 ms timer. LoadedMethod sets
 * the countdown from the configured success time, or 3000 ms if none is set. Each tick subtracts
 * 500 ms and refreshes the shown seconds on the UI thread. At zero the page navigates back and may
 * also open the detail view or close the window. UnloadedMethod stops and disposes the timer and
 * restores the countdown for the next showing.
 */
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PreModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Cash.ViewModel.Pre
{
    public class PreSuccessPageVM : ViewModelBase
    {
        #region 变量
        /// <summary>
        /// 显示计时器
        /// </summary>
        private System.Timers.Timer timer;

        private string _totalMoney;
        private string _title;

        private string _outTradeNo;
        private string _officialOutTradeNo;
        private string _terminalNo;
        private string _payType;
        private string _payTime;

        /// <summary>
        /// Remaining seconds with one decimal, for example "2.5" when 2500 ms are left.
        /// </summary>
        private string _currentPageTime;

        /// <summary>
        /// 页面显示的时间
        /// </summary>
        private int duration;

        /// <summary>
        /// 官方订单号显示
        /// </summary>
        private Visibility officialOutTradeNoVisual;
        #endregion

        #region 属性
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string OutTradeNo
        {
            get { return _outTradeNo; }
            set
            {
                _outTradeNo = value;
                RaisePropertyChanged("OutTradeNo");
            }
        }

        /// <summary>
        /// 官方订单号
        /// </summary>
        public string OfficialOutTradeNo
        {
            get { return _officialOutTradeNo; }
            set
            {
                _officialOutTradeNo = value;
                RaisePropertyChanged("OfficialOutTradeNo");
            }
        }

        /// <summary>
        /// 设备号
        /// </summary>
        public string TerminalNo
        {
            get { return _terminalNo; }
            set
            {
                _terminalNo = value;
                RaisePropertyChanged("TerminalNo");
            }
        }

        public string PayType
        {
            get { return _payType; }
            set
            {
                _payType = value;
                RaisePropertyChanged("PayType");
            }
        }

        public string PayTime
        {
            get { return _payTime; }
            set
            {
                _payTime = value;
                RaisePropertyChanged("PayTime");
            }
        }

        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set
            {
                _currentPageTime = value;
                RaisePropertyChanged("CurrentPageTime");
            }
        }

        /// <summary>
        /// 官方订单号显示
        /// </summary>
        public Visibility OfficialOutTradeNoVisual
        {
            get { return officialOutTradeNoVisual; }
            set
            {
                officialOutTradeNoVisual = value;
                RaisePropertyChanged("OfficialOutTradeNoVisual");
            }
        }
        #endregion

        #region 按键
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                _loadedCmd = _loadedCmd ?? new RelayCommand(() =>
                {
                    LoadedMethod();
                });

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
                _unloadedCmd = _unloadedCmd ?? new RelayCommand(() =>
                {
                    UnloadedMethod();
                });

                return _unloadedCmd;
            }
            set
            {
                _unloadedCmd = value;
            }
        }
        private RelayCommand _returnPreCmd;

        public RelayCommand ReturnPreCmd
        {
            get
            {
                _returnPreCmd = _returnPreCmd ?? new RelayCommand(() =>
                {
                    ReturnPreCmdMethod();
                });
                return _returnPreCmd;
            }
            set
            {
                _returnPreCmd = value;
            }
        }
        #endregion
        public PreSuccessPageVM()
        {
        }

        /// <summary>
        /// pay_success_time is treated as milliseconds: "5000" becomes 5000 and is shown as "5.0".
        /// Text that is not an integer makes Convert.ToInt32 throw FormatException. With no value,
        /// 3000 shows "3.0".
        /// </summary>
        private void LoadedMethod()
        {
            //显示时间
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
            CurrentPageTime = string.Format("{0:0.0}", duration / 1000D);
        }

        /// <summary>
        /// Setting the timer to null lets the next Init create a fresh one, since InitTimer only
        /// creates a timer when none exists. duration is then restored from config by the same rule
        /// LoadedMethod uses.
        /// </summary>
        public void UnloadedMethod()
        {
            //关闭计时器
            timer?.Stop();
            timer?.Dispose();
            timer = null;

            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
        }

        #region 计时器
        /// <summary>
        /// Called from Init, which runs before navigation, so ticks can begin before LoadedMethod
        /// sets duration. If a timer already exists, it is left running and not restarted.
        /// </summary>
        private void InitTimer()
        {
            if (timer == null)
            {
                timer = new System.Timers.Timer();
                timer.Interval = 500;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so duration changes off the
        /// UI thread and every UI update is marshalled. For example, from 3000 the display goes
        /// 2.5, 2.0 and so on, and the sixth tick reaches 0.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //先减去
            duration -= Convert.ToInt32(timer.Interval);
            // This branch does not stop the timer itself; stopping depends on UnloadedMethod
            // running when the page is left.
            if (duration <= 0)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //时间到返回到之前的页面
                    ReturnPreCmdMethod();

                    //关闭界面
                    if (ViewModelLocator.Instance.PreMainWindow.IsJump)
                    {
                        // When IsJump is set, the detail window is opened and its
                        // pre-authorization detail loaded, after the return to the entry page.
                        ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Detail);
                        ViewModelLocator.Instance.DetailVM.PreDetailMethod();
                    }
                    // When pay_close_success is set, the minor window is closed as well.
                    if (GlobalData.PayConfigModel.pay_close_success)
                    {
                        ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
                    }
                });
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //设置一位小数
                    CurrentPageTime = string.Format("{0:0.0}", duration / 1000D);
                });
            }
        }
        #endregion

        /// <summary>
        /// Fills every field from param. The channel trade number row is shown only when
        /// channel_trade_no is non-empty; otherwise OfficialOutTradeNo keeps its earlier value but
        /// stays hidden.
        /// </summary>
        public void Init(PreauthStatus status, PreSuccessParam param)
        {
            InitTimer();

            Title = StringHelper.GetEnumDesc(status);
            OutTradeNo = param.Out_trade_no;

            if (!string.IsNullOrEmpty(param.channel_trade_no))
            {
                OfficialOutTradeNoVisual = Visibility.Visible;
                OfficialOutTradeNo = param.channel_trade_no;
            }
            else
            {
                OfficialOutTradeNoVisual = Visibility.Collapsed;
            }

            TotalMoney = param.tatal_fee;
            TerminalNo = param.Terminal_no;
            PayType = StringHelper.PayWayMsg(param.Pay_type);
            PayTime = param.terminal_time;
        }

        /// <summary>
        /// Used both by the return button and when the countdown ends.
        /// </summary>
        private void ReturnPreCmdMethod()
        {
            ViewModelLocator.Instance.PreMainWindow.OpenPrePageMethod();
        }
    }
}
