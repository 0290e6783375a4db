/*
 * Runs the member recharge scan page. Before it loads, the caller supplies MemberInfoTxt, SenceNo,
 * MemberInfo, TotalMoney and IsBalancePay; on load the page tries MemberInfoTxt as a payment code
 * and pays at once if it parses, otherwise it starts a 65-second countdown while it waits for a
 * scan or manual entry. PayMethod checks the amount, the code and the member, stops the countdown,
 * builds a MemberRechargeModel and hands it to the member polling view model after navigating to
 * its page. Showing the scan view also switches the global scanner mode, and unloading clears all
 * per-order state.
 */
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;

using Cash.Core.Scan;
namespace Cash.ViewModel.Member
{
    /// <summary>
    /// 会员扫描页面数据复制处理
    /// </summary>
    public class MemberScanPageVM : ViewModelBase
    {
        /// <summary>
        /// One-second countdown timer that exists only while the page waits for a code; CloseTimer
        /// disposes it and sets the field to null.
        /// </summary>
        private Timer timer;

        #region 属性
        /// <summary>
        /// Forwarded with the order only when the validated code matches MemberInfoTxt and is
        /// PaymentType.YunPay.
        /// </summary>
        private string sence_no = null;
        public string SenceNo
        {
            get { return sence_no; }
            set
            {
                sence_no = value;
            }
        }

        private string _memberInfoTxt;
        public string MemberInfoTxt
        {
            get { return _memberInfoTxt; }
            set { _memberInfoTxt = value; }
        }


        private bool isBalancePay = false;

        public bool IsBalancePay { get => isBalancePay; set => isBalancePay = value; }

        /// <summary>
        /// Setting this also copies its code into UserBarcode, so assigning null or a fresh model
        /// overwrites the displayed barcode.
        /// </summary>
        private PayCodeModel _payCodeInfo;
        public PayCodeModel PayCodeInfo
        {
            get { return _payCodeInfo; }
            set
            {
                _payCodeInfo = value;
                UserBarcode = _payCodeInfo?.code;
            }
        }

        private string _totalMoney;
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged(() => TotalMoney);
            }
        }

        private string _userBarcode;
        public string UserBarcode
        {
            get { return _userBarcode; }
            set
            {
                _userBarcode = value;
                RaisePropertyChanged(() => UserBarcode);
            }
        }

        private Visibility _scanOrderVisual;
        /// <summary>
        /// 扫码支付现实主页面
        /// </summary>
        public Visibility ScanOrderVisual
        {
            get { return _scanOrderVisual; }
            set
            {
                _scanOrderVisual = value;
                // Visible routes the global scanner to member recharge handling; any other value,
                // including the switch to manual entry, restores the default scanner mode.
                if (_scanOrderVisual == Visibility.Visible)
                {
                    GlobalData.ScanerStyle = ScanerStyle.MemberRecharge;//配置信控制器工作类型
                }
                else
                {
                    GlobalData.ScanerStyle = ScanerStyle.Default;//配置信控制器工作类型
                }
                RaisePropertyChanged(() => ScanOrderVisual);
            }
        }

        private Visibility _manualInputVisual;
        /// <summary>
        /// 扫码支付现实手输框
        /// </summary>
        public Visibility ManualInputVisual
        {
            get { return _manualInputVisual; }
            set
            {
                _manualInputVisual = value;
                RaisePropertyChanged(() => ManualInputVisual);
            }
        }

        private Visibility _cancelButtonVis;
        public Visibility CancelButtonVis
        {
            get { return _cancelButtonVis; }
            set
            {
                _cancelButtonVis = value;
                RaisePropertyChanged(() => CancelButtonVis);
            }
        }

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
        #endregion  

        #region 命令绑定
        private RelayCommand _payCmd;
        public RelayCommand PayCmd
        {
            get
            {
                if (_payCmd == null)
                {
                    _payCmd = new RelayCommand(() => { this.PayMethod(); }, false);
                }
                return _payCmd;
            }
            set { _payCmd = value; }
        }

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

        private RelayCommand _openManualInputCmd;
        public RelayCommand OpenManualInputCmd
        {
            get
            {
                if (_openManualInputCmd == null)
                {
                    _openManualInputCmd = new RelayCommand(() => { this.OpenManualMethod(); }, false);
                }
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
                {
                    _returnHome = new RelayCommand(() => { this.ReturnHomeMethod(); }, false);
                }
                return _returnHome;
            }
            set { _returnHome = value; }
        }

        private QueryMemberInfo _memberInfo;
        /// <summary>
        /// Write-only; PayMethod refuses to pay while this is null and reads member_no from it.
        /// </summary>
        public QueryMemberInfo MemberInfo { set => _memberInfo = value; }
        #endregion


        /// <summary>
        /// 界面加载
        /// </summary>
        private void LoadedMethod()
        {
            UserBarcode = null;

            ScanOrderVisual = Visibility.Visible;
            ManualInputVisual = Visibility.Collapsed;
            CancelButtonVis = Visibility.Visible;
            PayCodeInfo = new PayCodeModel();

            // The countdown budget is 65000 ms, shown as whole seconds, so the label starts at 65.
            duration = 65 * 1000;
            CurrentPageTime = string.Format("取消({0}s)", duration / 1000);

            //如果有效则直接进行支付
            PayCodeModel payCodeInfo = ScanCode.Parse(_memberInfoTxt);
            // When the text handed in already parses as a payment code, no timer is started and
            // payment runs straight away.
            if (payCodeInfo.isOk)
            {
                //赋值扫码数据并更新对应控件
                UserBarcode = payCodeInfo.code;
                this.PayMethod();
            }
            else
            {
                timer = new Timer();
                timer.Interval = 1000;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
        }

        /// <summary>
        /// Milliseconds left on the countdown; each one-second tick subtracts 1000, so 65000
        /// reaches 0 on the 65th tick.
        /// </summary>
        private int duration = 0;
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A tick can still arrive after CloseTimer has nulled the field; in that case the
            // countdown is not reduced, and the firing timer taken from sender is stopped and
            // disposed instead.
            if (timer != null)
            {
                duration -= Convert.ToInt32(timer.Interval);
            }
            else
            {
                Timer t = sender as Timer;
                if (t != null)
                {
                    t.Stop();
                    t.Elapsed -= Timer_Elapsed;
                    t.Close();
                    t.Dispose();
                    t = null;
                }
            }

            // Reaching zero stops the timer before navigating, so any later tick finds the field
            // null.
            if (duration <= 0)
            {
                CloseTimer();
                TimerComplete();
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Shows the whole seconds left, from 64 down to 1, and runs on the UI thread
                    // because Elapsed fires on a pool thread.
                    CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
                });
            }
        }

        private void TimerComplete()
        {
            // Timer callbacks run off the UI thread, so the return to the recharge menu is
            // marshalled back to it first.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ReturnHomeMethod();
            });
        }

        /// <summary>
        /// 关闭定时器
        /// </summary>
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

        /// <summary>
        /// 返回主页面
        /// </summary>
        private void ReturnHomeMethod()
        {
            // Also reachable from ReturnHomeCmd, so it stops the timer itself before reopening the
            // member recharge menu.
            CloseTimer();
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);
        }

        /// <summary>
        /// 界面卸载
        /// </summary>
        private void UnloadedMethod()
        {
            CloseTimer();
            // Resets every value a caller supplies, so a later visit can't reuse the previous
            // member, code, amount or scene number.
            _memberInfo = null;
            MemberInfoTxt = "";
            sence_no = "";
            // Through the PayCodeInfo setter this also nulls UserBarcode, which the following
            // lines set to empty.
            PayCodeInfo = null;
            isBalancePay = false;
            UserBarcode = "";
            TotalMoney =  string.Empty;
            // The label shows whatever time was left when the page unloaded; LoadedMethod rewrites
            // it to 65 on the next load.
            CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
            CancelButtonVis = Visibility.Visible;
        }

        /// <summary>
        /// 打开手工输入界面
        /// </summary>
        private void OpenManualMethod()
        {
            // Hiding the scan view switches the scanner back to default mode, and the countdown
            // stops so manual entry has no time limit.
            ScanOrderVisual = Visibility.Collapsed;
            ManualInputVisual = Visibility.Visible;
            CancelButtonVis = Visibility.Collapsed;
            CloseTimer();
        }

        /// <summary>
        /// 付款
        /// </summary>
        public void PayMethod()
        {
            // The amount is checked first, then the code, then the member; each failure shows a
            // message in the minor window and returns with the countdown still running.
            if (string.IsNullOrWhiteSpace(TotalMoney) || Convert.ToDouble(TotalMoney) <= 0)
            {
                MessageControlManager.Show("输入的金额不正确，请重试", GlobalData.MinorToken);
                return;
            }

            // UserBarcode is parsed again even if the code was already parsed on load, so a
            // manually typed code goes through the same check.
            PayCodeInfo = ScanCode.Parse(UserBarcode);
            if (!PayCodeInfo.isOk)
            {
                // Clearing the barcode lets the next scan or entry start from an empty field.
                UserBarcode = "";
                MessageControlManager.Show("付款码不正确，请重试", GlobalData.MinorToken);
                return;
            }

            if (_memberInfo == null)
            {
                MessageControlManager.Show("会员信息不存在", GlobalData.MinorToken);
                return;
            }


            CloseTimer();
            // The balance-pay flag is handed on here, before this page's copy is reset at the end
            // of the queued work.
            ViewModelLocator.Instance.MemberPollingVM.IsBalancePay = isBalancePay;
           

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                MemberRechargeModel newOrder = new MemberRechargeModel();
                newOrder.member_no = _memberInfo.member_no;
                // The amount is sent multiplied by 100, so "12.5" becomes "1250".
                newOrder.total = (Convert.ToDouble(TotalMoney) * 100).ToString();
                newOrder.payCode = PayCodeInfo;
                // The scene number goes only with the code that arrived through MemberInfoTxt, so
                // a different code scanned later is sent without it.
                if (PayCodeInfo.code == _memberInfoTxt && PayCodeInfo.paymentType == PaymentType.YunPay)
                {
                    newOrder.sence_no = sence_no;
                }

                // Navigation to the polling page happens before MemberRecharge is called, so the
                // polling view is the one on screen while the order is processed.
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberPolling");
                ViewModelLocator.Instance.MemberPollingVM.MemberRecharge(newOrder);
                isBalancePay = false;
            });
        }
    }
}
