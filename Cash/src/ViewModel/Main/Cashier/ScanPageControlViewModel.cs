/*
 * Drives the page where the customer's payment code is scanned. Loading puts the scanner into
 * collection mode, starts a 65 second countdown shown on the cancel label and listens to the
 * global Esc hook. The countdown running out, Esc and the return command all end in
 * ReturnCashierMethod, which stops the timer and opens the cashier page. Switching to manual input
 * puts the scanner back into default mode, hides cancel and stops the countdown. Paying parses the
 * code, hands the barcode, amount and note to the ScanInPay page's view model and has it send the
 * request. Unloading clears the fields and undoes what loading set up.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Scan;
using Cash.Discern;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;

namespace Cash.ViewModel.Main.Cashier
{
    /// <summary>
    /// 客户扫码支付页面视图模型
    /// </summary>
    public class ScanPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// 是否按下ESC键
        /// </summary>
        bool isEsc = false;
        /// <summary>
        /// 倒计时
        /// </summary>
        Timer timer;
        /// <summary>
        /// 页面时长
        /// </summary>
        int duration;
        /// <summary>
        /// 当前页面耗时
        /// </summary>
        string _currentPageTime;
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set
            {
                _currentPageTime = value;
                RaisePropertyChanged(() => CurrentPageTime);
            }
        }
        /// <summary>
        /// 总金额
        /// </summary>
        string _totalMoney;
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
        /// 用户编码
        /// </summary>
        string _userBarcode;
        public string UserBarcode
        {
            get { return _userBarcode; }
            set
            {
                _userBarcode = value;
                RaisePropertyChanged(() => UserBarcode);
            }
        }
        /// <summary>
        /// 取消按钮是否显示
        /// </summary>
        Visibility _cancelButtonVis;
        public Visibility CancelButtonVis
        {
            get { return _cancelButtonVis; }
            set
            {
                _cancelButtonVis = value;
                RaisePropertyChanged(() => CancelButtonVis);
            }
        }
        /// <summary>
        /// 扫描枪输入信息是否显示
        /// 可视
        ///     标志扫描枪输入
        /// 不可视
        ///     标志手动输入
        /// </summary>
        Visibility _scanInputVis = Visibility.Collapsed;
        /// <summary>
        /// The visibility doubles as the global scanner mode: Visible sets ScanerStyle.Collection,
        /// and Collapsed or Hidden sets Default.
        /// </summary>
        public Visibility ScanInputVis
        {
            get { return _scanInputVis; }
            set
            {
                _scanInputVis = value;
                if (_scanInputVis == Visibility.Visible)
                {
                    GlobalData.ScanerStyle = ScanerStyle.Collection;
                }
                else
                {
                    GlobalData.ScanerStyle = ScanerStyle.Default;
                }
                RaisePropertyChanged(() => ScanInputVis);
            }
        }
        /// <summary>
        /// 备注消息
        /// </summary>
        string _noteInfo;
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
        /// 付款码信息
        /// </summary>
        PayCodeModel _payCodeInfo;
        /// <summary>
        /// Setting this also copies its code into UserBarcode, and null clears UserBarcode. No
        /// change notice is raised for this property itself.
        /// </summary>
        public PayCodeModel PayCodeInfo
        {
            get { return _payCodeInfo; }
            set
            {
                _payCodeInfo = value;
                UserBarcode = _payCodeInfo?.code;
            }
        }
        /// <summary>
        /// 页面加载命令
        /// </summary>
        RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() => { LoadedMethod(); });
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }
        /// <summary>
        /// 页面卸载
        /// </summary>
        RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => { UnloadedMethod(); });
                }
                return _unloadedCmd;
            }
            set
            {
                _unloadedCmd = value;
            }
        }
        /// <summary>
        /// 打开手动输入命令
        /// </summary>
        RelayCommand _openManualInputCmd;
        public RelayCommand OpenManualInputCmd
        {
            get
            {
                if (_openManualInputCmd == null)
                {
                    _openManualInputCmd = new RelayCommand(() => { OpenManualInputMethod(); });
                }
                return _openManualInputCmd;
            }
            set
            {
                _openManualInputCmd = value;
            }
        }
        /// <summary>
        /// 返回收银台命令
        /// </summary>
        RelayCommand _returnCashierCmd;
        public RelayCommand ReturnCashierCmd
        {
            get
            {
                if (_returnCashierCmd == null)
                {
                    _returnCashierCmd = new RelayCommand(() => { ReturnCashierMethod(); });
                }
                return _returnCashierCmd;
            }
            set
            {
                _returnCashierCmd = value;
            }
        }
        /// <summary>
        /// 支付命令
        /// </summary>
        RelayCommand _paymentCmd;
        public RelayCommand PaymentCmd
        {
            get
            {
                if (_paymentCmd == null)
                {
                    _paymentCmd = new RelayCommand(() => { PaymentMethod(); });
                }
                return _paymentCmd;
            }
            set
            {
                _paymentCmd = value;
            }
        }
        /// <summary>
        /// 页面加载
        /// </summary>
        public void LoadedMethod()
        {
            // Reset so that Esc works again on a later visit to this page.
            isEsc = false;
            ScanInputVis = Visibility.Visible;
            // Duration is in milliseconds, so the label starts as "取消(65s)".
            duration = 65 * 1000;
            CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
            // Removed again in UnloadedMethod; each load adds one subscription.
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
            // posts label updates to the UI thread.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }
        /// <summary>
        /// 页面卸载
        /// </summary>
        public void UnloadedMethod()
        {
            CloseTimer();
            //清空数据
            PayCodeInfo = null;
            NoteInfo = string.Empty;
            TotalMoney = string.Empty;
            // Uses whatever time is left; for example, 30000 gives "取消(30s)". LoadedMethod sets
            // the full 65 seconds again.
            CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
            // Restores the cancel button that manual input hides.
            CancelButtonVis = Visibility.Visible;
            isEsc = false;
            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;
        }
        /// <summary>
        /// 按下ESC键
        /// </summary>
        private void HookManager_KeyPressEscEvent()
        {
            // Only the first Esc after loading acts.
            if (isEsc)
            {
                return;
            }
            isEsc = true;
            ReturnCashierMethod();
        }
        /// <summary>
        /// 计时器事件
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each tick removes 1000 ms, so 65000 becomes 64000 and the label shows 64s. The 65th
            // tick reaches 0 and returns to the cashier page without updating the label.
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                // Runs on the timer thread; ReturnCashierMethod posts the page switch to the UI
                // thread.
                TimerComplete();
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
            });
        }
        /// <summary>
        /// 计时完成
        /// </summary>
        private void TimerComplete()
        {
            ReturnCashierMethod();
        }
        /// <summary>
        /// 打开手动输入
        /// </summary>
        private void OpenManualInputMethod()
        {
            // Through the setter, this also sets the scanner back to default mode.
            ScanInputVis = Visibility.Collapsed;
            //取消按钮不可见
            CancelButtonVis = Visibility.Collapsed;
            // Stopped but not disposed; CloseTimer disposes it later, on return or unload.
            timer?.Stop();
            // With the timer stopped, the label shows plain "取消" without seconds.
            CurrentPageTime = "取消";
        }
        /// <summary>
        /// 返回收银台页面
        /// </summary>
        public void ReturnCashierMethod()
        {
            // The timer is closed first so that no tick arrives during navigation. The page switch
            // is posted to the UI thread because the callers include the timer thread and the Esc
            // hook.
            CloseTimer();
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
            });
        }
        /// <summary>
        /// 关闭计时器
        /// </summary>
        private void CloseTimer()
        {
            // The null check lets both ReturnCashierMethod and UnloadedMethod call this. The
            // handler is removed before the timer is disposed.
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
        /// 付款
        /// </summary>
        public void PaymentMethod()
        {
            // An empty code is rejected before parsing.
            if (string.IsNullOrEmpty(UserBarcode))
            {
                MessageControlManager.Show($"{"付款码"}不能为空", GlobalData.MainToken);
                return;
            }
            // Through the PayCodeInfo setter, UserBarcode is replaced by the parsed code; an
            // invalid code then clears the input.
            PayCodeInfo = ScanCode.Parse(UserBarcode);
            if (!PayCodeInfo.isOk)
            {
                UserBarcode = "";
                MessageControlManager.Show($"{"付款码"}输入错误，请重试", GlobalData.MainToken);
                return;
            }
            // A global flag blocks a second payment while one is in progress.
            if (GlobalData.isPay)
            {
                MessageControlManager.Show("正在支付中，无法交易", GlobalData.MainToken);
                return;
            }
            // DiscernManager is suspended before leaving for the payment page.
            DiscernManager.Suspend();
            ViewModelLocator.Instance.NavService.NavigateTo("MainWindow",
                   "ScanInPay");
            var vm = ViewModelLocator.Instance.ScanInPayPageVM;
            // TotalMoney is trimmed here, so it must be set before paying.
            vm.UserBarcode = UserBarcode.Trim();
            vm.TotalMoney = TotalMoney.Trim();
            vm.NoteInfo = NoteInfo;
            // SendPayRequest is called only after the barcode, amount and note have been filled in
            // on the ScanInPay view model.
            vm.SendPayRequest();
        }
    }
}
