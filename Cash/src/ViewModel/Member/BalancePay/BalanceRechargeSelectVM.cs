/*
 * Drives the balance-payment page where a member either tops up their balance or falls back to
 * ordinary payment. The caller must set MemberInfo first, because loading masks its phone and
 * nickname and converts its balance, and Recharge clones it. Loading also starts a 120-second
 * countdown on a System.Timers.Timer that ticks each second. When the countdown expires, or Return
 * Home is pressed, the timer is released and the Vip_Pay menu opens. Recharge fetches recharge
 * activities on a background task under a loading dialog, then passes them on to
 * MemberRechargeSelectVM. Ordinary payment hands OrderMoney to the cashier page, and unloading
 * clears the page state.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Threading;
namespace Cash.ViewModel.Member.BalancePay
{
    public class BalanceRechargeSelectVM : ViewModelBase
    {
        /// <summary>
        /// Remaining time in milliseconds; it starts at 120000 and drops by the timer interval on
        /// each tick.
        /// </summary>
        int duration;//计时
        /// <summary>
        /// Created in LoadedMethod and released by CloseTimer; it is null whenever no countdown is
        /// running.
        /// </summary>
        System.Timers.Timer timer;//计时器
        /// <summary>
        /// Read by InitData and RechargeMethod, and set to null by UnloadedMethod, so it must be
        /// assigned again before the next load.
        /// </summary>
        QueryMemberInfo memberInfo;
        string sence_no;
        string memberInfoTxt;
        /// <summary>
        /// This setter and the next two raise no change notification, so they only carry data into
        /// the page before it loads.
        /// </summary>
        public QueryMemberInfo MemberInfo
        {
            get { return memberInfo; }
            set { memberInfo = value; }
        }
        public string SenceNo
        {
            get { return sence_no; }
            set { sence_no = value; }
        }
        public string MemberInfoTxt
        {
            get { return memberInfoTxt; }
            set { memberInfoTxt = value; }
        }
        /// <summary>
        /// Passed unchanged to CashierPageVM.TotalMoney when ordinary payment is chosen.
        /// </summary>
        string _orderMoney;
        public string OrderMoney
        {
            get { return _orderMoney; }
            set { _orderMoney = value; RaisePropertyChanged(() => OrderMoney); }
        }

        fixed_rule fixed_Rule;//充值活动

        string _currentPageTime;
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); }
        }
        string _memberBalance;
        public string MemberBalance
        {
            get { return _memberBalance; }
            set { _memberBalance = value; RaisePropertyChanged(() => MemberBalance); }
        }

        string _memberNick;
        public string MemberNick
        {
            get { return _memberNick; }
            set { _memberNick = value; RaisePropertyChanged(() => MemberNick); }
        }

        string _memberPhone;
        public string MemberPhone
        {
            get { return _memberPhone; }
            set { _memberPhone = value; RaisePropertyChanged(() => MemberPhone); }
        }

        Visibility _memberBalanceLack;
        /// <summary>
        /// 余额不足控件可见性
        /// </summary>
        public Visibility MemberBalanceLack
        {
            get { return _memberBalanceLack; }
            set { _memberBalanceLack = value; RaisePropertyChanged(() => MemberBalanceLack); }
        }
        RelayCommand _loadedCmd;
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

        RelayCommand _unloadedCmd;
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

        RelayCommand _rechargeCmd;
        public RelayCommand RechargeCmd
        {
            get
            {
                if (_rechargeCmd == null)
                {
                    _rechargeCmd = new RelayCommand(() =>
                    {
                        RechargeMethod();
                    });
                }
                return _rechargeCmd;
            }
            set { _rechargeCmd = value; }
        }

        RelayCommand _returnHomeCmd;
        public RelayCommand ReturnHomeCmd
        {
            get
            {
                if (_returnHomeCmd == null)
                {
                    _returnHomeCmd = new RelayCommand(() =>
                    {
                        ReturnHomeMethod();
                    });
                }
                return _returnHomeCmd;
            }
            set { _returnHomeCmd = value; }
        }
        RelayCommand _ordinaryPaymentCmd;
        public RelayCommand OrdinaryPaymentCmd
        {
            get
            {
                if (_ordinaryPaymentCmd == null)
                {
                    _ordinaryPaymentCmd = new RelayCommand(() =>
                    {
                        OrdinaryPaymentMethod();
                    });
                }
                return _ordinaryPaymentCmd;
            }
            set { _ordinaryPaymentCmd = value; }
        }

        /// <summary>
        /// Each load creates a new timer. UnloadedMethod and ReturnHomeMethod both release it
        /// through CloseTimer.
        /// </summary>
        public void LoadedMethod()
        {
            MemberBalanceLack = Visibility.Collapsed;
            InitData();
            // 120 * 1000 = 120000 ms, which displays as 120000 / 1000.0 = "120" seconds.
            duration = 120 * 1000;
            CurrentPageTime = (duration / 1000.0).ToString();
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            timer.Start();
        }
        /// <summary>
        /// Elapsed fires on a thread-pool thread because no SynchronizingObject is set, so the
        /// bound CurrentPageTime is updated through the dispatcher. Example: the first tick leaves
        /// 119000 and shows "119"; the 120th tick reaches 0 and calls TimerComplete.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            duration = duration - Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                TimerComplete();
                return;
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    CurrentPageTime = (duration / 1000.0).ToString();
                }));
            }
        }
        /// <summary>
        /// ReturnHomeMethod touches UI-bound view models, so it is queued onto the UI thread
        /// instead of running on the timer thread.
        /// </summary>
        private void TimerComplete()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                ReturnHomeMethod();
            }));
        }
        /// <summary>
        /// Stops the timer, unhooks the handler and disposes it, then sets the field to null. A
        /// second call, such as Unloaded after ReturnHome, therefore does nothing.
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
        private void InitData()
        {
            // Masking applies only to exactly 11 characters, for example "13812345678" becomes
            // "138****5678". For any other length, MemberPhone keeps its earlier value.
            if (!string.IsNullOrEmpty(memberInfo.phone) && memberInfo.phone.Length == 11)
            {
                MemberPhone = memberInfo.phone.Substring(0, 3) + "****" + memberInfo.phone.Substring(7, 4);
            }
            if (!string.IsNullOrEmpty(memberInfo.nick_name))
            {
                // Keeps only the last character, so "abc" is shown as "*c".
                MemberNick = "*" + memberInfo.nick_name.Substring(memberInfo.nick_name.Length - 1, 1);
            }
            // The balance is held in hundredths, so a value of 12345 displays as "123.45".
            MemberBalance = (Convert.ToDouble(memberInfo.balance) / 100.0).ToString();
        }
        /// <summary>
        /// Clears the order amount, member, scene number and countdown so the next visit starts
        /// fresh.
        /// </summary>
        public void UnloadedMethod()
        {
            CloseTimer();
            OrderMoney = "";
            memberInfo = null;
            duration = 120 * 1000;
            CurrentPageTime = (duration / 1000.0).ToString();
            SenceNo = "";
        }
        public void RechargeMethod()
        {
            ServerManager server = ViewModelLocator.Instance.Login.ServerInterface;
            //网络查询过程
            CashControls.DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            //调用活动查询接口,查询会员充值活动
            TaskExHelper.Run(() =>
            {

                // The network call runs on the background task. The loading dialog is closed on
                // the UI thread as soon as the reply arrives, before it is parsed.
                var resStr = server.QueryRechargeActivity();
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog?.Close();
                });
                //解析数据
                QueryRechargeActivityInfo activityInfo = null;
                activityInfo = RequestHelper.ResponseCheck<QueryRechargeActivityInfo>(resStr);
                // Any exception here sets activityInfo to null and logs it, and navigation still
                // goes ahead with a null ActivityInfo. That covers a null result from
                // ResponseCheck as well as fixed_rule JSON that fails to deserialize.
                try
                {
                    activityInfo.fixed_rule_list = JsonConvert.DeserializeObject<System.Collections.Generic.List<fixed_rule>>(activityInfo.fixed_rule);
                }
                catch (Exception ex)
                {
                    activityInfo = null;
                    Log4NetManager.ErrorLog("会员充值活动解析异常", ex);
                }
                // The result of Clone, not the memberInfo field itself, is handed to the next
                // page.
                var _memberInfo = memberInfo.Clone<QueryMemberInfo>();
                //传递充值资料
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // All hand-off values are set before NavigateTo, so the target page has
                    // IsBalancePay and the member data when it opens.
                    ViewModelLocator.Instance.RechargeCustomVM.MemberBalanceLack = Visibility.Visible;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.MemberInfo = _memberInfo;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.ActivityInfo = activityInfo;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.MemberInfoTxt = memberInfoTxt;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.SenceNo = sence_no;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.IsBalancePay = true;
                    ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberRechargeSelect");
                });
            });
        }

        /// <summary>
        /// 普通结算付款
        /// </summary>
        private void OrdinaryPaymentMethod()
        {
            // The amount is set before PaymentMethod runs, so payment uses this page's OrderMoney.
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
            ViewModelLocator.Instance.CashierPageVM.TotalMoney = OrderMoney;
            ViewModelLocator.Instance.CashierPageVM.PaymentMethod();
        }

        /// <summary>
        /// 手动或计时器,返回主界面
        /// </summary>
        private void ReturnHomeMethod()
        {
            // Releasing the timer first stops any further tick from calling this method again
            // after the page has been left.
            CloseTimer();
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
        }
    }
}
