/*
 * Drives a pre-authorization transaction query page. Users filter by time range, store, terminal,
 * cashier, pay type, pay status, order number and note, page through the results, and open one
 * order's detail view. LoadedMethod sets defaults and role-based filter visibility, starts
 * background loads for the dropdown lists, and runs the first query. Every server call runs
 * through TaskExHelper.Run, and its results are applied back on the UI thread with
 * DispatcherHelper.CheckBeginInvokeOnUI. Opening a detail fills shared view models from
 * ViewModelLocator and sets GlobalData.DetailBackPage, so that coming back re-runs the current
 * page instead of resetting every filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Cash.Common.Global;
using Cash.CashControls;
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.PCModel;
using Cash.Model.PCModel.DetailModel;
using Cash.ViewModel.Detail.PreDetail;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Cash.Service;
using HandyControl.Data;
using Newtonsoft.Json;

namespace Cash.ViewModel.Detail
{
    public class PreDetailQueryPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// 门店列表
        /// </summary>
        public ObservableCollection<StoreDetailInfo> StoreList;

        /// <summary>
        /// 终端列表
        /// </summary>
        public ObservableCollection<TerminalInfo> TerminalList;

        /// <summary>
        /// 收银员列表
        /// </summary>
        public ObservableCollection<UserInfo> CashierInfoList;

        /// <summary>
        /// 查询权限
        /// </summary>
        private int currentRole = 0;

        /// <summary>
        /// Creates the three source lists and DetailList up front. The failure branches of the list
        /// loaders call Clear and Add on these instances, and QueryListMethod adds rows to
        /// DetailList, so each needs a non-null collection before any load has succeeded.
        /// </summary>
        public PreDetailQueryPageControlViewModel()
        {
            // StoreList, TerminalList and CashierInfoList are plain public fields, so replacing
            // them raises no PropertyChanged. For this reason each loader also assigns the
            // matching Filter* property, which does raise it.
            StoreList = new ObservableCollection<StoreDetailInfo>();
            TerminalList = new ObservableCollection<TerminalInfo>();
            CashierInfoList = new ObservableCollection<UserInfo>();
            DetailList = new ObservableCollection<DetailListModel>();
        }

        /// <summary>
        /// 服务接口
        /// </summary>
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
        /// 开始时间显示
        /// </summary>
        private string _starttimeText;

        /// <summary>
        /// 结束时间显示
        /// </summary>
        private string _endtimeText;

        /// <summary>
        /// 交易金额
        /// </summary>
        private string _detailTotalMoney;

        /// <summary>
        /// 交易笔数
        /// </summary>
        private string _detailTotalCount;

        /// <summary>
        /// 预支付金额
        /// </summary>
        private string _preDetailTotalMoney;

        /// <summary>
        /// 预支付笔数
        /// </summary>
        private string _preDetailTotalCount;

        /// <summary>
        /// 收银员是否显示
        /// </summary>
        private Visibility cashierVisual;

        /// <summary>
        /// 终端是否显示
        /// </summary>
        private Visibility terminalVisual;

        /// <summary>
        /// 门店是否显示
        /// </summary>
        private Visibility storeVisual;

        /// <summary>
        /// 总条数缩略图是否显示
        /// </summary>
        private Visibility txtVis;
        /// <summary>
        /// Set on the full initialisation path of LoadedMethod from the login view model. Every
        /// list load, list query and detail query goes through this instance, so it must be set
        /// before any of them runs.
        /// </summary>
        public ServerManager Server
        {
            get => _server;
            set => _server = value;
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime
        {
            // Feeds VerdictTimeMethod and is sent as begin_time. It is reset to today 00:00:00 on
            // first load or when the picker text is cleared.
            get => _startTime;
            set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            // Feeds VerdictTimeMethod and is sent as end_time. It defaults to the last second of
            // the current hour.
            get => _endTime;
            set
            {
                _endTime = value;
                RaisePropertyChanged(() => EndTime);
            }
        }

        /// <summary>
        /// 开始时间显示
        /// </summary>
        public string StarttimeText
        {
            // Only read by StartTimeChangeMethod, to detect that the start picker was emptied.
            get => _starttimeText;
            set
            {
                _starttimeText = value;
                RaisePropertyChanged(() => StarttimeText);
            }
        }

        /// <summary>
        /// 结束时间显示
        /// </summary>
        public string EndtimeText
        {
            // Only read by EndTimeChangeMethod, to detect that the end picker was emptied.
            get => _endtimeText;
            set
            {
                _endtimeText = value;
                RaisePropertyChanged(() => EndtimeText);
            }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string DetailTotalMoney
        {
            // Holds the server's trade_sum string exactly as returned. It is set to "0.00" on
            // first load and whenever a query returns no rows.
            get => _detailTotalMoney;
            set
            {
                _detailTotalMoney = value;
                RaisePropertyChanged(() => DetailTotalMoney);
            }
        }

        /// <summary>
        /// 交易笔数
        /// </summary>
        public string DetailTotalCount
        {
            // Holds the server's trade_num string exactly as returned. It is set to "0" on first
            // load and on empty results.
            get => _detailTotalCount;
            set
            {
                _detailTotalCount = value;
                RaisePropertyChanged(() => DetailTotalCount);
            }
        }

        /// <summary>
        /// 预支付金额
        /// </summary>
        public string PreDetailTotalMoney
        {
            get => _preDetailTotalMoney;
            set
            {
                _preDetailTotalMoney = value;
                RaisePropertyChanged(() => PreDetailTotalMoney);
            }
        }

        /// <summary>
        /// 预支付笔数
        /// </summary>
        public string PreDetailTotalCount
        {
            get => _preDetailTotalCount;
            set
            {
                _preDetailTotalCount = value;
                RaisePropertyChanged(() => PreDetailTotalCount);
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private int _maxPage = 1;

        /// <summary>
        /// Starts at 1. QueryListMethod resets it to 1 for a page-1 query or an empty result, and
        /// otherwise sets it from total_page, raised to at least 1.
        /// </summary>
        public int MaxPage
        {
            get => _maxPage;
            set
            {
                _maxPage = value;
                RaisePropertyChanged(() => MaxPage);
            }
        }

        /// <summary>
        /// 当前页数
        /// </summary>
        private int _currentPage = 1;

        /// <summary>
        /// One-based page number. QueryListMethod sends it as current_pageid minus one, so page 1
        /// goes out as 0.
        /// </summary>
        public int CurrentPage
        {
            get => _currentPage;
            set
            {
                _currentPage = value;
                RaisePropertyChanged(() => CurrentPage);
            }
        }

        /// <summary>
        /// 收银员是否显示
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
        /// 终端是否显示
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
        /// 门店是否显示
        /// </summary>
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
        /// 总条数缩略图是否显示
        /// </summary>
        public Visibility TxtVis
        {
            // Made visible only when a query comes back with no rows. It is collapsed again at the
            // start of every query.
            get => txtVis;
            set
            {
                txtVis = value;
                RaisePropertyChanged(() => TxtVis);
            }
        }

        /// <summary>
        /// 明细List渲染
        /// </summary>
        private ObservableCollection<DetailListModel> _detailList;

        /// <summary>
        /// Cleared at the start of every query and refilled in the UI callback, one DetailListModel
        /// per returned trade.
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

        /// <summary>
        /// 记录List是否渲染
        /// </summary>
        private Visibility _dataListVis;

        public Visibility DataListVis
        {
            get => _dataListVis;
            set
            {
                _dataListVis = value;
                RaisePropertyChanged(() => DataListVis);
            }
        }

        /// <summary>
        /// 支付方式显示
        /// </summary>
        private string _currentPayStyleText;

        public string CurrentPayStyleText
        {
            get => _currentPayStyleText;
            set
            {
                _currentPayStyleText = value;
                RaisePropertyChanged(() => CurrentPayStyleText);
            }
        }

        /// <summary>
        /// 支付方式用于清零的索引
        /// </summary>
        private int _currentPayStyleIndex;

        /// <summary>
        /// Reset to 0 on first load together with the pay-status index.
        /// </summary>
        public int CurrentPayStyleIndex
        {
            get => _currentPayStyleIndex;
            set
            {
                _currentPayStyleIndex = value;
                RaisePropertyChanged(() => CurrentPayStyleIndex);
            }
        }

        /// <summary>
        /// 支付方式用于传参
        /// </summary>
        private ComboboxModel _currentPayStyleItem;

        /// <summary>
        /// Its value is sent as pay_type. When nothing is selected (null), "0" is sent instead.
        /// </summary>
        public ComboboxModel CurrentPayStyleItem
        {
            get => _currentPayStyleItem;
            set
            {
                _currentPayStyleItem = value;
                RaisePropertyChanged(() => CurrentPayStyleItem);
            }
        }

        /// <summary>
        /// 支付状态下框
        /// </summary>
        private int _currentPayStatusIndex;

        /// <summary>
        /// The selected index itself is sent as pay_status_code, so the position of each entry in
        /// PayStatusCombox decides the code. For example, index 2 is sent as "2".
        /// </summary>
        public int CurrentPayStatusIndex
        {
            get => _currentPayStatusIndex;
            set
            {
                _currentPayStatusIndex = value;
                RaisePropertyChanged(() => CurrentPayStatusIndex);
            }
        }

        /// <summary>
        ///门店过滤数组
        /// </summary>
        private ObservableCollection<StoreDetailInfo> _filterStoreList;

        /// <summary>
        /// Refers either to the same instance as StoreList or to a new filtered copy built by
        /// StoreTextChangeMethod.
        /// </summary>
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
        /// 门店显示
        /// </summary>
        private StoreDetailInfo _currentStore;

        /// <summary>
        /// Its store_id is sent as store_id. It stays null when the store filter is hidden or its
        /// list has not loaded yet.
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

        private string _currentStoreText;

        /// <summary>
        /// Serves as both the displayed store text and the filter input for StoreTextChangeMethod.
        /// After each load it is set to the selected entry's name.
        /// </summary>
        public string CurrentStoreText
        {
            get => _currentStoreText;
            set
            {
                _currentStoreText = value;
                RaisePropertyChanged(() => CurrentStoreText);
            }
        }

        /// <summary>
        /// 门店用于清除的索引
        /// </summary>
        private int _currentStoreIndex;

        /// <summary>
        /// Set back to 0 after every store list load, so the first entry is selected again.
        /// </summary>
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
        /// 门店下拉框是否打开
        /// </summary>
        private bool _storeOpen;
        /// <summary>
        /// Set to true by StoreTextChangeMethod when typed text matches at least one store. This
        /// class never sets it back to false.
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

        /// <summary>
        ///终端过滤数组
        /// </summary>
        private ObservableCollection<TerminalInfo> _filterTerminalList;

        /// <summary>
        /// Refers either to TerminalList itself or to a filtered copy built by
        /// TerminalTextChangeMethod.
        /// </summary>
        public ObservableCollection<TerminalInfo> FilterTerminalList
        {
            get => _filterTerminalList;
            set
            {
                _filterTerminalList = value;
                RaisePropertyChanged(() => FilterTerminalList);
            }
        }

        /// <summary>
        /// 终端终端
        /// </summary>
        private TerminalInfo _currentTerminal;
        /// <summary>
        /// Its terminal_id is sent as terminal_id. It is null while the terminal filter is hidden
        /// or not loaded.
        /// </summary>
        public TerminalInfo CurrentTerminal
        {
            get => _currentTerminal;
            set
            {
                _currentTerminal = value;
                RaisePropertyChanged(() => CurrentTerminal);
            }
        }

        /// <summary>
        /// 终端终端text
        /// </summary>
        private string _currentTerminalText;

        /// <summary>
        /// Serves as both the displayed terminal text and the filter input. After each terminal
        /// load it is initialised to the first entry's terminal_text.
        /// </summary>
        public string CurrentTerminalText
        {
            get => _currentTerminalText;
            set
            {
                _currentTerminalText = value;
                RaisePropertyChanged(() => CurrentTerminalText);
            }
        }

        /// <summary>
        /// 终端用于清除的索引
        /// </summary>
        private int _currentTerminalIndex;

        /// <summary>
        /// Set back to 0 after every terminal list load.
        /// </summary>
        public int CurrentTerminalIndex
        {
            get => _currentTerminalIndex;
            set
            {
                _currentTerminalIndex = value;
                RaisePropertyChanged(() => CurrentTerminalIndex);
            }
        }

        /// <summary>
        /// 终端下拉框是否打开
        /// </summary>
        private bool _terminalOpen;

        /// <summary>
        /// Set to true by TerminalTextChangeMethod when typed text matches at least one terminal.
        /// </summary>
        public bool TerminalOpen
        {
            get => _terminalOpen;
            set
            {
                _terminalOpen = value;
                RaisePropertyChanged(() => TerminalOpen);
            }
        }

        /// <summary>
        ///收银员过滤数组
        /// </summary>
        private ObservableCollection<UserInfo> _filterCashierInfoList;

        /// <summary>
        /// Refers either to CashierInfoList itself or to a filtered copy built by
        /// CashierTextChangeMethod.
        /// </summary>
        public ObservableCollection<UserInfo> FilterCashierInfoList
        {
            get => _filterCashierInfoList;
            set
            {
                _filterCashierInfoList = value;
                RaisePropertyChanged(() => FilterCashierInfoList);
            }
        }

        /// <summary>
        /// 收银员
        /// </summary>
        private UserInfo _currentCashier;

        /// <summary>
        /// Its user_id is sent as user_id. It is null while the cashier filter is hidden or not
        /// loaded.
        /// </summary>
        public UserInfo CurrentCashier
        {
            get => _currentCashier;
            set
            {
                _currentCashier = value;
                RaisePropertyChanged(() => CurrentCashier);
            }
        }

        /// <summary>
        /// 收银员text
        /// </summary>
        private string _currentCashierText;

        /// <summary>
        /// Serves as both the displayed cashier text and the filter input. After each load it is
        /// set to the first entry's nick_name.
        /// </summary>
        public string CurrentCashierText
        {
            get => _currentCashierText;
            set
            {
                _currentCashierText = value;
                RaisePropertyChanged(() => CurrentCashierText);
            }
        }

        /// <summary>
        /// 收银员用于清除的索引
        /// </summary>
        private int _currentCashierIndex;

        /// <summary>
        /// Set back to 0 after every cashier list load.
        /// </summary>
        public int CurrentCashierIndex
        {
            get => _currentCashierIndex;
            set
            {
                _currentCashierIndex = value;
                RaisePropertyChanged(() => CurrentCashierIndex);
            }
        }

        /// <summary>
        /// 收银员下拉框是否打开
        /// </summary>
        private bool _cashierOpen;

        /// <summary>
        /// Set to true by CashierTextChangeMethod when typed text matches at least one cashier.
        /// </summary>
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
        private string _orderId;

        /// <summary>
        /// Sent unchanged as out_trade_no. It is set to null on first load.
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
        /// 订单备注
        /// </summary>
        private string _noteInfo;

        /// <summary>
        /// Sent unchanged as attach. It is set to null on first load.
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
        /// 查询状态列表
        /// </summary>
        private List<string> _payStatusCombox;

        /// <summary>
        /// Assigned from GlobalData.PrePayStatusList on first load. The entry order matters because
        /// the selected index is sent as the status code.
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
        /// 支付方式列表
        /// </summary>
        private List<ComboboxModel> _payStyleCombox;

        /// <summary>
        /// Assigned from GlobalData.PrePayStyleList on first load.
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

        private RelayCommand _loadedCmd;

        public RelayCommand LoadedCmd
        {
            // Each command below is created on its first get and cached in its backing field, so
            // every later get returns the same instance.
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
            {
                LoadedMethod();
            }));
            set => _loadedCmd = value;
        }
        /// <summary>
        /// 开始时间选择
        /// </summary>
        private RelayCommand _startTimeChangeCmd;

        public RelayCommand StartTimeChangeCmd
        {
            get => _startTimeChangeCmd ?? (_startTimeChangeCmd = new RelayCommand(() =>
            {
                StartTimeChangeMethod();
            }));
            set => _startTimeChangeCmd = value;
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private RelayCommand _endTimeChangeCmd;

        public RelayCommand EndTimeChangeCmd
        {
            get => _endTimeChangeCmd ?? (_endTimeChangeCmd = new RelayCommand(() =>
            {
                EndTimeChangeMethod();
            }));
            set => _endTimeChangeCmd = value;
        }

        /// <summary>
        ///门店选择
        /// </summary>
        private RelayCommand _storeChangeCmd;

        public RelayCommand StoreChangeCmd
        {
            get => _storeChangeCmd ?? (_storeChangeCmd = new RelayCommand(() =>
            {
                StoreChangeMethod();
            }));
            set => _storeChangeCmd = value;
        }
        /// <summary>
        /// 门店输入框文字发生改变
        /// </summary>
        private RelayCommand _storeFilterCmd;

        public RelayCommand StoreFilterCmd
        {
            get => _storeFilterCmd ?? (_storeFilterCmd = new RelayCommand(() =>
            {
                StoreTextChangeMethod();
            }));
            set => _storeFilterCmd = value;
        }

        /// <summary>
        /// 收银员输入框文字正在发生改变
        /// </summary>
        private RelayCommand _cashierFilterCmd;

        public RelayCommand CashierFilterCmd
        {
            get => _cashierFilterCmd ?? (_cashierFilterCmd = new RelayCommand(() =>
            {
                CashierTextChangeMethod();
            }));
            set => _cashierFilterCmd = value;
        }

        /// <summary>
        /// 终端输入框文字正在发生改变
        /// </summary>
        private RelayCommand _terminalFilterCmd;

        public RelayCommand TerminalFilterCmd
        {
            get => _terminalFilterCmd ?? (_terminalFilterCmd = new RelayCommand(() =>
            {
                TerminalTextChangeMethod();
            }));
            set => _terminalFilterCmd = value;
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        private RelayCommand<int> _queryListCmd;

        public RelayCommand<int> QueryListCmd
        {
            get => _queryListCmd ?? (_queryListCmd = new RelayCommand<int>(p =>
            {
                // Passes page size 6 explicitly, the same as QueryListMethod's default.
                QueryListMethod(p, 6);
            }));
            set => _queryListCmd = value;
        }

        /// <summary>
        /// 查询详情命令
        /// </summary>
        private RelayCommand<string> _queryDetailCmd;

        public RelayCommand<string> QueryDetailCmd
        {
            get => _queryDetailCmd ?? (_queryDetailCmd = new RelayCommand<string>(p =>
            {
                QueryDetailMethod(p);
            }));
            set => _queryDetailCmd = value;
        }

        /// <summary>
        /// 返回收款页面命令
        /// </summary>
        private RelayCommand _toCollectionCmd;

        public RelayCommand ToCollectionCmd
        {
            get => _toCollectionCmd ?? (_toCollectionCmd = new RelayCommand(() =>
            {
                ToCollectionMethod();
            }));
            set => _toCollectionCmd = value;
        }

        /// <summary>
        /// 当前页面改变命令
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd => new Lazy<RelayCommand<FunctionEventArgs<int>>>(() => new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;

        /// <summary>
        /// 防止首次进入报错
        /// </summary>
        private bool firstLoad = true;

        /// <summary>
        /// 载入初始化函数
        /// </summary>
        public void LoadedMethod()
        {

            // When returning from the detail page after an earlier load, only the current page is
            // re-queried, and all filters, lists and the selected role are kept. In every other
            // case, including the very first call, the page state is fully reset.
            if (GlobalData.DetailBackPage == true && !firstLoad)
            {
                QueryListMethod(CurrentPage);
            }
            else
            {
                firstLoad = false;
                // Taken from the login view model, so login must have completed before this page
                // loads.
                Server = ViewModelLocator.Instance.Login.ServerInterface;

                // Sets the start to midnight of today; the zero additions do not change the value.
                StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0); //查询时间设为当天0点
                // Sets the end to today at the current hour plus 59:59. For example, at 14:20 it
                // becomes today 14:59:59.
                EndTime = DateTime.Now.Date.AddHours(DateTime.Now.Hour).AddMinutes(59).AddSeconds(59); 

                // All three filters start visible, and the role switch below only collapses them.
                StoreVisual = Visibility.Visible;
                CashierVisual = Visibility.Visible;
                TerminalVisual = Visibility.Visible;

                DetailTotalMoney = "0.00";
                DetailTotalCount = "0";
                OrderId = null;
                NoteInfo = null;
                CurrentStore = null;
                CurrentCashier = null;
                CurrentTerminal = null;
                CurrentPayStyleItem = null;
                MaxPage = 1;
                PayStatusCombox = GlobalData.PrePayStatusList;
                PayStyleCombox = GlobalData.PrePayStyleList;
                CurrentPayStyleIndex = 0;
                CurrentPayStatusIndex = 0;
                // MerchantAdmin sends query_type "0" and keeps all three filters. StoreAdmin sends
                // "1" and hides the store filter. Store, Manager and StoreCashier send "1" and
                // hide all three filters. Any other role keeps the earlier currentRole value (0 on
                // the first load) and shows all three.
                switch (GlobalData.loginInfo.RoleType)
                {
                    case Model.Enum.RoleType.MerchantAdmin:
                        currentRole = 0;
                        break;
                    case Model.Enum.RoleType.StoreAdmin:
                        currentRole = 1;
                        StoreVisual = Visibility.Collapsed;
                        break;
                    case Model.Enum.RoleType.Store:
                    case Model.Enum.RoleType.Manager:
                    case Model.Enum.RoleType.StoreCashier:
                        currentRole = 1;
                        StoreVisual = Visibility.Collapsed;
                        CashierVisual = Visibility.Collapsed;
                        TerminalVisual = Visibility.Collapsed;
                        break;
                }

                // Only visible filters are loaded. A hidden filter keeps its selection null, so
                // its id is sent as null.
                if (StoreVisual == Visibility.Visible)
                {
                    GetStoreList();
                }

                if (TerminalVisual == Visibility.Visible)
                {
                    GetTerminalList();
                }

                if (CashierVisual == Visibility.Visible)
                {
                    GetCashierList();
                }
                // MaxPage was just set to 1, so this queries page 1. The query is built
                // synchronously, before any loader's UI callback can fill CurrentStore,
                // CurrentTerminal or CurrentCashier, so those ids go out as null.
                QueryListMethod(MaxPage);
            }
            // Cleared on both paths, so only a return that directly follows QueryDetailMethod
            // takes the re-query branch.
            GlobalData.DetailBackPage = false;
        }

        /// <summary>
        /// 开始时间选择
        /// </summary>
        private void StartTimeChangeMethod()
        {
            // Only a blank picker text restores the default of today 00:00:00. Non-blank text
            // leaves StartTime untouched.
            if (string.IsNullOrWhiteSpace(StarttimeText)) //为空给出默认值
            {
                StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0); //查询时间设为当天0点
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private void EndTimeChangeMethod()
        {
            // A blank end picker falls back to the last second of the current hour. For example,
            // at 09:05 it becomes today 09:59:59.
            if (string.IsNullOrWhiteSpace(EndtimeText))
            {
                EndTime = DateTime.Now.Date
                    .AddHours(DateTime.Now.Hour)
                    .AddMinutes(59)
                    .AddSeconds(59); //查询时间设为当前时间
            }
        }

        /// <summary>
        /// 当前页面改变命令
        /// </summary>
        /// <param name="info"></param>
        private void PageUpdated(FunctionEventArgs<int> info)
        {
            // info.Info carries the page number picked in the pager, and it is stored before
            // querying because QueryListMethod derives current_pageid from CurrentPage.
            CurrentPage = info.Info;
            QueryListMethod(CurrentPage);
        }

        /// <summary>
        /// 获取门店列表
        /// </summary>
        private void GetStoreList()
        {
            // The server request runs off the UI thread. Only the list assignment and selection
            // updates are dispatched back to it.
            TaskExHelper.Run(() =>
            {
                bool success = false;
                var result = Server.PC_StoreList();
                // Parses the raw response into StoreInfoModel. A null parse result falls through
                // to the placeholder branch below.
                var storeData = RequestHelper.ResponseCheck<StoreInfoModel>(result);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {

                    if (storeData != null)
                    {
                        if (storeData.success)
                        {
                            // A null or empty storelist also counts as failure.
                            if (storeData.storelist?.Count > 0)
                            {
                                // Puts two fixed entries in front of the real stores: index 0 has
                                // an empty store_id and index 1 has store_id "-2". Real stores
                                // therefore start at index 2.
                                storeData.storelist.Insert(0, new StoreDetailInfo() { store_name = "全部店铺", store_id = ""});
                                storeData.storelist.Insert(1, new StoreDetailInfo() { store_name = "未关联门店", store_id = "-2" });
                                StoreList = storeData.storelist;
                                success = true;
                            }
                        }
                    }
                    
                    // On any failure, the current instance is cleared and refilled with one
                    // placeholder and two blank entries. The list then always has three items.
                    if (success == false)
                    {
                        StoreList.Clear();
                        StoreList.Add(new StoreDetailInfo() { store_name = "暂无店铺", store_id = "" });
                        StoreList.Add(new StoreDetailInfo() { store_name = "", store_id = "" });
                        StoreList.Add(new StoreDetailInfo() { store_name = "", store_id = "" });
                    }

                    // Both branches leave at least three items, so FirstOrDefault is never null
                    // here and reading store_name below is safe from null dereference.
                    CurrentStore = StoreList.FirstOrDefault();
                    FilterStoreList = StoreList;
                    CurrentStoreIndex = 0;
                    CurrentStoreText = CurrentStore.store_name;
                });

            });

        }

        /// <summary>
        /// 获取终端列表
        /// </summary>
        /// <param name="storeid">门店id</param>
        private void GetTerminalList(string storeid = null)
        {
            TaskExHelper.Run(() =>
            {
                bool success = false;
                var result = Server.PC_GetTradeterminalList(storeid);
                var terminalData = RequestHelper.ResponseCheck<TerminalInfoModel>(result);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (terminalData != null)
                    {
                        if (terminalData.success)
                        {
                            // terminal_list arrives as a JSON string and is deserialized here,
                            // unlike the store and cashier lists. An empty string counts as
                            // failure.
                            if (!string.IsNullOrEmpty(terminalData.terminal_list))
                            {
                                TerminalList = JsonConvert.DeserializeObject<ObservableCollection<TerminalInfo>>(terminalData.terminal_list);
                                foreach (var terinfo in TerminalList)
                                {
                                    // Builds the display text from the terminal number and name.
                                    // For example, number "T01" with name "Front" gives
                                    // "T01(Front)", and with an empty name gives "T01".
                                    if (string.IsNullOrEmpty(terinfo.terminal_name))
                                    {
                                        terinfo.terminal_text = terinfo.terminal_no;
                                    }
                                    else
                                    {
                                        terinfo.terminal_text = terinfo.terminal_no + "(" + terinfo.terminal_name + ")";
                                    }
                                }
                                // Index 0 becomes an entry with an empty terminal_id. Success is
                                // set even when the JSON held no terminals, which leaves only this
                                // entry.
                                TerminalList.Insert(0, new TerminalInfo() { terminal_id = "", terminal_text = "全部终端" });
                                success = true;
                            }
                        }
                    }
                    
                    // Failure leaves three entries: a placeholder and two blanks, with empty ids.
                    if (success == false)
                    {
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
        /// 获取收银员列表
        /// </summary>
        ///  <param name="storeid">门店id</param>
        private void GetCashierList(string storeid = null)
        {
            TaskExHelper.Run(() =>
            {
                bool success = false;
                // storeid is null on first load and is the selected store's id after a store
                // change.
                var result = Server.PC_GetuseralList(storeid);
                var cashierData = RequestHelper.ResponseCheck<CashierInfoModel>(result);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (cashierData != null)
                    {
                        if (cashierData.success)
                        {
                            if (cashierData.users_list?.Count > 0)
                            {
                                // Keeps only users whose role_type is "4" or "5". For example,
                                // users with roles "4", "2" and "5" give two entries plus the
                                // leading all-persons entry. Success is set even if the filter
                                // removes everyone.
                                ObservableCollection<UserInfo> tmpList = new ObservableCollection<UserInfo>(cashierData.users_list.Where(a => a.role_type == "4" || a.role_type == "5"));
                                tmpList.Insert(0, new UserInfo() { nick_name = "全部人员", user_id = "" });
                                CashierInfoList = tmpList;
                                success = true;
                            }
                        }
                    }

                    // Failure leaves three entries: a placeholder and two blanks, with empty
                    // user_id.
                    if (success == false)
                    {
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
        /// 总店铺选择发生改变
        /// </summary>
        private void StoreChangeMethod()
        {
            // Reloads both dependent lists for the chosen store, and each reload resets its own
            // selection to index 0. The leading all-stores entry passes an empty string, not null,
            // as the id.
            if (CurrentStore == null) return;
            GetTerminalList(CurrentStore?.store_id);
            GetCashierList(CurrentStore?.store_id);
        }

        /// <summary>
        /// 门店输入框文字改变
        /// </summary>
        private void StoreTextChangeMethod()
        {
            // Empty text, or a missing list, restores the full list without opening the dropdown.
            if (string.IsNullOrEmpty(CurrentStoreText) || StoreList == null)
            {
                FilterStoreList = StoreList;
            }
            else
            {
                // Uses string.Contains, so the match is an ordinal, case-sensitive substring
                // match. Placeholder entries with empty names never match non-empty text.
                FilterStoreList = new ObservableCollection<StoreDetailInfo>(StoreList?.Where(a => a.store_name.Contains(CurrentStoreText)));
                if (FilterStoreList?.Count > 0) StoreOpen = true;
            }
        }

        /// <summary>
        /// 终端输入框文字改变
        /// </summary>
        private void TerminalTextChangeMethod()
        {
            if (string.IsNullOrEmpty(CurrentTerminalText) || TerminalList == null)
            {
                FilterTerminalList = TerminalList;
            }
            else
            {
                // Matches against terminal_text, so both the terminal number and the name part are
                // searchable.
                FilterTerminalList = new ObservableCollection<TerminalInfo>(TerminalList?.Where(a => a.terminal_text.Contains(CurrentTerminalText)));
                if (FilterTerminalList?.Count > 0) TerminalOpen = true;
            }
        }

        /// <summary>
        /// 收银员输入框文字改变
        /// </summary>
        private void CashierTextChangeMethod()
        {
            if (string.IsNullOrEmpty(CurrentCashierText) || CashierInfoList == null)
            {
                FilterCashierInfoList = CashierInfoList;
            }
            else
            {
                // Matches cashiers by nick_name with the same substring rule as stores.
                FilterCashierInfoList = new ObservableCollection<UserInfo>(CashierInfoList?.Where(a => a.nick_name.Contains(CurrentCashierText)));
                if (FilterCashierInfoList?.Count > 0) CashierOpen = true;
            }
        }

        /// <summary>
        /// 返回收款页面方法
        /// </summary>
        private void ToCollectionMethod()
        {
            // Delegates navigation back to the main page to the minor window view model.
            ViewModelLocator.Instance.MinorVM.BackMainMethod();
        }

        /// <summary>
        /// 判定时间合理性
        /// </summary>
        private bool VerdictTimeMethod()
        {
            bool flag=true;
            try
            {
                // The checks run in order, and the first one that fails shows its message and
                // returns false. Days counts whole days only: a span of 31 days 23 hours passes
                // the 31-day check, while 32 days fails it.
                if (StartTime > EndTime)
                {
                    flag = false;
                    MessageControlManager.Show("开始时间不能大于结束时间", GlobalData.MinorToken);
                }
                else if (EndTime.Subtract(StartTime).Days > 31)
                {
                    flag = false;
                    MessageControlManager.Show("时间跨度不能超过三十一天",
                        GlobalData.MinorToken);
                }
                else if (StartTime < EndTime.AddMonths(-3))
                {
                    //如果s开始查询时间在结束查询时间的3个月前
                    flag = false;
                    //提示信息
                    MessageControlManager.Show("查询时间不能超过三个月",
                        GlobalData.MinorToken);
                    
                }
            }
            catch (Exception e)
            {
                // Any exception during validation is logged and treated as invalid, so no query is
                // sent.
                LogManager.Log4NetManager.ErrorLog("时间校验异常", e);
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        private void QueryListMethod(int page, int pageSize = 6)
        {
            // A query requested while the loading view model reports it is showing is dropped, not
            // queued.
            if(ViewModelLocator.Instance.LoadingVM.IsShow) return ;
            // Invalid times return before the list is cleared, so the previous results stay on
            // screen.
            if (!VerdictTimeMethod()) return;
            TxtVis = Visibility.Collapsed;
            //清空List
            DetailList?.Clear();
            // This dialog is closed in the UI callback before the response is handled, on both the
            // success and the error path.
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            // A page-1 query resets paging. Any other page keeps the current MaxPage until the
            // response replaces it.
            if (page == 1)
            {
                CurrentPage = page;
                MaxPage = 1;
            }

            TradeInfoModel tradeInfo = new TradeInfoModel();
            // Both times are sent as text with a 24-hour clock and seconds.
            tradeInfo.begin_time = StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            tradeInfo.end_time = EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            if (CurrentPayStyleItem != null)
            {
                tradeInfo.pay_type = CurrentPayStyleItem.value;
            }
            else
            {
                tradeInfo.pay_type = "0";
            }
            tradeInfo.pay_status_code = CurrentPayStatusIndex.ToString();
            // Converts the one-based CurrentPage to the zero-based id sent to the server. For
            // example, page 3 is sent as 2.
            tradeInfo.current_pageid = CurrentPage - 1;
            tradeInfo.page_size = pageSize;
            tradeInfo.out_trade_no = OrderId;
            tradeInfo.attach = NoteInfo;
            // An id is null when its filter is hidden or not yet loaded. A leading "all" entry or
            // a placeholder sends an empty string.
            tradeInfo.terminal_id = CurrentTerminal?.terminal_id;
            tradeInfo.store_id = CurrentStore?.store_id;
            tradeInfo.user_id = CurrentCashier?.user_id;
            tradeInfo.query_type = currentRole.ToString();
            TaskExHelper.Run(() =>
            {
                // Returns the raw response text. A null or empty result is reported as a network
                // problem below.
                string detailResult = Server.PC_PreAuthdetailQuery_All(tradeInfo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog.Close();
                    if (!string.IsNullOrEmpty(detailResult))
                    {
                        var tradeDetailList = RequestHelper.ResponseCheck<TradeDetailModel>(detailResult);
                        // A missing or empty trade_pagelist shows the empty state: totals are
                        // zeroed, MaxPage is set to 1 and TxtVis becomes visible.
                        if (tradeDetailList?.trade_pagelist?.Count > 0)
                        {
                            TxtVis = Visibility.Collapsed;
                            foreach (var tradeDetail in tradeDetailList.trade_pagelist)
                            {
                                DetailListModel detail = new DetailListModel();
                                detail.Pay_status_code = tradeDetail.pay_status_code;
                                detail.Out_trade_no = tradeDetail.out_trade_no;
                                detail.Pay_status_msg = tradeDetail.pay_status_msg;
                                // Picks the status text brush by pay_status_code: "2" and "4" each
                                // get their own colour, and every other code gets #666666.
                                if (tradeDetail.pay_status_code == "2")
                                {
                                    detail.PayStatusForeground =
                                        new System.Windows.Media.SolidColorBrush(
                                            (System.Windows.Media.Color)System.Windows.Media.ColorConverter
                                                .ConvertFromString("#FF685B"));
                                }
                                else if (tradeDetail.pay_status_code == "4")
                                {
                                    detail.PayStatusForeground =
                                        new System.Windows.Media.SolidColorBrush(
                                            (System.Windows.Media.Color)System.Windows.Media.ColorConverter
                                                .ConvertFromString("#07C160"));
                                }
                                else
                                {
                                    detail.PayStatusForeground = new System.Windows.Media.SolidColorBrush(
                                        (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(
                                            "#666666"));
                                }

                                detail.Pay_type_msg = tradeDetail.pay_type_msg;
                                detail.Settle_time = tradeDetail.settle_time;
                                detail.Store_name = tradeDetail.store_name;
                                detail.Total_fee = tradeDetail.total_fee;
                                detail.Discount_status = tradeDetail.discount_status;
                                detail.Refund_status = tradeDetail.refund_status;
                                // For status "1" with refund_status "01", the brush chosen above
                                // is replaced and a marker is put in Refund_status_msg.
                                if (detail.Pay_status_code == "1" && !string.IsNullOrEmpty(tradeDetail.refund_status) &&
                                    tradeDetail.refund_status == "01")
                                {
                                    detail.PayStatusForeground = new System.Windows.Media.SolidColorBrush(
                                        (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(
                                            "#FF7D00"));
                                    detail.Refund_status_msg = "(有撤销)";
                                }

                                // The discount marker is shown only when discount_status is
                                // exactly "1".
                                detail.Discountvis = tradeDetail.discount_status == "1"
                                    ? Visibility.Visible
                                    : Visibility.Collapsed;
                                detail.Attach = tradeDetail.attach;
                                DetailList.Add(detail);
                            }

                            DetailTotalCount = tradeDetailList.trade_num;
                            DetailTotalMoney = tradeDetailList.trade_sum;
                            if (!string.IsNullOrEmpty(tradeDetailList.total_page))
                            {
                                // Convert.ToInt32 parses total_page, and zero or a negative value
                                // is raised to 1. For example, "0" gives 1 and "5" gives 5.
                                int total = Convert.ToInt32(tradeDetailList.total_page);
                                MaxPage = total <= 0 ? 1 : total;
                            }
                        }
                        else
                        {
                            DetailList.Clear();
                            DetailTotalCount = "0";
                            DetailTotalMoney = "0.00";
                            MaxPage = 1;
                            TxtVis = Visibility.Visible;
                        }
                    }
                    else
                    {
                        // Reached only when the raw response is null or empty. A response that
                        // parses but has no rows takes the empty-state branch instead.
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    }
                });


            });
        }

        /// <summary>
        /// 查询订单详情方法
        /// </summary>
        /// <param name="outTradeNo">商户订单号</param>
        public void QueryDetailMethod(string outTradeNo)
        {
            // The loading dialog is shown synchronously, and the request then runs on a background
            // task.
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            TaskExHelper.Run(() =>
            {
                string result =
                    Server.PC_PreAuthdetailQuery_One(outTradeNo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Only the dialog close is dispatched. The response handling below continues
                    // on the background task.
                    dialog.Close();
                });
                if (!string.IsNullOrEmpty(result))
                {
                    // A failed result shows return_msg and stops, so no navigation happens.
                    var preOrderInfo = RequestHelper.ResponseCheck<SinglePreQueryModel>(result);
                    //如果结果不正确
                    if (preOrderInfo.success == false)
                    {
                        MessageControlManager.Show(preOrderInfo.return_msg, GlobalData.MinorToken);
                        return;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Fills the single-detail view model's cancel list and the shared detail
                        // control before navigating. DetailBackPage is then set, so the next
                        // LoadedMethod re-runs the current page with the current filters.
                        PreSingleDetailPageControlViewModel preSingleDetailPageControlVm = ViewModelLocator.Instance.PreSingleDetailVM;
                        preSingleDetailPageControlVm.CancelList = preOrderInfo.Cancel_list;
                        // isrefund is true only when Cancel_list has at least one entry.
                        SetPreDetailInfo(preOrderInfo,preOrderInfo.Cancel_list?.Count>0?true:false);
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreSingleDetail");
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
        /// 订单详情赋值
        /// </summary>
        /// <param name="preOrderInfo">订单详情</param>
        /// <param name="isrefund">是否退款</param>
        private void SetPreDetailInfo(SinglePreQueryModel preOrderInfo, bool isrefund)
        {
            PreDetailControlViewModel preDetailControlVm = ViewModelLocator.Instance.PreDetailControlVM;
            // Sets four visibilities only for codes "1", "4", "5" and "7". The detail view model
            // is shared, so for any other code these keep whatever an earlier order left, unless
            // the lines below override them.
            switch (preOrderInfo.Singel_detail?.pay_status_code)
            {
                case "1":
                    preDetailControlVm.PreOldOrderNoVis = Visibility.Visible;//退款详情的原单号
                    preDetailControlVm.PreOKBackoutVis = Visibility.Visible;
                    preDetailControlVm.PreBackoutVis = Visibility.Collapsed;
                    preDetailControlVm.PreOKVis = Visibility.Collapsed;
                    break;
                case "4":
                case "5":
                    preDetailControlVm.PreOldOrderNoVis = Visibility.Visible;//退款详情的原单号
                    preDetailControlVm.PreOKBackoutVis = Visibility.Collapsed;
                    preDetailControlVm.PreBackoutVis = Visibility.Collapsed;
                    preDetailControlVm.PreOKVis = Visibility.Collapsed;
                    break;
                case "7":
                    preDetailControlVm.PreOldOrderNoVis = Visibility.Collapsed;
                    preDetailControlVm.PreBackoutVis = Visibility.Visible;
                    preDetailControlVm.PreOKBackoutVis = Visibility.Collapsed;
                    preDetailControlVm.PreOKVis = Visibility.Visible;
                    break;
            }

            // IndexOf tests whether the status code occurs inside "23689". For example, "3" hides
            // the button group and "1" shows it.
            if ("23689".IndexOf(preOrderInfo.Singel_detail.pay_status_code) > -1)
            {
                preDetailControlVm.BtnGroupVis = Visibility.Collapsed;
            }
            else
            {
                preDetailControlVm.BtnGroupVis = Visibility.Visible;
            }

            // The status area is shown only when the order has cancellations.
            if (isrefund)
            {
                preDetailControlVm.StatusVis = Visibility.Visible;
            }
            else
            {
                preDetailControlVm.StatusVis = Visibility.Collapsed;
            }

            // For codes found inside "481956", the amount is final_amount when it parses above
            // zero, otherwise order_amount. For example, code "4" with final_amount "0.00" shows
            // order_amount. Other codes always show order_amount and hide the original order
            // number.
            if (!string.IsNullOrEmpty(preOrderInfo.Singel_detail?.pay_status_code) && "481956".IndexOf(preOrderInfo.Singel_detail?.pay_status_code) > -1)
            {
                if (!string.IsNullOrEmpty(preOrderInfo.Singel_detail?.final_amount) && Convert.ToDouble(preOrderInfo.Singel_detail?.final_amount) > 0)
                {
                    preDetailControlVm.PreMoney = preOrderInfo.Singel_detail?.final_amount;
                }
                else
                {
                    preDetailControlVm.PreMoney = preOrderInfo.Singel_detail?.order_amount;
                }
            }
            else
            {
                preDetailControlVm.PreOldOrderNoVis = Visibility.Collapsed;
                preDetailControlVm.PreMoney = preOrderInfo.Singel_detail?.order_amount;
            }

            // A status "1" order with any cancellation hides PreOKBackoutVis, overriding the
            // Visible set in the switch above.
            if (preOrderInfo.Singel_detail?.pay_status_code == "1")
            {
                if (preOrderInfo.Cancel_list != null && preOrderInfo.Cancel_list.Count() > 0)
                {
                    preDetailControlVm.PreOKBackoutVis = Visibility.Collapsed;
                }
            }
            // The pay type text comes from StringHelper.PayTypeMsg applied to pay_mode. The
            // remaining fields are copied directly from Singel_detail.
            preDetailControlVm.PayType = StringHelper.PayTypeMsg(preOrderInfo.Singel_detail?.pay_mode);
            preDetailControlVm.PayWay = preOrderInfo.Singel_detail?.pay_type_msg;
            preDetailControlVm.PayStatus = preOrderInfo.Singel_detail?.pay_status_msg;
            preDetailControlVm.TradeOrderNo = preOrderInfo.Singel_detail?.trade_no;
            preDetailControlVm.PreOrderNo = preOrderInfo.Singel_detail?.final_no;
            preDetailControlVm.OrderCreateTime = preOrderInfo.Singel_detail?.terminal_time;
            preDetailControlVm.PayEndTime = preOrderInfo.Singel_detail?.settle_time;
            preDetailControlVm.Attach = preOrderInfo.Singel_detail?.attach;
            preDetailControlVm.Operator = preOrderInfo.Singel_detail?.operator_name;
            preDetailControlVm.TradeTerminalNo = preOrderInfo.Singel_detail?.terminal_no;
            // Runs last, after every field above is set, and receives the whole response including
            // Cancel_list.
            preDetailControlVm.GetDetail(preOrderInfo);
        }

    }

}
