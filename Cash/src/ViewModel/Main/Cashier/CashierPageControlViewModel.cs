/*
 * Backs the cashier page by holding the amount, note and customer barcode the user enters, and by
 * turning the page's load, unload, typing and button events into commands. Loading focuses the
 * amount box, clears the inputs and reads the installment switch, and the amount setter mirrors
 * each value to the suspension view model. Collection checks the amount, the note, the limit and
 * the shared isPay flag in that order. It then either hands the barcode and amount to the scan-in
 * pay view model and sends the request, or moves to the scan page with the amount and note. The
 * installment command needs at least 100 and opens a modal selection window that it fills through
 * the locator.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.ViewModel.Main.Cashier
{
    public class CashierPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Set back to null on each page load, and read and written without any change
        /// notification.
        /// </summary>
        private string _oldNumber;
        //记录之前的数据

        #region 字段
        private string _userBarcode;
        private Visibility _barcodeVis = Visibility.Collapsed;
        private string _noteInfo;
        private string _totalMoney;
        private string _huaBeiResult;
        private bool _isInstallment;

        /// <summary>
        /// Bound caret position for the amount box. It starts at zero and LoadedMethod does not
        /// reset it.
        /// </summary>
        private int _inputStartIndex = 0;
        //输入的索引

        private PayCodeModel _payCodeInfo;
        //反馈的二维码数据
        #endregion

        #region 属性
        public string OldNumber
        {
            get { return _oldNumber; }
            set { _oldNumber = value; }
        }

        /// <summary>
        /// 付款码
        /// </summary>
        public string UserBarcode
        {
            get { return _userBarcode; }
            set
            {
                _userBarcode = value;
                RaisePropertyChanged(() => UserBarcode);
                // A non-blank barcode shows the barcode display, and a null, empty or whitespace
                // value hides it, so clearing the barcode also hides the control.
                if (!string.IsNullOrWhiteSpace(_userBarcode))
                {
                    BarcodeVis = Visibility.Visible;
                }
                else
                {
                    BarcodeVis = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 二维码展示控件是否显示
        /// </summary>
        public Visibility BarcodeVis
        {
            get { return _barcodeVis; }
            set { _barcodeVis = value; RaisePropertyChanged(() => BarcodeVis); }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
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
        /// 支付总金额
        /// </summary>
        public string TotalMoney
        {
            get
            {
                return _totalMoney;
            }
            set
            {
                _totalMoney = value;
                // Blank or unparseable text shows as 0.00 on the suspension view model, and other
                // text passes through unchanged: null gives 0.00, "abc" gives 0.00, "12.5" gives
                // 12.5. The field here keeps the raw text.
                if (string.IsNullOrWhiteSpace(_totalMoney) || (!string.IsNullOrEmpty(_totalMoney) && !double.TryParse(_totalMoney, out _)))
                {
                    ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";
                }
                else
                {
                    ViewModelLocator.Instance.SuspensionVM.TotalMoney = _totalMoney;
                }
                RaisePropertyChanged(() => TotalMoney);

            }
        }

        /// <summary>
        /// 花呗分期结果
        /// </summary>
        public string HuaBeiResult
        {
            get { return _huaBeiResult; }
            set { _huaBeiResult = value; RaisePropertyChanged(() => HuaBeiResult); }
        }

        /// <summary>
        /// 是否开通分期
        /// </summary>
        public bool IsInstallment
        {
            get { return _isInstallment; }
            set { _isInstallment = value; RaisePropertyChanged(() => IsInstallment); }
        }

        /// <summary>
        /// 输入光标的索引
        /// </summary>
        public int InputStartIndex
        {
            get { return _inputStartIndex; }
            set { _inputStartIndex = value; RaisePropertyChanged(() => InputStartIndex); }
        }

        /// <summary>
        /// 反馈的二维码数据
        /// </summary>
        public PayCodeModel PayCodeInfo
        {
            get { return _payCodeInfo; }
            // Copies the model's code into UserBarcode, which also updates BarcodeVis, and a null
            // model clears the barcode. PayCodeInfo itself raises no change notification.
            set { _payCodeInfo = value; UserBarcode = _payCodeInfo?.code; }
        }
        #endregion

        #region 命令
        /// <summary>
        /// Page初始化
        /// </summary>
        private RelayCommand<TextBox> _loadedCmd;
        /// <summary>
        /// Page初始化
        /// </summary>
        public RelayCommand<TextBox> LoadedCmd
        {
            // Created on first read and reused after that. The setter can replace it.
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<TextBox>((p) =>
                    {
                        LoadedMethod(p);
                    });
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        /// <summary>
        /// Page释放
        /// </summary>
        private RelayCommand _unloadedCmd;
        /// <summary>
        /// Page释放
        /// </summary>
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
            set { _unloadedCmd = value; }
        }

        /// <summary>
        /// 金额输入限制
        /// </summary>
        private RelayCommand<TextCompositionEventArgs> _moneyInputCmd;
        /// <summary>
        /// 金额输入限制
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
            set { _moneyInputCmd = value; }
        }


        /// <summary>
        /// 花呗分期
        /// </summary>
        private RelayCommand _huabeiInstallmentCmd;
        /// <summary>
        /// 花呗分期
        /// </summary>
        public RelayCommand HuabeiInstallmentCmd
        {
            get
            {
                if (_huabeiInstallmentCmd == null)
                {
                    _huabeiInstallmentCmd = new RelayCommand(() =>
                    {
                        HuabeiInstallmentMethod();
                    });
                }
                return _huabeiInstallmentCmd;
            }
            set { _huabeiInstallmentCmd = value; }
        }

        /// <summary>
        /// 收款
        /// </summary>
        private RelayCommand _paymentCmd;
        public RelayCommand PaymentCmd
        {
            get
            {
                if (_paymentCmd == null)
                {
                    _paymentCmd = new RelayCommand(() =>
                    {
                        PaymentMethod();
                    });
                }
                return _paymentCmd;
            }
            set { _paymentCmd = value; }
        }
        #endregion

        #region 无参构造
        public CashierPageControlViewModel() { }
        #endregion

        #region 命令方法入口
        /// <summary>
        /// Page初始化方法入口
        /// </summary>
        private void LoadedMethod(TextBox textBox)
        {
            // Sets both logical and keyboard focus so typing goes straight into the amount box.
            textBox.Focus();
            Keyboard.Focus(textBox);
            OldNumber= null;
            UserBarcode = null;
            NoteInfo = null;
            // Goes through the setter, so the suspension view model shows 0.00 after load.
            TotalMoney = null;
            HuaBeiResult = null;
            // Read from the stored control record each time the page loads.
            IsInstallment = new ControlBLL().Query().is_huabei;
            PayCodeInfo = new PayCodeModel();
            // Marks the cashier page as the current target for scanner input.
            GlobalData.ScanerStyle = ScanerStyle.Cashier;
        }

        /// <summary>
        /// Page释放方法入口
        /// </summary>
        private void UnloadedMethod()
        {
            // Writes the field and not the property, so the suspension view model keeps its last
            // amount and no change is raised. The barcode goes through its setter, which hides the
            // barcode display.
            _totalMoney = string.Empty;
            UserBarcode = string.Empty;
        }

        /// <summary>
        /// 金额输入限制方法入口
        /// </summary>
        private void MoneyInputMethod(TextCompositionEventArgs e)
        {
            // Setting Handled to true rejects the keystroke. The candidate is the current text
            // with the new characters added at the end, so "12." plus "5" is checked as "12.5".
            e.Handled = !ValidatorHelper.ValidateDecimal(TotalMoney + e.Text);
        }

        /// <summary>
        /// 花呗分期方法入口
        /// </summary>
        private void HuabeiInstallmentMethod()
        {
            //验证输入合法性
            if (NoteInfo?.Length > 0 && string.IsNullOrWhiteSpace(NoteInfo))
            {
                // Reached only for a non-empty note made only of whitespace. A null or empty note
                // passes this check.
                MessageControlManager.Show("备注不能为空格", GlobalData.MainToken);
                return;
            }
            if (Command.IsEmjoi(NoteInfo))
            {
                MessageControlManager.Show("备注不能包含特殊符号", GlobalData.MinorToken);
                return;
            }

            // The amount must parse and be at least 100: 99.99 gets the message below, and 100
            // goes on to the limit check.
            if (!string.IsNullOrWhiteSpace(TotalMoney) && double.TryParse(TotalMoney, out double installmentMoney) && installmentMoney >= 100)
            {
                // The main view model's limit check decides, and on false this command stops here.
                if (!ViewModelLocator.Instance.MainVM.BitMoneyRestrict(TotalMoney, ViewModelLocator.Instance.MainVM.CurrentWindow))
                {
                    return;
                }
                // The selection window reads the amount and note from its shared view model, so
                // they are set before it opens.
                ViewModelLocator.Instance.HuabeiSelectVM.TotalMoney = TotalMoney;
                ViewModelLocator.Instance.HuabeiSelectVM.NoteInfo = NoteInfo;
                Views.Main.Cashier.HuabeiSelectControl huabeiSelectControl = new Views.Main.Cashier.HuabeiSelectControl();
                huabeiSelectControl.Owner = (Window)ViewModelLocator.Instance.MainVM.CurrentWindow;
                // Blocks until the selection window closes.
                huabeiSelectControl.ShowDialog();
            }
            else
            {
                MessageControlManager.Show("分期金额必须大于或等于100", GlobalData.MainToken);
                return;
            }
        }

        /// <summary>
        /// 收款方法入口
        /// </summary>
        public void PaymentMethod()
        {
            #region 验证合法性
            //支付金额是否大于0
            if (string.IsNullOrWhiteSpace(TotalMoney) || !double.TryParse(TotalMoney, out double payMoney) || payMoney <= 0)
            {
                // Rejects blank, unparseable, zero or negative amounts: "0" and "-5" stop here,
                // and "0.01" passes.
                MessageControlManager.Show("收款金额不正确", GlobalData.MainToken);
                return;
            }
            //验证备注合法性
            if (NoteInfo?.Length > 0 && string.IsNullOrWhiteSpace(NoteInfo))
            {
                // As in the installment command, only a whitespace-only note fails here.
                MessageControlManager.Show("备注不能为空格", GlobalData.MainToken);
                return;
            }
            if (Command.IsEmjoi(NoteInfo))
            {
                MessageControlManager.Show("备注不能包含特殊符号", GlobalData.MainToken);
                return;
            }
            // Runs after the note checks, so a bad note is reported before the limit check.
            if (!ViewModelLocator.Instance.MainVM.BitMoneyRestrict(TotalMoney, ViewModelLocator.Instance.MainVM.CurrentWindow))
            {
                return;
            }
            // Shared flag. While it is set, a new collection is refused.
            if (GlobalData.isPay)
            {
                MessageControlManager.Show("正在支付中，无法交易", GlobalData.MainToken);
                return;
            }
            #endregion

            //单收款
            if (!string.IsNullOrWhiteSpace(UserBarcode))
            {
                // Navigates first, then fills the scan-in pay view model and calls SendPayRequest.
                // The barcode and amount are trimmed, and the note is passed as is.
                ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "ScanInPay");
                ScanInPaymentControlViewModel VM = ViewModelLocator.Instance.ScanInPayPageVM;
                VM.UserBarcode = UserBarcode.Trim();
                VM.TotalMoney = TotalMoney.Trim();
                VM.NoteInfo = NoteInfo;
                VM.SendPayRequest();
            }
            else//扫码收款
            {
                // Without a barcode, only the amount and note go to the scan page, and no request
                // is sent here.
                ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "Scan");
                ViewModelLocator.Instance.ScanPageVM.TotalMoney = TotalMoney;
                ViewModelLocator.Instance.ScanPageVM.NoteInfo = NoteInfo;
            }
            // Both branches end by closing the cashier page.
            ViewModelLocator.Instance.MainVM.CloseCashierPageMethod();
        }
        #endregion

    }
}
