/*
 * Backs the settings main window with eight bool flags that mark the selected section, and eight
 * section commands. Each section command sets its own flag and navigates "MinorWindow" to that
 * section's page. Loaded and Unloaded commands let the view report its lifetime; loading runs the
 * print handler, so the print page is the first one shown. Each command is built on the first read
 * of its property and then cached, and a public setter can replace it. Every flag setter raises
 * PropertyChanged so that bound controls refresh.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.Setting
{
    public class SettingMainWindowVM : ViewModelBase
    {
        /// <summary>
        /// Selection flag for the print section. The lambda overload of RaisePropertyChanged lets
        /// MVVM Light read the property name from the expression, so a rename keeps the
        /// notification in step.
        /// </summary>
        bool _printCheck;
        public bool PrintCheck
        {
            get { return _printCheck; }
            set { _printCheck = value; RaisePropertyChanged(() => PrintCheck); }
        }

        /// <summary>
        /// Flag for the cash speed section; PropertyChanged is raised on every set, even when the
        /// value does not change.
        /// </summary>
        bool _cashSpeedCheck;
        public bool CashSpeedCheck
        {
            get { return _cashSpeedCheck; }
            set { _cashSpeedCheck = value; RaisePropertyChanged(() => CashSpeedCheck); }
        }

        /// <summary>
        /// Flag for the clear-platform section, set only by ClearPlatMethod within this class.
        /// </summary>
        bool _clearPlatCheck;
        public bool ClearPlatCheck
        {
            get { return _clearPlatCheck; }
            set { _clearPlatCheck = value; RaisePropertyChanged(() => ClearPlatCheck); }
        }

        bool _payConfigCheck;
        public bool PayConfigCheck
        {
            get { return _payConfigCheck; }
            set { _payConfigCheck = value; RaisePropertyChanged(() => PayConfigCheck); }
        }

        bool _hotKeyCheck;
        public bool HotKeyCheck
        {
            get { return _hotKeyCheck; }
            set { _hotKeyCheck = value; RaisePropertyChanged(() => HotKeyCheck); }
        }

        bool _ticketCheck;
        public bool TicketCheck
        {
            get { return _ticketCheck; }
            set { _ticketCheck = value; RaisePropertyChanged(() => TicketCheck); }
        }

        bool _accountCheck;
        public bool AccountCheck
        {
            get { return _accountCheck; }
            set { _accountCheck = value; RaisePropertyChanged(() => AccountCheck); }
        }

        bool _otherCheck;
        public bool OtherCheck
        {
            get { return _otherCheck; }
            set { _otherCheck = value; RaisePropertyChanged(() => OtherCheck); }
        }

        /// <summary>
        /// Built on first read and kept in this field; later reads return that same instance unless
        /// the public setter has replaced it.
        /// </summary>
        RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ??
                    (_loadedCmd = new RelayCommand(
                                        () => { LoadedMethod(); }));
            }
            set { _loadedCmd = value; }
        }

        /// <summary>
        /// Bound to the view's unload; its handler is empty, so running it changes no state.
        /// </summary>
        RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd ??
                    (_unloadedCmd = new RelayCommand(
                                        () => { UnloadedMethod(); }));
            }
            set { _unloadedCmd = value; }
        }

        /// <summary>
        /// Print section command; LoadedMethod also calls the same handler directly rather than
        /// executing this command.
        /// </summary>
        RelayCommand _printCmd;
        public RelayCommand PrintCmd
        {
            get
            {
                return _printCmd ??
                    (_printCmd = new RelayCommand(
                                        () => { PrintMethod(); }));
            }
            set { _printCmd = value; }
        }

        RelayCommand _cashSpeedCmd;
        public RelayCommand CashSpeedCmd
        {
            get
            {
                return _cashSpeedCmd ??
                    (_cashSpeedCmd = new RelayCommand(
                                        () => { CashSpeedMethod(); }));
            }
            set { _cashSpeedCmd = value; }
        }

        RelayCommand _clearPlatCmd;
        public RelayCommand ClearPlatCmd
        {
            get
            {
                return _clearPlatCmd ??
                    (_clearPlatCmd = new RelayCommand(
                                        () => { ClearPlatMethod(); }));
            }
            set { _clearPlatCmd = value; }
        }

        RelayCommand _payConfigCmd;
        public RelayCommand PayConfigCmd
        {
            get
            {
                return _payConfigCmd ??
                    (_payConfigCmd = new RelayCommand(
                                        () => { PayConfigMethod(); }));
            }
            set { _payConfigCmd = value; }
        }

        RelayCommand _hotKeyCmd;
        public RelayCommand HotKeyCmd
        {
            get
            {
                return _hotKeyCmd ??
                    (_hotKeyCmd = new RelayCommand(
                                        () => { HotKeyMethod(); }));
            }
            set { _hotKeyCmd = value; }
        }

        RelayCommand _ticketCmd;
        public RelayCommand TicketCmd
        {
            get
            {
                return _ticketCmd ??
                    (_ticketCmd = new RelayCommand(
                                        () => { TicketMethod(); }));
            }
            set { _ticketCmd = value; }
        }

        RelayCommand _accountCmd;
        public RelayCommand AccountCmd
        {
            get
            {
                return _accountCmd ??
                    (_accountCmd = new RelayCommand(
                                        () => { AccountMethod(); }));
            }
            set { _accountCmd = value; }
        }

        RelayCommand _otherCmd;
        public RelayCommand OtherCmd
        {
            get
            {
                return _otherCmd ??
                    (_otherCmd = new RelayCommand(
                                        () => { OtherMethod(); }));
            }
            set { _otherCmd = value; }
        }

        /// <summary>
        /// Selecting the print section on load means the window opens on SettingPrintPage with
        /// PrintCheck set to true.
        /// </summary>
        void LoadedMethod()
        {
            PrintMethod();
        }
        void UnloadedMethod()
        {
        }
        /// <summary>
        /// Each section handler sets its flag first and then navigates. This class never sets any
        /// flag to false, so the earlier flags keep whatever value the view last gave them.
        /// </summary>
        void PrintMethod()
        {
            PrintCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingPrintPage");
        }

        /// <summary>
        /// Cash speed section; the page key is SettingPaySpeedPage, which differs from the flag and
        /// command names.
        /// </summary>
        void CashSpeedMethod()
        {
            CashSpeedCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingPaySpeedPage");
        }

        /// <summary>
        /// Clear-platform section: sets ClearPlatCheck, then shows SettingClearPlatPage in the same
        /// window as the other sections.
        /// </summary>
        void ClearPlatMethod()
        {
            ClearPlatCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingClearPlatPage");
        }

        /// <summary>
        /// Pay configuration section; its page key is SettingPayPage.
        /// </summary>
        void PayConfigMethod()
        {
            PayConfigCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingPayPage");
        }

        /// <summary>
        /// Hot key section: sets HotKeyCheck, then shows SettingHotKeyPage.
        /// </summary>
        void HotKeyMethod()
        {
            HotKeyCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingHotKeyPage");
        }

        /// <summary>
        /// Ticket section: sets TicketCheck, then shows SettingTicketPage.
        /// </summary>
        void TicketMethod()
        {
            TicketCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingTicketPage");
        }

        /// <summary>
        /// Account section: sets AccountCheck, then shows SettingAccountPage.
        /// </summary>
        void AccountMethod()
        {
            AccountCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingAccountPage");
        }

        /// <summary>
        /// Catch-all section: sets OtherCheck, then shows SettingOtherPage, following the same
        /// flag-then-navigate order as the rest.
        /// </summary>
        void OtherMethod()
        {
            OtherCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SettingOtherPage");
        }
    }
}
