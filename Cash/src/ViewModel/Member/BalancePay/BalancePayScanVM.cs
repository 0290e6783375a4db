/*
 * Drives the member scan page of balance payment: it waits for a member code, counts down to an
 * automatic return to the member-pay menu, and on query decides which page comes next.
 * LoadedMethod resets the fields and starts a one-second System.Timers.Timer. Its ticks run off
 * the UI thread, so label updates and navigation are posted back through DispatcherHelper.
 * QueryMemberMethod sends UserBarcode to the server on a background task, then routes to the
 * timeout, failure, balance payment or recharge selection page, depending on the reply and on
 * whether the balance covers TotalMoney. ReturnHomeMethod, OpenManualMethod and UnloadedMethod all
 * stop the countdown through CloseTimer.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Windows;

using Cash.Core.Scan;
namespace Cash.ViewModel.Member.BalancePay
{
    public class BalancePayScanVM : ViewModelBase
    {
        public BalancePayScanVM()
        {
        }

        /// <summary>
        /// Set to the query trace number only when the scanned code parses as a YunPay payment
        /// code. It is emptied on unload and passed to the recharge selection page.
        /// </summary>
        public string sence_no;
        /// <summary>
        /// Remaining countdown in milliseconds; each tick subtracts the timer interval from it.
        /// </summary>
        private int duration;
        private System.Timers.Timer timer;
        private string _memberCode;
        public string MemberCode
        {
            get => _memberCode;
            // Writing MemberCode also fills UserBarcode, which is the value QueryMemberMethod
            // actually sends. MemberCode itself raises no change notification.
            set { _memberCode = value; UserBarcode = value;}
        }

        private string _totalMoney;
        public string TotalMoney
        {
            get => _totalMoney;
            set { _totalMoney = value; RaisePropertyChanged(() => TotalMoney); }
        }

        private string _userBarcode;
        public string UserBarcode
        {
            get => _userBarcode;
            set { _userBarcode = value; RaisePropertyChanged(() => UserBarcode); }
        }

        private string _currentPageTime;
        public string CurrentPageTime
        {
            get => _currentPageTime;
            set { _currentPageTime = value; RaisePropertyChanged(() => CurrentPageTime); }
        }

        private Visibility _scanOrderVisual;
        public Visibility ScanOrderVisual
        {
            get => _scanOrderVisual;
            set 
            {
                _scanOrderVisual = value;
                // Besides showing the scan area, this setter switches the global scanner style:
                // MemberPay while the area is Visible, Default for Collapsed or Hidden.
                if (_scanOrderVisual == Visibility.Visible)
                {
                    GlobalData.ScanerStyle = ScanerStyle.MemberPay;
                }
                else
                {
                    GlobalData.ScanerStyle = ScanerStyle.Default;
                }
                    RaisePropertyChanged(() => ScanOrderVisual);
            }

        }

        private Visibility _manualInputVisual;
        public Visibility ManualInputVisual
        {
            get => _manualInputVisual;
            set { _manualInputVisual = value; RaisePropertyChanged(() => ManualInputVisual); }
        }

        private Visibility _cancelButtonVis;
        public Visibility CancelButtonVis
        {
            get => _cancelButtonVis;
            set { _cancelButtonVis = value; RaisePropertyChanged(() => CancelButtonVis); }
        }

        
        private RelayCommand _queryMemberCmd;
        public RelayCommand QueryMemberCmd
        {
            get
            {
                if (_queryMemberCmd == null)
                    _queryMemberCmd = new RelayCommand(() => QueryMemberMethod());
                return _queryMemberCmd;
            }
            set { _queryMemberCmd = value; }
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

        private RelayCommand _openManualInputCmd;
        public RelayCommand OpenManualInputCmd
        {
            get
            {
                if (_openManualInputCmd == null)
                    _openManualInputCmd = new RelayCommand(() => OpenManualMethod());
                return _openManualInputCmd;
            }
            set { _openManualInputCmd = value; }
        }

        private RelayCommand _returnHome;
        public RelayCommand ReturnHomeCmd
        {
            get
            {
                if (_returnHome == null)
                    _returnHome = new RelayCommand(() => ReturnHomeMethod());
                return _returnHome;
            }
            set { _returnHome = value; }
        }

        #region 窗体加载事件

        private void LoadedMethod()
        {
            UserBarcode = null;
            ScanOrderVisual = Visibility.Visible;
            ManualInputVisual = Visibility.Collapsed;
            CancelButtonVis = Visibility.Visible;
            // 120000 ms at one tick per 1000 ms gives 120 ticks, and the first label reads
            // 取消(120s).
            duration = 120000;// 2分钟
            CurrentPageTime = $"取消({duration / 1000}s)";
            MemberCode = string.Empty;
            UserBarcode = string.Empty;
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            // Elapsed is raised on a thread-pool thread, not the UI thread, which is why
            // Timer_Elapsed posts its property change through the dispatcher.
            timer.Elapsed += Timer_Elapsed; ;
            timer.Start();
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Example: after the first tick duration is 119000 and the label becomes 取消(119s). On
            // the 120th tick duration reaches 0, and the page returns home instead of updating the
            // label.
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                TimerComplete();
                return;
            };
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentPageTime = $"取消({duration / 1000}s)";
            });
        }

        private void TimerComplete()
        {
            // ReturnHomeMethod navigates, so it is marshalled to the UI thread, because this is
            // reached from the timer's thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ReturnHomeMethod();
            });
        }

        private void ReturnHomeMethod()
        {
            CloseTimer();
            // The countdown is stopped before navigating so no further tick can start a second
            // return.
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
        }

        private void CloseTimer()
        {
            // Because of the null check, a repeat call does nothing. The handler is detached and
            // the field nulled so that LoadedMethod can create a fresh timer without doubling
            // ticks.
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void UnloadedMethod()
        {
            // The scanner style is reset directly, because ScanOrderVisual may still be Visible,
            // and its setter only runs when the property is written.
            GlobalData.ScanerStyle = ScanerStyle.Default;
            CloseTimer();
            MemberCode = string.Empty;
            UserBarcode = string.Empty;
            // The label uses whatever is left of duration; LoadedMethod resets both to 120 seconds
            // on the next load.
            CurrentPageTime = $"取消({duration / 1000}s)";
            CancelButtonVis = Visibility.Visible;
            TotalMoney = "";
            sence_no = "";
        }

        private void OpenManualMethod()
        {
            ScanOrderVisual = Visibility.Collapsed;
            ManualInputVisual = Visibility.Visible;
            // Manual entry has no countdown: the cancel label is hidden and the timer stopped.
            // Collapsing the scan area above has already set the scanner style back to Default.
            CancelButtonVis = Visibility.Collapsed;
            CloseTimer();
        }
        #endregion
        public void QueryMemberMethod()
        {
            // Ignores the command while a loading dialog is shown, so a second scan or click
            // cannot start a parallel query.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(UserBarcode))
            {
                MessageControlManager.Show("会员信息不能为空", GlobalData.MinorToken);
                return;
            }
            ServerManager server = ViewModelLocator.Instance.Login.ServerInterface;
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            // A fresh 32-character hex identifier for each query. It is sent with the request and
            // kept as sence_no when the code is a YunPay code.
            string trace_no = Guid.NewGuid().ToString("N");
            // The server call blocks, so it runs off the UI thread; each UI change afterwards is
            // posted back with CheckBeginInvokeOnUI.
            TaskExHelper.Run(() =>
            {
                string queryResult = server.QueryMember(UserBarcode, trace_no);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog?.Close();
                });
                // An empty reply is treated as a network failure and opens the timeout page with
                // operation type Pay.
                if (string.IsNullOrWhiteSpace(queryResult))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.MemberTimeOutVM.Type = MemberOperationType.Pay;
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberTimeOut");
                        ViewModelLocator.Instance.MemberTimeOutVM.TipMessage = "网络异常,请检查网络是否正常";
                    });
                    return;
                }
                QueryMemberInfo memberInfo = null;
                try
                {
                    // A reply that does not deserialize into QueryMemberInfo is logged and then
                    // handled the same way as an empty reply.
                    memberInfo = JsonConvert.DeserializeObject<QueryMemberInfo>(queryResult);
                }
                catch (Exception ex)
                {
                    LogManager.Log4NetManager.ErrorLog("会员请求反序列化异常", ex);
                    memberInfo = null;
                }
                if (memberInfo == null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.MemberTimeOutVM.Type = MemberOperationType.Pay;
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberTimeOut");
                        ViewModelLocator.Instance.MemberTimeOutVM.TipMessage = "网络异常,请检查网络是否正常";
                    });
                    return;
                }
                // Both codes must be "01". If either differs, the member is reported as not found,
                // with the server's return_msg as detail.
                if (memberInfo.return_code != "01" || memberInfo.result_code != "01")
                {
                    //查询失败
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员信息不存在", memberInfo.return_msg, MemberOperationType.Pay);
                    });
                    return;
                }
                // member_status is checked in order: "2" is shown as stopped, "99" as not found,
                // and any value other than "1" as an abnormal state. Only "1" reaches the payment
                // decision.
                if (memberInfo.member_status == "2")
                {
                    //会员停用
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员已停用", memberInfo.return_msg, MemberOperationType.Pay);
                    });
                    return;
                }
                if (memberInfo.member_status == "99")
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员信息不存在", memberInfo.return_msg, MemberOperationType.Pay);
                    });
                    return;
                }
                if ( memberInfo.member_status != "1")
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员状态异常", memberInfo.return_msg, MemberOperationType.Pay);
                    });
                    return;
                }
                //成功
                PayCodeModel model = ScanCode.Parse(UserBarcode);
                // Only a code that parses successfully as a PayCode of type YunPay stores the
                // trace number; for other codes sence_no keeps its current value.
                if (model.isOk && model.codeType == CodeType.PayCode && model.paymentType == PaymentType.YunPay)
                {
                    sence_no = trace_no;
                }

                // balance is compared with the amount times 100. Example: TotalMoney "12.50" gives
                // 1250, so a balance of "1300" opens the balance payment page, while "1200" goes
                // to recharge selection.
                if (Convert.ToInt32(memberInfo.balance) >= Convert.ToDecimal(TotalMoney)*100) 
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ViewModelLocator.Instance.BalancePayVM.OrderMoney = TotalMoney;
                        ViewModelLocator.Instance.BalancePayVM.MemberInfo = memberInfo;

                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalancePay");
                    });
                }
                else 
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The recharge path receives the result of
                        // Helper.Command.Clone(memberInfo) rather than memberInfo itself, together
                        // with sence_no, the scanned code and the amount.
                        ViewModelLocator.Instance.BalanceRechargeSelectVM.SenceNo = sence_no;
                        ViewModelLocator.Instance.BalanceRechargeSelectVM.MemberInfoTxt = UserBarcode;
                        ViewModelLocator.Instance.BalanceRechargeSelectVM.OrderMoney = TotalMoney;
                        ViewModelLocator.Instance.BalanceRechargeSelectVM.MemberInfo = Helper.Command.Clone(memberInfo);
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "BalanceRechargeSelect");
                    });
                }
            });
        }


    }
}
