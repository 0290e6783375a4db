/*
 * Backs a popup that confirms a phone number with an SMS verification code. Loading resets the
 * inputs and Result, then fetches the selectable phones on a background task and publishes them to
 * PhoneListSource on the UI thread. The user must request a code before confirming; _isSend
 * enforces that order. Confirmation builds Result, raises PhoneEvent synchronously, and then sends
 * the "CloseVerifyPhone" message so the window can close. Because every load resets Result with
 * IsOk false, closing without confirming leaves a not-OK Result.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Member;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Cash.ViewModel.Main.PopupWindow
{
    public class VerifyPhoneViewModel : ViewModelBase
    {
        #region 字段

        /// <summary>
        /// Set when a code request is issued, before the server answers, so a failed send still
        /// allows confirmation. It is reset on every load.
        /// </summary>
        private bool _isSend = false;

        #endregion 字段

        #region 公开构造

        public VerifyPhoneViewModel()
        {
        }

        #endregion 公开构造

        #region 属性

        /// <summary>
        /// 返回结果
        /// </summary>
        public PhoneMsgNotify Result { get; set; }

        private List<PhoneInfo> phoneListSource;

        /// <summary>
        /// 获取或设置phoneListSource的值
        /// </summary>
        public List<PhoneInfo> PhoneListSource
        {
            get { return phoneListSource; }
            set
            {
                phoneListSource = value;
                this.RaisePropertyChanged(() => this.PhoneListSource);
            }
        }

        private string _phoneNum;

        public string PhoneNum
        {
            get { return _phoneNum; }
            set
            {
                _phoneNum = value;
                this.RaisePropertyChanged(() => this.PhoneNum);
            }
        }

        private PhoneInfo _phoneItem;

        public PhoneInfo PhoneItem
        {
            get { return _phoneItem; }
            set
            {
                _phoneItem = value;
                this.RaisePropertyChanged(() => this.PhoneItem);
            }
        }

        private string _verifyCode;

        public string VerifyCode
        {
            get { return _verifyCode; }
            set
            {
                _verifyCode = value;
                this.RaisePropertyChanged(() => this.VerifyCode);
            }
        }

        private bool _isPhoneOK;

        public bool IsPhoneOK
        {
            get { return _isPhoneOK; }
            set
            {
                _isPhoneOK = value;
                this.RaisePropertyChanged(() => this.IsPhoneOK);
            }
        }

        #endregion 属性

        #region 命令

        private RelayCommand _loadedCmd;

        /// <summary>
        /// Loaded
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }));
            }
            set
            {
                _loadedCmd = value;
            }
        }

        private RelayCommand _phoneChangeCmd;

        /// <summary>
        /// PhoneChangeCmd
        /// </summary>
        public RelayCommand PhoneChangeCmd
        {
            get
            {
                return _phoneChangeCmd ?? (_phoneChangeCmd = new RelayCommand(() =>
                    {
                        PhoneChangeMethod();
                    }));
            }
            set
            {
                _phoneChangeCmd = value;
            }
        }

        private RelayCommand _verifyCmd;

        /// <summary>
        /// 确认
        /// </summary>
        public RelayCommand VerifyCmd
        {
            get
            {
                return _verifyCmd ?? (_verifyCmd = new RelayCommand(() =>
                    {
                        VerifyMethod();
                    }));
            }
            set
            {
                _verifyCmd = value;
            }
        }

        private RelayCommand _getVerifyCodeCmd;

        /// <summary>
        /// 获取验证码
        /// </summary>
        public RelayCommand GetVerifyCodeCmd
        {
            get
            {
                return _getVerifyCodeCmd ?? (_getVerifyCodeCmd = new RelayCommand(() =>
                    {
                        GetVerifyCodeMethod();
                    }));
            }
            set
            {
                _getVerifyCodeCmd = value;
            }
        }

        #endregion 命令

        #region 方法

        /// <summary>
        /// Selects the send-code endpoint. Only "12" takes the member-refund path; any other value,
        /// including the default, uses the PC auth-code call.
        /// </summary>
        public string sendType = "7";

        private void LoadedMethod()
        {
            // The loading overlay is closed inside the UI callback on both success and failure,
            // because exceptions are caught and turned into a null response.
            var dialog = LoadingControlManager.Show(GlobalData.MainToken);
            //数据初始化
            PhoneNum = null;
            VerifyCode = null;
            _isSend = false;
            Result = new PhoneMsgNotify()
            {
                PhoneNum = "",
                VerifyCode = "",
                PhoneID = "",
                IsOk = false
            };
            TaskExHelper.Run(() =>
            {
                QueryPhoneInfoModel backData = null;
                try
                {
                    // Any exception from the request or from response checking leaves backData
                    // null, which is treated the same as an unsuccessful reply.
                    var result = ViewModelLocator.Instance.Login.ServerInterface.PC_RefundAuthPhone();
                    backData = RequestHelper.ResponseCheck<QueryPhoneInfoModel>(result);
                }
                catch (System.Exception)
                {
                    backData = null;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (backData?.success == true)
                    {
                        // On failure or an empty list, PhoneListSource is not assigned and keeps
                        // whatever value it already had.
                        if (backData.phonelist?.Count > 0)
                        {
                            List<PhoneInfo> phoneList = new List<PhoneInfo>();
                            backData.phonelist.ForEach(p =>
                            {
                                PhoneInfo phoneObj = new PhoneInfo();
                                phoneObj.nick_name = p.nick_name;
                                phoneObj.phoneid = p.phoneid;
                                phoneObj.refund_phone = p.refund_phone;
                                // Builds the displayed label as the phone, three spaces, then the
                                // nickname in full-width parentheses, e.g. "13800000000   （Front
                                // desk）".
                                phoneObj.displayname = p.refund_phone + "   （" + p.nick_name + "）";
                                phoneList.Add(phoneObj);
                            });
                            PhoneListSource = phoneList;
                        }
                    }
                    dialog.Close();
                });
            });
        }

        private void PhoneChangeMethod()
        {
            // Recomputed on each change notification. The send and confirm commands check only
            // that PhoneNum is non-empty, not this flag.
            IsPhoneOK = ValidatorHelper.HasMobile(PhoneNum);
        }

        private void GetVerifyCodeMethod()
        {
            if (string.IsNullOrEmpty(PhoneNum))
            {
                MessageControlManager.Show("手机号不能为空", GlobalData.VerifyPhoneToken);
                return;
            }

            // Set on the UI thread before the background send starts, so VerifyMethod sees it
            // immediately.
            _isSend = true;

            TaskExHelper.Run(() =>
            {
                // Runs on a background task. An empty server reply shows no message, and a
                // non-empty one shows either the server's error text or a success notice.
                if (sendType == "12")
                {
                    var result = ViewModelLocator.Instance.Login.ServerInterface.MemberTradeRefundSendCode(PhoneNum, "12");
                    if (!string.IsNullOrEmpty(result))
                    {
                        // The member path reads its error text from message, while the PC path
                        // reads return_msg.
                        var backData = RequestHelper.ResponseCheck<MemberRefundSendCodeResultModel>(result);
                        if (!backData.success)
                        {
                            MessageControlManager.Show(backData.message, GlobalData.VerifyPhoneToken);
                            return;
                        }
                        else
                        {
                            MessageControlManager.Show("验证码发送成功", GlobalData.VerifyPhoneToken);
                        }
                    }
                }
                else
                {
                    var result = ViewModelLocator.Instance.Login.ServerInterface.PC_AuthCode("1", PhoneNum, "7");
                    if (!string.IsNullOrEmpty(result))
                    {
                        var backData = RequestHelper.ResponseCheck<BaseModel>(result);
                        if (!backData.success)
                        {
                            MessageControlManager.Show(backData.return_msg, GlobalData.VerifyPhoneToken);
                            return;
                        }
                        else
                        {
                            MessageControlManager.Show("验证码发送成功", GlobalData.VerifyPhoneToken);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Checks, in order, that the phone is non-empty, that a code was requested and that a code
        /// was entered, stopping at the first failure with a message. The code itself is not
        /// checked here; it is handed on in Result.
        /// </summary>
        private void VerifyMethod()
        {
            if (string.IsNullOrEmpty(PhoneNum))
            {
                MessageControlManager.Show("手机号不能为空", GlobalData.VerifyPhoneToken);
                return;
            }

            if (!_isSend)
            {
                MessageControlManager.Show("请先发送验证码", GlobalData.VerifyPhoneToken);
                return;
            }

            if (string.IsNullOrEmpty(VerifyCode))
            {
                MessageControlManager.Show("验证码不能为空", GlobalData.VerifyPhoneToken);
                return;
            }

            // PhoneID comes from the selected list item while PhoneNum comes from the text field,
            // so they can name different phones; PhoneID is empty when no item is selected.
            Result = new PhoneMsgNotify()
            {
                IsOk = true,
                PhoneNum = PhoneNum,
                PhoneID = PhoneItem?.phoneid ?? "",
                VerifyCode = VerifyCode
            };

            // Subscribers run synchronously before the close message is sent, so they see the
            // final Result while the window is still open.
            if (null != PhoneEvent)
                PhoneEvent(Result);

            //关闭窗体
            Messenger.Default.Send<bool>(true, "CloseVerifyPhone");
        }

        /// <summary>
        /// 确认事件
        /// </summary>
        public event PhoneEventHandler PhoneEvent;

        /// <summary>
        /// Signature for PhoneEvent handlers, which receive the same PhoneMsgNotify instance that
        /// is stored in Result.
        /// </summary>
        public delegate void PhoneEventHandler(PhoneMsgNotify verifyData);

        #endregion 方法
    }
}
