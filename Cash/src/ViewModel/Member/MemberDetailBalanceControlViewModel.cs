/*
 * Backs the detail view of one member balance trade. Bindable string and visibility properties
 * hold what the view shows, and lazily built commands route the view's load, unload, copy, refund
 * and print actions to private methods. A refund runs in stages. RefundMethod picks
 * service-password or phone-code verification, partly off the UI thread, and opens a modal dialog.
 * That dialog's event handler calls StartRefundMethod, which posts the refund for the Balance
 * amount and sends the parsed reply to a success, failure or unknown-result page in the minor
 * window. Printing uses the trade model stored by GetDetail, not the bound properties, so
 * GetDetail has to run first.
 */
using Cash.Common.Global;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using Cash.Model.PCModel;
using Newtonsoft.Json;
using System.Windows.Media;
using System.Windows.Controls;
using Cash.Helper;
using Cash.LogManager;
using System.Windows;
using Cash.Model.Member;
using Cash.Model.Enum;
using Cash.ViewModel.Setting.Print;
using Cash.Core.Database.BLL;

namespace Cash.ViewModel.Member
{
    /// <summary>
    ///     会员订单明细
    /// </summary>
    public class MemberDetailBalanceControlViewModel : ViewModelBase
    {

        #region Fields

        /// <summary>
        /// Trade model handed in by GetDetail and read only by PrintMethod; it stays null until
        /// GetDetail runs.
        /// </summary>
        private MemberTradeDetailModel singel_detail;

        private string _member_trade_no;
        private string _pay_status_code;
        private string _pay_status_msg;
        /// <summary>
        /// Compared against the locally stored merchant terminal number to decide whether a refund
        /// goes straight to service-password verification.
        /// </summary>
        private string _terminal_id;
        private string _nick_name;
        private string _member_card_no;
        private string _phone;
        /// <summary>
        /// Backs Balance, which StartRefundMethod sends as the refund amount and copies into the
        /// reply's refund_fee.
        /// </summary>
        private string _balance;
        private string _deduct_amt;
        private string _out_trade_no;
        private string _settle_time;
        private string _createtime;
        private string _update_time;
        private string _order_body;
        private Visibility _order_bodyVis;
        private string _operator_name;
        private string _storename;
        private string _pay_type;
        private string _pay_type_msg;
        private string _current_balance;
        private string _total_fee;
        private string _discount_fee;
        private string _change_score;
        /// <summary>
        /// Initial status text brush; it is replaced every time RefundStatusVis is set.
        /// </summary>
        private Brush _payStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
        private Visibility _btnRefundVis;
        private Visibility _btnPrintVis;
        private Visibility _refundStatusVis;

        #endregion

        #region Ctor

        public MemberDetailBalanceControlViewModel()
        {
        }

        #endregion
        #region Methods

        #endregion

        #region Properties


        /// <summary>
        /// Trade number that CopyMethod puts on the clipboard and that StartRefundMethod sends as
        /// the trade to refund.
        /// </summary>
        public string Member_trade_no
        {
            get { return _member_trade_no; }
            set
            {
                _member_trade_no = value;
                RaisePropertyChanged(() => Member_trade_no);
            }
        }

        public string Pay_status_code
        {
            get { return _pay_status_code; }
            set
            {
                _pay_status_code = value;
                RaisePropertyChanged(() => Pay_status_code);
            }
        }

        public string Pay_status_msg
        {
            get { return _pay_status_msg; }
            set
            {
                _pay_status_msg = value;
                RaisePropertyChanged(() => Pay_status_msg);
            }
        }

        /// <summary>
        /// When this equals terminal_no from the MerchantInfoBLL query, RefundMethod skips the
        /// phone lookup and uses service-password verification.
        /// </summary>
        public string Terminal_id
        {
            get { return _terminal_id; }
            set
            {
                _terminal_id = value;
                RaisePropertyChanged(() => Terminal_id);
            }
        }

        public string Nick_name
        {
            get { return _nick_name; }
            set
            {
                _nick_name = value;
                RaisePropertyChanged(() => Nick_name);
            }
        }

        public string Member_card_no
        {
            get { return _member_card_no; }
            set
            {
                _member_card_no = value;
                RaisePropertyChanged(() => Member_card_no);
            }
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged(() => Phone);
            }
        }

        /// <summary>
        /// Besides being displayed, this is the amount StartRefundMethod asks the server to refund,
        /// passed as the raw string without parsing.
        /// </summary>
        public string Balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                RaisePropertyChanged(() => Balance);
            }
        }

        public string Deduct_amt
        {
            get { return _deduct_amt; }
            set
            {
                _deduct_amt = value;
                RaisePropertyChanged(() => Deduct_amt);
            }
        }

        public string Out_trade_no
        {
            get { return _out_trade_no; }
            set
            {
                _out_trade_no = value;
                RaisePropertyChanged(() => Out_trade_no);
            }
        }

        public string Settle_time
        {
            get { return _settle_time; }
            set
            {
                _settle_time = value;
                RaisePropertyChanged(() => Settle_time);
            }
        }

        public string Createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged(() => Createtime);
            }
        }

        public string Update_time
        {
            get { return _update_time; }
            set
            {
                _update_time = value;
                RaisePropertyChanged(() => Update_time);
            }
        }

        public string Order_body
        {
            get { return _order_body; }
            set
            {
                _order_body = value;
                RaisePropertyChanged(() => Order_body);
            }
        }

        public Visibility Order_bodyVis
        {
            get { return _order_bodyVis; }
            set
            {
                _order_bodyVis = value;
                RaisePropertyChanged(() => Order_bodyVis);
            }
        }

        public string Operator_name
        {
            get { return _operator_name; }
            set
            {
                _operator_name = value;
                RaisePropertyChanged(() => Operator_name);
            }
        }

        public string Storename
        {
            get { return _storename; }
            set
            {
                _storename = value;
                RaisePropertyChanged(() => Storename);
            }
        }

        public string Pay_type
        {
            get { return _pay_type; }
            set
            {
                _pay_type = value;
                RaisePropertyChanged(() => Pay_type);
            }
        }

        public string Pay_type_msg
        {
            get { return _pay_type_msg; }
            set
            {
                _pay_type_msg = value;
                RaisePropertyChanged(() => Pay_type_msg);
            }
        }

        public string Current_balance
        {
            get { return _current_balance; }
            set
            {
                _current_balance = value;
                RaisePropertyChanged(() => Current_balance);
            }
        }

        public string Total_fee
        {
            get { return _total_fee; }
            set
            {
                _total_fee = value;
                RaisePropertyChanged(() => Total_fee);
            }
        }

        public string Discount_fee
        {
            get { return _discount_fee; }
            set
            {
                _discount_fee = value;
                RaisePropertyChanged(() => Discount_fee);
            }
        }

        public string Change_score
        {
            get { return _change_score; }
            set
            {
                _change_score = value;
                RaisePropertyChanged(() => Change_score);
            }
        }

        /// <summary>
        /// In this class it is changed only by the RefundStatusVis setter; its own setter stores
        /// the brush without raising a change notification.
        /// </summary>
        public Brush PayStatusForeground
        {
            get { return _payStatusForeground; }
            set { _payStatusForeground = value; }
        }

        public Visibility BtnRefundVis
        {
            get { return _btnRefundVis; }
            set
            {
                _btnRefundVis = value;
                RaisePropertyChanged(() => BtnRefundVis);
            }
        }

        public Visibility BtnPrintVis
        {
            get { return _btnPrintVis; }
            set
            {
                _btnPrintVis = value;
                RaisePropertyChanged(() => BtnPrintVis);
            }
        }
        /// <summary>
        /// Besides raising its own notification, it picks the status text brush: #FF7D00 while
        /// Visible, and #333333 for both Hidden and Collapsed.
        /// </summary>
        public Visibility RefundStatusVis
        {
            get { return _refundStatusVis; }
            set
            {
                _refundStatusVis = value;
                RaisePropertyChanged(() => RefundStatusVis);
                if (_refundStatusVis == Visibility.Visible)
                {
                    PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));
                }
                else
                {
                    PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                }
            }
        }
        #endregion

        #region Cmd

        /// <summary>
        /// Each command is created on first get and then reused; the setter lets a caller swap in a
        /// different command.
        /// </summary>
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                {
                    LoadedMethod();
                }));
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                {
                    UnloadedMethod();
                }));
            }
            set { _unloadedCmd = value; }
        }


        private RelayCommand _copyCmd;
        public RelayCommand CopyCmd
        {
            get
            {
                return _copyCmd ?? (_copyCmd = new RelayCommand(() =>
                {
                    CopyMethod();
                }));
            }
            set { _copyCmd = value; }
        }


        private RelayCommand _refundCmd;
        public RelayCommand RefundCmd
        {
            get
            {
                return _refundCmd ?? (_refundCmd = new RelayCommand(() =>
                {
                    RefundMethod();
                }));
            }
            set { _refundCmd = value; }
        }

        private RelayCommand _printCmd;
        public RelayCommand PrintCmd
        {
            get
            {
                return _printCmd ?? (_printCmd = new RelayCommand(() =>
                {
                    PrintMethod();
                }));
            }
            set { _printCmd = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Shows the minor window's back button while this view is loaded; UnloadedMethod hides it
        /// again, so the pair relies on both commands being bound to the view's Loaded and Unloaded
        /// events.
        /// </summary>
        private void LoadedMethod()
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Visible;
            
        }

        private void UnloadedMethod()
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Collapsed;
        }

        private void CopyMethod()
        {  
            // The WinForms Clipboard.SetText throws on a null or empty string, so Member_trade_no
            // must be set before the copy command runs.
            System.Windows.Forms.Clipboard.SetText(Member_trade_no);
            MessageControlManager.Show("复制成功", GlobalData.MinorToken);
        }

        /// <summary>
        /// Only decides how the operator must confirm the refund and shows the matching modal
        /// dialog; the refund request itself starts from that dialog's event handler.
        /// </summary>
        private void RefundMethod()
        {
            var serverInterface = ViewModelLocator.Instance.Login.ServerInterface;
            // Becomes true either when the trade's terminal matches this merchant's terminal or
            // when the server reports authorisation type 3.
            bool servicePwd = false;
            //是否服务密码退款
            if (Terminal_id == new MerchantInfoBLL().Query().terminal_no)
            {
                servicePwd = true;
            }
            // The phone lookup is a server call, so it runs on a background task, and the dialog
            // is marshalled back to the UI thread once the choice is made.
            TaskExHelper.Run(() =>
            {
                if (!servicePwd)
                {
                    // Asks the server for the phones allowed to authorise refunds; a failed reply
                    // or an empty or null list ends the refund without any dialog or message.
                    string phone = serverInterface.PC_RefundAuthPhone();
                    var queryPhoneModel = RequestHelper.ResponseCheck<QueryPhoneInfoModel>(phone);
                    if (!queryPhoneModel.success)
                    {
                        return;
                    }
                    if (queryPhoneModel.phonelist == null || queryPhoneModel.phonelist.Count == 0)
                    {
                        return;
                    }
                    // A type of 3 switches to service-password verification even though the
                    // terminals differed.
                    if (queryPhoneModel.success && queryPhoneModel.type == "3")
                    {
                        //服务密码退款
                        servicePwd = true;
                    }
                }
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Restores the minor window before the modal dialog is opened over it.
                    ViewModelLocator.Instance.MainVM.MinorShowNormal();
                    if (servicePwd)
                    {
                        // The handler is attached only for the duration of the blocking ShowDialog
                        // call and detached when it returns, so password events raised later on
                        // the VerifyPwdVM do not start a refund from this view model.
                        ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent += VerifyPwdVM_PasswordEvent;
                        var passwordWin = new Views.Main.VerifyPasswordControl();
                        passwordWin.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                        passwordWin.ShowDialog();
                        ViewModelLocator.Instance.VerifyPwdVM.PasswordEvent -= VerifyPwdVM_PasswordEvent;
                    }
                    else
                    {
                        ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent += VerifyPhoneVM_PhoneEvent;
                        ViewModelLocator.Instance.VerifyPhoneVM.sendType = "12";
                        var passwordWin = new Views.Main.VerifyPhoneControl();
                        passwordWin.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                        passwordWin.ShowDialog();
                        ViewModelLocator.Instance.VerifyPhoneVM.PhoneEvent -= VerifyPhoneVM_PhoneEvent;
                    }

                });
            }, null);
        }

        /// <summary>
        /// Refunds only when the notification carries both a non-blank verification code and a
        /// non-blank phone id; any other result is ignored.
        /// </summary>
        private void VerifyPhoneVM_PhoneEvent(PhoneMsgNotify verifyData)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (verifyData != null && !string.IsNullOrWhiteSpace(verifyData.VerifyCode) && !string.IsNullOrWhiteSpace(verifyData.PhoneID))
                {
                    StartRefundMethod(verifyData.VerifyCode, verifyData.PhoneID);
                }
            });
        }

        /// <summary>
        /// A null notification or one with IsOk false is ignored, so closing the password dialog
        /// without confirming refunds nothing.
        /// </summary>
        private void VerifyPwdVM_PasswordEvent(MsgNotify verifyData)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (verifyData != null && verifyData.IsOk)
                {
                    StartRefundMethod();
                }
            });
        }

        /// <summary>
        /// Sends the refund and picks the page from the reply. An empty reply goes to the unknown
        /// page, and a null or unparseable reply to a network error. A return_code of 02 goes to
        /// failure, and 01 goes to success or failure by result_code. Any other code shows no page.
        /// For example, return_code 01 with result_code 02 and an empty return_msg shows the
        /// failure page with the default 退款失败 text.
        /// </summary>
        private void StartRefundMethod(string verifyCode = null, string phoneID = null)
        {
            var text = default(string);
            // This runs on the UI thread and waits for the returned string; on the password path
            // verifyCode and phoneID are passed as null.
            text = ViewModelLocator.Instance.Login.ServerInterface.MemberTradeRefund(Balance, Member_trade_no, verifyCode, phoneID);
            if (!string.IsNullOrEmpty(text))
            {
                MemberRefundResultModel result = null;
                // A parse exception is logged and leaves result null, which falls into the
                // network-error branch below.
                try
                {
                    result = JsonConvert.DeserializeObject<MemberRefundResultModel>(text);
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("退款数据解析失败", ex);
                }
                if (result == null)
                {
                    RefundErrorMethod("网络异常,请检查网络是否正常");
                    return;
                }
                //请求成功
                if (result.return_code == "01")
                {
                    // The reply's refund_fee is overwritten with the requested Balance before the
                    // success page receives the model.
                    result.refund_fee = Balance;
                    //业务成功
                    if (result.result_code == "01")
                    {
                        RefundOKMethod(result);
                    }
                    else if (result.result_code == "02")
                    {
                        RefundErrorMethod(string.IsNullOrEmpty(result.return_msg) ? "退款失败" : result.return_msg);
                    }
                }
                //请求失败
                else if (result.return_code == "02")
                {
                    if (!string.IsNullOrEmpty(result.return_msg))
                    {
                        RefundErrorMethod(result.return_msg);
                    }
                    else
                    {
                        RefundErrorMethod("退款失败");
                    }
                }
            }
            else
            {
                // An empty reply is not treated as a failure: the unknown-result page sends the
                // operator to check the order status in the details.
                RefundUnKnowMethod("交易超时,请前往明细中查看订单状态");
            }
        }

        /// <summary>
        /// Hands the reply to the success page's view model before navigating, so the page has its
        /// data when shown. The max and normal buttons are collapsed both before and after the
        /// restore and navigation, so they end up hidden even if either step shows them.
        /// </summary>
        private void RefundOKMethod(MemberRefundResultModel obj)
        {
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
            
            var vm = ViewModelLocator.Instance.MemberBalanceRefundSuccessPageControlVM;
            vm.InitData(obj);
            
            ViewModelLocator.Instance.MainVM.MinorShowNormal();
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalanceRefundSuccessPageControl");
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
        }

        /// <summary>
        /// Follows the same sequence as RefundOKMethod, but the failure page receives only the
        /// message text.
        /// </summary>
        private void RefundErrorMethod(string errorMsg)
        {
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
            var vm = ViewModelLocator.Instance.MemberBalanceRefundFailPageControlVM;
            vm.PayErrorStr = errorMsg;
            
            ViewModelLocator.Instance.MainVM.MinorShowNormal();
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalanceRefundFailPageControl");
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
        }

        /// <summary>
        /// Navigates to the unknown-result page with the same button collapsing and window restore
        /// as the other result pages.
        /// </summary>
        private void RefundUnKnowMethod(string errorMsg)
        {
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MainVM.MinorShowNormal();
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalanceRefundUnKnowPageControl");
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
        }

        #endregion
        /// <summary>
        /// Only stores the model for PrintMethod; it does not fill any of the bindable properties.
        /// </summary>
        public void GetDetail(MemberTradeDetailModel orderInfo)
        {
            singel_detail = orderInfo;
        }
        /// <summary>
        /// Stops with a prompt when the stored printer type is Default. A missing config row makes
        /// the null-conditional comparison false, so printing goes ahead. Otherwise it prints the
        /// stored model with the MemberBalance layout.
        /// </summary>
        private void PrintMethod()
        {
            var printer = new Core.Database.BLL.PrinterConfigBLL().Query();
            if (printer?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }
            PrintProvider pp = new PrintProvider();
            pp.MemberStartPrint(singel_detail, Model.Enum.PreStyle.MemberBalance);
        }
    }
}
