/*
 * Backs the shift-handover menu, where two flags mark which menu entry is selected and two
 * commands open either the current-shift handover or the reprint page. Both commands go through
 * the shared ViewModelLocator singleton: they set ChangeShiftsType on the shared ChangeShiftsVM
 * first and then navigate the "MinorWindow" frame, so the page that opens can read the mode
 * already chosen. Each command is built lazily on its first get and cached in its backing field,
 * and assigning the property replaces the cached one. The Loaded and Unloaded handlers have empty
 * bodies.
 */
using Cash.Common.Global;
using Cash.Model.Enum;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.ChangeShifts
{
    public class ChangeShiftsMWViewModel: ViewModelBase
    {

        #region 构造函数
        public ChangeShiftsMWViewModel()
        {

        }
        #endregion

        #region 字段

        /// <summary>
        /// Backs ChangeShiftsCheck; set to true by ChangeShiftsMethod, and nothing in this class
        /// clears it again.
        /// </summary>
        private bool _changeShiftsCheck;
        /// <summary>
        /// Backs PrintAgainCheck; set to true by PrintAgainMethod, and nothing in this class clears
        /// it again.
        /// </summary>
        private bool _printAgainCheck;

        #endregion

        #region 属性

        /// <summary>
        /// 是否选中 交接班 菜单
        /// </summary>
        public bool ChangeShiftsCheck
        {
            get { return _changeShiftsCheck; }
            set { _changeShiftsCheck = value; RaisePropertyChanged(() => ChangeShiftsCheck); }
        }

        /// <summary>
        /// 是否选中 补打 菜单
        /// </summary>
        public bool PrintAgainCheck
        {
            get { return _printAgainCheck; }
            set { _printAgainCheck = value; RaisePropertyChanged(() => PrintAgainCheck); }
        }

        #endregion

        #region 命令
        public RelayCommand LoadedCmd
        {
            get
            {
                if (this._loadedCmd == null)
                {
                    // The second argument is MvvmLight's keepTargetAlive, left false so the
                    // command keeps only a weak reference to the action's target.
                    this._loadedCmd = new RelayCommand(() =>
                    {
                        this.LoadedMethod();
                    }, false);
                }
                return this._loadedCmd;
            }
            set
            {
                this._loadedCmd = value;
            }
        }

        private RelayCommand _loadedCmd;

        public RelayCommand UnloadedCmd
        {
            get
            {
                if (this._unloadedCmd == null)
                {
                    this._unloadedCmd = new RelayCommand(() =>
                    {
                        this.UnloadedMethod();
                    }, false);
                }
                return this._unloadedCmd;
            }
            set
            {
                this._unloadedCmd = value;
            }
        }

        private RelayCommand _unloadedCmd;

        public RelayCommand ChangeShiftsCmd
        {
            get
            {
                if (this._changeShiftsCmd == null)
                {
                    this._changeShiftsCmd = new RelayCommand(() =>
                    {
                        this.ChangeShiftsMethod();
                    }, false);
                }
                return this._changeShiftsCmd;
            }
            set
            {
                this._changeShiftsCmd = value;
            }
        }

        private RelayCommand _changeShiftsCmd;

        public RelayCommand PrintAgainCmd
        {
            get
            {
                if (this._printAgainCmd == null)
                {
                    this._printAgainCmd = new RelayCommand(() =>
                    {
                        this.PrintAgainMethod();
                    }, false);
                }
                return this._printAgainCmd;
            }
            set
            {
                this._printAgainCmd = value;
            }
        }

        private RelayCommand _printAgainCmd;
        #endregion

        #region 命令方法

        private void LoadedMethod()
        {

        }

        private void UnloadedMethod()
        {
   
        }


        /// <summary>
        /// Public, unlike PrintAgainMethod, so other code can also start the handover flow
        /// directly.
        /// </summary>
        public void ChangeShiftsMethod()
        {
            ChangeShiftsCheck = true;
            // The mode is set before navigating so the ChangeShifts page already sees Current when
            // it comes up.
            ViewModelLocator.Instance.ChangeShiftsVM.ChangeShiftsType = ChangeShiftsType.Current;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "ChangeShifts");
            // InitData runs after navigation and is passed HandWorkHotKey.Default; the reprint
            // path below has no such call.
            ViewModelLocator.Instance.ChangeShiftsVM.InitData(HandWorkHotKey.Default);
            
        }

        private void PrintAgainMethod()
        {
            PrintAgainCheck = true;
            // Remedy is the mode for reprinting an earlier shift; it is written to the same shared
            // ChangeShiftsVM that the handover path uses.
            ViewModelLocator.Instance.ChangeShiftsVM.ChangeShiftsType = ChangeShiftsType.Remedy;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PrintAgain");

        }

        #endregion
    }
}
