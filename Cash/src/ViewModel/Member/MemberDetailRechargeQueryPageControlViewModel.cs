/*
 * Drives a member-transaction query page. It builds a trade-list request with trade_type "1" from
 * a date range, store, terminal, pay status, pay type, keyword and member trade number, and sends
 * it through ServerManager on a background task. The rows, the totals and MaxPage are then filled
 * back in on the UI thread. Store and terminal choices come from two further background requests,
 * and text typed in either box narrows the matching dropdown. Opening a row fetches one trade,
 * fills the detail view model, navigates to the detail page and sets
 * GlobalData.MemberDetailRechargeBackPage, so the next LoadedMethod re-runs the current page with
 * the old filters instead of resetting them.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Service;
using Cash.Views.Member.Detail;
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

namespace Cash.ViewModel.Member
{
    /// <summary>
    /// Requests are started through TaskExHelper.Run and their results are written back to the
    /// bound properties inside DispatcherHelper.CheckBeginInvokeOnUI. The page's filter and result
    /// state lives in the properties below, and every query reads it at the moment it is built.
    /// </summary>
    public class MemberDetailRechargeQueryPageControlViewModel : ViewModelBase
    {

        #region 字段属性

        /// <summary>
        /// 店铺列表
        /// </summary>
        public ObservableCollection<Model.PCModel.StoreDetailInfo> StoreList;

        /// <summary>
        /// 终端列表
        /// </summary>
        public ObservableCollection<Model.PCModel.TerminalInfo> TerminalList;

        /// <summary>
        /// 收银员列表
        /// </summary>
        public ObservableCollection<Model.PCModel.UserInfo> CashierInfoList;

        /// <summary>
        /// Starts at 1 and is recomputed after each successful query as the ceiling of total
        /// divided by pageSize, never below 1. It is reset to 1 on a fresh load, on a page-1 query
        /// and whenever a query returns no rows.
        /// </summary>
        private int maxPage = 1;
        /// <summary>
        /// 最大页数
        /// </summary>
        public int MaxPage
        {
            get { return maxPage; }
            set
            {
                maxPage = value;
                RaisePropertyChanged(() => MaxPage);
            }
        }

        /// <summary>
        /// Set by PageUpdated from the pager and forced back to 1 when QueryListMethod is asked for
        /// page 1. LoadedMethod re-queries this page when returning from the detail view.
        /// </summary>
        private int currentPage = 1;
        /// <summary>
        /// 当前页数
        /// </summary>
        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                RaisePropertyChanged(() => CurrentPage);
            }
        }

        /// <summary>
        /// Assigned in LoadedMethod from the login view model's ServerInterface. Every list and
        /// detail request goes through it, so a fresh load must have run before any of those
        /// requests are made.
        /// </summary>
        private Service.ServerManager _server;
        /// <summary>
        /// 与后台交互服务
        /// </summary>
        public Service.ServerManager Server
        {
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// Reset to today at 00:00:00 on a fresh load or when the start text box is cleared. It is
        /// sent as begin_time in "yyyy-MM-dd HH:mm:ss" form and checked against EndTime by
        /// VerdictTimeMethod.
        /// </summary>
        private DateTime _startTime;
        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
            }
        }

        /// <summary>
        /// Reset to today at 23:59:59 on a fresh load or when the end text box is cleared, and sent
        /// as end_time in the same format as StartTime.
        /// </summary>
        private DateTime _endTime;
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged(() => EndTime);
            }
        }

        /// <summary>
        /// Holds the sum_balance string from the query response as received. It is reset to "0.00"
        /// on a fresh load and when a query finds no rows.
        /// </summary>
        private string _detailTotalMoney;
        /// <summary>
        /// 交易总金额
        /// </summary>
        public string DetailTotalMoney
        {
            get { return _detailTotalMoney; }
            set
            {
                _detailTotalMoney = value;
                RaisePropertyChanged(() => DetailTotalMoney);
            }
        }

        /// <summary>
        /// Holds the total string from the response, which is also the count used to compute
        /// MaxPage. It is reset to "0" when nothing is found.
        /// </summary>
        private string _detailTotalCount;
        /// <summary>
        /// 交易总笔数
        /// </summary>
        public string DetailTotalCount
        {
            get { return _detailTotalCount; }
            set
            {
                _detailTotalCount = value;
                RaisePropertyChanged(() => DetailTotalCount);
            }
        }

        private Visibility terminalVisual;
        /// <summary>
        /// 终端选择框是否可见
        /// </summary>
        public Visibility TerminalVisual
        {
            get { return terminalVisual; }
            set
            {
                terminalVisual = value;
                RaisePropertyChanged(() => TerminalVisual);
            }
        }

        private Visibility txtVis;
        /// <summary>
        /// 表格上的提示文本是否可见
        /// </summary>
        public Visibility TxtVis
        {
            get { return txtVis; }
            set
            {
                // Keeps the hint text and the data list mutually exclusive: Visible here collapses
                // DataListVis, and Collapsed or Hidden makes the list Visible. DataListVis raises
                // its notification before TxtVis raises its own.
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

        /// <summary>
        /// Within this class it is only changed through the TxtVis setter.
        /// </summary>
        private Visibility _dataListVis;
        /// <summary>
        /// 数据列表是否可见
        /// </summary>
        public Visibility DataListVis
        {
            get { return _dataListVis; }
            set
            {
                _dataListVis = value;
                RaisePropertyChanged(() => DataListVis);
            }
        }

        private Visibility storeVisual;
        /// <summary>
        /// 店铺选择框是否可见
        /// </summary>
        public Visibility StoreVisual
        {
            get { return storeVisual; }
            set
            {
                storeVisual = value;
                RaisePropertyChanged(() => StoreVisual);
            }
        }

        private ObservableCollection<MemberDetailListModel> _detailList;
        /// <summary>
        /// 交易详情列表
        /// </summary>
        public ObservableCollection<MemberDetailListModel> DetailList
        {
            get { return _detailList; }
            set
            {
                _detailList = value;
                RaisePropertyChanged(() => DetailList);
            }
        }

        private string _currentPayStyleText;
        /// <summary>
        /// 当前支付方式文本
        /// </summary>
        public string CurrentPayStyleText
        {
            get { return _currentPayStyleText; }
            set
            {
                _currentPayStyleText = value;
                RaisePropertyChanged(() => CurrentPayStyleText);
            }
        }

        private int _currentPayStyleIndex;
        /// <summary>
        /// 当前支付方式索引
        /// </summary>
        public int CurrentPayStyleIndex
        {
            get { return _currentPayStyleIndex; }
            set
            {
                _currentPayStyleIndex = value;
                RaisePropertyChanged(() => CurrentPayStyleIndex);
            }
        }

        /// <summary>
        /// Its value is sent as pay_type. The value "000" is cleared to null by QueryListMethod, so
        /// selecting it sends no pay-type value.
        /// </summary>
        private ComboboxModel _currentPayStyleItem;
        /// <summary>
        /// 当前支付方式实体
        /// </summary>
        public ComboboxModel CurrentPayStyleItem
        {
            get { return _currentPayStyleItem; }
            set
            {
                _currentPayStyleItem = value;
                RaisePropertyChanged(() => CurrentPayStyleItem);
            }
        }

        private string _currentPayStatusText;
        /// <summary>
        /// 当前发放状态文本
        /// </summary>
        public string CurrentPayStatusText
        {
            get { return _currentPayStatusText; }
            set
            {
                _currentPayStatusText = value;
                RaisePropertyChanged(() => CurrentPayStatusText);
            }
        }

        private int _currentPayStatusIndex;
        /// <summary>
        /// 当前发放状态索引
        /// </summary>
        public int CurrentPayStatusIndex
        {
            get { return _currentPayStatusIndex; }
            set
            {
                _currentPayStatusIndex = value;
                RaisePropertyChanged(() => CurrentPayStatusIndex);
            }
        }

        /// <summary>
        /// Its value is sent as pay_status_code. The value "0" is cleared to null by
        /// QueryListMethod, so selecting it sends no status value.
        /// </summary>
        private ComboboxModel _currentPayStatusItem;
        /// <summary>
        /// 当前发放状态实体
        /// </summary>
        public ComboboxModel CurrentPayStatusItem
        {
            get { return _currentPayStatusItem; }
            set
            {
                _currentPayStatusItem = value;
                RaisePropertyChanged(() => CurrentPayStatusItem);
            }
        }

        private ObservableCollection<Model.PCModel.StoreDetailInfo> _filterStoreList;
        /// <summary>
        /// 筛选后的店铺集合
        /// </summary>
        public ObservableCollection<Model.PCModel.StoreDetailInfo> FilterStoreList
        {
            get { return _filterStoreList; }
            set
            {
                _filterStoreList = value;
                RaisePropertyChanged(() => FilterStoreList);
            }
        }

        /// <summary>
        /// Its store_id becomes the request's store_id and is also passed to GetTerminalList on a
        /// store change. The first list entry carries an empty id, the second "-2", and a null
        /// store sends no id.
        /// </summary>
        private Model.PCModel.StoreDetailInfo _currentStore;
        /// <summary>
        /// 当前选择的店铺
        /// </summary>
        public Model.PCModel.StoreDetailInfo CurrentStore
        {
            get { return _currentStore; }
            set
            {
                _currentStore = value;
                RaisePropertyChanged(() => CurrentStore);
            }
        }

        private string _currentStoreText;
        /// <summary>
        /// 当前店铺文本
        /// </summary>
        public string CurrentStoreText
        {
            get { return _currentStoreText; }
            set
            {
                _currentStoreText = value;
                RaisePropertyChanged(() => CurrentStoreText);
            }
        }

        /// <summary>
        /// Set to 0 whenever GetStoreList finishes, matching the first entry it selects.
        /// </summary>
        private int _currentStoreIndex;
        /// <summary>
        /// 当前店铺索引
        /// </summary>
        public int CurrentStoreIndex
        {
            get { return _currentStoreIndex; }
            set
            {
                _currentStoreIndex = value;
                RaisePropertyChanged(() => CurrentStoreIndex);
            }
        }

        /// <summary>
        /// Set to true by StoreTextChangeMethod when the typed text matches at least one store.
        /// Nothing in this class sets it back to false.
        /// </summary>
        private bool _storeOpen;
        /// <summary>
        /// 店铺下拉是否打开
        /// </summary>
        public bool StoreOpen
        {
            get { return _storeOpen; }
            set
            {
                _storeOpen = value;
                RaisePropertyChanged(() => StoreOpen);
            }
        }

        private ObservableCollection<Model.PCModel.TerminalInfo> _filterTerminalList;
        /// <summary>
        /// 筛选后的终端集合
        /// </summary>
        public ObservableCollection<Model.PCModel.TerminalInfo> FilterTerminalList
        {
            get { return _filterTerminalList; }
            set
            {
                _filterTerminalList = value;
                RaisePropertyChanged(() => FilterTerminalList);
            }
        }

        /// <summary>
        /// Its terminal_id becomes the request's terminal_id. The all-terminals entry and the
        /// placeholder rows carry an empty id.
        /// </summary>
        private Model.PCModel.TerminalInfo _currentTerminal;
        /// <summary>
        /// 当前选择的终端
        /// </summary>
        public Model.PCModel.TerminalInfo CurrentTerminal
        {
            get { return _currentTerminal; }
            set
            {
                _currentTerminal = value;
                RaisePropertyChanged(() => CurrentTerminal);
            }
        }

        private string _currentTerminalText;
        /// <summary>
        /// 当前终端文本
        /// </summary>
        public string CurrentTerminalText
        {
            get { return _currentTerminalText; }
            set
            {
                _currentTerminalText = value;
                RaisePropertyChanged(() => CurrentTerminalText);
            }
        }

        private int _currentTerminalIndex;
        /// <summary>
        /// 当前终端索引
        /// </summary>
        public int CurrentTerminalIndex
        {
            get { return _currentTerminalIndex; }
            set
            {
                _currentTerminalIndex = value;
                RaisePropertyChanged(() => CurrentTerminalIndex);
            }
        }

        private bool _terminalOpen;
        /// <summary>
        /// 终端下拉是否打开
        /// </summary>
        public bool TerminalOpen
        {
            get { return _terminalOpen; }
            set
            {
                _terminalOpen = value;
                RaisePropertyChanged(() => TerminalOpen);
            }
        }

        private string _member_trade_no;
        /// <summary>
        /// 会员交易号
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

        private string _keyword;
        /// <summary>
        /// 筛选关键词
        /// </summary>
        public string Keyword
        {
            get { return _keyword; }
            set
            {
                _keyword = value;
                RaisePropertyChanged(() => Keyword);
            }
        }

        /// <summary>
        /// Taken from GlobalData.MemberPayStatusList on every fresh load, not on a return from the
        /// detail page.
        /// </summary>
        private List<ComboboxModel> _payStatusCombox;
        /// <summary>
        /// 支付状态下拉
        /// </summary>
        public List<ComboboxModel> PayStatusCombox
        {
            get { return _payStatusCombox; }
            set
            {
                _payStatusCombox = value;
                RaisePropertyChanged(() => PayStatusCombox);
            }
        }

        /// <summary>
        /// Taken from GlobalData.MemberPayStyleList on every fresh load, like PayStatusCombox.
        /// </summary>
        private List<ComboboxModel> _payStyleCombox;
        /// <summary>
        /// 支付方式下拉
        /// </summary>
        public List<ComboboxModel> PayStyleCombox
        {
            get { return _payStyleCombox; }
            set
            {
                _payStyleCombox = value;
                RaisePropertyChanged(() => PayStyleCombox);
            }
        }

        /// <summary>
        /// Only checked for being blank, by StartTimeChangeMethod. The date itself is always read
        /// from StartTime.
        /// </summary>
        private string _starttimeText;
        /// <summary>
        /// 开始时间文本
        /// </summary>
        public string StarttimeText
        {
            get { return _starttimeText; }
            set
            {
                _starttimeText = value;
                RaisePropertyChanged(() => StarttimeText);
            }
        }

        /// <summary>
        /// Only checked for being blank, by EndTimeChangeMethod. The query reads EndTime.
        /// </summary>
        private string _endtimeText;
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndtimeText
        {
            get { return _endtimeText; }
            set
            {
                _endtimeText = value;
                RaisePropertyChanged(() => EndtimeText);
            }
        }

        #endregion

        #region 命令属性

        private RelayCommand _loadedCmd;
        /// <summary>
        /// 页面打开命令
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                // Created on the first read and reused afterwards, and the setter can swap in
                // another command. Every command below follows this pattern except PageUpdatedCmd.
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

        private RelayCommand _startTimeChangeCmd;
        /// <summary>
        /// 开始时间输入命令
        /// </summary>
        public RelayCommand StartTimeChangeCmd
        {
            get
            {
                return _startTimeChangeCmd ?? (_startTimeChangeCmd = new RelayCommand(() =>
                {
                    StartTimeChangeMethod();
                }));
            }
            set
            {
                _startTimeChangeCmd = value;
            }
        }

        private RelayCommand _endTimeChangeCmd;
        /// <summary>
        /// 结束时间输入命令
        /// </summary>
        public RelayCommand EndTimeChangeCmd
        {
            get
            {
                return _endTimeChangeCmd ?? (_endTimeChangeCmd = new RelayCommand(() =>
                {
                    EndTimeChangeMethod();
                }));
            }
            set
            {
                _endTimeChangeCmd = value;
            }
        }

        private RelayCommand _storeChangeCmd;
        /// <summary>
        /// 店铺选择变化命令
        /// </summary>
        public RelayCommand StoreChangeCmd
        {
            get
            {
                return _storeChangeCmd ?? (_storeChangeCmd = new RelayCommand(() =>
                {
                    StoreChangeMethod();
                }));

            }
            set
            {
                _storeChangeCmd = value;
            }
        }

        private RelayCommand _storeFilterCmd;
        /// <summary>
        /// 店铺筛选命令
        /// </summary>
        public RelayCommand StoreFilterCmd
        {
            get
            {
                return _storeFilterCmd ?? (_storeFilterCmd = new RelayCommand(() =>
                {
                    StoreTextChangeMethod();
                }));
            }
            set
            {
                _storeFilterCmd = value;
            }
        }

        private RelayCommand _terminalFilterCmd;
        /// <summary>
        /// 终端筛选命令
        /// </summary>
        public RelayCommand TerminalFilterCmd
        {
            get
            {
                return _terminalFilterCmd ?? (_terminalFilterCmd = new RelayCommand(() =>
                {
                    TerminalTextChangeMethod();
                }));
            }
            set
            {
                _terminalFilterCmd = value;
            }
        }

        private RelayCommand<int> _queryListCmd;
        /// <summary>
        /// 查询列表命令
        /// </summary>
        public RelayCommand<int> QueryListCmd
        {
            get
            {
                // The int parameter is the page number and goes straight to QueryListMethod.
                // Passing 1 also resets CurrentPage and MaxPage there.
                return _queryListCmd ?? (_queryListCmd = new RelayCommand<int>((int p) =>
                {
                    QueryListMethod(p);
                }));
            }
            set
            {
                _queryListCmd = value;
            }
        }

        private RelayCommand _toCollectionCmd;

        /// <summary>
        /// 返回收款命令
        /// </summary>
        public RelayCommand ToCollectionCmd
        {
            get
            {
                return _toCollectionCmd ?? (_toCollectionCmd = new RelayCommand(() =>
                {
                    ToCollectionMethod();
                }));
            }
            set
            {
                _toCollectionCmd = value;
            }
        }

        private RelayCommand<string> _queryDetailCmd;
        /// <summary>
        /// 查询支付详情命令
        /// </summary>
        public RelayCommand<string> QueryDetailCmd
        {
            get
            {
                // The string parameter is handed to QueryDetailMethod, which sends it to
                // MemberTradeDetailedQuery.
                return _queryDetailCmd ?? (_queryDetailCmd = new RelayCommand<string>((string p) =>
                {
                    QueryDetailMethod(p);
                }));
            }
            set
            {
                _queryDetailCmd = value;
            }
        }

        /// <summary>
        /// 分页控件改变命令属性
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd
        {
            get
            {
                // Each read builds a new Lazy and a new RelayCommand bound to PageUpdated, so
                // separate reads return separate command instances.
                return new Lazy<RelayCommand<FunctionEventArgs<int>>>(() => new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public MemberDetailRechargeQueryPageControlViewModel()
        {
            //无参构造

            StoreList = new ObservableCollection<Model.PCModel.StoreDetailInfo>();
            // These collections start empty so the Clear calls in LoadedMethod, QueryListMethod
            // and the failure paths of the list loaders have an object to work on before any data
            // arrives.
            TerminalList = new ObservableCollection<Model.PCModel.TerminalInfo>();
            CashierInfoList = new ObservableCollection<Model.PCModel.UserInfo>();
            DetailList = new ObservableCollection<MemberDetailListModel>();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 页面打开事件
        /// </summary>
        public void LoadedMethod()
        {
            //清空数据
            DetailList?.Clear();

            // Returning from the detail page: QueryDetailMethod set this flag, so the page that
            // was showing is queried again with every filter, combo and list left as it was. The
            // flag is then cleared so the next load starts fresh.
            if (GlobalData.MemberDetailRechargeBackPage)
            {
                QueryListMethod(CurrentPage);
                GlobalData.MemberDetailRechargeBackPage = false;
                return;
            }

            PayStatusCombox = GlobalData.MemberPayStatusList;
            PayStyleCombox = GlobalData.MemberPayStyleList;

            //初始化其他数据
            Server = ViewModelLocator.Instance.Login.ServerInterface;
            StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0); //当天0时
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1); //当天23时59分59秒
            // Both selectors start visible. The role switch below may collapse one or both, and
            // their final visibility decides which lists are fetched.
            StoreVisual = Visibility.Visible;
            TerminalVisual = Visibility.Visible;
            DetailTotalMoney = "0.00";
            DetailTotalCount = "0";
            // With these cleared, the first query after a fresh load carries no keyword, trade
            // number, store, terminal, pay-status or pay-type filter.
            Keyword = null;
            Member_trade_no = null;
            CurrentStore = null;
            CurrentTerminal = null;
            CurrentPayStyleItem = null;
            CurrentPayStyleIndex = 0;
            CurrentPayStatusItem = null;
            CurrentPayStatusIndex = 0;
            MaxPage = 1;

            //初始化下拉框
            PayStatusCombox = GlobalData.MemberPayStatusList;
            PayStyleCombox = GlobalData.MemberPayStyleList;

            //根据角色调整页面布局
            switch (GlobalData.loginInfo.RoleType)
            {
                // Merchant cashiers keep only the terminal selector, store admins and shop and
                // sales roles get neither, and store cashiers and any other role keep both.
                case RoleType.MerchantCashier:
                    StoreVisual = Visibility.Collapsed;
                    break;
                case RoleType.StoreAdmin:
                case RoleType.RoleTypeShop:
                case RoleType.RoleTypeSales:
                    StoreVisual = Visibility.Collapsed;
                    TerminalVisual = Visibility.Collapsed;
                    break;
                case RoleType.StoreCashier:
                default:
                    break;
            }

            //获取店铺列表
            if (StoreVisual == Visibility.Visible)
            {
                // GetStoreList and GetTerminalList return at once and fill their lists later on
                // the UI thread. The first query below therefore runs with CurrentStore and
                // CurrentTerminal still null.
                GetStoreList();
            }

            //获取终端列表
            if (TerminalVisual == Visibility.Visible)
            {
                // Called without a store id, so the terminal request is made with a null storeid.
                GetTerminalList();
            }

            //初始化查询列表
            QueryListMethod(MaxPage);
            // MaxPage was just set to 1, so the query above asked for page 1, which also reset
            // CurrentPage.
            GlobalData.MemberDetailRechargeBackPage = false;
        }

        /// <summary>
        /// 开始时间变更事件
        /// </summary>
        private void StartTimeChangeMethod()
        {
            // Only a blank box triggers the reset to today at 00:00:00. Any other entry leaves
            // StartTime as it is.
            if (string.IsNullOrWhiteSpace(StarttimeText))
            {
                StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0); //当天0时
            }
        }

        /// <summary>
        /// 结束时间变更事件
        /// </summary>
        private void EndTimeChangeMethod()
        {
            // Only a blank box resets EndTime, to today at 23:59:59.
            if (string.IsNullOrWhiteSpace(EndtimeText))
            {
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1); //当天23时59分59秒
            }
        }

        /// <summary>
        /// 分页控件页码改变
        /// </summary>
        /// <param name="info"></param>
        private void PageUpdated(FunctionEventArgs<int> info)
        {
            // info.Info carries the page number picked in the pager. Storing it before querying
            // lets a later return from the detail page re-query the same page.
            CurrentPage = info.Info;
            QueryListMethod(CurrentPage);
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        private void GetStoreList()
        {
            // The request runs on a background task, and all changes to StoreList and the
            // selection happen in the UI callback. success is both written and read inside that
            // callback.
            TaskExHelper.Run(() =>
            {
                bool success = false;
                string Result = Server.PC_StoreList(null);
                var storeData = RequestHelper.ResponseCheck<Model.PCModel.StoreInfoModel>(Result);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (storeData != null && storeData.success)
                    {
                        if (storeData.storelist?.Count > 0)
                        {
                            // A non-empty server list gets two entries at the front: all stores
                            // with an empty store_id, then unlinked stores with store_id "-2". For
                            // example, 3 stores from the server become 5 entries, with the real
                            // stores at indexes 2 to 4.
                            storeData.storelist.Insert(0, new Model.PCModel.StoreDetailInfo()
                            {
                                store_name = "全部店铺",
                                store_id = ""
                            });
                            storeData.storelist.Insert(1, new Model.PCModel.StoreDetailInfo()
                            {
                                store_name = "未关联门店",
                                store_id = "-2"
                            });

                            StoreList = storeData.storelist;
                            success = true;
                        }
                    }
                    // Failure covers a null or unsuccessful response and a null or empty
                    // storelist. The current collection is cleared and refilled with one
                    // placeholder and two blank rows, so it holds three entries.
                    if (!success)
                    {
                        StoreList.Clear();
                        StoreList.Add(new Model.PCModel.StoreDetailInfo()
                        {
                            store_name = "暂无店铺",
                            store_id = ""
                        });
                        StoreList.Add(new Model.PCModel.StoreDetailInfo()
                        {
                            store_name = "",
                            store_id = ""
                        });
                        StoreList.Add(new Model.PCModel.StoreDetailInfo()
                        {
                            store_name = "",
                            store_id = ""
                        });
                    }
                    // Selects the first entry, which is the all-stores entry on success or the
                    // placeholder otherwise, and shows the unfiltered list with matching index and
                    // text.
                    CurrentStore = StoreList?.FirstOrDefault();
                    this.FilterStoreList = this.StoreList;
                    this.CurrentStoreIndex = 0;
                    this.CurrentStoreText = CurrentStore.store_name;
                });
            });
        }

        /// <summary>
        /// 获取终端列表
        /// </summary>
        private void GetTerminalList(string storeid = null)
        {
            TaskExHelper.Run(() =>
            {
                bool success = false;
                // storeid is null when called from LoadedMethod and is the selected store's id
                // when called from StoreChangeMethod.
                string Result = Server.PC_GetTradeterminalList(storeid);
                var terminalData = RequestHelper.ResponseCheck<Model.PCModel.TerminalInfoModel>(Result);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {

                    // terminal_list arrives as a JSON string inside the response. It is
                    // deserialized on its own into a new collection that replaces TerminalList.
                    if (terminalData != null && terminalData.success && !(string.IsNullOrEmpty(terminalData.terminal_list)))
                    {
                        TerminalList = JsonConvert.DeserializeObject<ObservableCollection<Model.PCModel.TerminalInfo>>(terminalData.terminal_list);
                        foreach (Model.PCModel.TerminalInfo item in TerminalList)
                        {
                            // The display text is the terminal number alone when there is no name,
                            // otherwise the number followed by the name in parentheses. For
                            // example, terminal_no "T01" with terminal_name "Front" gives
                            // "T01(Front)".
                            if (string.IsNullOrEmpty(item.terminal_name))
                            {
                                item.terminal_text = item.terminal_no;
                            }
                            else
                            {
                                item.terminal_text = $"{item.terminal_no}({item.terminal_name})";
                            }
                        }
                        // An all-terminals entry with an empty terminal_id is placed first, so
                        // choosing it sends an empty terminal_id.
                        TerminalList.Insert(0, new Model.PCModel.TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = "全部终端"
                        });
                        success = true;
                    }
                    // On any failure, including an empty terminal_list string, the existing
                    // collection is cleared and given a placeholder and two blank rows, as in
                    // GetStoreList.
                    if (!success)
                    {
                        TerminalList.Clear();
                        TerminalList.Add(new Model.PCModel.TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = "暂无终端"
                        });
                        TerminalList.Add(new Model.PCModel.TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = ""
                        });
                        TerminalList.Add(new Model.PCModel.TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = ""
                        });
                    }
                    // Selects the first entry and shows the unfiltered list. Because this runs
                    // after every reload, a store change resets the terminal choice to all
                    // terminals or the placeholder.
                    CurrentTerminal = TerminalList?.FirstOrDefault();
                    this.FilterTerminalList = this.TerminalList;
                    this.CurrentTerminalIndex = 0;
                    this.CurrentTerminalText = CurrentTerminal.terminal_text;
                });
            });
        }

        /// <summary>
        /// 店铺选择变化
        /// </summary>
        private void StoreChangeMethod()
        {
            // With no store selected the terminal list is left unchanged. Otherwise the list is
            // reloaded for that store's id, which is "" for all stores and "-2" for unlinked
            // stores.
            if (CurrentStore == null)
            {
                return;
            }
            GetTerminalList(CurrentStore?.store_id);
        }

        /// <summary>
        /// 店铺文本变化
        /// </summary>
        private void StoreTextChangeMethod()
        {
            // Empty text restores the whole list. Otherwise the store entries whose store_name
            // contains the text, compared case-sensitively, form a new collection. For example,
            // "Main" keeps "Main St" but not "main hall".
            if (string.IsNullOrEmpty(this.CurrentStoreText) || this.StoreList == null)
            {
                this.FilterStoreList = this.StoreList;
            }
            else
            {
                this.FilterStoreList = new ObservableCollection<Model.PCModel.StoreDetailInfo>(this.StoreList?.Where(a => a.store_name.Contains(this.CurrentStoreText)));
            }

            // The dropdown is opened only when something matches. With no match, StoreOpen keeps
            // its current value.
            if (FilterStoreList?.Count > 0)
            {
                this.StoreOpen = true;
            }
        }

        /// <summary>
        /// 终端名称变化命令
        /// </summary>
        private void TerminalTextChangeMethod()
        {
            // Filters the same way as StoreTextChangeMethod but matches against terminal_text,
            // which GetTerminalList sets for every entry it builds.
            if (string.IsNullOrEmpty(this.CurrentTerminalText) || TerminalList == null)
            {
                this.FilterTerminalList = this.TerminalList;
            }
            else
            {
                this.FilterTerminalList = new ObservableCollection<Model.PCModel.TerminalInfo>(this.TerminalList?.Where(a => a.terminal_text.Contains(this.CurrentTerminalText)));
            }

            if (FilterTerminalList?.Count > 0)
            {
                this.TerminalOpen = true;
            }
        }

        /// <summary>
        /// 时间条件判定
        /// </summary>
        /// <returns></returns>
        private bool VerdictTimeMethod()
        {
            // Each failed check shows its own message and returns false, and QueryListMethod then
            // stops before any dialog or request.
            bool canNext = true;
            if (this.StartTime > this.EndTime)
            {
                canNext = false;
                MessageControlManager.Show("开始时间不能大于结束时间", GlobalData.MinorToken);
            }
            else if (this.EndTime.Subtract(this.StartTime).Days > 31)
            {
                // TimeSpan.Days counts whole days only. A span of 31 days 23:59:59 therefore
                // passes, while a span of 32 full days fails.
                canNext = false;
                MessageControlManager.Show("时间跨度不能超过三十一天", GlobalData.MinorToken);
            }
            else if (this.StartTime < this.EndTime.AddMonths(-3))
            {
                canNext = false;
                MessageControlManager.Show("查询时间不能超过三个月", GlobalData.MinorToken);
            }
            return canNext;
        }

        #region 命令方法

        /// <summary>
        /// 返回收款
        /// </summary>
        private void ToCollectionMethod()
        {
            // Leaves this page through the minor window view model. Nothing on this page is reset
            // here.
            ViewModelLocator.Instance.MinorVM.BackMainMethod();
        }

        /// <summary>
        /// 查询交易记录详情列表
        /// </summary>
        /// <param name="page">页码</param>
        private void QueryListMethod(int page, int pageSize = 6)
        {
            // While the shared loading view is showing, the call does nothing. A new query
            // therefore cannot start while another request's dialog is still open.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }

            #region 时间条件判定

            //在请求前进行客户端时间条件查询判定
            if (!VerdictTimeMethod())
            {
                return;
            }

            #endregion

            // The dialog opened here is closed in every branch of the UI callback below.
            var dialog = LoadingControlManager.Show(GlobalData.MinorToken);

            // Hiding the hint text makes the data list visible through the TxtVis setter.
            TxtVis = Visibility.Collapsed;

            DetailList?.Clear();
            // A request for page 1 counts as a new search, so the pager is reset. Other pages keep
            // MaxPage from the previous result until the response arrives.
            if (page == 1)
            {
                CurrentPage = page;
                MaxPage = 1;
            }

            MemberTradeListQueryRequestModel tradeInfo = new MemberTradeListQueryRequestModel();
            // Every request from this page uses trade_type "1".
            tradeInfo.trade_type = "1";
            tradeInfo.begin_time = this.StartTime.ToString("yyyy-MM-dd HH:mm:ss"); //开始时间
            tradeInfo.end_time = this.EndTime.ToString("yyyy-MM-dd HH:mm:ss"); //结束时间
            tradeInfo.member_filter = this.Keyword; //会员姓名或者手机号
            tradeInfo.member_trade_no = this.Member_trade_no; //会员交易单号
            tradeInfo.store_id = this.CurrentStore?.store_id;
            tradeInfo.terminal_id = this.CurrentTerminal?.terminal_id;
            tradeInfo.pay_status_code = this.CurrentPayStatusItem?.value;
            tradeInfo.pay_type = this.CurrentPayStyleItem?.value;

            switch (GlobalData.loginInfo.RoleType)
            {
                case RoleType.StoreCashier:
                case RoleType.MerchantCashier:
                    tradeInfo.query_type = "1"; //是否只查询当前登录账号的交易信息。1为是
                    break;
                default:
                    break;
            }
            // The "000" pay type and the "0" pay status are cleared to null, so those two values
            // never go out in the request. Every other value is sent as it is.
            if (tradeInfo.pay_type == "000")
            {
                tradeInfo.pay_type = null;
            }
            if (tradeInfo.pay_status_code == "0")
            {
                tradeInfo.pay_status_code = null;
            }
            tradeInfo.page_number = page; //页码
            tradeInfo.page_size = pageSize; //每页显示的数量

            TaskExHelper.Run(() =>
            {
                // Runs on the background task. The response string is then handled on the UI
                // thread below.
                string Result = Server.MemberTradeListDetailedQuery(tradeInfo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // An empty response counts as a network failure: the list is cleared and a
                    // message is shown, but the hint text stays hidden and the totals keep their
                    // old values.
                    if (!string.IsNullOrEmpty(Result))
                    {
                        MemberTradeListResultlModel tradeData = null;
                        try
                        {
                            // Any parsing exception is swallowed and leaves tradeData null. The
                            // next check then clears the list and shows the hint, while the totals
                            // and MaxPage keep their earlier values.
                            tradeData = RequestHelper.ResponseCheck<MemberTradeListResultlModel>(Result);
                        }
                        catch
                        {
                        }
                        //反序列化Json失败处理
                        if (tradeData == null)
                        {
                            DetailList?.Clear();
                            dialog.Close();
                            TxtVis = Visibility.Visible;
                            return;
                        }
                        // trade_list is itself a JSON string. When it is blank, the else branch at
                        // the end resets the totals and shows the hint.
                        if (!string.IsNullOrWhiteSpace(tradeData.trade_list))
                        {
                            List<MemberTradeDetailModel> resultList = new List<MemberTradeDetailModel>();
                            try
                            {
                                // A failed parse keeps the empty list created above, so the result
                                // takes the no-rows branch.
                                resultList = JsonConvert.DeserializeObject<List<MemberTradeDetailModel>>(tradeData.trade_list);
                            }
                            catch
                            {

                            }
                            if (resultList.Count == 0)
                            {
                                DetailList?.Clear();
                                //清空小计
                                DetailTotalCount = "0";
                                DetailTotalMoney = "0.00";
                                MaxPage = 1;
                                dialog.Close();
                                TxtVis = Visibility.Visible;
                                return;
                            }

                            DetailList?.Clear();
                            string balance = null;
                            foreach (var resultInfo in resultList)
                            {
                                MemberDetailListModel listmodel = new MemberDetailListModel();
                                // balance starts as the row's balance and is replaced only for pay
                                // status "5".
                                balance = resultInfo.balance;
                                if (resultInfo.pay_status_code == "5")
                                {
                                    // For status "5" the amount shown is the refund fee negated as
                                    // an integer, so refund_fee "30" becomes "-30", and the status
                                    // text gets the #07C160 brush.
                                    balance = (-Convert.ToInt32(resultInfo.refund_fee)).ToString();
                                    listmodel.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#07C160"));
                                }
                                // Compares the raw strings, so the discount mark shows whenever
                                // balance and total_fee differ as text. Hidden rather than
                                // Collapsed keeps the mark's space in the row layout.
                                if (resultInfo.balance != resultInfo.total_fee)
                                {
                                    listmodel.IsDiscount = Visibility.Visible;
                                }
                                else
                                {
                                    listmodel.IsDiscount = Visibility.Hidden;
                                }
                                listmodel.Settle_time = resultInfo.settle_time;//交易时间
                                listmodel.Balance = balance;//金额
                                listmodel.Out_trade_no = resultInfo.out_trade_no;//小票号
                                listmodel.Pay_type = resultInfo.pay_type;//支付方式
                                // Pay_type_msg is the display text StringHelper.MemberPayTypeMsg
                                // returns for pay_type.
                                listmodel.Pay_type_msg = StringHelper.MemberPayTypeMsg(resultInfo.pay_type);
                                listmodel.Member_trade_no = resultInfo.member_trade_no;//会员交易单号
                                listmodel.Pay_status_code = resultInfo.pay_status_code;
                                // The status text is the name of the MemberPayStatus member whose
                                // name or numeric value matches pay_status_code.
                                listmodel.Pay_status_msg = ((MemberPayStatus)Enum.Parse(typeof(MemberPayStatus), resultInfo.pay_status_code)).ToString();
                                listmodel.Refund_status_code = resultInfo.refund_status_code;
                                listmodel.Storename = resultInfo.storename;
                                // The nickname is masked down to its last character, with one
                                // asterisk for each earlier character. For example, "abcd" becomes
                                // "***d" and a one-character name is shown unchanged. A blank
                                // nickname leaves Nick_name unset.
                                if (!string.IsNullOrWhiteSpace(resultInfo.nickname))
                                {
                                    string name = "";
                                    for (int i = 0; i < resultInfo.nickname.Length - 1; i++)
                                    {
                                        name += "*";
                                    }
                                    name += resultInfo.nickname.Substring(resultInfo.nickname.Length - 1, 1);
                                    listmodel.Nick_name = name;
                                }
                                listmodel.Phone = resultInfo.phone;//手机号
                                DetailList.Add(listmodel);
                            }
                            //设置总笔数、总收款金额
                            DetailTotalCount = tradeData.total;
                            // Both totals are shown exactly as the response strings. total is also
                            // the row count used for the page calculation below.
                            DetailTotalMoney = tradeData.sum_balance;
                            //分页字段判断
                            if (!string.IsNullOrEmpty(tradeData.total) && Convert.ToInt32(tradeData.total) > 0)
                            {

                                // The page count is the row total divided by pageSize and rounded
                                // up. For example, total "13" with 6 per page gives ceil(2.17) =
                                // 3, and decimal division keeps the remainder from being dropped.
                                int maxpage = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(tradeData.total) / pageSize)));
                                MaxPage = maxpage <= 0 ? 1 : maxpage;
                            }
                            else
                            {
                                MaxPage = 1;
                            }
                            // On success the dialog closes but TxtVis stays Collapsed, so the list
                            // remains in view.
                            dialog.Close();
                        }
                        else
                        {
                            // A blank trade_list means no data: the totals go to zero, there is
                            // one page, and the hint is shown.
                            DetailList?.Clear();
                            //清空小计
                            DetailTotalCount = "0";
                            DetailTotalMoney = "0.00";
                            MaxPage = 1;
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

        //查看详情
        private void QueryDetailMethod(string outTradeNo)
        {
            // The same guard as in QueryListMethod: nothing happens while a loading dialog is
            // showing.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }

            var dialog = LoadingControlManager.Show(GlobalData.MinorToken);

            TaskExHelper.Run(() =>
            {
                string Result = Server.MemberTradeDetailedQuery(outTradeNo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // The dialog is closed on the UI thread as soon as the response arrives,
                    // before it is parsed, so each later failure only needs to show a message.
                    dialog.Close();
                });
                // This check and the ones below run on the background task. Only the view model
                // updates are passed to the UI thread.
                if (!string.IsNullOrEmpty(Result))
                {
                    MemberTradeDetailResultModel tradeData = null;
                    try
                    {
                        tradeData = RequestHelper.ResponseCheck<MemberTradeDetailResultModel>(Result);
                    }
                    catch
                    {
                    }
                    if (tradeData != null)
                    {
                        // An unsuccessful response shows the server's return_msg. A blank,
                        // unparsable or null trade_data shows a generic data error instead.
                        if (!tradeData.success)
                        {
                            MessageControlManager.Show(tradeData.return_msg, GlobalData.MinorToken);
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(tradeData.trade_data))
                        {
                            MessageControlManager.Show("数据异常", GlobalData.MinorToken);
                            return;
                        }

                        //反序列化
                        MemberTradeDetailModel info = null;
                        try
                        {
                            info = JsonConvert.DeserializeObject<MemberTradeDetailModel>(tradeData.trade_data);
                        }
                        catch
                        {
                            MessageControlManager.Show("数据异常", GlobalData.MinorToken);
                            return;
                        }

                        if (info == null)
                        {
                            MessageControlManager.Show("数据异常", GlobalData.MinorToken);
                            return;
                        }

                        //数据列表关联组件
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // pvm and vm both come from ViewModelLocator, so the values written
                            // below stay on those shared instances after this method ends.
                            var pvm = ViewModelLocator.Instance.MemberDetailRechargePageControlVM;

                            #region 设置按钮
                            //根据状态码来设置打印小票和重新打印按钮是否可见
                            //订单状态码为“未支付”，“已撤销”，“已退款”，“异动退款”修改打印重印按钮不可见
                            //其它订单状态修改按钮可见
                            var vm = ViewModelLocator.Instance.MemberDetailRechargeControlVM;
                            switch (info.pay_status_code)
                            {
                                case "2":
                                case "6":
                                case "3":
                                case "8":
                                    vm.BtnPrintVis = Visibility.Collapsed;
                                    break;
                                default:
                                    vm.BtnPrintVis = Visibility.Visible;
                                    break;
                            }
                            #endregion

                            #region 设置关联关系
                            vm.Member_trade_no = info.member_trade_no;
                            vm.Pay_status_code = info.pay_status_code;
                            // The status text is resolved the same way as in the list rows, by
                            // matching pay_status_code to a MemberPayStatus name or value.
                            vm.Pay_status_msg = ((MemberPayStatus)Enum.Parse(typeof(MemberPayStatus), info.pay_status_code)).ToString();
                            vm.Terminal_id = info.terminal_id;
                            // Masked the same way as the list rows. With a blank nickname,
                            // vm.Nick_name keeps whatever value it held before.
                            if (!string.IsNullOrWhiteSpace(info.nickname))
                            {
                                string name = "";
                                for (int i = 0; i < info.nickname.Length - 1; i++)
                                {
                                    name += "*";
                                }
                                name += info.nickname.Substring(info.nickname.Length - 1, 1);
                                vm.Nick_name = name;
                            }
                            vm.Member_card_no = info.member_card_no;
                            vm.Phone = info.phone;
                            vm.Balance = info.balance;
                            vm.Out_trade_no = info.out_trade_no;
                            vm.Settle_time = info.settle_time;
                            vm.Createtime = info.createtime;
                            vm.Update_time = info.update_time;

                            //订单描述处理
                            if (!string.IsNullOrWhiteSpace(info.order_body))
                            {
                                // Order_body is assigned only when it is non-blank. Otherwise only
                                // its visibility changes and the earlier text stays on vm.
                                vm.Order_body = info.order_body;
                                vm.Order_bodyVis = Visibility.Visible;
                            }
                            else
                            {
                                vm.Order_bodyVis = Visibility.Collapsed;
                            }
                            vm.Operator_name = info.operator_name;
                            vm.Storename = info.storename;
                            vm.Pay_type = info.pay_type;
                            vm.Pay_type_msg = StringHelper.MemberPayTypeMsg(info.pay_type);
                            vm.Current_balance = info.current_balance;
                            vm.Total_fee = info.total_fee;

                            //赠送金额不为零，才显示赠送金额
                            if (!string.IsNullOrWhiteSpace(info.give_balance) && Convert.ToDecimal(info.give_balance) != 0.00M)
                            {
                                // give_balance is compared as a decimal, so "0.00" hides the row
                                // and "5.00" shows it. When the row is hidden, the earlier
                                // Give_balance value stays on vm.
                                vm.Give_balance = info.give_balance;
                                vm.Give_balanceVis = Visibility.Visible;
                            }
                            else
                            {
                                vm.Give_balanceVis = Visibility.Collapsed;
                            }


                            // GetDetail receives the whole parsed record after the individual
                            // fields above have been set.
                            vm.GetDetail(info);
                            #endregion

                            // A new detail control is placed in the host before navigating. The
                            // back flag is set last so that when this page loads again,
                            // LoadedMethod re-queries CurrentPage with the existing filters.
                            pvm.CurrentElement = new MemberDetailRechargeControl();
                            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberDetailRechargePageControl");
                            GlobalData.MemberDetailRechargeBackPage = true;
                        });
                    }
                    else
                    {
                        // A non-empty response that could not be parsed is reported with the same
                        // network message as an empty response.
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    }
                }
                else
                {
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                }
            });
        }

        /// <summary>
        /// 单笔订单信息赋值
        /// </summary>
        /// <param name="orderInfo"></param>
        private void SetDetailInfo(Model.PCModel.SingleOrderInfoModel orderInfo)
        {
        }

        #endregion

        #endregion
    }
}
