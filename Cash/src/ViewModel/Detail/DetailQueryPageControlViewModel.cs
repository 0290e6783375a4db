/*
 * Backs a transaction-detail query page. It holds the filters: a date range, pay style and pay
 * status, store, terminal, cashier, order number and note. It loads the picker lists from the
 * ServerManager, sends a paged query, and turns each returned trade into a DetailListModel row
 * with totals and a page count. Each server call is made inside TaskExHelper.Run, and its result
 * is applied through DispatcherHelper.CheckBeginInvokeOnUI. Opening a row fetches that order,
 * fills one of several detail view models from the ViewModelLocator, navigates to the
 * single-detail page and sets GlobalData.DetailBackPage, so the next LoadedMethod re-runs the
 * current page instead of resetting every filter.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.PCModel.DetailModel;
using Cash.Service;
using Cash.ViewModel.Detail.TradeDetail;
using Cash.Views.Detail.TradeDetail;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cash.ViewModel.Detail
{
    public class DetailQueryPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Full, unfiltered source lists for the store, terminal and cashier pickers. They are
        /// plain fields with no change notification. The Get*List methods replace or refill them
        /// and copy the reference into the matching Filter* property, which is the one that raises
        /// PropertyChanged.
        /// </summary>
        public ObservableCollection<StoreDetailInfo> StoreList;
        public ObservableCollection<TerminalInfo> TerminalList;
        public ObservableCollection<UserInfo> CashierInfoList;
        #region 字段
        private ServerManager _server;
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _startTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _endTime;
        /// <summary>
        /// 总收款
        /// </summary>
        private string _detailTotalMoney;
        /// <summary>
        /// 总笔数
        /// </summary>
        private string _detailTotalCount;
        /// <summary>
        /// Makes LoadedMethod take the full reset branch on the first load even if
        /// GlobalData.DetailBackPage is already true; LoadedMethod clears this flag there and
        /// nothing sets it back.
        /// </summary>
        bool firstLoad = true;
        /// <summary>
        /// Pages are one-based here. QueryListMethod sends CurrentPage minus one to the server and
        /// resets both values to 1 whenever page 1 is requested.
        /// </summary>
        private int _maxPage = 1;
        private int _currentPage = 1;
        /// <summary>
        /// popvis
        /// </summary>
        private Visibility cashierVisual;
        /// <summary>
        /// popvis
        /// </summary>
        private Visibility terminalVisual;

        /// <summary>
        /// txtVis and _dataListVis are driven to opposite states whenever TxtVis is assigned, so
        /// after any query the no-data text and the list are not shown together.
        /// </summary>
        private Visibility txtVis;
        private Visibility _dataListVis;
        private Visibility storeVisual;
        /// <summary>
        /// 流水列表数据
        /// </summary>
        private ObservableCollection<DetailListModel> _detailList;
        /// <summary>
        /// CurrentPayStyleItem supplies pay_type to the query ("0" when it is null).
        /// CurrentPayStatusIndex itself is sent as pay_status_code, so the position of an entry in
        /// PayStatusCombox is the code that goes to the server.
        /// </summary>
        private string _currentPayStyleText;
        private int _currentPayStyleIndex;
        private ComboboxModel _currentPayStyleItem;
        private int _currentPayStatusIndex;

        /// <summary>
        /// Each picker has five pieces of state: the Filter* list built from the typed text, the
        /// selected item, the typed text, the selected index and an open flag for its drop-down.
        /// </summary>
        private ObservableCollection<StoreDetailInfo> _filterStoreList;
        private StoreDetailInfo _currentStore;
        private string _currentStoreText;
        private int _currentStoreIndex;
        private bool _storeOpen;
        private ObservableCollection<TerminalInfo> _filterTerminalList;
        private TerminalInfo _currentTerminal;
        private string _currentTerminalText;
        private int _currentTerminalIndex;
        private bool _terminalOpen;
        private ObservableCollection<UserInfo> _filterCashierInfoList;
        private UserInfo _currentCashier;
        private string _currentCashierText;
        private int _currentCashierIndex;
        private bool _cashierOpen;
        private string _orderId;
        private string _noteInfo;
        #endregion

        #region 属性
        /// <summary>
        /// Creates empty source lists so that the failure branches of the Get*List methods, which
        /// clear and refill them, and the Clear calls on DetailList have an instance to work on
        /// before the first fetch.
        /// </summary>
        public DetailQueryPageControlViewModel()
        {
            StoreList = new ObservableCollection<StoreDetailInfo>();
            TerminalList = new ObservableCollection<TerminalInfo>();
            CashierInfoList = new ObservableCollection<UserInfo>();
            this.DetailList = new ObservableCollection<DetailListModel>();
        }

        /// <summary>
        /// Assigned from ViewModelLocator.Instance.Login.ServerInterface during the first
        /// LoadedMethod. Every list fetch and query calls through it, so none of them can run
        /// before that load.
        /// </summary>
        public ServerManager Server
        {
            get => _server;
            set => _server = value;
        }

        /// <summary>
        /// Lower bound of the query, sent as yyyy-MM-dd HH:mm:ss. It defaults to today at 00:00:00
        /// on a full load or when the start text box is cleared.
        /// </summary>
        public DateTime StartTime
        {
            get => _startTime;
            set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
            }
        }

        /// <summary>
        /// Upper bound of the query. It defaults to the last second of today, midnight of tomorrow
        /// minus one second, which is 23:59:59.
        /// </summary>
        public DateTime EndTime
        {
            get => _endTime;
            set
            {
                _endTime = value;
                RaisePropertyChanged(() => EndTime);

            }
        }

        /// <summary>
        /// Totals are copied straight from the server's trade_sum and trade_num strings. They are
        /// reset to "0.00" and "0" on a full load or an empty result; a null or unreadable response
        /// leaves the previous values in place.
        /// </summary>
        public string DetailTotalMoney
        {
            get => _detailTotalMoney;
            set
            {
                _detailTotalMoney = value;
                RaisePropertyChanged(() => DetailTotalMoney);

            }
        }

        public string DetailTotalCount
        {
            get => _detailTotalCount;
            set
            {
                _detailTotalCount = value;
                RaisePropertyChanged(() => DetailTotalCount);
            }
        }
        /// <summary>
        /// 当前最大页码
        /// </summary>
        public int MaxPage
        {
            get { return _maxPage; }
            set
            {
                _maxPage = value;
                RaisePropertyChanged(() => MaxPage);
            }
        }
        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                RaisePropertyChanged(() => CurrentPage);
            }
        }
        /// <summary>
        /// popvis
        /// </summary>
        public Visibility CashierVisual
        {
            get => cashierVisual;
            set
            {
                cashierVisual = value;
                RaisePropertyChanged(() => CashierVisual);
            }
        }

        /// <summary>
        /// popvis
        /// </summary>
        public Visibility TerminalVisual
        {
            get => terminalVisual;
            set
            {
                terminalVisual = value;
                RaisePropertyChanged(() => TerminalVisual);
            }
        }
        /// <summary>
        /// Setting this also sets DataListVis to the opposite state: Visible here collapses the
        /// list, and any other value shows it. DataListVis is notified before TxtVis.
        /// </summary>
        public Visibility TxtVis
        {
            get => txtVis;
            set
            {
                txtVis = value;
                if (value == Visibility.Visible)
                {
                    DataListVis = Visibility.Collapsed;
                }
                else
                {
                    DataListVis = Visibility.Visible;
                }
                RaisePropertyChanged(() => TxtVis);
            }
        }

        public Visibility DataListVis
        {
            get => _dataListVis;
            set
            {
                _dataListVis = value;
                RaisePropertyChanged(() => DataListVis);
            }
        }

        public Visibility StoreVisual
        {
            get => storeVisual;
            set
            {
                storeVisual = value;
                RaisePropertyChanged(() => StoreVisual);
            }
        }

        /// <summary>
        /// 流水列表数据
        /// </summary>
        public ObservableCollection<DetailListModel> DetailList
        {
            get => _detailList;
            set
            {
                _detailList = value;
                RaisePropertyChanged(() => DetailList);
            }
        }

        public string CurrentPayStyleText
        {
            get => _currentPayStyleText;
            set
            {
                _currentPayStyleText = value;
                RaisePropertyChanged(() => CurrentPayStyleText);
            }
        }

        public int CurrentPayStyleIndex
        {
            get => _currentPayStyleIndex;
            set
            {
                _currentPayStyleIndex = value;
                RaisePropertyChanged(() => CurrentPayStyleIndex);
            }
        }

        public ComboboxModel CurrentPayStyleItem
        {
            get => _currentPayStyleItem;
            set
            {
                _currentPayStyleItem = value;
                RaisePropertyChanged(() => CurrentPayStyleItem);
            }
        }

        public int CurrentPayStatusIndex
        {
            get => _currentPayStatusIndex;
            set
            {
                _currentPayStatusIndex = value;
                RaisePropertyChanged(() => CurrentPayStatusIndex);
            }
        }

        public ObservableCollection<StoreDetailInfo> FilterStoreList
        {
            get => _filterStoreList;
            set
            {
                _filterStoreList = value;
                RaisePropertyChanged(() => FilterStoreList);
            }
        }

        /// <summary>
        /// Its store_id filters the query, and StoreChangeMethod uses it to scope the terminal and
        /// cashier lists. The inserted "全部店铺" entry carries an empty id, so choosing it sends ""
        /// rather than null.
        /// </summary>
        public StoreDetailInfo CurrentStore
        {
            get => _currentStore;
            set
            {
                _currentStore = value;
                RaisePropertyChanged(() => CurrentStore);
            }
        }

        public string CurrentStoreText
        {
            get => _currentStoreText;
            set
            {
                _currentStoreText = value;
                RaisePropertyChanged(() => CurrentStoreText);

            }
        }

        public int CurrentStoreIndex
        {
            get => _currentStoreIndex;
            set
            {
                _currentStoreIndex = value;
                RaisePropertyChanged(() => CurrentStoreIndex);
            }
        }

        /// <summary>
        /// Set true by StoreTextChangeMethod only when the filter finds matches; nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool StoreOpen
        {
            get => _storeOpen;
            set
            {
                _storeOpen = value;
                RaisePropertyChanged(() => StoreOpen);
            }
        }

        public ObservableCollection<TerminalInfo> FilterTerminalList
        {
            get => _filterTerminalList;
            set
            {
                _filterTerminalList = value;
                RaisePropertyChanged(() => FilterTerminalList);
            }
        }

        public TerminalInfo CurrentTerminal
        {
            get => _currentTerminal;
            set
            {
                _currentTerminal = value;
                RaisePropertyChanged(() => CurrentTerminal);
            }
        }

        public string CurrentTerminalText
        {
            get => _currentTerminalText;
            set
            {
                _currentTerminalText = value;
                RaisePropertyChanged(() => CurrentTerminalText);

            }
        }

        public int CurrentTerminalIndex
        {
            get => _currentTerminalIndex;
            set
            {
                _currentTerminalIndex = value;
                RaisePropertyChanged(() => CurrentTerminalIndex);
            }
        }

        public bool TerminalOpen
        {
            get => _terminalOpen;
            set
            {
                _terminalOpen = value;
                RaisePropertyChanged(() => TerminalOpen);
            }
        }

        public ObservableCollection<UserInfo> FilterCashierInfoList
        {
            get => _filterCashierInfoList;
            set
            {
                _filterCashierInfoList = value;
                RaisePropertyChanged(() => FilterCashierInfoList);

            }
        }

        public UserInfo CurrentCashier
        {
            get => _currentCashier;
            set
            {
                _currentCashier = value;
                RaisePropertyChanged(() => CurrentCashier);
            }
        }

        public string CurrentCashierText
        {
            get => _currentCashierText;
            set
            {
                _currentCashierText = value;
                RaisePropertyChanged(() => CurrentCashierText);
            }
        }

        public int CurrentCashierIndex
        {
            get => _currentCashierIndex;
            set
            {
                _currentCashierIndex = value;
                RaisePropertyChanged(() => CurrentCashierIndex);
            }
        }

        public bool CashierOpen
        {
            get => _cashierOpen;
            set
            {
                _cashierOpen = value;
                RaisePropertyChanged(() => CashierOpen);
            }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId
        {
            get => _orderId;
            set
            {
                _orderId = value;
                RaisePropertyChanged(() => OrderId);
            }
        }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string NoteInfo
        {
            get => _noteInfo;
            set
            {
                _noteInfo = value;
                RaisePropertyChanged(() => NoteInfo);
            }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        private List<string> _payStatusCombox;
        /// <summary>
        /// Replaced from GlobalData.PayStatusList on each full load; the query uses only the
        /// selected index, not the text.
        /// </summary>
        public List<string> PayStatusCombox
        {
            get => _payStatusCombox;
            set
            {
                _payStatusCombox = value;
                RaisePropertyChanged(() => PayStatusCombox);
            }
        }
        /// <summary>
        /// Items come from GlobalData.PayStyleList; the query sends the value of the selected item
        /// as pay_type.
        /// </summary>
        private List<ComboboxModel> _payStyleCombox;
        /// <summary>
        /// 支付方式
        /// </summary>
        public List<ComboboxModel> PayStyleCombox
        {
            get => _payStyleCombox;
            set
            {
                _payStyleCombox = value;
                RaisePropertyChanged(() => PayStyleCombox);
            }
        }

        /// <summary>
        /// Raw text of the start box, checked only for blankness by StartTimeChangeMethod; the
        /// query itself reads StartTime, not this text.
        /// </summary>
        private string _starttimeText;
        /// <summary>
        /// 选择时间文本
        /// </summary>
        public string StarttimeText
        {
            get => _starttimeText;
            set
            {
                _starttimeText = value;
                RaisePropertyChanged(() => StarttimeText);
            }
        }

        private string _endtimeText;
        /// <summary>
        /// 选择时间文本
        /// </summary>
        public string EndtimeText
        {
            get => _endtimeText;
            set
            {
                _endtimeText = value;
                RaisePropertyChanged(() => EndtimeText);
            }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 加载
        /// </summary>
        private RelayCommand _loadedCmd;
        /// <summary>
        /// The commands below are created on first read and cached in their backing fields. Their
        /// setters allow another command to replace one.
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() => { LoadedMethod(); });
                }
                return _loadedCmd;
            }
            set => _loadedCmd = value;
        }
        /// <summary>
        /// 开始时间文本框失去焦点
        /// </summary>
        private RelayCommand _startTimeChangeCmd;
        public RelayCommand StartTimeChangeCmd
        {
            get
            {
                if (_startTimeChangeCmd == null)
                {
                    _startTimeChangeCmd = new RelayCommand(() => { StartTimeChangeMethod(); });
                }
                return _startTimeChangeCmd;
            }
            set => _startTimeChangeCmd = value;
        }
        /// <summary>
        /// 结束时间文本框失去焦点
        /// </summary>
        private RelayCommand _endTimeChangeCmd;
        public RelayCommand EndTimeChangeCmd
        {
            get
            {
                if (_endTimeChangeCmd == null)
                {
                    _endTimeChangeCmd = new RelayCommand(() => { EndTimeChangeMethod(); });
                }
                return _endTimeChangeCmd;
            }
            set => _endTimeChangeCmd = value;
        }
        /// <summary>
        /// 门店选择事件
        /// </summary>
        private RelayCommand _storeChangeCmd;
        /// <summary>
        /// Selecting a store reloads the terminal and cashier lists scoped to it.
        /// </summary>
        public RelayCommand StoreChangeCmd
        {
            get
            {
                if (_storeChangeCmd == null)
                {
                    _storeChangeCmd = new RelayCommand(() => { StoreChangeMethod(); });
                }
                return _storeChangeCmd;
            }
            set => _storeChangeCmd = value;
        }
        private RelayCommand _storeFilterCmd;
        /// <summary>
        /// Typing into a picker re-filters that picker's Filter* list from its current text.
        /// </summary>
        public RelayCommand StoreFilterCmd
        {
            get
            {
                if (_storeFilterCmd == null)
                {
                    _storeFilterCmd = new RelayCommand(() => { StoreTextChangeMethod(); });
                }
                return _storeFilterCmd;
            }
            set => _storeFilterCmd = value;
        }
        private RelayCommand _cashierFilterCmd;
        public RelayCommand CashierFilterCmd
        {
            get
            {
                if (_cashierFilterCmd == null)
                {
                    _cashierFilterCmd = new RelayCommand(() => { this.CashierTextChangeMethod(); });
                }
                return _cashierFilterCmd;
            }
            set => _cashierFilterCmd = value;
        }
        private RelayCommand _terminalFilterCmd;
        public RelayCommand TerminalFilterCmd
        {
            get
            {
                if (_terminalFilterCmd == null)
                {
                    _terminalFilterCmd = new RelayCommand(() => { this.TerminalTextChangeMethod(); });
                }
                return _terminalFilterCmd;
            }
            set => _terminalFilterCmd = value;
        }

        /// <summary>
        /// 条件查询按钮 
        /// </summary>
        private RelayCommand<int> _queryListCmd;
        /// <summary>
        /// The int parameter is the page to fetch; passing 1 also resets the pager inside
        /// QueryListMethod.
        /// </summary>
        public RelayCommand<int> QueryListCmd
        {
            get
            {
                if (_queryListCmd == null)
                {
                    _queryListCmd = new RelayCommand<int>(p =>
                    {
                        QueryListMethod(p);
                    });
                }
                return _queryListCmd;
            }
            set => _queryListCmd = value;
        }
        /// <summary>
        /// 收款按钮
        /// </summary>
        private RelayCommand _toCollectionCmd;
        public RelayCommand ToCollectionCmd
        {
            get
            {
                if (_toCollectionCmd == null)
                {
                    _toCollectionCmd = new RelayCommand(() => { ToCollectionMethod(); });
                }
                return _toCollectionCmd;
            }
            set => _toCollectionCmd = value;
        }

        private RelayCommand<string> _queryDetailCmd;
        /// <summary>
        /// The string parameter is sent to the server as the order's out_trade_no.
        /// </summary>
        public RelayCommand<string> QueryDetailCmd
        {
            get
            {
                if (_queryDetailCmd == null)
                {
                    _queryDetailCmd = new RelayCommand<string>(p =>
                    {
                        QueryDetailMethod(p);
                    });
                }
                return _queryDetailCmd;
            }
            set
            {
                _queryDetailCmd = value;
            }
        }

        /// <summary>
        /// Receives the pager's FunctionEventArgs&lt;int&gt; and passes it to PageUpdated, which
        /// reads Info as the new page number.
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd => new Lazy<RelayCommand<FunctionEventArgs<int>>>(() => new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;
        #endregion

        #region 方法
        /// <summary>
        /// 界面加载事件
        /// </summary>
        public void LoadedMethod()
        {
            // Clears the rows first so old results are not shown while a branch below reloads
            // them. Returning from the detail page after the first load re-queries CurrentPage
            // with every filter kept; otherwise all filters, totals and picker lists are rebuilt.
            DetailList?.Clear();
            if (GlobalData.DetailBackPage && !firstLoad)
            {
                QueryListMethod(CurrentPage);
            }
            else
            {
                firstLoad = false;
                // Server must be assigned before the Get*List calls and QueryListMethod below,
                // because they all call it.
                this.Server = ViewModelLocator.Instance.Login.ServerInterface;

                // AddHours(0), AddMinutes(0) and AddSeconds(0) add nothing, so the start is today
                // at 00:00:00. The end is tomorrow's midnight minus one second, which is 23:59:59
                // today.
                StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0);
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                StoreVisual = Visibility.Visible;
                this.CashierVisual = Visibility.Visible;
                this.TerminalVisual = Visibility.Visible;

                DetailTotalMoney = "0.00";
                DetailTotalCount = "0";

                // Selections are cleared here. The Get*List callbacks later set each one to its
                // list's first entry; a picker hidden by role keeps null, so its id is sent as
                // null.
                OrderId = null;
                NoteInfo = null;
                CurrentStore = null;
                CurrentCashier = null;
                CurrentTerminal = null;
                CurrentPayStyleItem = null;
                MaxPage = 1;
                PayStatusCombox = GlobalData.PayStatusList;
                PayStyleCombox = GlobalData.PayStyleList;
                CurrentPayStyleIndex = 0;
                CurrentPayStatusIndex = 0;
                // StoreAdmin loses only the store picker; StoreCashier, 防损员 and 导购员 lose all three
                // pickers; any other role keeps every picker visible.
                switch (GlobalData.loginInfo.RoleType)
                {
                    case RoleType.StoreAdmin:
                        StoreVisual = Visibility.Collapsed;
                        break;
                    case RoleType.StoreCashier:
                    case RoleType.防损员:
                    case RoleType.导购员:
                        StoreVisual = Visibility.Collapsed;
                        CashierVisual = Visibility.Collapsed;
                        TerminalVisual = Visibility.Collapsed;
                        break;
                }
                //店铺列表
                if (StoreVisual == Visibility.Visible)
                {
                    // Lists are fetched only for visible pickers, so a hidden picker's source list
                    // stays as the constructor or an earlier load left it.
                    GetStoreList();
                }
                //终端列表
                if (TerminalVisual == Visibility.Visible)
                {
                    GetTerminalList(null);
                }
                //收银员列表
                if (CashierVisual == Visibility.Visible)
                {
                    GetCashierList(null);
                }
                // MaxPage was just set to 1, so this requests page 1, which also resets
                // CurrentPage.
                QueryListMethod(MaxPage);
            }
            // Cleared on both branches, so only the load that directly follows a detail view takes
            // the re-query path.
            GlobalData.DetailBackPage = false;
        }
        /// <summary>
        /// 开始时间文本框失去焦点
        /// </summary>
        private void StartTimeChangeMethod()
        {
            // Only a blank box resets the start to today's midnight; any other text leaves
            // StartTime unchanged.
            if (string.IsNullOrWhiteSpace(StarttimeText))
            {
                StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0);
            }
        }
        /// <summary>
        /// 结束时间文本框失去焦点
        /// </summary>
        private void EndTimeChangeMethod()
        {
            // Only a blank box resets the end to 23:59:59 today; any other text leaves EndTime
            // unchanged.
            if (string.IsNullOrWhiteSpace(EndtimeText))
            {
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            }
        }
        /// <summary>
        /// 页码刷新
        /// </summary>
        /// <param name="info"></param>
        private void PageUpdated(FunctionEventArgs<int> info)
        {
            // Stores the page the pager reports, then fetches it. A page other than 1 keeps the
            // current MaxPage until the response supplies total_page.
            CurrentPage = info.Info;
            this.QueryListMethod(CurrentPage);
        }
        /// <summary>
        /// 获取门店列表
        /// </summary>
        private void GetStoreList()
        {
            // The request runs inside TaskExHelper.Run, and the result is applied through
            // CheckBeginInvokeOnUI, so the collections and selection properties change on the UI
            // dispatcher.
            TaskExHelper.Run(() =>
            {
                bool success = false;
                string result = Server.PC_StoreList(null);

                StoreInfoModel storeData = RequestHelper.ResponseCheck<StoreInfoModel>(result);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // success stays false for a null response, a failed response or an empty store
                    // list, so all three cases reach the placeholder branch.
                    if (storeData != null && storeData.success)
                    {
                        if (storeData.storelist?.Count > 0)
                        {
                            // On success the list starts with "全部店铺" (empty id, so no store
                            // filter) and "未关联门店" (id "-2"), followed by the server's stores. For
                            // example, three stores from the server give five entries.
                            storeData.storelist.Insert(0, new StoreDetailInfo()
                            {
                                store_name = "全部店铺",
                                store_id = ""
                            });
                            storeData.storelist.Insert(1, new StoreDetailInfo()
                            {
                                store_name = "未关联门店",
                                store_id = "-2"
                            });
                            StoreList = storeData.storelist;
                            success = true;
                        }
                    }

                    if (!success)
                    {
                        // Clears whatever collection StoreList currently references and fills it
                        // with "暂无店铺" plus two blank entries, so the first item below is never
                        // null.
                        StoreList.Clear();
                        StoreList.Add(new StoreDetailInfo() { store_name = "暂无店铺", store_id = "" });
                        StoreList.Add(new StoreDetailInfo() { store_name = "", store_id = "" });
                        StoreList.Add(new StoreDetailInfo() { store_name = "", store_id = "" });
                    }

                    // The first entry is always selected. CurrentStore.store_name is read without
                    // a null check, which depends on both branches above leaving at least one
                    // item.
                    CurrentStore = StoreList.FirstOrDefault();
                    // FilterStoreList receives the same instance as StoreList, not a copy, until
                    // StoreTextChangeMethod builds a filtered collection.
                    FilterStoreList = StoreList;

                    CurrentStoreIndex = 0;
                    CurrentStoreText = CurrentStore.store_name;
                });
            });
        }
        /// <summary>
        /// 获取终端列表
        /// </summary>
        private void GetTerminalList(String storeid = null)
        {
            TaskExHelper.Run(() =>
            {
                bool success = false;
                // storeid is null on a full load and the selected store's id when called from
                // StoreChangeMethod.
                string result = Server.PC_GetTradeterminalList(storeid);

                TerminalInfoModel terminalData = RequestHelper.ResponseCheck<TerminalInfoModel>(result);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // terminal_list arrives as a JSON string and is deserialized into a new
                    // collection here; a null or empty string counts as failure.
                    if (terminalData != null && terminalData.success && !String.IsNullOrEmpty(terminalData.terminal_list))
                    {
                        TerminalList = JsonConvert.DeserializeObject<ObservableCollection<TerminalInfo>>(terminalData.terminal_list);
                        // Builds the display text: the terminal number alone, or the number with
                        // the name in parentheses. For example, terminal_no "T01" with
                        // terminal_name "Front" becomes "T01(Front)".
                        foreach (var item in TerminalList)
                        {
                            if (string.IsNullOrEmpty(item.terminal_name))
                            {
                                item.terminal_text = item.terminal_no;
                            }
                            else
                            {
                                item.terminal_text = item.terminal_no + "(" + item.terminal_name + ")";
                            }
                        }
                        // "全部终端" with an empty id goes first, so the default selection adds no
                        // terminal filter.
                        TerminalList.Insert(0, new TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = "全部终端"
                        });
                        success = true;
                    }

                    if (!success)
                    {
                        // Same three-row placeholder as the store list, set on terminal_text
                        // because the filter and the selected text both read that field.
                        TerminalList.Clear();
                        TerminalList.Add(new TerminalInfo() { terminal_id = "", terminal_text = "暂无终端" });
                        TerminalList.Add(new TerminalInfo() { terminal_id = "", terminal_text = "" });
                        TerminalList.Add(new TerminalInfo() { terminal_id = "", terminal_text = "" });
                    }

                    CurrentTerminal = TerminalList.FirstOrDefault();
                    FilterTerminalList = TerminalList;

                    CurrentTerminalIndex = 0;
                    CurrentTerminalText = CurrentTerminal.terminal_text;
                });
            });
        }
        /// <summary>
        /// 获取结算人员列表
        /// </summary>
        private void GetCashierList(String storeid = null)
        {
            TaskExHelper.Run(() =>
            {
                bool success = false;
                // storeid is null on a full load and the selected store's id when called from
                // StoreChangeMethod.
                string result = Server.PC_GetuseralList(storeid);

                CashierInfoModel cashierData = RequestHelper.ResponseCheck<CashierInfoModel>(result);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (cashierData != null && cashierData.success)
                    {
                        if (cashierData.users_list?.Count > 0)
                        {
                            // Keeps only users whose role_type is "4" or "5". If none match,
                            // success is still true and the list holds only the "全部人员" entry with
                            // an empty user_id.
                            var d = new ObservableCollection<UserInfo>(cashierData.users_list.Where(a => a.role_type == "4" || a.role_type == "5"));
                            d.Insert(0, new UserInfo()
                            {
                                nick_name = "全部人员",
                                user_id = ""
                            });
                            CashierInfoList = d;
                            success = true;
                        }
                    }

                    if (!success)
                    {
                        // Placeholder of "暂无人员" plus two blank entries, so CurrentCashier below is
                        // not null.
                        CashierInfoList.Clear();
                        CashierInfoList.Add(new UserInfo() { nick_name = "暂无人员", user_id = "" });
                        CashierInfoList.Add(new UserInfo() { nick_name = "", user_id = "" });
                        CashierInfoList.Add(new UserInfo() { nick_name = "", user_id = "" });
                    }

                    CurrentCashier = CashierInfoList.FirstOrDefault();
                    FilterCashierInfoList = CashierInfoList;
                    CurrentCashierIndex = 0;
                    CurrentCashierText = CurrentCashier.nick_name;
                });
            });
        }
        /// <summary>
        /// 门店选择事件
        /// </summary>
        /// <returns></returns>
        private void StoreChangeMethod()
        {
            // Does nothing without a selection. Otherwise it reloads both the terminal and cashier
            // lists for that store, which resets their selections to each list's first entry; the
            // "全部店铺" entry passes an empty id.
            if (CurrentStore == null)
            {
                return;
            }
            GetTerminalList(CurrentStore?.store_id);
            GetCashierList(CurrentStore?.store_id);
        }

        /// <summary>
        /// 门店文本改变
        /// </summary>
        /// <returns></returns>
        private void StoreTextChangeMethod()
        {
            // Empty text or a missing list restores the full list. Otherwise matching uses
            // string.Contains, which is ordinal and case-sensitive, so typing "ab" keeps "Cabin"
            // but not "ABC".
            if (string.IsNullOrEmpty(CurrentStoreText) || StoreList == null)
            {
                FilterStoreList = StoreList;
                return;
            }
            FilterStoreList = new ObservableCollection<StoreDetailInfo>(StoreList?.Where(a => a.store_name.Contains(CurrentStoreText)));
            // The drop-down is opened only when something matches; with no match the filtered list
            // is empty and StoreOpen keeps its previous value.
            if (FilterStoreList?.Count > 0)
            {
                StoreOpen = true;
            }
        }
        /// <summary>
        /// 终端文本改变
        /// </summary>
        /// <returns></returns>
        private void TerminalTextChangeMethod()
        {
            // Matches on terminal_text, so either part of "number(name)" can be typed; an empty
            // text restores the full list.
            if (string.IsNullOrEmpty(CurrentTerminalText) || TerminalList == null)
            {
                FilterTerminalList = TerminalList;
                return;
            }
            FilterTerminalList = new ObservableCollection<TerminalInfo>(TerminalList?.Where(a => a.terminal_text.Contains(CurrentTerminalText)));
            if (FilterTerminalList?.Count > 0)
            {
                TerminalOpen = true;
            }
        }
        /// <summary>
        /// 收银员文本改变
        /// </summary>
        /// <returns></returns>
        private void CashierTextChangeMethod()
        {
            // Matches on nick_name with the same ordinal, case-sensitive Contains; an empty text
            // restores the full list.
            if (string.IsNullOrEmpty(CurrentCashierText) || CashierInfoList == null)
            {
                FilterCashierInfoList = CashierInfoList;
                return;
            }
            FilterCashierInfoList = new ObservableCollection<UserInfo>(CashierInfoList?.Where(a => a.nick_name.Contains(CurrentCashierText)));
            if (FilterCashierInfoList?.Count > 0)
            {
                CashierOpen = true;
            }
        }
        /// <summary>
        /// 时间验证
        /// </summary>
        /// <returns></returns>
        private bool VerdictTimeMethod()
        {
            // Returns false after showing a message for the first rule that is broken.
            // TimeSpan.Days drops the part below a whole day, so day 1 00:00:00 to day 32 23:59:59
            // (31 days 23:59:59) passes, while ending at 00:00:00 the next day (32 days) fails.
            bool b = true;
            if (StartTime > EndTime)
            {
                b = false;
                MessageControlManager.Show("开始时间不能大于结束时间", GlobalData.MinorToken);
            }
            else if ((EndTime.Subtract(StartTime).Days) > 31)
            {
                b = false;
                MessageControlManager.Show("时间跨度不能超过三十一天", GlobalData.MinorToken);
            }
            else if (StartTime < EndTime.AddMonths(-3))
            {
                b = false;
                MessageControlManager.Show("查询时间不能超过三个月", GlobalData.MinorToken);
            }
            return b;
        }
        /// <summary>
        /// 收款按钮
        /// </summary>
        private void ToCollectionMethod()
        {
            // Leaves the page by delegating to MinorVM.BackMainMethod; no query state is touched.
            ViewModelLocator.Instance.MinorVM.BackMainMethod();
        }
        /// <summary>
        /// 条件查询按钮 
        /// </summary>
        private void QueryListMethod(int page, int pageSize = 6)
        {
            // Returns silently while a loading overlay is shown, so a second query, page change or
            // reload during a request is dropped rather than queued.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            if (!VerdictTimeMethod())
            {
                return;
            }
            // The dialog is closed in every response branch below; the invalid-time return above
            // happens before the dialog is opened.
            var dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            TxtVis = Visibility.Collapsed;
            DetailList?.Clear();

            // A request for page 1 resets the pager; for other pages MaxPage stays as it is until
            // total_page arrives.
            if (page == 1)
            {
                CurrentPage = page;
                MaxPage = 1;
            }
            TradeInfoModel tradeInfo = new TradeInfoModel();

            tradeInfo.begin_time = StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            tradeInfo.end_time = EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            // With no pay style selected, pay_type "0" is sent.
            if (CurrentPayStyleItem != null)
            {
                tradeInfo.pay_type = CurrentPayStyleItem.value;
            }
            else
            {
                tradeInfo.pay_type = "0";
            }
            // The combobox index itself becomes the status code; for example, index 2 is sent as
            // "2".
            tradeInfo.pay_status_code = CurrentPayStatusIndex.ToString();
            // The server page id is zero-based: UI page 3 is sent as current_pageid 2, with
            // page_size rows per page (6 by default).
            tradeInfo.current_pageid = page - 1;
            tradeInfo.page_size = pageSize;

            // A null selection from a hidden picker sends a null id; the inserted "all" entries
            // send "".
            tradeInfo.out_trade_no = OrderId;
            tradeInfo.attach = NoteInfo;
            tradeInfo.terminal_id = CurrentTerminal?.terminal_id;
            tradeInfo.store_id = CurrentStore?.store_id;
            tradeInfo.user_id = CurrentCashier?.user_id;

            TaskExHelper.Run(() =>
            {
                string result = Server.PC_DetailedQuery_All(tradeInfo);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // An empty response is treated as a network error: the rows are cleared and a
                    // message is shown. TxtVis stays Collapsed from above, so the empty list area
                    // stays in view instead of the no-data text.
                    if (!string.IsNullOrEmpty(result))
                    {
                        TradeDetailModel detailData = null;
                        // Any exception from ResponseCheck is swallowed and handled like a null
                        // result. The rows are cleared and the no-data text is shown; totals and
                        // MaxPage keep their old values.
                        try
                        {
                            detailData = RequestHelper.ResponseCheck<TradeDetailModel>(result);
                        }
                        catch
                        { }
                        if (detailData == null)
                        {
                            DetailList?.Clear();
                            dialog.Close();
                            TxtVis = Visibility.Visible;
                            return;
                        }
                        if (detailData.trade_pagelist?.Count > 0)
                        {
                            DetailList?.Clear();
                            string totalmoney = null;
                            foreach (var item in detailData.trade_pagelist)
                            {
                                DetailListModel detail = new DetailListModel();
                                // Each row normally shows total_fee. For status "5" it shows
                                // balance passed through Convert.ToInt32, so "1500" stays "1500",
                                // and the status text is coloured #07C160.
                                totalmoney = item.total_fee;
                                if (item.pay_status_code == "5")
                                {
                                    totalmoney = Convert.ToInt32(item.balance).ToString();
                                    detail.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#07C160"));
                                }
                                detail.Pay_status_code = item.pay_status_code;
                                detail.Out_trade_no = item.out_trade_no;
                                detail.Pay_status_msg = StringHelper.PayStateMsg(item.pay_status_code);
                                detail.Pay_type_msg = item.pay_type_msg;
                                detail.Settle_time = item.settle_time;
                                detail.Store_name = item.store_name;
                                detail.Total_fee = totalmoney;
                                detail.Discount_status = item.discount_status;
                                detail.Refund_status = item.refund_status;
                                // A status "1" row whose refund_status is "01" is coloured #FF7D00
                                // and tagged "(有退款)". Status "5" is handled above, so the two
                                // colours never apply to the same row.
                                if (detail.Pay_status_code == "1" && !string.IsNullOrEmpty(item.refund_status) && item.refund_status == "01")
                                {
                                    detail.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));
                                    detail.Refund_status_msg = "(有退款)";

                                }
                                // The discount marker is visible only when discount_status is "1".
                                detail.Discountvis = item.discount_status == "1" ? Visibility.Visible : Visibility.Collapsed;
                                detail.Attach = item.attach;
                                DetailList.Add(detail);
                            }
                            DetailTotalCount = detailData.trade_num;
                            DetailTotalMoney = detailData.trade_sum;
                            // total_page is parsed only when present, and a zero or negative count
                            // clamps to 1; for example, "0" gives MaxPage 1. When it is absent,
                            // MaxPage keeps its previous value.
                            if (!String.IsNullOrEmpty(detailData.total_page))
                            {
                                var maxpage = Convert.ToInt32(detailData.total_page);

                                MaxPage = maxpage <= 0 ? 1 : maxpage;
                            }
                            dialog.Close();
                        }
                        else
                        {
                            // A response with no rows resets the totals to zero and the pager to
                            // one page, and shows the no-data text.
                            DetailList?.Clear();
                            DetailTotalCount = "0";
                            DetailTotalMoney = "0.00";
                            this.MaxPage = 1;
                            dialog.Close();
                            TxtVis = Visibility.Visible;
                        }
                    }
                    else
                    {
                        DetailList?.Clear();
                        dialog.Close();
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    }
                });
            });
        }
        /// <summary>
        /// 单笔订单详情查询 
        /// </summary>
        private void QueryDetailMethod(string outTradeNo)
        {
            // Same guard as the list query: while a loading overlay is shown, the request is
            // dropped.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            var dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            TaskExHelper.Run(() =>
            {
                string result = Server.PC_OrderDetails(outTradeNo);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Closes the dialog as soon as the response arrives, before any of the checks
                    // below, so every outcome removes it.
                    dialog.Close();
                });
                if (!string.IsNullOrEmpty(result))
                {
                    // This block runs on the worker thread, not the UI thread; only the view model
                    // updates further down are dispatched. A response that ResponseCheck rejects
                    // comes back with success false, so its message is shown and this returns.
                    var orderInfo = RequestHelper.ResponseCheck<SingleOrderInfoModel>(result);
                    if (!orderInfo.success)
                    {
                        MessageControlManager.Show(orderInfo.return_msg, GlobalData.MinorToken);
                        return;
                    }
                    if (orderInfo.singel_detail == null)
                    {
                        MessageControlManager.Show("数据异常", GlobalData.MinorToken);
                        return;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // vm hosts whichever detail control is chosen below. Dvm's print button
                        // starts visible, and later checks may collapse it.
                        SingleDetailPageControlViewModel vm = ViewModelLocator.Instance.SingleDetailVM;

                        var payStatus = orderInfo.singel_detail?.pay_status_code;
                        DetailControlViewModel Dvm = ViewModelLocator.Instance.DetailControlVM;
                        Dvm.BtnPrintVis = Visibility.Visible;
                        // An order_type "3" order, while GlobalData.IsPreOpen is set and with an
                        // out_trade_no, is handed to PreDetailQueryVM, which loads and queries it
                        // itself. This return comes before navigation, so DetailBackPage is not
                        // set on this path.
                        if (orderInfo.singel_detail?.order_type == "3" && GlobalData.IsPreOpen)
                        {
                            if (!string.IsNullOrEmpty(orderInfo.singel_detail?.out_trade_no))
                            {
                                ViewModelLocator.Instance.PreDetailQueryVM.LoadedMethod();
                                ViewModelLocator.Instance.PreDetailQueryVM.QueryDetailMethod(orderInfo.singel_detail?.out_trade_no);
                                return;
                            }
                        }
                        // Status "5" goes to the refund view, order_type "4" goes to the
                        // HuabeiDetailControl view, and every other order goes to DetailControl.
                        if (payStatus == "5")  // 已退款
                        {
                            SetRefundInfo(orderInfo);
                            vm.CurrentElement = new RefundDetailControl();
                        }
                        else if (orderInfo.singel_detail?.order_type == "4") //花呗
                        {
                            SetDetailInfo_Huabei(orderInfo);
                            vm.CurrentElement = new HuabeiDetailControl();

                            // Runs after SetDetailInfo_Huabei has set BtnRefundVis from
                            // un_refund_fee, so for statuses 2, 3, 4, 6, 8 and 9 this collapse
                            // wins even when an amount is still refundable.
                            HuabeiDetailControlViewModel huabeiVm = ViewModelLocator.Instance.HuabeiDetailControlVM;
                            if (payStatus == "2" || payStatus == "3" || payStatus == "4" || payStatus == "6" || payStatus == "8" || payStatus == "9")
                            {
                                huabeiVm.BtnRefundVis = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            // PreVis is collapsed before SetDetailInfo runs, so SetDetailInfo
                            // formats the status with PayStateMsg rather than PreStateMsg.
                            Dvm.PreVis = Visibility.Collapsed;
                            Dvm.BtnRefundVis = Visibility.Visible;
                            // Taken together, this check and the one after it hide printing for
                            // statuses 2, 3, 6, 8 and 9 and leave it visible for all others.
                            if (payStatus == "2" || payStatus == "6" || payStatus == "3")
                            {
                                Dvm.BtnPrintVis = Visibility.Collapsed;
                            }
                            else
                            {
                                Dvm.BtnPrintVis = Visibility.Visible;
                            }

                            if (payStatus == "2" || payStatus == "6" || payStatus == "8" || payStatus == "9")
                            {
                                Dvm.BtnPrintVis = Visibility.Collapsed;
                            }

                            if (!string.IsNullOrWhiteSpace(orderInfo.singel_detail?.pay_status_msg) && orderInfo.singel_detail?.pay_status_msg.Contains("失败") == true)
                            {
                                Dvm.BtnRefundVis = Visibility.Collapsed;
                            }

                            // A refund_fee equal to total_fee (for example, both "500") counts as
                            // fully refunded and hides the refund button.
                            if (orderInfo.singel_detail?.refund_fee == orderInfo.singel_detail?.total_fee)
                            { // 已全部退款
                                Dvm.BtnRefundVis = Visibility.Collapsed;
                            }

                            SetDetailInfo(orderInfo);
                            vm.CurrentElement = new DetailControl();
                        }
                        // 交易失败订单隐藏退款按钮
                        if (payStatus == "2" || payStatus == "3" || payStatus == "4" || payStatus == "6" || payStatus == "8" || payStatus == "9")
                        {
                            // Applies to Dvm whichever branch ran, including the refund and Huabei
                            // ones, after each branch's own settings.
                            Dvm.BtnRefundVis = Visibility.Collapsed;
                        }
                        // The refund list goes to the page host. DetailBackPage is set last, so
                        // coming back re-runs the list query for the current page.
                        vm.RefundList = orderInfo.refund_list;
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "SingleDetail");
                        GlobalData.DetailBackPage = true;
                    });
                }
                else
                {
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                }
            });
        }

        /// <summary>
        /// 详情界面赋值
        /// </summary>
        /// <param name="orderInfo"></param>
        private void SetDetailInfo(SingleOrderInfoModel orderInfo)
        {
            // Fills DetailControlViewModel. MerchantMoney prefers balance and falls back to
            // total_fee when balance is null or empty.
            DetailControlViewModel Dvm = ViewModelLocator.Instance.DetailControlVM;

            Dvm.MerchantMoney = !string.IsNullOrEmpty(orderInfo.singel_detail?.balance) ? orderInfo.singel_detail?.balance : orderInfo.singel_detail?.total_fee;
            // The status area is shown only when the order has at least one refund record.
            if (orderInfo.refund_list?.Count > 0)
                Dvm.StatusVis = Visibility.Visible;
            else
                Dvm.StatusVis = Visibility.Collapsed;
            // Reads PreVis, which QueryDetailMethod has already collapsed before calling this, so
            // PayStateMsg is used.
            Dvm.PayStatus = Dvm.PreVis == Visibility.Visible ? StringHelper.PreStateMsg(orderInfo.singel_detail?.pay_status_code) : StringHelper.PayStateMsg(orderInfo.singel_detail?.pay_status_code);
            Dvm.PayWay = orderInfo.singel_detail?.pay_type_msg;
            Dvm.TradeTerminalNo = orderInfo.singel_detail?.terminal_no;
            Dvm.TradeOrderNo = orderInfo.singel_detail?.out_trade_no;
            Dvm.OrderCreateTime = orderInfo.singel_detail?.terminal_time;
            Dvm.PayEndTime = orderInfo.singel_detail?.end_time;
            Dvm.Attach = orderInfo.singel_detail?.attach;
            Dvm.Operator = orderInfo.singel_detail?.operator_name;
            Dvm.PayType = StringHelper.PayTypeMsg(orderInfo.singel_detail?.pay_mode);
            Dvm.PayMoney = orderInfo.singel_detail?.total_fee;
            // The discount is total_fee minus balance, both divided by 100 and formatted to two
            // places. For example, total 1000 and balance 850 give 10.00 - 8.50 = "1.50".
            Dvm.MerchantDiscount = (Convert.ToDouble(orderInfo.singel_detail?.total_fee) / 100 - Convert.ToDouble(orderInfo.singel_detail?.balance) / 100).ToString("0.00");
            Dvm.GetDetail(orderInfo.singel_detail);
        }

        /// <summary>
        /// 花呗详情界面赋值
        /// </summary>
        /// <param name="orderInfo"></param>
        private void SetDetailInfo_Huabei(SingleOrderInfoModel orderInfo)
        {
            HuabeiDetailControlViewModel huabeiVM = ViewModelLocator.Instance.HuabeiDetailControlVM;


            // Unlike SetDetailInfo, MerchantMoney here takes balance with no fallback to
            // total_fee.
            huabeiVM.MerchantMoney = orderInfo.singel_detail?.balance;
            huabeiVM.TradeTerminalNo = orderInfo.singel_detail?.terminal_no;
            huabeiVM.PayWay = orderInfo.singel_detail?.pay_type_msg;
            huabeiVM.PayStatus = StringHelper.PayStateMsg(orderInfo.singel_detail?.pay_status_code);
            // The per-period amount is pay_amount divided by 100 times period. For example,
            // pay_amount 12000 with period "3" gives 12000 / 300 = "40.00".
            huabeiVM.PeriodsMoney = (Convert.ToDouble(orderInfo.singel_detail?.pay_amount) / (100 * Convert.ToInt32(orderInfo.singel_detail?.period))).ToString("0.00");
            huabeiVM.Periods = orderInfo.singel_detail?.period;
            huabeiVM.TradeOrderNo = orderInfo.singel_detail?.out_trade_no;
            huabeiVM.OrderCreateTime = orderInfo.singel_detail?.terminal_time;
            huabeiVM.PayEndTime = orderInfo.singel_detail?.settle_time;
            huabeiVM.Attach = orderInfo.singel_detail?.attach;
            huabeiVM.Operator = orderInfo.singel_detail?.operator_name;
            huabeiVM.DiscountType = StringHelper.DiscountTypeMsg(orderInfo.singel_detail?.benifit_status);
            huabeiVM.PayMoney = orderInfo.singel_detail?.total_fee;
            // Statuses 2 and 6 hide both buttons, but the un_refund_fee check below reassigns
            // BtnRefundVis either way, so only the print hide lasts here. QueryDetailMethod
            // re-hides refund for these statuses afterwards.
            if (orderInfo.singel_detail.pay_status_code == "2" || orderInfo.singel_detail.pay_status_code == "6")
            {// 交易失败无退款和打印按钮
                huabeiVM.BtnRefundVis = Visibility.Collapsed;
                huabeiVM.BtnPrintVis = Visibility.Collapsed;
            }
            // A zero refundable amount hides the refund button and any other amount shows it;
            // Convert.ToInt32 expects an integer string here.
            if (Convert.ToInt32(orderInfo.singel_detail?.un_refund_fee) == 0)
            { // 无可退款隐藏退款按钮
                huabeiVM.BtnRefundVis = Visibility.Collapsed;
            }
            else
            {
                huabeiVM.BtnRefundVis = Visibility.Visible;
            }
            // The fee shown depends on benifit_status: "1" uses business_fee, "2" uses
            // consumer_fee, and anything else uses poundage. The value is divided by 100 and made
            // positive; for example, "-350" gives "3.50".
            switch (orderInfo.singel_detail?.benifit_status)
            {
                case "1": // 商家
                    huabeiVM.FormalitiesMoney = Math.Abs(double.Parse(orderInfo.singel_detail?.business_fee) / 100).ToString("0.00");
                    break;
                case "2": // 2消费者创建
                    huabeiVM.FormalitiesMoney = Math.Abs(double.Parse(orderInfo.singel_detail?.consumer_fee) / 100).ToString("0.00");
                    break;
                default:
                    huabeiVM.FormalitiesMoney = Math.Abs(double.Parse(orderInfo.singel_detail?.poundage) / 100).ToString("0.00");
                    break;
            }
            huabeiVM.GetDetail(orderInfo.singel_detail);

        }

        /// <summary>
        /// 退款详情界面赋值
        /// </summary>
        /// <param name="orderInfo"></param>
        private void SetRefundInfo(SingleOrderInfoModel orderInfo)
        {
            // RefundMoney prefers balance and falls back to total_fee when balance is null or
            // empty, as in SetDetailInfo.
            RefundDetailControlViewModel rdvm = ViewModelLocator.Instance.RefundDetailControlVM;
            rdvm.RefundMoney = !string.IsNullOrEmpty(orderInfo.singel_detail?.balance) ? orderInfo.singel_detail?.balance : orderInfo.singel_detail?.total_fee;
            rdvm.PayWay = orderInfo.singel_detail?.pay_type_msg;
            rdvm.PayType = StringHelper.PayTypeMsg(orderInfo.singel_detail?.pay_mode);
            rdvm.PayStatus = StringHelper.PayStateMsg(orderInfo.singel_detail?.pay_status_code);
            rdvm.TradeOrderNo = orderInfo.singel_detail?.out_trade_no;
            rdvm.RefundOrderNo = orderInfo.singel_detail?.out_refund_no;
            rdvm.TerminalSerialNo = orderInfo.singel_detail?.terminal_trace;
            // TerminalTradeTime and OrderCreateTime both take terminal_time, while PayEndTime
            // shows refund_time and SettlementTime shows settle_time.
            rdvm.TerminalTradeTime = orderInfo.singel_detail?.terminal_time;
            rdvm.OrderCreateTime = orderInfo.singel_detail?.terminal_time;
            rdvm.PayEndTime = orderInfo.singel_detail?.refund_time;
            rdvm.SettlementTime = orderInfo.singel_detail?.settle_time;
            rdvm.Attach = orderInfo.singel_detail?.attach;
            rdvm.Operator = orderInfo.singel_detail?.operator_name;
            rdvm.MerchantNo = orderInfo.singel_detail?.merchant_no;
            rdvm.TradeTerminalNo = orderInfo.singel_detail?.terminal_no;
            // OldPayMoney carries the original total_fee alongside the refund amount shown above.
            rdvm.OldPayMoney = orderInfo.singel_detail?.total_fee;
            rdvm.GetDetail(orderInfo.singel_detail);
        }
        #endregion
    }
}
