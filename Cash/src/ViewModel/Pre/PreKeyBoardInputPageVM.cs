/*
 * Drives the amount-entry step either for completing a preauthorization or for cancelling a
 * completed one, chosen by the status passed to Init. ConfirmCmdMethod checks the typed amount
 * against a limit held in the view model. A completion request then goes straight to CreatFrame. A
 * cancel first makes the operator pass a service-password or phone-code dialog, whose result
 * events lead to Pwd or AuthCode, and those build the request. CreatFrame gets a payment process
 * from PayProcessFactory, rewires its five events to this instance and starts it. Those events
 * switch the minor window to the polling, timeout, failure or success page on the UI thread, and
 * success also stores the order locally.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Pay;
using Cash.Core.Sound;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.OrderManager;
using Cash.Service;
using Cash.ViewModel.Main.PopupWindow;
using Cash.Views.Main;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
using System.Windows.Input;

namespace Cash.ViewModel.Pre
{
    public class PreKeyBoardInputPageVM : ViewModelBase
    {
        private PreauthStatus _preStatus;                   //交易状态
        private Singel_detail _singel_detail;               //交易信息
        /// <summary>
        /// Order number used as out_trade_no for a completion request; Init does not set it, so it
        /// keeps whatever value was last assigned.
        /// </summary>
        public string PreOutTradeNo
        {
            get { return _preOutTradeNo; }
            set
            {
                _preOutTradeNo = value;
                RaisePropertyChanged("PreOutTradeNo");
            }
        }
        private string _preOutTradeNo;
        public string Attach
        {
            get { return _attach; }
            set
            {
                _attach = value;
                RaisePropertyChanged("Attach");
            }
        }
        private string _attach;
        /// <summary>
        /// Preauthorized amount: the upper bound for a completion amount and the figure handed to
        /// the polling page.
        /// </summary>
        public string Money
        {
            get { return _money; }
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
        }
        private string _money;

        /// <summary>
        /// Amount typed by the operator, cleared by Init; ConfirmCmdMethod checks it and every
        /// request carries it converted to cents.
        /// </summary>
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }
        private string _totalMoney;
        /// <summary>
        /// Order number sent as out_trade_no by both cancel requests, the one built in AuthCode and
        /// the one built in Pwd.
        /// </summary>
        public string PreCompleteOrderId
        {
            get { return _preCompleteOrderId; }
            set
            {
                _preCompleteOrderId = value;
                RaisePropertyChanged("PreCompleteOrderId");
            }
        }
        private string _preCompleteOrderId;

        public string PreCompleteMoney
        {
            get { return _preCompleteMoney; }
            set
            {
                _preCompleteMoney = value;
                RaisePropertyChanged("PreCompleteMoney");
            }
        }
        private string _preCompleteMoney;
        /// <summary>
        /// Upper bound for a cancel amount; ConfirmCmdMethod reads the backing field directly.
        /// </summary>
        public string CancelMoney
        {
            get { return _cancelMoney; }
            set
            {
                _cancelMoney = value;
                RaisePropertyChanged("CancelMoney");
            }
        }
        private string _cancelMoney;

        /// <summary>
        /// Init makes exactly one of this and PreCompleteCancelVisual visible, according to the
        /// status.
        /// </summary>
        public Visibility PreCompleteVisual
        {
            get { return _preCompleteVisual; }
            set
            {
                _preCompleteVisual = value;
                RaisePropertyChanged("PreCompleteVisual");
            }
        }
        private Visibility _preCompleteVisual;

        public Visibility PreCompleteCancelVisual
        {
            get { return _preCompleteCancelVisual; }
            set
            {
                _preCompleteCancelVisual = value;
                RaisePropertyChanged("PreCompleteCancelVisual");
            }
        }
        private Visibility _preCompleteCancelVisual;

        /// <summary>
        /// Current payment process; CreatFrame detaches this page's handlers from it before
        /// replacing it, so only the newest process reaches these handlers.
        /// </summary>
        public PayProcessBassClass payProcess;
        /// <summary>
        /// Set only while CreatFrame runs, so a call arriving during that time returns at once.
        /// </summary>
        private bool isCreatFrameing = false;
        /// <summary>
        /// Result of the refund phone query, kept for AuthCode, which matches the entered phone
        /// number against its list.
        /// </summary>
        private QueryPhoneInfoModel _phoneInfo;
        #region 模块绑定
        /// <summary>
        /// Each command is built on first read and then cached; assigning the property replaces it,
        /// and assigning null makes the next read build a new one.
        /// </summary>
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
            set
            {
                _loadedCmd = value;
            }
        }
        private RelayCommand _loadedCmd;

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
            set
            {
                _unloadedCmd = value;
            }
        }
        private RelayCommand _unloadedCmd;


        public RelayCommand ConfirmCmd
        {
            get
            {
                if (_confirmCmd == null)
                {
                    _confirmCmd = new RelayCommand(() =>
                    {
                        ConfirmCmdMethod();
                    });
                }
                return _confirmCmd;
            }
            set
            {
                _confirmCmd = value;
            }
        }
        private RelayCommand _confirmCmd;

        /// <summary>
        /// Bound to text input on the amount field; the handler can cancel a keystroke.
        /// </summary>
        public RelayCommand<TextCompositionEventArgs> MoneyInputCmd
        {
            get
            {
                if (_moneyInputCmd == null)
                {
                    _moneyInputCmd = new RelayCommand<TextCompositionEventArgs>((p) =>
                    {
                        MoneyInputMethod(p);
                    });
                }
                return _moneyInputCmd;
            }
            set
            {
                _moneyInputCmd = value;
            }
        }
        private RelayCommand<TextCompositionEventArgs> _moneyInputCmd;



        #endregion
        private void LoadedMethod()
        {
          
        }

        private void UnloadedMethod()
        {

            
        }


        /// <summary>
        /// The checks run in order and stop at the first failure with a message on the minor
        /// window; empty, unparseable or non-positive text such as "0" or "abc" fails the first
        /// test.
        /// </summary>
        private void ConfirmCmdMethod()
        {

            if (String.IsNullOrEmpty(TotalMoney) || !double.TryParse(TotalMoney, out double preMoney) || preMoney <= 0)
            {
                MessageControlManager.Show("输入金额不正确", GlobalData.MinorToken);
                return;
            }
           
            // For a completion the amount may equal Money but not exceed it: with Money "100.00",
            // "100.00" passes and "100.01" is rejected.
            if (_preStatus == PreauthStatus.Complete)
            {
                if (decimal.Parse(TotalMoney).CompareTo(decimal.Parse(Money)) > 0)
                {
                    MessageControlManager.Show("输入金额不能大于预授权金额", GlobalData.MinorToken);
                    return;
                }
            }
            // For a cancel the limit is the cancel money instead, with the same rule that an equal
            // amount is allowed.
            if (_preStatus == PreauthStatus.Cancel)
            {
                if (decimal.Parse(TotalMoney).CompareTo(decimal.Parse(_cancelMoney)) > 0)
                {
                    MessageControlManager.Show("预授权完成撤销金额不能大于预授权完成金额", GlobalData.MinorToken);
                    return;
                }
            }
            // Only the completion branch fills this object; the cancel branch returns before
            // CreatFrame and builds its own request once verification succeeds.
            PreQequestParam preParam = new PreQequestParam();
            if (_preStatus == PreauthStatus.Complete)
            {
                preParam.preauth = PreauthStatus.Complete;
                preParam.out_trade_no = _preOutTradeNo;
                // The amount is sent in cents as text, for example "12.34" becomes "1234".
                // double.ToString() keeps 15 significant digits, so 0.29 * 100 prints as "29".
                preParam.money = (Convert.ToDouble(TotalMoney) * 100).ToString();
            }
            else if (_preStatus == PreauthStatus.Cancel)
            {
                // Password verification is chosen when the order's terminal number equals the
                // locally stored merchant terminal number; otherwise the server is queried through
                // PC_RefundAuthPhone.
                ServerManager serverInterface = ViewModelLocator.Instance.Login.ServerInterface;
                bool servicePwd = false;
                string terminal_no = _singel_detail.terminal_no;
                if (terminal_no == new MerchantInfoBLL().Query().terminal_no)
                {
                    servicePwd = true;
                }
                // The server query runs off the UI thread; a successful reply with type "3" also
                // switches to password verification, and any other reply leads to phone
                // verification.
                TaskExHelper.Run(() =>
                {
                    if (!servicePwd)
                    {
                        string merchantResult = serverInterface.PC_RefundAuthPhone();
                        _phoneInfo = RequestHelper.ResponseCheck<QueryPhoneInfoModel>(merchantResult);
                        if (_phoneInfo.success && _phoneInfo.type == "3")
                        {
                            servicePwd = true;
                        }
                    }

                    // Back on the UI thread a modal dialog is shown; ShowDialog blocks until it
                    // closes, so the handler stays subscribed only while the dialog is open and a
                    // repeated confirm does not stack handlers.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (servicePwd)
                        {
                            ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent += VerifyPwdVM_PasswordEvent;
                            VerifyPasswordControl win = new VerifyPasswordControl();
                            win.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                            win.ShowDialog();
                            ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent -= VerifyPwdVM_PasswordEvent;

                        }
                        else
                        {
                            ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent += VerifyPhoneVM_PhoneEvent;
                            ViewModelLocator.Instance.VerifyPhoneVM.sendType = "7";
                            VerifyPhoneControl win = new VerifyPhoneControl();
                            win.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                            win.ShowDialog();
                            ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent -= VerifyPhoneVM_PhoneEvent;
                       
                        }
                    });
                });
                // Returning here means a cancel reaches CreatFrame only through Pwd or AuthCode.
                return;
            }
            CreatFrame(preParam);
        }

        /// <summary>
        /// Raised by the phone dialog; the work is queued onto the UI thread before the code is
        /// checked.
        /// </summary>
        private void VerifyPhoneVM_PhoneEvent(PhoneMsgNotify verifyData)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                AuthCode(verifyData);
            });
        }

        /// <summary>
        /// Proceeds only when a result arrives and reports success; a null or failed result leaves
        /// the page as it is.
        /// </summary>
        private void VerifyPwdVM_PasswordEvent(MsgNotify verifyData)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {

                if (verifyData != null && verifyData.IsOk)
                {
                    Pwd();
                }

            });
        }



        /// <summary>
        /// Tests the text as it would read with the typed characters added at the end, for example
        /// "12." plus "5" checks "12.5"; marking the event handled drops the keystroke when that
        /// text fails ValidateDecimal.
        /// </summary>
        private void MoneyInputMethod(TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.ValidateDecimal(TotalMoney + e.Text);
        }
        #region 验证方式
        /// <summary>
        /// Returns without a message when the phone query failed or listed no phones.
        /// </summary>
        private void AuthCode(PhoneMsgNotify result)
        {
            if (!_phoneInfo.success)
            {
                return;
            }
            if (_phoneInfo.phonelist == null || _phoneInfo.phonelist.Count == 0)
            {
                return;
            }

            // Finds the listed entry whose refund_phone equals the number entered in the dialog;
            // its phoneid goes into the request as auth_id and the dialog's code as auth_code.
            PhoneInfo phoneInfo = _phoneInfo.phonelist.Find(item => result.PhoneNum.Equals(item.refund_phone));
            if (phoneInfo == null)
            {
                MessageControlManager.Show("手机号不匹配", GlobalData.MinorToken);
                return;
            }

            PreQequestParam preParam = new PreQequestParam();
            preParam.preauth = PreauthStatus.Cancel;
            preParam.model = RefundModel.VerCode;
            preParam.out_trade_no = _preCompleteOrderId;
            // Same cents conversion as the completion request.
            preParam.money = (Convert.ToDouble(TotalMoney) * 100).ToString();
            preParam.auth_code = result.VerifyCode;
            preParam.auth_id = phoneInfo.phoneid;
            CreatFrame(preParam);
        }
        /// <summary>
        /// Builds the cancel request for the password route; unlike AuthCode it sends no auth code
        /// or id.
        /// </summary>
        private void Pwd()
        {

            PreQequestParam preParam = new PreQequestParam();
            preParam.preauth = PreauthStatus.Cancel;
            preParam.model = RefundModel.ServicePwd;
            preParam.out_trade_no = _preCompleteOrderId;
            preParam.money = (Convert.ToDouble(TotalMoney) * 100).ToString();
            CreatFrame(preParam);
        }
        #endregion
        /// <summary>
        /// The flag is cleared in finally, so an exception from the factory or from Pay still lets
        /// the next call through.
        /// </summary>
        private void CreatFrame(PreQequestParam preParam)
        {
            //等待上次界面关闭
            if (isCreatFrameing)
                return;
            try
            {
                isCreatFrameing = true;
                //释放上一次的主动轮训委托
                if (payProcess != null)
                {
                    // Detaching first stops the previous process from calling into this page
                    // alongside the new one.
                    payProcess.TimeOutEvent -= PayProcess_TimeOutEvent;
                    payProcess.UnAnsweredEvent -= PayProcess_UnAnsweredEvent;
                    payProcess.InPaymentEvent -= PayProcess_InPaymentEvent;
                    payProcess.SuccessEvent -= PayProcess_SuccessEvent;
                    payProcess.PayFailEvent -= PayProcess_PayFailEvent;
                }
                payProcess = PayProcessFactory.Create(PayStyle.Prelicensing, preParam);
                //设置主动轮训委托
                payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
                payProcess.SuccessEvent += PayProcess_SuccessEvent;
                payProcess.PayFailEvent += PayProcess_PayFailEvent;
                // Starting comes last, so every handler is attached before the process can raise
                // an event.
                payProcess.Pay(null, "", null, null);
            }
            finally
            {
                isCreatFrameing = false;
            }
        }

        /// <summary>
        /// 支付超时事件
        /// </summary>
        private void PayProcess_TimeOutEvent()
        {
            // These handlers may be raised off the UI thread, so page changes are queued through
            // the dispatcher.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.PreTimeOutPage.Init(_preStatus);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreTimeOut");
            });
        }

        /// <summary>
        /// 支付未主动回调
        /// </summary>
        private void PayProcess_UnAnsweredEvent()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.PrePollingPage.SetTip("接收支付返回通知,请稍候...");
            });
        }

        /// <summary>
        /// 主动查询时
        /// </summary>
        private void PayProcess_InPaymentEvent()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // The polling page receives the preauthorized amount in Money, not the typed
                // amount.
                ViewModelLocator.Instance.PrePollingPage.Init(Money, _preStatus);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PrePolling");

            });
        }


        /// <summary>
        /// 支付失败处理
        /// </summary>
        private void PayProcess_PayFailEvent(string msg)
        {

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.PreFailPage.Init(_preStatus, msg);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreFail");
            });
            // The sound plays on the calling thread right after the navigation is queued, so it
            // may start before the failure page appears.
            if (_preStatus == PreauthStatus.Complete)
            {
                SoundPlay.Play("预授权完成失败");
            }
            else if (_preStatus == PreauthStatus.Cancel)
            {
                SoundPlay.Play("预授权完成撤销失败");
            }
        }

        /// <summary>
        /// 支付完毕
        /// </summary>
        private void PayProcess_SuccessEvent(object sender)
        {

            // The success sender is read as a PreQuery, and its fields fill both the local order
            // record and its detail record.
            PreQuery resultMsg = sender as PreQuery;
            // The local record is stored with order_type 3, marked as not printed, and tagged with
            // the current preauthorization status; its total is the finished amount.
            OrderModel orderModel = new OrderModel()
            {
                out_trade_no = resultMsg.out_trade_no,
                terminal_time = resultMsg.terminal_time,
                terminal_trace = resultMsg.terminal_trace,
                total_fee = resultMsg.finish_amt,
                is_print = false,
                order_type = 3,
                PreauthStatus = _preStatus

            };
            PayQueryModel orderDetailModel = new PayQueryModel()
            {
                merchant_name = resultMsg.merchant_name,
                merchant_no = resultMsg.merchant_no,
                terminal_id = resultMsg.terminal_id,
                pay_status_code = resultMsg.pay_status_code,
                out_trade_no = resultMsg.out_trade_no,
                order_amount = resultMsg.order_amt,
                final_amount = resultMsg.finish_amt,
                total_fee = resultMsg.total_fee,
                refund_fee = resultMsg.refund_fee,
                pay_type = resultMsg.pay_type,
                pay_status_msg = resultMsg.return_msg,
                attach = resultMsg.attach,
                terminal_trace = resultMsg.terminal_trace,
                terminal_time = resultMsg.terminal_time,
                end_time = resultMsg.end_time,
                receipt_fee = resultMsg.receipt_fee,
                out_refund_no = resultMsg.out_refund_no,

            };
            // The order is saved on the calling thread before the success page is shown.
            new OrderOperation().OrderWarehousing(orderModel, orderDetailModel);

            PreSuccessParam param = new PreSuccessParam();
            param.Out_trade_no = resultMsg.out_trade_no;
            param.Pay_type = resultMsg.pay_type;
            param.Terminal_no = resultMsg.terminal_id;
            param.terminal_time = resultMsg.terminal_time;
            param.channel_trade_no = resultMsg.channel_trade_no;
            param.tatal_fee = resultMsg.finish_amt;
            param.terminal_trace = resultMsg.terminal_trace;


            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.PreSuccessPage.Init(_preStatus, param);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreSuccess");

                // The last amount is updated only when pay_status_code is "1" and order_type is
                // "03"; pay_type "1" maps to "010", "2" maps to "020" and anything else maps to
                // "000".
                if (resultMsg.pay_status_code == "1" && resultMsg.order_type == "03")
                {
                    string type = "000";
                    if (resultMsg.pay_type == "1")
                    {
                        type = "010";
                    }
                    else if (resultMsg.pay_type == "2")
                    {
                        type = "020";
                    }
                    ViewModelLocator.Instance.SuspensionVM.SetLastMoney(type, resultMsg.finish_amt);
                }
            });
        }
        /// <summary>
        /// Call before showing the page: it clears the typed amount, stores the status and order
        /// detail used by later steps, and toggles the two panels; a status other than Complete or
        /// Cancel leaves visibility unchanged.
        /// </summary>
        public void Init(PreauthStatus status, Singel_detail singel_detail)
        {
            TotalMoney = null;
            _preStatus = status;
            _singel_detail = singel_detail;
            if (status == PreauthStatus.Complete)
            {

                PreCompleteVisual = Visibility.Visible;
                PreCompleteCancelVisual = Visibility.Collapsed;
            }
            else if (status == PreauthStatus.Cancel)
            {
                PreCompleteVisual = Visibility.Collapsed;
                PreCompleteCancelVisual = Visibility.Visible;
            }
        }




    }
}
