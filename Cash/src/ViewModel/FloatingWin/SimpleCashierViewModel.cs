/*
 * Backs a floating quick-cashier window that takes an amount from a global keyboard monitor and a
 * pay code, then hands both to the suspension view model to pay. LoadedMethod stores the window,
 * attaches the keyboard handler, suspends recognition and restores the saved position and keyboard
 * state. The keyboard handler turns Enter into payment, Escape into closing, Backspace into
 * deleting, and digit or decimal keys into appended amount text. UnloadedMethod detaches the
 * handler, clears the input and saves the window position and keyboard state. Every change to
 * TotalMoney is mirrored into the suspension view model.
 */
using Cash.CashControls;
using Cash.Common;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Scan;
using Cash.Discern;
using Window = System.Windows.Window;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Cash.ViewModel.FloatingWin
{
    public class SimpleCashierViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by LoadedMethod and read by the keyboard handler, BtnCloseMethod and UnloadedMethod;
        /// it stays null until the window has loaded.
        /// </summary>
        public Window currentWindow;

        #region Properties
        private string _totalMoney;
        /// <summary>
        /// Keeps the text exactly as typed, but the suspension view model only receives a value
        /// that parses as a double. Empty, whitespace or text such as "abc" sends "0.00" instead.
        /// </summary>
        public string TotalMoney
        {
            get => _totalMoney;
            set
            {
                _totalMoney = value;
                if (string.IsNullOrWhiteSpace(_totalMoney) || (!string.IsNullOrWhiteSpace(_totalMoney) && !double.TryParse(_totalMoney, out double money)))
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

        private string _userBarcode;
        public string UserBarcode
        {
            get => _userBarcode;
            set
            {
                _userBarcode = value; RaisePropertyChanged(() => UserBarcode);
            }
        }

        private PayCodeModel _payCodeInfo;
        /// <summary>
        /// Setting the pay code also copies its code into UserBarcode, or null when the model is
        /// null. PaymentMethod refuses to pay while UserBarcode is empty.
        /// </summary>
        public PayCodeModel PayCodeInfo { get => _payCodeInfo; set { _payCodeInfo = value; UserBarcode = _payCodeInfo?.code; RaisePropertyChanged(() => PayCodeInfo); } }

        // 设置 蒙版高度
        private double _borderHeight;
        public double BorderHeight
        {
            get => _borderHeight;
            set
            {
                _borderHeight = value;
                RaisePropertyChanged(() => BorderHeight);
            }
        }

        // 设置 金额 width
        private double _moneyPanelWidth;
        public double MoneyPanelWidth
        {
            get => _moneyPanelWidth;
            set
            {
                _moneyPanelWidth = value;
                RaisePropertyChanged(() => MoneyPanelWidth);
            }
        }

        // 设置 金额 width
        private double _moneyTxtWidth;
        public double MoneyTxtWidth
        {
            get => _moneyTxtWidth;
            set
            {
                _moneyTxtWidth = value;
                RaisePropertyChanged(() => MoneyTxtWidth);
            }
        }

        /// <summary>
        /// 金额错误提示 Visibility
        /// </summary>
        private Visibility _moneyErrorTipVis;
        public Visibility MoneyErrorTipVis
        {
            get => _moneyErrorTipVis;
            set
            {
                _moneyErrorTipVis = value;
                RaisePropertyChanged(() => MoneyErrorTipVis);
            }
        }

        /// <summary>
        /// 键盘开关状态
        /// </summary>
        public bool _toButtonIsChecked = false;
        /// <summary>
        /// Picks the window layout from the keyboard toggle and the error tip visibility. With the
        /// tip shown the height is 410 open or 194 closed; without it, 372 or 148. The widths
        /// depend only on the toggle: 368/320 open and 294/255 closed.
        /// </summary>
        public bool ToButtonIsChecked
        {
            get => _toButtonIsChecked;
            set
            {
                _toButtonIsChecked = value;
                // The tip visibility is read at the moment of setting, so MoneyErrorTipVis must be
                // set before this property for the layout to match. LoadedMethod follows that
                // order.
                var errorTip = MoneyErrorTipVis == Visibility.Visible;
                if (errorTip)
                {
                    if (value)
                    {
                        // 与错误提示 一起显示 时判定窗口的das
                        BorderHeight = 410;
                        MoneyPanelWidth = 368;
                        MoneyTxtWidth = 320;
                    }
                    else
                    {
                        BorderHeight = 194;
                        MoneyPanelWidth = 294;
                        MoneyTxtWidth = 255;
                    }
                }
                else
                {
                    if (value)
                    {
                        BorderHeight = 372;
                        MoneyPanelWidth = 368;
                        MoneyTxtWidth = 320;
                    }
                    else
                    {
                        BorderHeight = 148;
                        MoneyPanelWidth = 294;
                        MoneyTxtWidth = 255;

                    }

                }


                RaisePropertyChanged(() => ToButtonIsChecked);
            }
        }
        #endregion

        #region Commands
        private RelayCommand<Window> _loadedCmd;
        public RelayCommand<Window> LoadedCmd
        {
            // Each command is created on first read and cached; assigning the property replaces
            // the cached instance.
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand<Window>(p => LoadedMethod(p)));
            set => _loadedCmd = value;
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get => _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() => UnloadedMethod()));
            set => _unloadedCmd = value;
        }

        private RelayCommand _paymentCmd;
        public RelayCommand PaymentCmd
        {
            get => _paymentCmd ?? (_paymentCmd = new RelayCommand(() => PaymentMethod()));
            set => _paymentCmd = value;
        }

        private RelayCommand _btnCloseCmd;
        public RelayCommand BtnCloseCmd
        {
            get => _btnCloseCmd ?? (_btnCloseCmd = new RelayCommand(() => BtnCloseMethod()));
            set => _btnCloseCmd = value;
        }
        #endregion

        #region Constructors
        public SimpleCashierViewModel()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Must run before any keyboard data or close request, because it stores the window those
        /// paths use and attaches the handler.
        /// </summary>
        public void LoadedMethod(Window win)
        {


            Cash.Common.Global.GlobalData.IsSimpleWindowVisual = true;
            currentWindow = win;
            // Registers the window under the same token that PaymentMethod passes to
            // MessageControlManager.Show.
            DialogEx.Register(Cash.Common.Global.GlobalData.SimpleToken, currentWindow);
            MoneyErrorTipVis = Visibility.Collapsed;
            // An amount already present shows the error tip only when it is worth at least one
            // cent after truncation. For example, "0.005" becomes (int)0.5 = 0, so the tip stays
            // hidden, while "0.01" gives 1 and shows it.
            if (Cash.Common.Global.GlobalData.OcrStatus != OcrStatus.CameraUnconnected)
            {
                System.Console.WriteLine(TotalMoney);
                if (!string.IsNullOrWhiteSpace(TotalMoney))
                {
                    int money = (int)(double.Parse(TotalMoney) * 100);
                    if (money > 0)
                        MoneyErrorTipVis = Visibility.Visible;
                }
            }
            // Forces a layout recomputation with the tip visibility just set, even when no
            // terminal config is found.
            ToButtonIsChecked = false;

            TerminalConfigInfo terminalConfigInfo = new TerminalConfigBLL().Query();
            if (terminalConfigInfo != null )
            {
                // A saved position is used only when both left and top are positive; null, zero or
                // negative values fall back to centring on the screen.
                if (terminalConfigInfo.simple_left > 0 && terminalConfigInfo.simple_top > 0)
                {
                    currentWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                    currentWindow.Left = terminalConfigInfo.simple_left.Value;
                    currentWindow.Top = terminalConfigInfo.simple_top.Value;

                }
                else
                {
                    currentWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }





                if (terminalConfigInfo.simple_keyboard_state == (int)ExpandedState.Open)
                {
                    ToButtonIsChecked = true;
                }
                else
                {
                    ToButtonIsChecked = false;
                }
            }
            // Attaching the handler and opening the monitor let keys typed anywhere reach the
            // amount. Recognition stays suspended while the window is in use.
            ClearPlatMonitor.Key_BoardData += ClearPlatMonitor_Key_BoardData;
            ClearPlatMonitor.IsOpen = true;
            DiscernManager.Suspend();
        }

        private void ClearPlatMonitor_Key_BoardData(object data)
        {
            // Keyboard data is marshalled onto the UI thread before it touches bound properties.
            // Keys are ignored while the window is not visible.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (currentWindow.Visibility != Visibility.Visible) return;
                var kd = (KeyboardData)data;

                if (kd.VirtualKeyCode == (int)ConsoleKey.Enter)
                {
                    PaymentMethod();
                    return;
                }

                if (kd.VirtualKeyCode == (int)ConsoleKey.Escape)
                {
                    BtnCloseMethod();
                    return;
                }

                if (kd.VirtualKeyCode == (int)ConsoleKey.Backspace)
                {
                    if (!string.IsNullOrWhiteSpace(TotalMoney))
                    {
                        // Removes one character at a time, going through the setter so the
                        // suspension amount follows. An empty or whitespace-only amount is left
                        // unchanged.
                        TotalMoney = TotalMoney.Substring(0, TotalMoney.Length - 1);
                    }
                    return;
                }

                if (CheckInput(kd))
                {
                    // The key's character is appended, not its code, and the whole candidate
                    // string is kept only if ValidateDecimal accepts it. Otherwise the previous
                    // amount stays.
                    var newMoney = TotalMoney + kd.Char;
                    if (ValidatorHelper.ValidateDecimal(newMoney))
                    {
                        TotalMoney = newMoney;
                    }
                }
            });
        }

        /// <summary>
        /// Accepts Windows virtual-key codes for top-row digits (48–57), numpad digits (96–105),
        /// and the numpad decimal (110) and period (190) keys; everything else is dropped.
        /// </summary>
        private bool CheckInput(KeyboardData kb)
        {
            // 0-9
            if (kb.VirtualKeyCode >= 48 && kb.VirtualKeyCode <= 57)
            {
                return true;
            }
            // 小键盘 0-9
            if (kb.VirtualKeyCode >= 96 && kb.VirtualKeyCode <= 105)
            {
                return true;
            }
            // 小键盘 . 
            if (kb.VirtualKeyCode == 110 || kb.VirtualKeyCode == 190)
            {
                return true;
            }

            return false;
        }

        private void UnloadedMethod()
        {
            // Mirrors LoadedMethod in reverse: clears the flag, unregisters the token and detaches
            // the keyboard handler.
            Cash.Common.Global.GlobalData.IsSimpleWindowVisual = false;
            DialogEx.Unregister(Cash.Common.Global.GlobalData.SimpleToken, currentWindow);
            ClearPlatMonitor.Key_BoardData -= ClearPlatMonitor_Key_BoardData;
            ClearPlatMonitor.IsOpen = false;
            UserBarcode = null;
            MoneyErrorTipVis = Visibility.Collapsed;
            // Clears the backing field directly, so the setter does not run and the suspension
            // view model keeps its current amount.
            _totalMoney = "";
            // Assigning a new pay code model also resets UserBarcode through the PayCodeInfo
            // setter.
            PayCodeInfo = new PayCodeModel();
            // 更新 快捷收款关闭时，快捷收款界面的位置信息
            new TerminalConfigBLL().Update(new TerminalConfigInfo
            {
                simple_left = (int)currentWindow.Left,
                simple_top = (int)currentWindow.Top,
                simple_keyboard_state = ToButtonIsChecked ? (int)ExpandedState.Open : (int)ExpandedState.Shrink
            });
        }

        /// <summary>
        /// Checks run in order: empty amount, then an unparseable or non-positive amount, then a
        /// missing pay code. Each failure shows a message under the simple-window token and stops.
        /// </summary>
        private void PaymentMethod()
        {
            if (string.IsNullOrWhiteSpace(TotalMoney))
            {
                MessageControlManager.Show("输入的金额不能为空", Cash.Common.Global.GlobalData.SimpleToken);
                return;
            }

            if (!double.TryParse(TotalMoney, out double simpleMoney) || simpleMoney <= 0)
            {
                MessageControlManager.Show("输入的金额不正确，请重试", Cash.Common.Global.GlobalData.SimpleToken);
                return;
            }

            if (string.IsNullOrEmpty(UserBarcode))
            {
                MessageControlManager.Show("付款码不能为空", Cash.Common.Global.GlobalData.SimpleToken);
                return;
            }

            // The handler is detached before the limit check. If the check fails it is reattached
            // so typing continues. If the check passes it stays detached while payment runs, so
            // further Enter keys cannot reach this method.
            ClearPlatMonitor.Key_BoardData -= ClearPlatMonitor_Key_BoardData;
            if (!ViewModelLocator.Instance.MainVM.BitMoneyRestrict(TotalMoney, null))
            {
                ClearPlatMonitor.Key_BoardData += ClearPlatMonitor_Key_BoardData;
                ClearPlatMonitor.IsOpen = true;
                return;
            }

            DiscernManager.Suspend();

            // The note is cleared, and the pay code and raw amount text are copied before the
            // suspension view model performs the payment.
            var svm = ViewModelLocator.Instance.SuspensionVM;
            svm.NoteInfo = string.Empty;
            svm.PayCodeInfo = PayCodeInfo;
            svm.TotalMoney = TotalMoney;
            svm.PaymentMethod();
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        public  void BtnCloseMethod()
        {
            // Does nothing before the window has loaded or when it is hidden.
            if (currentWindow is null) return;
            if (currentWindow.Visibility == Visibility.Visible)
            {
                // Restarts recognition suspended on load, clears the main view model's reference
                // to this window, then closes it.
                DiscernManager.Start();
                ViewModelLocator.Instance.MainVM.CurrentSimpleWin = null;
                currentWindow?.Close();
                var bll = new DiscernBLL();
                // The amount shown by the suspension view model is reset to "0.00" only when the
                // stored recognition setting is off.
                if (!bll.QueryDiscernInfo().is_discern)
                {
                    ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";
                } 
            }

        }


        #endregion
    }
}
