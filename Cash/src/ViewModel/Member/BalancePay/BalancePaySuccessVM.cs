/*
 * Shows the receipt of a finished member balance payment, then leaves the page either when a
 * countdown ends or on ReturnHomeCmd. InitData takes the payment response, member and discount
 * data. It fills the display fields, masks the member's phone and nickname, updates the suspension
 * view, starts a 500 ms timer and prints a receipt when the payment settings ask for one. The
 * countdown length comes from pay_success_time in the pay config, defaults to 3000 ms, and is
 * reset on both load and unload. ReturnHomeMethod is guarded by a lock and the isBack flag so that
 * the timer and the button cannot both run it. It hands the order amount to ClearPlatModular, with
 * callbacks that hide and restore windows around that step.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Core;
using Cash.Core.ClearPlat;
using Cash.Core.Database.BLL;
using Cash.Model;
using Cash.Model.Member;
using Cash.Win;
using GalaSoft.MvvmLight;
using System;
using System.Windows;
using Cash.Helper;
using Cash.ViewModel.Setting.Print;
using Cash.Interfaces;
using System.Threading;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Cash.Model.Enum;

namespace Cash.ViewModel.Member.BalancePay
{
    public class BalancePaySuccessVM : ViewModelBase
    {

        public BalancePaySuccessVM()
        {
        }
        private System.Timers.Timer timer;
        private int duration;      
        /// <summary>
        /// Set once ReturnHomeMethod has run for the current result. InitData and UnloadedMethod
        /// clear it so that the next payment can return again.
        /// </summary>
        private bool isBack;

        private string _receiptFee;
        /// <summary>
        /// 实收金额
        /// </summary>
        public string ReceiptFee
        {
            get => _receiptFee;
            set { _receiptFee = value; RaisePropertyChanged(() => ReceiptFee); }
        }

        private string _disCountFee;
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string DisCountFee
        {
            get => _disCountFee;
            set { _disCountFee = value; RaisePropertyChanged(() => DisCountFee); }
        }

        private string _scoreFee;
        /// <summary>
        /// 使用积分额
        /// </summary>
        public string ScoreFee
        {
            get => _scoreFee;
            set { _scoreFee = value; RaisePropertyChanged(() => ScoreFee); }
        }

        private string _orderFee;
        /// <summary>
        /// 订单总额
        /// </summary>
        public string OrderFee
        {
            get => _orderFee;
            set { _orderFee = value; RaisePropertyChanged(() => OrderFee); }
        }
       

        private string _outTradeNo;
        /// <summary>
        /// 内部订单号
        /// </summary>
        public string OutTradeNo
        {
            get => _outTradeNo;
            set { _outTradeNo = value; RaisePropertyChanged(() => OutTradeNo); }
        }
     

        private string _terminalId;
        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalId
        {
            get => _terminalId;
            set { _terminalId = value; RaisePropertyChanged(() => TerminalId); }
        }
       

        private string _payTime;
        /// <summary>
        /// 交易时间
        /// </summary>
        public string PayTime
        {
            get => _payTime;
            set { _payTime = value; RaisePropertyChanged(() => PayTime); }
        }
        

        private string _memberPhone;
        public string MemberPhone
        {
            get => _memberPhone;
            set { _memberPhone = value; RaisePropertyChanged(() => MemberPhone); }
        }

        private string _memberNick;
        public string MemberNick
        {
            get => _memberNick;
            set { _memberNick = value; RaisePropertyChanged(() => MemberNick); }
        }

        private string _memberBalance;
        public string MemberBalance
        {
            get => _memberBalance;
            set { _memberBalance = value; RaisePropertyChanged(() => MemberBalance); }
        }

        private string _currentPageTime;
        public string CurrentPageTime
        {
            get => _currentPageTime;
            set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); }
        }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                    _loadedCmd = new RelayCommand(() => LoadedMethod());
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
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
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
                    _returnHomeCmd = new RelayCommand(() => ReturnHomeMethod());
                return _returnHomeCmd;
            }
            set { _returnHomeCmd = value; }
        }

        public void LoadedMethod()
        {
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                // pay_success_time is used as milliseconds of countdown; the default 3000 is shown
                // as 3.0 seconds.
                duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
        }

        public void UnloadedMethod()
        {
            isBack = false;
            CloseTimer();
            OrderFee = string.Empty;
            GlobalData.isOutPut = false;
            if (!string.IsNullOrWhiteSpace(GlobalData.PayConfigModel?.pay_success_time))
            {
                // Duration is set again on unload so that a countdown cut short by the button does
                // not carry its remainder into the next InitData.
                duration = Convert.ToInt32(GlobalData.PayConfigModel?.pay_success_time);
            }
            else
            {
                duration = 3000;
            }
        }

        public void InitData(BalancePayResponse orderInfo, QueryMemberInfo memberInfo, DisCountInfo disCountInfo)
        {
            isBack = false;
            OrderFee = orderInfo.total_fee;
            ReceiptFee = orderInfo.receipt_fee;
            // Discount and score amounts come from DisCountInfo and are shown with their default
            // ToString formatting.
            DisCountFee = disCountInfo.DisCountFee.ToString();
            ScoreFee = disCountInfo.ScoreFee.ToString();
            OutTradeNo = orderInfo.trade_no;
            PayTime = Helper.Command.DateFormatStr(orderInfo.terminal_time);
            if (memberInfo != null)
            {
                // Only 11-character phones are masked and shown, keeping the first three and last
                // four characters: "12345678901" becomes "123****8901". Other lengths leave
                // MemberPhone as it was.
                if (!string.IsNullOrEmpty(memberInfo.phone) && memberInfo.phone.Length == 11)
                {
                    MemberPhone = memberInfo.phone.Substring(0, 3) + "****" + memberInfo.phone.Substring(7, 4);
                }
                //会员昵称隐私处理
                if (!string.IsNullOrEmpty(memberInfo.nick_name))
                {
                    // Only the last character of the nickname stays visible, e.g. "abc" is shown
                    // as "*c".
                    MemberNick = "*" + memberInfo.nick_name.Substring(memberInfo.nick_name.Length - 1, 1);
                }
                // balance is divided by 100 for display, so "1300" shows as 13.
                MemberBalance = (Convert.ToDouble(memberInfo.balance) / 100).ToString();
            }
            // Starting label in seconds with one decimal, e.g. 3000 ms shows as "3.0".
            CurrentPageTime = (duration / 1000.0).ToString("0.0");
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                //设置找零金额
                ViewModelLocator.Instance.SuspensionVM.SetLastMoney("700", orderInfo.total_fee);

                ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";
            });
            timer = new System.Timers.Timer();
            // With ticks every 500 ms, a 3000 ms countdown shows 2.5, 2.0, 1.5, 1.0 and 0.5, then
            // returns home on the sixth tick.
            timer.Interval = 500;
            timer.Elapsed += Timer_Elapsed; ;
            timer.Start();
            //小票打印
            Model.PCModel.PayConfigModel receiveModel = new PayMentBLL().Query();
            // The printer flag is read fresh from PayMentBLL here rather than from
            // GlobalData.PayConfigModel. Printing uses the trade number and the member balance
            // style.
            if (receiveModel.receivable_printer)
            {
                PrintProvider helper = new PrintProvider();
                helper.MemberAutoPrint(orderInfo.trade_no, PreStyle.MemberBalance);
            }
        }

        private void CloseTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                TimerComplete();
                return;
            };
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentPageTime = (duration / 1000.0).ToString("0.0");
            });
        }

        private void TimerComplete()
        {
            // Runs on the timer's thread; the lock in ReturnHomeMethod keeps it from overlapping a
            // click on the return button.
            ReturnHomeMethod();
        }
        static readonly object obj = new object();
        public void ReturnHomeMethod()
        {
            // obj is static, so every instance of this class shares this lock.
            lock (obj)
            {
                if (isBack)
                {
                    return;
                }
                isBack = true;
                CloseTimer();
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
                });
                // OrderFee is divided by 100 before ClearPlat, e.g. "1250" becomes "12.5". It must
                // still hold the order total at this point, because UnloadedMethod empties it.
                string money = (Convert.ToDouble(OrderFee) / 100).ToString();
                ClearPlat(money);
                // When pay_close_success is set, the minor window is closed again after being
                // reopened on the member-pay menu.
                if (GlobalData.PayConfigModel.pay_close_success)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
                    });
                }
            }
        }

        /// <summary>
        /// Passes the string "700", the amount and the BeforeExecution and AfterExecution callbacks
        /// to ClearPayMoneySystem. When pay_close_success is set, the main window is hidden as
        /// well.
        /// </summary>
        public void ClearPlat(string money)
        {
            //显示支付成功蒙版提示用户退钱
            ClearPlatModular.Instance.ClearPayMoneySystem("700", money, BeforeExecution, AfterExecution);
            if (GlobalData.PayConfigModel.pay_close_success)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                });
            }
        }


        private void AfterExecution()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ControlBLL bll = new ControlBLL();
                // The floating suspension view is shown again only if float_window is enabled in
                // the control settings.
                if (bll.Query().float_window)
                {
                    ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Visible;
                }
                // With pay_close_success off, the minor window is opened on the member-pay menu
                // again after the step; with it on, the window stays closed.
                if (!GlobalData.PayConfigModel.pay_close_success)
                {
                    ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
                }
            });
        }

        private void BeforeExecution()
        {
            // Invoke, unlike the BeginInvoke used elsewhere, waits until the minor window is
            // closed and the suspension view hidden before returning to the caller.
            DispatcherHelper.UIDispatcher.Invoke(new Action(() =>
            {
                ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;
            }));
        }
    }
}
