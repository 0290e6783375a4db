/*
 * Drives the revoke step for a pre-authorization or a completed pre-authorization. It checks the
 * entered amount, then picks an authorization path: a staff password, or an SMS code sent to a
 * registered phone. It then starts a pre-authorization pay process and routes the outcome to the
 * success, fail, polling or timeout page. Init must set preStatus and the order detail first.
 * ConfirmCmdMethod queries the server on a worker thread and opens a modal verification dialog on
 * the UI thread; that dialog's event calls Pwd or AuthCode, and both hand a PreQequestParam to
 * CreatFrame.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Pay;
using Cash.Core.Sound;
using Cash.CashControls;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.OrderManager;
using Cash.Service;
using Cash.Views.Main;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Cash.ViewModel.Pre
{
    public class PreRevealOrderPageVM: ViewModelBase
    {
        #region 变量
        /// <summary>
        /// Loading dialog opened by CreatFrame. Each pay-process handler and the catch close it,
        /// and the null-conditional calls cope with it never having been opened.
        /// </summary>
        private DialogEx dialog;
        /// <summary>
        /// The current pay process, kept so that CreatFrame can detach this VM's handlers from it
        /// before replacing it.
        /// </summary>
        private PayProcessBassClass payProcess;

        /// <summary>
        /// 预授权状态
        /// </summary>
        private PreauthStatus preStatus;   

        /// <summary>
        /// 大屏的预授订单详情
        /// </summary>
        private Singel_detail _singel_detail;
        /// <summary>
        /// 授权码校验手机信息
        /// </summary>
        private QueryPhoneInfoModel _phoneInfo;

        /// <summary>
        /// 撤消金额
        /// </summary>
        private string _money;

        /// <summary>
        /// 预授权订单号
        /// </summary>
        private string _orderId;

        /// <summary>
        /// 预授权完成撤销显示
        /// </summary>
        private Visibility _preCompleteCancelVisual;

        /// <summary>
        /// 预授权撤销显示
        /// </summary>
        private Visibility _preCancelVisual;
        #endregion

        #region 属性
        /// <summary>
        /// 撤消金额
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
        /// <summary>
        /// 预授权订单号
        /// </summary>
        public string OrderId
        {
            get { return _orderId; }
            set
            {
                _orderId = value;
                RaisePropertyChanged("OrderId");
            }
        }

        /// <summary>
        /// 预授权完成撤销显示
        /// </summary>
        public Visibility PreCompleteCancelVisual
        {
            get { return _preCompleteCancelVisual; }
            set
            {
                _preCompleteCancelVisual = value;
                RaisePropertyChanged("PreCompleteCancelVisual");
            }
        }

        /// <summary>
        /// 预授权撤销显示
        /// </summary>
        public Visibility PreCancelVisual
        {
            get { return _preCancelVisual; }
            set
            {
                _preCancelVisual = value;
                RaisePropertyChanged("PreCancelVisual");
            }
        }
        #endregion

        #region 按钮操作
        private RelayCommand _confirmCmd;
        public RelayCommand ConfirmCmd
        {
            get
            {
                // Created lazily on first read and reused afterwards, so every read returns the
                // same command instance.
                _confirmCmd = _confirmCmd ?? new RelayCommand(() =>
                {
                    ConfirmCmdMethod();
                });

                return _confirmCmd;
            }
            set
            {
                _confirmCmd = value;
            }
        }
        private RelayCommand _cancelCmd;
        public RelayCommand CancelCmd
        {
            get
            {
                _cancelCmd = _cancelCmd ?? new RelayCommand(() =>
                {
                    CancelCmdMethod();
                });

                return _cancelCmd;
            }
            set
            {
                _cancelCmd = value;
            }
        }
        #endregion


        #region 按钮操作命令
        /// <summary>
        /// Returns to the entry page that matches preStatus; any status other than Cancel or
        /// CompleteCancel does nothing.
        /// </summary>
        private void CancelCmdMethod()
        {
            if (preStatus == PreauthStatus.Cancel)
            {
                //预授权-撤销
                ViewModelLocator.Instance.PreMainWindow.OpenPreCancelPageMethod();
            }
            else if (preStatus == PreauthStatus.CompleteCancel)
            {
                //预授权完成-撤销
                ViewModelLocator.Instance.PreMainWindow.OpenPreCompleteCancelPageMethod();
            }
        }
        /// <summary>
        /// Must run before ConfirmCmdMethod, which reads both the stored status and the order
        /// detail's terminal number. Cancel shows the revoke panel, and every other status shows
        /// the completion-revoke panel.
        /// </summary>
        public void Init(PreauthStatus status, Singel_detail singel_Detail)
        {
            preStatus = status;
            _singel_detail = singel_Detail;

            if (status == PreauthStatus.Cancel)
            {
                PreCancelVisual = Visibility.Visible;
                PreCompleteCancelVisual= Visibility.Collapsed;
            }
            else
            {
                PreCancelVisual = Visibility.Collapsed;
                PreCompleteCancelVisual = Visibility.Visible;
            }
        }
        #endregion

        private void ConfirmCmdMethod()
        {

            double moneyValue;
            if (string.IsNullOrEmpty(Money) || !double.TryParse(Money, out moneyValue) || moneyValue <= 0)
            {
                MessageControlManager.Show("撤销金额错误，请重试", GlobalData.MinorToken);
                return;
            }

            #region 退款授权流程
            ServerManager serverManager = ViewModelLocator.Instance.Login.ServerInterface;

            bool servicePwd = false;
            MerchantInfoBLL merchant = new MerchantInfoBLL();
            // An order taken on this same terminal needs only the staff password, and the server
            // phone query is skipped. merchant.Query() runs on the calling thread before the task
            // starts.
            if (_singel_detail.terminal_no == merchant.Query().terminal_no)
            {
                servicePwd = true;
            }
            // The phone query is a server call, so it runs off the UI thread. Its result is kept
            // in _phoneInfo because AuthCode reads it later.
            TaskExHelper.Run(() =>
            {

                if (!servicePwd)
                {
                    string queryPhoneInfoResult = serverManager.PC_RefundAuthPhone();

                    _phoneInfo = RequestHelper.ResponseCheck<QueryPhoneInfoModel>(queryPhoneInfoResult);
                    // A successful reply with type "3" also selects the staff password. Any other
                    // reply, including a failed one, leads to the phone-code dialog.
                    if (_phoneInfo.success && _phoneInfo.type == "3")
                    {
                        servicePwd = true;
                    }
                }

                // The dialogs are windows, so the chosen path is marshalled back to the UI thread
                // before either is created.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {

                    if (servicePwd)
                    {
                        // ShowDialog blocks until the dialog closes, so the handler is attached
                        // only for that window's life and detached right after. Without the
                        // removal, each later confirm would add another handler and send the
                        // request more than once.
                        ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent += VerifyPwdVM_PasswordEvent;

                        //服务员密码
                        VerifyPasswordControl verifyPasswordControl = new VerifyPasswordControl();
                        verifyPasswordControl.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                        verifyPasswordControl.ShowDialog();

                        ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent -= VerifyPwdVM_PasswordEvent;
                    }
                    else
                    {
                        //绑定授权事件
                        ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent += VerifyPhoneVM_PhoneEvent;
                        // The shared VerifyPhoneVM is set up before its dialog opens. Its handler
                        // is removed after ShowDialog returns, for the same reason as on the
                        // password path.
                        ViewModelLocator.Instance.VerifyPhoneVM.sendType = "7";

                        VerifyPhoneControl verifyPhoneControl = new VerifyPhoneControl();
                        verifyPhoneControl.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                        verifyPhoneControl.ShowDialog();

                        ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent -= VerifyPhoneVM_PhoneEvent;
                    }
                });
            });
            #endregion
        }

        #region 服务器授权码授权逻辑

        private void VerifyPhoneVM_PhoneEvent(PhoneMsgNotify verifyData)
        {
            // AuthCode is run on the UI thread because CreatFrame, which it calls, opens the
            // loading dialog.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                AuthCode(verifyData);
            });
        }

        #endregion

        #region 服务员密码授权逻辑

        private void VerifyPwdVM_PasswordEvent(MsgNotify verifyData)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Only a non-null result with IsOk set starts the request; any other result does
                // nothing here.
                if (verifyData != null && verifyData.IsOk)
                {
                    Pwd();
                }
            });
        }
        #endregion

        #region 支付流程

        /// <summary>
        /// Password-authorised request, sent with RefundModel.ServicePwd and no auth code.
        /// </summary>
        private void Pwd()
        {
           
            // out_trade_no comes from _orderId, which is set through the OrderId property.
            PreQequestParam preParam = new PreQequestParam();
            preParam.preauth = preStatus;   
            preParam.model = RefundModel.ServicePwd;
            preParam.out_trade_no = _orderId;
            // The amount is sent in the smallest unit, e.g. "12.5" becomes "1250". The double's
            // string form keeps 15 significant digits, so the product prints as a whole number.
            preParam.money = (Convert.ToDouble(Money) * 100).ToString();

            CreatFrame(preParam);
        }
        private void AuthCode(PhoneMsgNotify result)
        {
            // Returns without any message when the phone query failed or returned no phones.
            if (!_phoneInfo.success)
            {
                return;
            }

            if (_phoneInfo.phonelist == null || (_phoneInfo.phonelist != null && _phoneInfo.phonelist.Count == 0))
            {
                return;
            }

            // Compares the number entered in the dialog with each refund_phone; Find returns the
            // first match or null. For example, a number that is not in the list shows the
            // mismatch message and sends nothing.
            PhoneInfo phoneInfo = _phoneInfo.phonelist.Find(item =>
            {
                return result.PhoneNum.Equals(item.refund_phone);
            });

            if (phoneInfo == null)
            {
                MessageControlManager.Show("手机号不匹配", GlobalData.MinorToken);
                return;
            }

         
            PreQequestParam preParam = new PreQequestParam();
            preParam.preauth = preStatus;               
            preParam.model = RefundModel.VerCode;
            preParam.out_trade_no = _orderId  ;
            preParam.money = (Convert.ToDouble(Money) * 100).ToString();

            preParam.auth_code = result.VerifyCode;
            // Sends both the verification code and the id of the matched phone, using
            // RefundModel.VerCode.
            preParam.auth_id = phoneInfo.phoneid;

            CreatFrame(preParam);
        }

        /// <summary>
        /// Runs one payment. Any exception is logged, the loading dialog is closed and a message is
        /// shown.
        /// </summary>
        private void CreatFrame(PreQequestParam preParam)
        {
            try
            {
                // Detaches this VM from the previous process before replacing it, so a late event
                // from an earlier attempt can no longer reach these handlers or close the new
                // dialog.
                if (payProcess != null)
                {
                    payProcess.TimeOutEvent -= PayProcess_TimeOutEvent;
                    payProcess.UnAnsweredEvent -= PayProcess_UnAnsweredEvent;
                    payProcess.InPaymentEvent -= PayProcess_InPaymentEvent;
                    payProcess.SuccessEvent -= PayProcess_SuccessEvent;
                    payProcess.PayFailEvent -= PayProcess_PayFailEvent;
                }

                // The dialog opens before the process is created, so if creation or Pay throws,
                // the catch still finds the dialog and closes it.
                dialog = LoadingControlManager.Show(GlobalData.MinorToken);

                //0微信，1支付宝，2代金券，3预授权;
                payProcess = PayProcessFactory.Create(PayStyle.Prelicensing, preParam);
                payProcess.TimeOutEvent += PayProcess_TimeOutEvent;
                payProcess.UnAnsweredEvent += PayProcess_UnAnsweredEvent;
                payProcess.InPaymentEvent += PayProcess_InPaymentEvent;
                payProcess.SuccessEvent += PayProcess_SuccessEvent;
                payProcess.PayFailEvent += PayProcess_PayFailEvent;
                // Handlers are attached before Pay, so no outcome raised during the call is
                // missed.
                payProcess.Pay();
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("预授权流程异常", ex);
                dialog?.Close();
                MessageControlManager.Show("预授权流程异常，请稍后再试", GlobalData.MinorToken);
            }
        }
        
        /// <summary>
        /// Outcome unknown: the dialog closes and a message is shown, but the current page stays as
        /// it is.
        /// </summary>
        private void PayProcess_UnAnsweredEvent()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                dialog?.Close();

                MessageControlManager.Show("结果未知，请稍后再试", GlobalData.MinorToken);
            });
        }

        /// <summary>
        /// Init runs before NavigateTo, so the timeout page already holds the status when it is
        /// shown.
        /// </summary>
        private void PayProcess_TimeOutEvent()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                dialog?.Close();

                ViewModelLocator.Instance.PreTimeOutPage.Init(preStatus);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreTimeOut");
            });
        }

        /// <summary>
        /// sender is cast with as, which gives null for any type other than PreQuery. The order is
        /// stored on whichever thread raised the event; only closing the dialog and the navigation
        /// are marshalled to the UI.
        /// </summary>
        private void PayProcess_SuccessEvent(object sender)
        {
            //预授权支付查询接口
            PreQuery model = sender as PreQuery;

            #region 预授权数据入库

            OrderModel preModel = new OrderModel()
            {
                out_trade_no = model.out_trade_no,
                terminal_time = model.terminal_time,
                terminal_trace = model.terminal_trace
            };

            // Cancel stores the order's total (order_amt) and CompleteCancel the refunded amount
            // (refund_fee). For any other status, total_fee is not set here.
            if (preStatus == PreauthStatus.Cancel)
            {
                //预授权订单的总金额
                preModel.total_fee = model.order_amt;
            }
            else if (preStatus == PreauthStatus.CompleteCancel)
            {
                preModel.total_fee = model.refund_fee;
            }

            // Stored as not yet printed, with order type 3 and the status that was revoked.
            preModel.is_print = false;
            //预授权
            preModel.order_type = 3;
            preModel.PreauthStatus = preStatus;


            PayQueryModel payModel = new PayQueryModel()
            {
                merchant_name = model.merchant_name,
                merchant_no = model.merchant_no,
                terminal_id = model.terminal_id,
                pay_status_code = model.pay_status_code,
                out_trade_no = model.out_trade_no,
                pay_type = model.pay_type,
                pay_status_msg = model.return_msg,
                attach = model.attach,
                terminal_trace = model.terminal_trace,
                terminal_time = model.terminal_time,
                end_time = model.end_time,
                //杉德支付参数
                receipt_fee = model.receipt_fee,
                out_refund_no = model.out_refund_no,
            };
            if (preStatus == PreauthStatus.Cancel)
            {
                //预授权订单的总金额
                payModel.total_fee = model.order_amt;
            }
            else if (preStatus == PreauthStatus.CompleteCancel)
            {
                payModel.total_fee = model.refund_fee;
            }

            // Writes the local order record together with its payment-query details.
            new OrderOperation().OrderWarehousing(preModel, payModel);
            #endregion


            #region 通知预授权支付成功界面
            // The success page gets the same amount rule, except that every status other than
            // Cancel takes refund_fee.
            PreSuccessParam param = new PreSuccessParam()
            {
                Out_trade_no = model.out_trade_no,
                Pay_type = model.pay_type,
                Terminal_no = model.terminal_id,
                terminal_time = model.terminal_time,
                channel_trade_no = model.channel_trade_no,
                tatal_fee = preStatus == PreauthStatus.Cancel ? model.order_amt : model.refund_fee
            };

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                dialog?.Close();

                ViewModelLocator.Instance.PreSuccessPage.Init(preStatus, param);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreSuccess");
            });
            #endregion
        }

        /// <summary>
        /// The UI work is queued first. The sound then plays on the event's own thread, and only
        /// for the two revoke statuses.
        /// </summary>
        private void PayProcess_PayFailEvent(string msg)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                dialog?.Close();

          

                ViewModelLocator.Instance.PreFailPage.Init(preStatus, msg);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreFail");
            });
            if (preStatus == PreauthStatus.Cancel)
            {
                //预授权撤销-失败
                SoundPlay.Play("预授权撤销失败");
            }
            else if (preStatus == PreauthStatus.CompleteCancel)
            {
                //预授权完成撤销-失败
                SoundPlay.Play("预授权完成撤销失败");
            }
        }

        /// <summary>
        /// Still processing: the polling page gets the entered Money rather than an amount from the
        /// server, plus the status for its title.
        /// </summary>
        private void PayProcess_InPaymentEvent()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                dialog?.Close();

                ViewModelLocator.Instance.PrePollingPage.Init(Money, preStatus);
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PrePolling");
            });
        }
        #endregion
    }
}
