/*
 * Drives the pre-authorisation scan page: it gathers a payment code by scanner or manual entry,
 * starts a pre-authorisation payment and routes the result to polling, failure or success pages. A
 * pay process built by PayProcessFactory for Prelicensing is created in the constructor, or again
 * in LoadedMethod after an unload. Its five events are wired to handlers that marshal navigation
 * onto the UI thread. PayMethod checks the amount and code and then hands off to the pay process.
 * On success, the order is stored locally before the success page is shown.
 */
using Cash.Common.Global;
using Cash.Core.Database;
using Cash.Core.Pay;
using Cash.Core.Sound;
using Cash.Helper;
using Cash.Model.Const;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.OrderManager;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Windows;

using Cash.Core.Scan;
namespace Cash.ViewModel.Pre {
    public class PreScanPageVM : ViewModelBase {
        #region Property
        /// <summary>
        /// Owned by this view model between construction or load and UnloadedMethod, which detaches
        /// its handlers and sets it to null.
        /// </summary>
        public PayProcessBassClass payProcess;
        /// <summary>
        /// A fresh value is generated on each PayMethod call and passed to SoundPlay.PlayerWait
        /// when the payment enters the in-payment state.
        /// </summary>
        private string token;

        /// <summary>
        /// The same object is given to PayProcessFactory, and PayMethod later fills in its
        /// payCodeModel before paying.
        /// </summary>
        private PreQequestParam _preParam;
        public PreQequestParam PreParam {
            get {
                return _preParam;
            }

            set {
                _preParam = value;
            }
        }

        private PayCodeModel _payCodeInfo;
        public PayCodeModel PayCodeInfo {
            get {
                return _payCodeInfo;
            }

            // Also mirrors the parsed code into UserBarcode, and a null model clears it through
            // the null-conditional access.
            set {
                _payCodeInfo = value;
                UserBarcode = _payCodeInfo?.code;
            }
        }

        private string _totalMoney;
        public string TotalMoney {
            get {
                return _totalMoney;
            }
            set {
                _totalMoney = value;
                RaisePropertyChanged(() => TotalMoney);
            }
        }

        private string _userBarcode;
        public string UserBarcode {
            get {
                return _userBarcode;
            }

            set {
                _userBarcode = value;
                RaisePropertyChanged(() => UserBarcode);
            }
        }

        private Visibility _scanOrderVisual;
        public Visibility ScanOrderVisual {
            get {
                return _scanOrderVisual;
            }

            // Showing the scan panel puts the global scanner into Pre mode; hiding it returns the
            // scanner to Default.
            set {
                _scanOrderVisual = value;
                if (_scanOrderVisual == Visibility.Visible) {
                    GlobalData.ScanerStyle = ScanerStyle.Pre;
                } else {
                    GlobalData.ScanerStyle = ScanerStyle.Default;
                }
                RaisePropertyChanged(() => ScanOrderVisual);
            }
        }

        private Visibility _manualInputVisual;
        public Visibility ManualInputVisual {
            get {
                return _manualInputVisual;
            }

            set {
                _manualInputVisual = value;
                RaisePropertyChanged(() => ManualInputVisual);
            }
        }

        private Visibility _cancelButtonVis;
        public Visibility CancelButtonVis {
            set { _cancelButtonVis = value; RaisePropertyChanged(() => CancelButtonVis); }

            get { return _cancelButtonVis; }
        }

        #endregion
        #region Command
        private RelayCommand _payCmd;
        /// <summary>
        /// 支付命令
        /// </summary>
        public RelayCommand PayCmd {
            get {
                if (_payCmd == null) {
                    _payCmd = new RelayCommand(() => PayMethod());
                }
                return _payCmd;
            }
            set {
                _payCmd = value;
            }
        }
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd {
            get {
                if (_loadedCmd == null) {
                    _loadedCmd = new RelayCommand(() => LoadedMethod());
                }
                return _loadedCmd;
            }
            set {
                _loadedCmd = value;
            }
        }
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd {
            get {
                if (_unloadedCmd == null) {
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
                }
                return _unloadedCmd;
            }
            set {
                _unloadedCmd = value;
            }
        }

        private RelayCommand _openManualInputCmd;
        public RelayCommand OpenManualInputCmd {
            get {
                return _openManualInputCmd ?? (_openManualInputCmd = new RelayCommand(() => OpenManualMethod()));
            }
            set {
                _openManualInputCmd = value;
            }
        }

        private RelayCommand _returnHome;
        public RelayCommand ReturnHomeCmd {
            set {
                _returnHome = value;
            }

            get { return _returnHome ?? (_returnHome = new RelayCommand(() => ReturnHomeMethod())); }
        }
        #endregion
        /// <summary>
        /// PayCodeInfo is still null here, so payCodeModel stays null until PayMethod assigns the
        /// parsed code.
        /// </summary>
        public PreScanPageVM() {
            PreParam = new PreQequestParam();
            PreParam.payCodeModel = PayCodeInfo;
            PreParam.preauth = PreauthStatus.Preauth;
            PreParam.attach = ViewModelLocator.Instance.PreauthPage.NoteInfo?.Trim();
            payProcess = PayProcessFactory.Create(PayStyle.Prelicensing, PreParam);
            payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
            payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
            payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
            payProcess.SuccessEvent += PayProcess_SuccessEvent;
            payProcess.PayFailEvent += PayProcess_PayFailEvent;
        }

        /// <summary>
        /// Resets the page to scan mode with an empty barcode and copies the amount from the
        /// preauth page.
        /// </summary>
        private void LoadedMethod() {
            UserBarcode = null;
            ScanOrderVisual = Visibility.Visible;
            ManualInputVisual = Visibility.Collapsed;
            CancelButtonVis = Visibility.Visible;
            TotalMoney = ViewModelLocator.Instance.PreauthPage.TotalMoney;
            PayCodeInfo = new PayCodeModel();
            // Rebuilds the pay process and its handlers when a previous unload has set it to null.
            if (payProcess == null) {
                PreParam = new PreQequestParam();
                PreParam.payCodeModel = PayCodeInfo;
                PreParam.preauth = PreauthStatus.Preauth;
                PreParam.attach = ViewModelLocator.Instance.PreauthPage.NoteInfo?.Trim();
                payProcess = PayProcessFactory.Create(PayStyle.Prelicensing, PreParam);
                payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
                payProcess.SuccessEvent += PayProcess_SuccessEvent;
                payProcess.PayFailEvent += PayProcess_PayFailEvent;
            }
        }

        /// <summary>
        /// Cancels any running payment before going back to the pre-authorisation page.
        /// </summary>
        private void ReturnHomeMethod() {
            payProcess?.Pay_Cancel();
            ViewModelLocator.Instance.PreMainWindow.OpenPrePageMethod();
        }

        /// <summary>
        /// After this runs, payProcess stays null until the next load rebuilds it.
        /// </summary>
        private void UnloadedMethod() {
            PayCodeInfo = null;
            PreParam = null;
            payProcess.TimeOutEvent -= PayProcess_TimeOutEvent;
            payProcess.UnAnsweredEvent -= PayProcess_UnAnsweredEvent;
            payProcess.InPaymentEvent -= PayProcess_InPaymentEvent;
            payProcess.SuccessEvent -= PayProcess_SuccessEvent;
            payProcess.PayFailEvent -= PayProcess_PayFailEvent;
            payProcess = null;
        }

        /// <summary>
        /// The handlers below may be raised off the UI thread, so every page change goes through
        /// CheckBeginInvokeOnUI.
        /// </summary>
        private void PayProcess_TimeOutEvent() {
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                ViewModelLocator.Instance.PreFailPage.Init(PreauthStatus.Preauth, "交易超时,请前往预授权明细中查看订单状态");
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreFail");
            });
        }
        private void PayProcess_UnAnsweredEvent() {
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                // A payment still awaiting its result only updates the tip on the polling page.
                ViewModelLocator.Instance.PrePollingPage.SetTip("接收支付返回通知,请稍候...");
            });
        }
        private void PayProcess_InPaymentEvent() {
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                ViewModelLocator.Instance.PrePollingPage.Init(TotalMoney, PreauthStatus.Preauth);
            });
            // The sound call runs on the raising thread, outside the dispatcher.
            SoundPlay.PlayerWait(token);
        }

        /// <summary>
        /// The message from the pay process is shown on the failure page, and the failure sound is
        /// played.
        /// </summary>
        private void PayProcess_PayFailEvent(string msg) {
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                ViewModelLocator.Instance.PreFailPage.Init(PreauthStatus.Preauth, msg);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreFail");
            });
            SoundPlay.Play("预授权失败");
        }

        /// <summary>
        /// Switches to manual entry; hiding the scan panel also resets ScanerStyle to Default
        /// through its setter.
        /// </summary>
        private void OpenManualMethod() {
            ScanOrderVisual = Visibility.Collapsed;
            ManualInputVisual = Visibility.Visible;
            CancelButtonVis = Visibility.Collapsed;
        }
        /// <summary>
        /// Validates in order: a non-blank positive amount, then a payment code that parses as
        /// valid. Only then does it navigate to the polling page and start the payment.
        /// </summary>
        public void PayMethod() {
            if (String.IsNullOrWhiteSpace(TotalMoney) || Convert.ToDouble(TotalMoney) <= 0) {
                MessageControlManager.Show("输入的金额不正确，请重试", GlobalData.MinorToken);
                return;
            }
            PayCodeInfo = ScanCode.Parse(UserBarcode);
            // Assigned before the validity check, so PreParam holds the parsed code even when that
            // code is rejected.
            PreParam.payCodeModel = PayCodeInfo;
            if (!PayCodeInfo.isOk) {
                // Clears the field so the next scan or entry starts fresh.
                UserBarcode = "";
                MessageControlManager.Show("付款码不正确，请重试", GlobalData.MinorToken);
                return;
            }
            token = Guid.NewGuid().ToString("N");
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                ViewModelLocator.Instance.PrePollingPage.Init(TotalMoney, PreauthStatus.Preauth);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PrePolling");
            });
            // The amount is sent in cents; for example, "12.5" becomes 1250 and is passed as
            // "1250", together with the trimmed preauth note.
            payProcess.Pay(PayCodeInfo, (Convert.ToDouble(TotalMoney) * 100).ToString(), null, ViewModelLocator.Instance.PreauthPage.NoteInfo?.Trim());
        }
        public void Pay_Cancel() {
            payProcess?.Pay_Cancel();
        }

        /// <summary>
        /// Stores the confirmed pre-authorisation as a local order and then opens the success page.
        /// </summary>
        private void PayProcess_SuccessEvent(object sender) {
            PreQuery query = sender as PreQuery;
            #region 订单入库
            OrderModel order = new OrderModel();
            order.out_trade_no = query.out_trade_no;
            order.terminal_time = query.terminal_time;
            order.terminal_trace = query.terminal_trace;
            order.total_fee = query.total_fee;
            order.is_print = false;
            // Marked as a preauthorised, unprinted order of type 3.
            order.order_type = 3;
            order.PreauthStatus = Model.Enum.PreauthStatus.Preauth;
            // total_fee fills both total_fee and order_amount, and the status message comes from
            // the base model's return_msg.
            PayQueryModel pay = new PayQueryModel() {
                merchant_name = query.merchant_name,
                merchant_no = query.merchant_no,
                terminal_id = query.terminal_id,
                pay_status_code = query.pay_status_code,
                out_trade_no = query.out_trade_no,
                total_fee = query.total_fee,
                order_amount = query.total_fee,
                pay_type = query.pay_type,
                pay_status_msg = ((Model.BaseModel)query).return_msg,
                attach = query.attach,
                terminal_trace = query.terminal_trace,
                terminal_time = query.terminal_time,
                end_time = query.end_time,
                receipt_fee = query.receipt_fee,
                out_refund_no = query.out_refund_no
            };
            OrderOperation orderInstance = new OrderOperation();
            orderInstance.OrderWarehousing(order, pay);
            #endregion
            #region 跳转 预授权成功页面
            // Only a subset of the query fields is carried to the success page.
            PreSuccessParam preSuccessParam = new PreSuccessParam();
            preSuccessParam.Out_trade_no = query.out_trade_no;
            preSuccessParam.Pay_type = query.pay_type;
            preSuccessParam.Terminal_no = query.terminal_id;
            preSuccessParam.terminal_time = query.terminal_time;
            preSuccessParam.channel_trade_no = query.channel_trade_no;
            preSuccessParam.tatal_fee = query.total_fee;
            preSuccessParam.terminal_trace = query.terminal_trace;
            // Navigation happens only after OrderWarehousing returns, so the order is stored
            // before the success page appears.
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                ViewModelLocator.Instance.PreSuccessPage.Init(PreauthStatus.Preauth, preSuccessParam);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreSuccess");
            });
            #endregion
        }
    }
}
