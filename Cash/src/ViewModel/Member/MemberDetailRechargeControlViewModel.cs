/*
 * Backs the detail view of one member recharge trade. It has the same bindable fields as the
 * balance detail, minus the deduct, discount, score and refund-status fields, plus Give_balance
 * and its visibility. Load and unload toggle the minor window's back button, copy puts the trade
 * number on the clipboard, and print renders the model stored by GetDetail with the MemberRecharge
 * layout. Refunds are not sent from here: RefundMethod hands the trade number to the general
 * refund page, registers a callback that reopens the recharge detail menu, and closes the minor
 * window.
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
    public class MemberDetailRechargeControlViewModel : ViewModelBase
    {

        #region Fields

        /// <summary>
        /// Set by GetDetail and read only by PrintMethod; it is null until GetDetail has run.
        /// </summary>
        private MemberTradeDetailModel singel_detail;

        private string _member_trade_no;
        private string _pay_status_code;
        private string _pay_status_msg;
        private string _terminal_id;
        private string _nick_name;
        private string _member_card_no;
        private string _phone;
        private string _balance;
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
        /// <summary>
        /// Give_balance value and its visibility flag, the two fields this view adds over the
        /// balance detail.
        /// </summary>
        private string _give_balance;
        private Visibility _give_balanceVis;
        private Brush _payStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
        private Visibility _btnPrintVis;

        #endregion

        #region Ctor

        public MemberDetailRechargeControlViewModel()
        {
        }

        #endregion
        #region Methods

        #endregion

        #region Properties


        /// <summary>
        /// Put on the clipboard by CopyMethod and handed to the refund page as OutTradeNumber.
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

        public string Balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                RaisePropertyChanged(() => Balance);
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

        public string Give_balance
        {
            get { return _give_balance; }
            set
            {
                _give_balance = value;
                RaisePropertyChanged(() => Give_balance);
            }
        }

        public Visibility Give_balanceVis
        {
            get { return _give_balanceVis; }
            set
            {
                _give_balanceVis = value;
                RaisePropertyChanged(() => Give_balanceVis);
            }
        }

        /// <summary>
        /// With no RefundStatusVis in this class, it keeps the #333333 brush from the field
        /// initialiser unless set from outside; its setter raises no change notification.
        /// </summary>
        public Brush PayStatusForeground
        {
            get { return _payStatusForeground; }
            set { _payStatusForeground = value; }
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
        /// again, so both commands need to be bound to the view's Loaded and Unloaded events.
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
        /// The order matters. The refund page is opened and given the trade number before its panel
        /// opens. The callback passed to the panel reopens the minor window on the
        /// Vip_RechargeDetail menu, because this method closes the minor window as its last step.
        /// </summary>
        private void RefundMethod()
        {
            ViewModelLocator.Instance.MainVM.OpenRefundPageMethod(true);
            var refundVM = ViewModelLocator.Instance.RefundPageVM;
            refundVM.OutTradeNumber = Member_trade_no;
            refundVM.OpenRefundPaenlMethod(() => {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Vip_RechargeDetail);
            });
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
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
        /// stored model with the MemberRecharge layout.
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
            pp.MemberStartPrint(singel_detail, Model.Enum.PreStyle.MemberRecharge);
        }
    }
}
