/*
 * Holds the fields of one member balance trade for a detail view, each as a string property that
 * raises a change notification so bindings refresh. The loaded and unloaded commands toggle the
 * back button on the shared MinorVM and hide this view's print button. The copy command puts
 * Member_trade_no on the clipboard, and the print command sends the record given earlier to
 * GetDetail to the print provider. GetDetail must be called before printing, since PrintMethod
 * reads only that stored record and not the bound properties.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Interfaces;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.ViewModel.Setting.Print;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Drawing;
using System.Windows;
using Clipboard = System.Windows.Forms.Clipboard;
using Image = System.Drawing.Image;

namespace Cash.ViewModel.Member
{
    /// <summary>
    /// Derives from MvvmLight's ViewModelBase, which supplies the expression form of
    /// RaisePropertyChanged that every setter below uses to name its property without a string.
    /// </summary>
    public class MemberDetailBalanceRefundControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Empty constructor: every property starts at its field default, null for the strings and
        /// Visible for the two Visibility fields, until a caller fills it.
        /// </summary>
        public MemberDetailBalanceRefundControlViewModel() { }


        /// <summary>
        /// Trade number shown in the view; it is also the text CopyMethod places on the clipboard.
        /// </summary>
        public string Member_trade_no
        {
            get => _member_trade_no;
            set
            {
                _member_trade_no = value;
                RaisePropertyChanged(() => Member_trade_no);
            }
        }

        public string Pay_status_code
        {
            get => _pay_status_code;
            set
            {
                _pay_status_code = value;
                RaisePropertyChanged(() => Pay_status_code);
            }
        }

        public string Pay_status_msg
        {
            get => _pay_status_msg;
            set
            {
                _pay_status_msg = value;
                RaisePropertyChanged(() => Pay_status_msg);
            }
        }

        public string Terminal_id
        {
            get => _terminal_id;
            set
            {
                _terminal_id = value;
                RaisePropertyChanged(() => Terminal_id);
            }
        }

        public string Nick_name
        {
            get => _nick_name;
            set
            {
                _nick_name = value;
                RaisePropertyChanged(() => Nick_name);
            }
        }

        public string Member_card_no
        {
            get => _member_card_no;
            set
            {
                _member_card_no = value;
                RaisePropertyChanged(() => Member_card_no);
            }
        }

        public string Phone
        {
            get => _phone;
            set
            {
                _phone = value;
                RaisePropertyChanged(() => Phone);
            }
        }

        public string Balance
        {
            get => _balance;
            set
            {
                _balance = value;
                RaisePropertyChanged(() => Balance);
            }
        }

        public string Out_trade_no
        {
            get => _out_trade_no;
            set
            {
                _out_trade_no = value;
                RaisePropertyChanged(() => Out_trade_no);
            }
        }

        public string Settle_time
        {
            get => _settle_time;
            set
            {
                _settle_time = value;
                RaisePropertyChanged(() => Settle_time);
            }
        }

        public string Createtime
        {
            get => _createtime;
            set
            {
                _createtime = value;
                RaisePropertyChanged(() => Createtime);
            }
        }

        public string Update_time
        {
            get => _update_time;
            set
            {
                _update_time = value;
                RaisePropertyChanged(() => Update_time);
            }
        }

        public string Order_body
        {
            get => _order_body;
            set
            {
                _order_body = value;
                RaisePropertyChanged(() => Order_body);
            }
        }

        /// <summary>
        /// Nothing in this class changes this value, so it stays Visible unless a caller sets it.
        /// </summary>
        public Visibility Order_bodyVis
        {
            get => _order_bodyVis;
            set
            {
                _order_bodyVis = value;
                RaisePropertyChanged(() => Order_bodyVis);
            }
        }

        public string Operator_name
        {
            get => _operator_name;
            set
            {
                _operator_name = value;
                RaisePropertyChanged(() => Operator_name);
            }
        }

        public string Storename
        {
            get => _storename;
            set
            {
                _storename = value;
                RaisePropertyChanged(() => Storename);
            }
        }

        public string Pay_type
        {
            get => _pay_type;
            set
            {
                _pay_type = value;
                RaisePropertyChanged(() => Pay_type);
            }
        }

        public string Pay_type_msg
        {
            get => _pay_type_msg;
            set
            {
                _pay_type_msg = value;
                RaisePropertyChanged(() => Pay_type_msg);
            }
        }

        public string Current_balance
        {
            get => _current_balance;
            set
            {
                _current_balance = value;
                RaisePropertyChanged(() => Current_balance);
            }
        }

        public string Total_fee
        {
            get => _total_fee;
            set
            {
                _total_fee = value;
                RaisePropertyChanged(() => Total_fee);
            }
        }

        public string Discount_fee
        {
            get => _discount_fee;
            set
            {
                _discount_fee = value;
                RaisePropertyChanged(() => Discount_fee);
            }
        }

        public string Change_score
        {
            get => _change_score;
            set
            {
                _change_score = value;
                RaisePropertyChanged(() => Change_score);
            }
        }

        public string Out_refund_no
        {
            get => _out_refund_no;
            set
            {
                _out_refund_no = value;
                RaisePropertyChanged(() => Out_refund_no);
            }
        }

        /// <summary>
        /// Starts as a solid brush parsed from a hex colour string by the WPF ColorConverter.
        /// </summary>
        System.Windows.Media.Brush _payStatusForeground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#333333"));
        public System.Windows.Media.Brush PayStatusForeground
        {
            get => _payStatusForeground;
            set
            {
                _payStatusForeground = value;
            }
        }


        /// <summary>
        /// Starts Visible by field default, and LoadedMethod collapses it each time LoadedCmd runs,
        /// so the print button is hidden after load unless a caller sets it back.
        /// </summary>
        public Visibility BtnPrintVis
        {
            get => _btnPrintVis;
            set
            {
                _btnPrintVis = value;
                RaisePropertyChanged(() => BtnPrintVis);
            }
        }


        /// <summary>
        /// Each command is built lazily on the first read of its property and cached in its field.
        /// The false argument is MvvmLight's keepTargetAlive flag, so the command holds its
        /// delegate through a weak reference. Assigning through the setter replaces the cached
        /// command.
        /// </summary>
        RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                {
                    LoadedMethod();
                }, false));
            }
            set
            {
                _loadedCmd = value;
            }
        }

        RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                {
                    UnloadedMethod();
                }, false));
            }
            set
            {
                _unloadedCmd = value;
            }
        }

        RelayCommand _copyCmd;
        public RelayCommand CopyCmd
        {
            get
            {
                return _copyCmd ?? (_copyCmd = new RelayCommand(() =>
                {
                    CopyMethod();
                }, false));
            }
            set
            {
                _copyCmd = value;
            }
        }


        RelayCommand _printCmd;
        public RelayCommand PrintCmd
        {
            get
            {
                return _printCmd ?? (_printCmd = new RelayCommand(() =>
                {
                    PrintMethod();
                }, false));
            }
            set
            {
                _printCmd = value;
            }
        }
        #region 方法

        /// <summary>
        /// Shows the back button on the shared MinorVM, reached through the ViewModelLocator
        /// singleton, while this view is on screen, and collapses this view's print button.
        /// </summary>
        private void LoadedMethod()
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Visible;
            BtnPrintVis = Visibility.Collapsed;
        }

        private void UnloadedMethod()
        {
            // Undoes the back-button change from LoadedMethod so the shared MinorVM does not keep
            // the button visible after this view is gone.
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Collapsed;
        }

        private void CopyMethod()
        {
            // Windows Forms Clipboard.SetText throws on null or empty text, so Member_trade_no has
            // to be filled before this command runs.
            Clipboard.SetText(Member_trade_no);
            // The confirmation goes through MessageControlManager under GlobalData.MinorToken, the
            // same channel PrintMethod uses for its printer prompt.
            MessageControlManager.Show("复制成功", GlobalData.MinorToken);
        }

        /// <summary>
        /// Only stores the record for PrintMethod. It copies none of the record's values into the
        /// bound properties, so the displayed fields are filled separately.
        /// </summary>
        public void GetDetail(MemberTradeDetailModel orderInfo)
        {
            singel_detail = orderInfo;
        }

        /// <summary>
        /// The record printed by PrintMethod; it is null until GetDetail is called.
        /// </summary>
        Cash.Model.Member.MemberTradeDetailModel singel_detail;
        private void PrintMethod()
        {
            // Reads the printer configuration anew on every print, so a change made in settings
            // applies without reloading this view.
            Model.PCModel.PrinterConfigModel printerConfig = new PrinterConfigBLL().Query();
            // A configured type equal to PrinterType.Default stops printing with a prompt. When
            // Query returns null, the null-conditional comparison is false and printing goes
            // ahead.
            if (printerConfig?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }
            PrintProvider printHelper = new PrintProvider();
            // Prints the stored record with the MemberBalance pre-style; the bound string
            // properties play no part in the output.
            printHelper.MemberStartPrint(singel_detail, PreStyle.MemberBalance);


        }

        #endregion

        #region 字段
        /// <summary>
        /// Backing fields for the string properties above; all of them start null.
        /// </summary>
        string _member_trade_no, _pay_status_code, _pay_status_msg, _terminal_id, _nick_name, _member_card_no,
               _phone, _balance, _out_trade_no, _settle_time, _createtime, _update_time, _order_body,
               _operator_name, _storename, _pay_type, _pay_type_msg, _current_balance, _total_fee,
               _discount_fee, _change_score, _out_refund_no;

        /// <summary>
        /// Both start as Visibility.Visible, the enum's zero value.
        /// </summary>
        Visibility _order_bodyVis, _btnPrintVis;
        #endregion

    }
}
