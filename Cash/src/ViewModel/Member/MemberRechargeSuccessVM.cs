/*
 * Drives the member recharge success screen. A caller sets IsBalancePay and then calls InitData
 * with the completed order and member data; InitData fills the bound receipt fields, updates the
 * suspension window's totals, optionally prints a receipt and, outside balance-pay mode, starts a
 * countdown timer. Each timer tick reduces a millisecond budget, and once it runs out
 * ReturnHomeMethod stops the timer and reopens the member recharge menu. Unloading stops the timer
 * and clears the amount, so the same instance can serve the next recharge.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.ViewModel.Setting.Print;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;

namespace Cash.ViewModel.Member
{
    /// <summary>
    ///会员充值 成功页面
    /// </summary>
    public class MemberRechargeSuccessVM : ViewModelBase
    {
        /// <summary>
        /// Created only in countdown mode; CloseTimer stops, unhooks and disposes it, then nulls
        /// the field.
        /// </summary>
        private Timer timer = null;

        /// <summary>
        /// Remaining countdown time in milliseconds, set in InitData and reduced by the timer
        /// interval on each tick.
        /// </summary>
        private int duration = 0;

        private string _currentPageTime;
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set
            {
                _currentPageTime = value;
                RaisePropertyChanged(() => CurrentPageTime);
            }
        }

        private Visibility _currentPageTimeVis;
        public Visibility CurrentPageTimeVis
        {
            get { return _currentPageTimeVis; }
            set
            {
                _currentPageTimeVis = value;
                RaisePropertyChanged(() => CurrentPageTimeVis);
            }
        }

        private string _rechargeMoney;
        public string RechargeMoney
        {
            get { return _rechargeMoney; }
            set
            {
                _rechargeMoney = value;
                this.RaisePropertyChanged(() => RechargeMoney);
            }
        }

        /// <summary>
        /// Must be set before InitData: true hides the countdown and shows the button back to
        /// member payment instead.
        /// </summary>
        private bool isBalancePay = false;

        public bool IsBalancePay { get => isBalancePay; set => isBalancePay = value; }

        private string _outTradeNo;
        public string OutTradeNo
        {
            get { return _outTradeNo; }
            set
            {
                _outTradeNo = value;
                RaisePropertyChanged(() => OutTradeNo);
            }
        }

        private string _terminalId;
        public string TerminalId
        {
            get { return _terminalId; }
            set
            {
                _terminalId = value;
                RaisePropertyChanged(() => TerminalId);
            }
        }

        private string _payType;
        public string PayType
        {
            get { return _payType; }
            set
            {
                _payType = value;
                RaisePropertyChanged(() => PayType);
            }
        }

        private string _payTime;
        public string PayTime
        {
            get { return _payTime; }
            set
            {
                _payTime = value;
                RaisePropertyChanged(() => PayTime);
            }
        }

        private string _memberPhone;
        public string MemberPhone
        {
            get { return _memberPhone; }
            set
            {
                _memberPhone = value;
                RaisePropertyChanged(() => MemberPhone);
            }
        }

        private string _memberNick;
        public string MemberNick
        {
            get { return _memberNick; }
            set
            {
                _memberNick = value;
                RaisePropertyChanged(() => MemberNick);
            }
        }

        private string _memberBalance;
        public string MemberBalance
        {
            get { return _memberBalance; }
            set
            {
                _memberBalance = value;
                RaisePropertyChanged(() => MemberBalance);
            }
        }

        private Visibility _returnMemberPayVis;
        public Visibility ReturnMemberPayVis
        {
            get { return _returnMemberPayVis; }
            set
            {
                _returnMemberPayVis = value;
                RaisePropertyChanged(() => ReturnMemberPayVis);
            }
        }

        #region cmd
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() => { this.LoadedMethod(); }, false);
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => { this.UnloadedMethod(); }, false);
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _returnHomeCmd;
        public RelayCommand ReturnHomeCmd
        {
            get
            {
                if (_returnHomeCmd == null)
                {
                    _returnHomeCmd = new RelayCommand(() => { this.ReturnHomeMethod(); }, false);
                }
                return _returnHomeCmd;
            }
            set { _returnHomeCmd = value; }
        }

        private RelayCommand _returnMemberPayCmd;
        public RelayCommand ReturnMemberPayCmd
        {
            get
            {
                if (_returnMemberPayCmd == null)
                {
                    _returnMemberPayCmd = new RelayCommand(() => { this.ReturnMemberPayMethod(); }, false);
                }
                return _returnMemberPayCmd;
            }
            set { _returnMemberPayCmd = value; }
        }
        #endregion

        /// <summary>
        /// load 
        /// </summary>
        public void LoadedMethod()
        {

        }

        /// <summary>
        /// unload
        /// </summary>
        public void UnloadedMethod()
        {
            // Stopping the timer here keeps a running countdown from navigating after the page has
            // been left; isOutPut is reset as the page exits.
            CloseTimer();
            RechargeMoney = "";
            GlobalData.isOutPut = false;
        }

        /// <summary>
        /// 初始页面 获取主扫数据
        /// </summary>
        /// <param name="info"></param>
        public void InitData(QueryMemberOrder info, QueryMemberInfo memberInfo)
        {
            // Balance-pay mode starts no timer, so the page stays until the user leaves through a
            // command.
            if (isBalancePay)
            {
                //当前页面倒计时
                CurrentPageTimeVis = Visibility.Collapsed;
                ReturnMemberPayVis = Visibility.Visible;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
                {
                    // pay_success_time is read as milliseconds; a non-empty value that is not a
                    // whole number makes Convert.ToInt32 throw here.
                    duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
                }
                else
                {
                    // The 3000 ms fallback shows as "3.0" and, with 500 ms ticks, returns home on
                    // the sixth tick.
                    duration = 3000;
                }

                //当前页面倒计时
                CurrentPageTime = (duration / 1000.0).ToString("0.0");
                CurrentPageTimeVis = Visibility.Visible;
                ReturnMemberPayVis = Visibility.Collapsed;

                // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why tick
                // handling marshals UI updates through DispatcherHelper.
                timer = new Timer();
                timer.Interval = 500;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
            RechargeMoney = info.total_fee;
            OutTradeNo = info.trade_no;
            PayType = StringHelper.PayWayMsg(info.pay_type);
            PayTime = Command.DateFormatStr(info.terminal_time);

            if (memberInfo != null)
            {
                // Only 11-character phones are masked, keeping the first three and last four
                // characters: "12345678901" becomes "123****8901"; any other length leaves
                // MemberPhone unchanged.
                if (!string.IsNullOrEmpty(memberInfo.phone) && memberInfo.phone.Length == 11)
                {
                    MemberPhone = memberInfo.phone.Substring(0, 3) + "****" + memberInfo.phone.Substring(7, 4);
                }
                if (!string.IsNullOrEmpty(memberInfo.nick_name))
                {
                    // Only the last character of the nickname is kept behind an asterisk, so "abc"
                    // becomes "*c".
                    MemberNick = "*" + memberInfo.nick_name.Substring(memberInfo.nick_name.Length - 1, 1);
                }
                // The balance is divided by 100 for display, so 12345 becomes "123.45".
                MemberBalance = (Convert.ToDouble(memberInfo.balance) / 100).ToString();
            }
            //显示订单收款记录
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // These updates touch other view models bound to the UI, so they run on the UI
                // thread; the suspension window's running total is reset to zero after the last
                // amount is recorded.
                ViewModelLocator.Instance.SuspensionVM.SetLastMoney("700", info.total_fee);
                ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";

                //判断是否关闭订单详情
                if (GlobalData.PayConfigModel.pay_close_success == true)
                {
                    ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
                }
            });

            //支付成功具备的打印功能，不受打印全局控制影响，只受付款码打印影响
            PayConfigModel payment = new PayMentBLL().Query();
            // Printing depends only on the payment configuration loaded through PayMentBLL here,
            // not on GlobalData.PayConfigModel.
            if (payment.receivable_printer)
            {
                PrintProvider provider = new PrintProvider();
                // Prints by trade number using the member recharge layout.
                provider.MemberAutoPrint(info.trade_no, PreStyle.MemberRecharge);
            }
        }

        /// <summary>
        /// 关闭定时器
        /// </summary>
        private void CloseTimer()
        {
            // The null check lets unload, the return command and the end of the countdown all call
            // this; only the first call does any work.
            if (timer != null)
            {
                timer.Stop();
                // Detaching the handler removes the timer's reference to this instance before
                // disposal.
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// 定时器 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each tick subtracts the 500 ms interval; from 3000 the label reads 2.5, 2.0 and so
            // on, and the sixth tick reaches 0 and ends the countdown.
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                TimerComplete();
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Formatted with one decimal to match the initial text set in InitData.
                    CurrentPageTime = (duration / 1000.0).ToString("0.0");
                });
            }
        }

        private void TimerComplete()
        {
            // Expiry behaves exactly like pressing the return-home button.
            ReturnHomeMethod();
        }

        /// <summary>
        /// 返回主页面
        /// </summary>
        public void ReturnHomeMethod()
        {
            // The timer is stopped first, so no further ticks call this again while the navigation
            // is queued.
            CloseTimer();
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Reopens the member recharge menu in the minor window; when pay_close_success is
                // set, the minor window is then closed rather than left open.
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);

                //判断是否关闭订单详情
                if (GlobalData.PayConfigModel.pay_close_success == true)
                {
                    ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
                }
            });
        }

        /// <summary>
        /// 返回会员支付
        /// </summary>
        public void ReturnMemberPayMethod()
        {
            // Reached through the button that ReturnMemberPayVis shows only in balance-pay mode;
            // it reopens the member payment menu.
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
        }
    }
}
