/*
 * Holds the data behind a page for reprinting a shift report and turns the user's choice of report
 * into a print type on the shared ChangeShiftsVM. The cashier, time range, totals and per-category
 * ShiftsDataModel properties raise change notifications for binding, but nothing in this class
 * assigns them, so they are filled from outside. PrintCmd first reads the stored printer
 * configuration and stops with a message when the print type is still Default; otherwise selection
 * index 0 chooses "Summary" and 1 chooses "Detail". QueryHistoryCmd only steps back in the
 * navigation history. Commands are created lazily on first get and cached in their backing fields.
 */
using GalaSoft.MvvmLight;
using Cash.Model.Enum;
using Cash.Service;
using GalaSoft.MvvmLight.Command;
using Cash.Model.PCModel.ChangeShifts;
using System.Windows;
using Cash.Win;
using Cash.Common.Global;
using Cash.Core.Database.BLL;

namespace Cash.ViewModel.ChangeShifts
{
    public class PrintSingleAgainViewModel : ViewModelBase
    {
        #region 字段

        /// <summary>
        /// Index of the chosen report: 0 selects "Summary" and 1 selects "Detail"; any other value
        /// leaves PrintType as it was.
        /// </summary>
        private int _printSelectedIndex;
        /// <summary>
        /// Set from outside through Server; this class never calls it.
        /// </summary>
        private ServerManager _server;

        private string _cashierName;//收银员姓名
        private string _startTime;//开始时间
        private string _endTime;
        private string _countSum;
        private string _moneySum;
        /// <summary>
        /// The six ShiftsDataModel fields each hold one category of shift totals for display; none
        /// is read by this class's own methods.
        /// </summary>
        private ShiftsDataModel _collecInfo;//收集款
        private ShiftsDataModel _refundInfo;//退款
        private ShiftsDataModel _preInfo;//预结
        private ShiftsDataModel _preCompleteInfo;//预结完成
        private ShiftsDataModel _preCancelInfo;//预结取消
        private ShiftsDataModel _preCompleteCancelInfo;//预结完成取消

        /// <summary>
        /// Visibility of the pre-settlement block; its default value is Visible until someone
        /// assigns it.
        /// </summary>
        private Visibility _isPreVis;//是否显示预结信息

        #endregion

        #region 属性

        public int PrintSelectedIndex
        {
            get { return _printSelectedIndex; }
            set { _printSelectedIndex = value; RaisePropertyChanged(() => PrintSelectedIndex); }
        }

        /// <summary>
        /// Unlike the other properties this one raises no change notification, so bindings do not
        /// see a replaced server.
        /// </summary>
        public ServerManager Server
        {
            get { return _server; }
            set { _server = value; }
        }

        public string CashierName
        {
            get { return _cashierName; }
            set { _cashierName = value; RaisePropertyChanged(() => CashierName); }
        }

        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged(() => StartTime); }
        }

        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged(() => EndTime); }
        }

        public string CountSum
        {
            get { return _countSum; }
            set { _countSum = value; RaisePropertyChanged(() => CountSum); }
        }

        public string MoneySum
        {
            get { return _moneySum; }
            set { _moneySum = value; RaisePropertyChanged(() => MoneySum); }
        }

        public ShiftsDataModel CollecInfo
        {
            get { return _collecInfo; }
            set { _collecInfo = value; RaisePropertyChanged(() => CollecInfo); }
        }

        public ShiftsDataModel RefundInfo
        {
            get { return _refundInfo; }
            set { _refundInfo = value; RaisePropertyChanged(() => RefundInfo); }
        }

        public ShiftsDataModel PreInfo
        {
            get { return _preInfo; }
            set { _preInfo = value; RaisePropertyChanged(() => PreInfo); }
        }

        public ShiftsDataModel PreCompleteInfo
        {
            get { return _preCompleteInfo; }
            set { _preCompleteInfo = value; RaisePropertyChanged(() => PreCompleteInfo); }
        }

        public ShiftsDataModel PreCancelInfo
        {
            get { return _preCancelInfo; }
            set { _preCancelInfo = value; RaisePropertyChanged(() => PreCancelInfo); }
        }

        public ShiftsDataModel PreCompleteCancelInfo
        {
            get { return _preCompleteCancelInfo; }
            set { _preCompleteCancelInfo = value; RaisePropertyChanged(() => PreCompleteCancelInfo); }
        }

        public Visibility IsPreVis
        {
            get { return _isPreVis; }
            set { _isPreVis = value; RaisePropertyChanged(() => IsPreVis); }
        }

        #endregion

        #region 命令
        public RelayCommand LoadedCmd
        {
            get
            {
                if (this._loadedCmd == null)
                {
                    // As in the other commands, false keeps only a weak reference to the action's
                    // target.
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

        public RelayCommand UnLoadedCmd
        {
            get
            {
                if (this._unLoadedCmd == null)
                {
                    this._unLoadedCmd = new RelayCommand(() =>
                    {
                        this.UnLoadedMethod();
                    }, false);
                }
                return this._unLoadedCmd;
            }
            set
            {
                this._unLoadedCmd = value;
            }
        }

        private RelayCommand _unLoadedCmd;

        public RelayCommand PrintCmd
        {
            get
            {
                if (this._printCmd == null)
                {
                    this._printCmd = new RelayCommand(() =>
                    {
                        this.PrintMethod();
                    }, false);
                }
                return this._printCmd;
            }
            set
            {
                this._printCmd = value;
            }
        }

        private RelayCommand _printCmd;

        public RelayCommand QueryHistoryCmd
        {
            get
            {
                if (this._queryHistoryCmd == null)
                {
                    this._queryHistoryCmd = new RelayCommand(() =>
                    {
                        QueryHistoryMethod();
                    }, false);
                }
                return this._queryHistoryCmd;
            }
            set
            {
                this._queryHistoryCmd = value;
            }
        }

        private RelayCommand _queryHistoryCmd;
        #endregion

        #region 命令方法

        private void LoadedMethod()
        {

        }

        private void UnLoadedMethod()
        {

        }

        private void PrintMethod()
        {
            //判断是否设置了打印机
            PrinterConfigBLL printerConfigBLL = new PrinterConfigBLL();
            // Query may return null; then printerConfig?.print_type is null and the comparison
            // with an int is false, so the method goes on without showing the message.
            var printerConfig = printerConfigBLL.Query();
            if (printerConfig?.print_type == (int)PrinterType.Default)
            {
                // MinorToken routes the message to the dialog host registered for the minor
                // window, where this page is shown.
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }

            // Example: index 1 sets "Detail"; index 2 or -1 matches neither branch, so nothing is
            // set and no message appears.
            if (PrintSelectedIndex == 0)
            {
                // No printing happens in this method; it only records the chosen report type as a
                // string on the shared ChangeShiftsVM.
                ViewModelLocator.Instance.ChangeShiftsVM.PrintType = "Summary";
            }
            else if (PrintSelectedIndex == 1)
            {
                ViewModelLocator.Instance.ChangeShiftsVM.PrintType = "Detail";
            }

        }

        private void QueryHistoryMethod()
        {
            // Despite the name, no query is made here; it returns to whatever page precedes this
            // one in the navigation service's history.
            ViewModelLocator.Instance.NavService.GoBack();
        }

        #endregion
    }
}
