/*
 * Backs a WPF paging view that lists member balance-payment trades between two times and opens a
 * detail page for a chosen trade. LoadedMethod either resets every filter to today's range and
 * fills the store and terminal pickers, or, when returning from a detail page, re-runs the query
 * for the page it left. QueryListMethod validates the range, builds the request from the filter
 * properties and calls the server on a background task, then fills DetailList, the totals and
 * MaxPage on the UI thread. QueryDetailMethod fetches one trade and hands it to SetDetailInfo or
 * SetRefundInfo, which fill shared view models from ViewModelLocator and navigate. The static flag
 * GlobalData.MemberDetailBalanceBackPage links the two flows across navigation.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PCModel;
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
    /// Holds the filter state, the result rows and the paging state that the view binds to; the
    /// constructor creates only the collections, and Server and the filter defaults are set later
    /// by LoadedMethod.
    /// </summary>
    public class MemberDetailBalanceQueryPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// These three are plain fields, so reassigning them raises no PropertyChanged; the view
        /// sees store and terminal data through FilterStoreList and FilterTerminalList, which are
        /// set from these lists after each load.
        /// </summary>
        public ObservableCollection<StoreDetailInfo> StoreList;
        public ObservableCollection<TerminalInfo> TerminalList;
        public ObservableCollection<UserInfo> CashierInfoList;
        /// <summary>
        /// Assigned in LoadedMethod from the login view model on a fresh load only; every server
        /// call in this class reads it, so a fresh load has to run before any back-page query.
        /// </summary>
        private ServerManager _server;
        public ServerManager Server
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;
            }
        }

        /// <summary>
        /// Lower bound of the query, sent as "yyyy-MM-dd HH:mm:ss"; a fresh load defaults it to
        /// today at 00:00:00.
        /// </summary>
        private DateTime _startTime;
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
        /// Upper bound of the query; a fresh load defaults it to today at 23:59:59, so the default
        /// range covers the whole current day.
        /// </summary>
        private DateTime _endTime;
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
        /// Total amount returned by the server for the whole filtered result, not only the shown
        /// page; "0.00" when there are no rows.
        /// </summary>
        private string _detailTotalMoney;
        public string DetailTotalMoney
        {
            get
            {
                return _detailTotalMoney;
            }
            set
            {
                _detailTotalMoney = value;
                RaisePropertyChanged(() => DetailTotalMoney);
            }
        }


        /// <summary>
        /// Total row count from the server as a string; QueryListMethod also divides it by the page
        /// size to get MaxPage.
        /// </summary>
        private string _detailTotalCount;
        public string DetailTotalCount
        {
            get
            {
                return _detailTotalCount;
            }
            set
            {
                _detailTotalCount = value;
                RaisePropertyChanged(() => DetailTotalCount);
            }
        }

        /// <summary>
        /// Page count for the pager; QueryListMethod keeps it at least 1, even when there are no
        /// rows.
        /// </summary>
        private int _maxPage = 1;
        public int MaxPage
        {
            get
            {
                return _maxPage;
            }
            set
            {
                _maxPage = value;
                RaisePropertyChanged(() => MaxPage);
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Current pager page; set by PageUpdated and reset to 1 whenever QueryListMethod is asked
        /// for page 1, and reused on a back-page load to re-query the same page.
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
        /// Hidden on a fresh load for store cashiers, clerks and other roles, in which case the
        /// terminal list is not fetched.
        /// </summary>
        private Visibility terminalVisual;
        public Visibility TerminalVisual
        {
            get { return terminalVisual; }
            set
            {
                terminalVisual = value;
                RaisePropertyChanged(() => TerminalVisual);
            }
        }

        /// <summary>
        /// Shows the empty-result text; the setter also sets DataListVis to the opposite value, so
        /// the text and the list are never visible together.
        /// </summary>
        private Visibility txtVis;
        public Visibility TxtVis
        {
            get { return txtVis; }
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

        /// <summary>
        /// Only set from the TxtVis setter in this class, as the inverse of TxtVis.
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
        /// Hidden on a fresh load for every role except those that reach the default branch of the
        /// role switch; when hidden, the store list is not fetched.
        /// </summary>
        private Visibility storeVisual;
        public Visibility StoreVisual
        {
            get { return storeVisual; }
            set
            {
                storeVisual = value;
                RaisePropertyChanged(() => StoreVisual);
            }
        }

        /// <summary>
        /// Only the collections are created here; filters, dates and Server stay at their defaults
        /// until LoadedMethod runs.
        /// </summary>
        public MemberDetailBalanceQueryPageControlViewModel()
        {
            StoreList = new ObservableCollection<StoreDetailInfo>();
            TerminalList = new ObservableCollection<TerminalInfo>();
            CashierInfoList = new ObservableCollection<UserInfo>();
            DetailList = new ObservableCollection<MemberDetailListModel>();
        }

        /// <summary>
        /// Rows for the current page; cleared and refilled in place by QueryListMethod rather than
        /// replaced.
        /// </summary>
        private ObservableCollection<MemberDetailListModel> _detailList;
        public ObservableCollection<MemberDetailListModel> DetailList
        {
            get => _detailList; set
            {
                _detailList = value;
                RaisePropertyChanged(() => DetailList);
            }
        }



        private string _currentPayStatusText;
        public string CurrentPayStatusText
        {
            get
            {
                return _currentPayStatusText;
            }
            set
            {
                _currentPayStatusText = value;
                RaisePropertyChanged(() => CurrentPayStatusText);
            }
        }

        /// <summary>
        /// Reset to 0 on a fresh load so the pay-status picker starts on its first entry.
        /// </summary>
        private int _currentPayStatusIndex;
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
        /// Its value is sent as pay_status_code; a value of "0" or a null item means no pay-status
        /// filter is sent.
        /// </summary>
        private ComboboxModel _currentPayStatusItem;
        public ComboboxModel CurrentPayStatusItem
        {
            get => _currentPayStatusItem;
            set
            {
                _currentPayStatusItem = value;
                RaisePropertyChanged(() => CurrentPayStatusItem);
            }
        }




        /// <summary>
        /// Items shown in the store drop-down; either the whole StoreList or a new collection of
        /// the stores whose name contains CurrentStoreText.
        /// </summary>
        private ObservableCollection<StoreDetailInfo> _filterStoreList;
        public ObservableCollection<StoreDetailInfo> FilterStoreList
        {
            get
            {
                return _filterStoreList;
            }
            set
            {
                _filterStoreList = value;
                RaisePropertyChanged(() => FilterStoreList);
            }
        }
        /// <summary>
        /// Selected store; its store_id is sent with the query and also used to reload the terminal
        /// list in StoreChangeMethod.
        /// </summary>
        private StoreDetailInfo _currentStore;
        public StoreDetailInfo CurrentStore
        {
            get
            {
                return _currentStore;
            }
            set
            {
                _currentStore = value;
                RaisePropertyChanged(() => CurrentStore);
            }
        }
        /// <summary>
        /// Text typed in or shown by the store box; the store filter matches it against store
        /// names.
        /// </summary>
        private string _currentStoreText;
        public string CurrentStoreText
        {
            get
            {
                return _currentStoreText;
            }
            set
            {
                _currentStoreText = value;
                RaisePropertyChanged(() => CurrentStoreText);
            }
        }
        private int _currentStoreIndex;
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
        /// Opens the store drop-down; the filter only sets it to true when at least one store
        /// matches, and never closes it.
        /// </summary>
        private bool _storeOpen;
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
        /// Items shown in the terminal drop-down; built the same way as FilterStoreList, but
        /// matched against terminal_text.
        /// </summary>
        private ObservableCollection<TerminalInfo> _filterTerminalList;
        public ObservableCollection<TerminalInfo> FilterTerminalList
        {
            get
            {
                return _filterTerminalList;
            }
            set
            {
                _filterTerminalList = value;
                RaisePropertyChanged(() => FilterTerminalList);
            }
        }
        /// <summary>
        /// Selected terminal; its terminal_id is sent with the query, and the empty id of the first
        /// entry means no terminal filter.
        /// </summary>
        private TerminalInfo _currentTerminal;
        public TerminalInfo CurrentTerminal
        {
            get
            {
                return _currentTerminal;
            }
            set
            {
                _currentTerminal = value;
                RaisePropertyChanged(() => CurrentTerminal);
            }
        }
        private string _currentTerminalText;
        public string CurrentTerminalText
        {
            get
            {
                return _currentTerminalText;
            }
            set
            {
                _currentTerminalText = value;
                RaisePropertyChanged(() => CurrentTerminalText);
            }
        }
        private int _currentTerminalIndex;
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
        /// Opens the terminal drop-down when the terminal filter finds at least one match.
        /// </summary>
        private bool _terminalOpen;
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
        /// Optional trade number filter, sent unchanged as member_trade_no; cleared to null on a
        /// fresh load.
        /// </summary>
        private string _member_trade_no;
        public string Member_trade_no
        {
            get => _member_trade_no;
            set
            {
                _member_trade_no = value;
                RaisePropertyChanged(() => Member_trade_no);
            }
        }

        /// <summary>
        /// Optional member search text, sent as member_filter; cleared to null on a fresh load.
        /// </summary>
        private string _keyword;
        public string Keyword
        {
            get => _keyword;
            set
            {
                _keyword = value;
                RaisePropertyChanged(() => Keyword);
            }
        }


        /// <summary>
        /// Copied from GlobalData.MemberPayStatusList on a fresh load only.
        /// </summary>
        private List<ComboboxModel> _payStatusCombox;
        public List<ComboboxModel> PayStatusCombox
        {
            get => _payStatusCombox;
            set
            {
                _payStatusCombox = value;
                RaisePropertyChanged(() => PayStatusCombox);
            }
        }

        /// <summary>
        /// Text of the start-time box; when it is left blank, StartTimeChangeMethod puts the start
        /// time back to the start of today.
        /// </summary>
        private string _starttimeText;
        public string StarttimeText
        {
            get => _starttimeText;
            set
            {
                _starttimeText = value;
                RaisePropertyChanged(() => StarttimeText);
            }
        }

        /// <summary>
        /// Text of the end-time box; when it is left blank, EndTimeChangeMethod puts the end time
        /// back to the end of today.
        /// </summary>
        private string _endtimeText;
        public string EndtimeText
        {
            get => _endtimeText;
            set
            {
                _endtimeText = value;
                RaisePropertyChanged(() => EndtimeText);
            }
        }

        #region 按钮操作相关
        /// <summary>
        /// Each command below is created on the first read of its property and then reused; the
        /// setter replaces it.
        /// </summary>
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    });
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }

        /// <summary>
        /// Bound to a change of the start-time box; it only acts when the box is blank.
        /// </summary>
        private RelayCommand _startTimeChangeCmd;
        public RelayCommand StartTimeChangeCmd
        {
            get
            {
                if (_startTimeChangeCmd == null)
                {
                    _startTimeChangeCmd = new RelayCommand(() =>
                    {
                        StartTimeChangeMethod();
                    });
                }
                return _startTimeChangeCmd;
            }
            set
            {
                _startTimeChangeCmd = value;
            }
        }

        private RelayCommand _endTimeChangeCmd;
        public RelayCommand EndTimeChangeCmd
        {
            get
            {
                if (_endTimeChangeCmd == null)
                {
                    _endTimeChangeCmd = new RelayCommand(() =>
                    {
                        EndTimeChangeMethod();
                    });
                }
                return _endTimeChangeCmd;
            }
            set
            {
                _endTimeChangeCmd = value;
            }
        }




        /// <summary>
        /// Bound to a change of the selected store; it reloads the terminal list for that store.
        /// </summary>
        private RelayCommand _storeChangeCmd;
        public RelayCommand StoreChangeCmd
        {
            get
            {
                if (_storeChangeCmd == null)
                {
                    _storeChangeCmd = new RelayCommand(() =>
                    {
                        StoreChangeMethod();
                    });
                }
                return _storeChangeCmd;
            }
            set
            {
                _storeChangeCmd = value;
            }
        }


        /// <summary>
        /// Bound to typing in the store box; it narrows FilterStoreList by name.
        /// </summary>
        private RelayCommand _storeFilterCmd;
        public RelayCommand StoreFilterCmd
        {
            get
            {
                if (_storeFilterCmd == null)
                {
                    _storeFilterCmd = new RelayCommand(() =>
                    {
                        StoreTextChangeMethod();
                    });
                }
                return _storeFilterCmd;
            }
            set
            {
                _storeFilterCmd = value;
            }
        }



        private RelayCommand _terminalFilterCmd;
        public RelayCommand TerminalFilterCmd
        {
            get
            {
                if (_terminalFilterCmd == null)
                {
                    _terminalFilterCmd = new RelayCommand(() =>
                    {
                        TerminalTextChangeMethod();
                    });
                }
                return _terminalFilterCmd;
            }
            set
            {
                _terminalFilterCmd = value;
            }
        }


        /// <summary>
        /// Takes the page number to load; the button that runs it passes it as the command
        /// parameter.
        /// </summary>
        private RelayCommand<int> _queryListCmd;
        public RelayCommand<int> QueryListCmd
        {
            get
            {
                if (_queryListCmd == null)
                {
                    _queryListCmd = new RelayCommand<int>((p) =>
                    {
                        QueryListMethod(p);
                    });
                }
                return _queryListCmd;
            }
            set
            {
                _queryListCmd = value;
            }
        }


        private RelayCommand _toCollectionCmd;
        public RelayCommand ToCollectionCmd
        {
            get
            {
                if (_toCollectionCmd == null)
                {
                    _toCollectionCmd = new RelayCommand(() =>
                    {
                        ToCollectionMethod();
                    });
                }
                return _toCollectionCmd;
            }
            set
            {
                _toCollectionCmd = value;
            }
        }


        /// <summary>
        /// Takes the trade's out_trade_no and opens the matching detail or refund page.
        /// </summary>
        private RelayCommand<string> _queryDetailCmd;
        public RelayCommand<string> QueryDetailCmd
        {
            get
            {
                if (_queryDetailCmd == null)
                {
                    _queryDetailCmd = new RelayCommand<string>((p) =>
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
        /// Each read of this property builds a new Lazy and a new command, so the instance is not
        /// cached between reads.
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd => new Lazy<RelayCommand<FunctionEventArgs<int>>>(() => new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;


        #endregion

        #region 方法处理相关
        /// <summary>
        /// Runs each time the page loads, whether it is opened fresh or reached again by navigating
        /// back.
        /// </summary>
        public void LoadedMethod()
        {
            // Clears old rows first, so no stale data shows while a query runs or after it fails.
            DetailList?.Clear();
            // Set by QueryDetailMethod before it navigates away; when true, all filters are kept
            // and only the page left earlier is fetched again.
            if (GlobalData.MemberDetailBalanceBackPage)
            {
                QueryListMethod(CurrentPage);
            }
            else
            {
                // The steps below run only on a fresh load and reset every filter, total and
                // paging value before the first query.
                PayStatusCombox = GlobalData.MemberPayStatusList;

                Server = ViewModelLocator.Instance.Login.ServerInterface;
                // Today at 00:00:00; adding zero hours, minutes and seconds keeps the value of
                // Date unchanged.
                StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0);
                // One second before tomorrow's midnight, that is today at 23:59:59.
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                StoreVisual = Visibility.Visible;
                TerminalVisual = Visibility.Visible;
                DetailTotalMoney = "0.00";
                DetailTotalCount = "0";
                Keyword = null;
                Member_trade_no = null;
                CurrentStore = null;
                CurrentTerminal = null;
                CurrentPayStatusItem = null;
                CurrentPayStatusIndex = 0;
                MaxPage = 1;
                // Store admins keep only the terminal picker; clerks, store cashiers and other
                // roles lose both pickers, and every other role keeps both.
                switch (GlobalData.loginInfo.RoleType)
                {
                    case RoleType.StoreAdmin:
                        StoreVisual = Visibility.Collapsed;
                        break;
                    case RoleType.店员:
                    case RoleType.StoreCashier:
                    case RoleType.其他:
                        StoreVisual = Visibility.Collapsed;
                        TerminalVisual = Visibility.Collapsed;
                        break;
                    default:
                        break;
                }
                // The lists load on background tasks, so the first query below may be sent before
                // CurrentStore and CurrentTerminal are set; at that point both are null and no
                // store or terminal filter is sent.
                if (StoreVisual == Visibility.Visible)
                {
                    GetStoreList();
                }
                if (TerminalVisual == Visibility.Visible)
                {
                    GetTerminalList();
                }
                // MaxPage was just set to 1, so this asks for page 1, which also resets
                // CurrentPage to 1 inside QueryListMethod.
                QueryListMethod(MaxPage);
            }
            // Cleared on both paths, so only the first load after a detail page counts as a
            // back-page load.
            GlobalData.MemberDetailBalanceBackPage = false;

        }
         
         
        /// <summary>
        /// Only resets the start time when the box was emptied; a typed value is left to the
        /// binding.
        /// </summary>
        private void StartTimeChangeMethod()
        {
            if (string.IsNullOrWhiteSpace(this.StarttimeText))
            {
                this.StartTime = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0);
            }
        }
        /// <summary>
        /// Same rule as StartTimeChangeMethod, restoring the end of today when the end box is
        /// blank.
        /// </summary>
        private void EndTimeChangeMethod()
        {
            if (string.IsNullOrWhiteSpace(this.EndtimeText))
            {
                this.EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            }
        }
       
       
        
        /// <summary>
        /// 分页按钮处理
        /// </summary>
        /// <param name="info"></param>
        private void PageUpdated(FunctionEventArgs<int> info)
        {
            // The pager passes the new page number in Info; it is stored so that a later back-page
            // load can re-query the same page.
            CurrentPage = info.Info;
            QueryListMethod(CurrentPage);
        }


        /// <summary>
        /// 获取门店列表
        /// </summary>
        private void GetStoreList()
        {
            // The server call runs off the UI thread, and the result is applied to the bound
            // properties through the dispatcher.
            TaskExHelper.Run(() =>
            {
                bool success = false;
                var res = Server.PC_StoreList();
                StoreInfoModel storeData = RequestHelper.ResponseCheck<StoreInfoModel>(res);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // A response counts as usable only when it is non-null, marked success and has
                    // at least one store; any other response falls through to the placeholder
                    // list.
                    if (storeData != null && storeData.success)
                    {
                        if (storeData.storelist?.Count > 0)
                        {
                            // Index 0 is an "all stores" entry with an empty store_id, so
                            // selecting it sends no store filter.
                            storeData.storelist.Insert(0, new StoreDetailInfo()
                            {
                                store_name = "全部店铺",
                                store_id = ""
                            });
                            // Index 1 is an extra entry with store_id "-2", sent to the server
                            // like any other store id.
                            storeData.storelist.Insert(1, new StoreDetailInfo()
                            {
                                store_name = "未关联门店",
                                store_id = "-2"
                            });

                            // Replaces the list object itself; the placeholder path below instead
                            // clears and refills whatever list StoreList holds at that point.
                            StoreList = storeData.storelist;

                            success = true;
                        }
                    };

                    // On failure the list ends with exactly three entries: one labelled entry with
                    // an empty id, then two with an empty name and id.
                    if (!success)
                    {
                        StoreList.Clear();
                        StoreList.Add(new StoreDetailInfo()
                        {
                            store_name = "暂无店铺",
                            store_id = ""
                        });
                        StoreList.Add(new StoreDetailInfo()
                        {
                            store_name = "",
                            store_id = ""
                        });
                        StoreList.Add(new StoreDetailInfo()
                        {
                            store_name = "",
                            store_id = ""
                        });
                    }
                    // Both paths leave at least one entry, so CurrentStore is not null here and
                    // reading store_name is valid.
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
        private void GetTerminalList(string storeid = null)
        {
            // Called with no id on a fresh load, which the server receives as a null storeid, and
            // with the selected store's id from StoreChangeMethod.
            TaskExHelper.Run(() =>
            {
                bool success = false;

                var res = Server.PC_GetTradeterminalList(storeid);
                TerminalInfoModel terminalData = RequestHelper.ResponseCheck<TerminalInfoModel>(res);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // terminal_list arrives as a JSON string inside the response, so it is
                    // deserialized a second time below.
                    if (terminalData != null && terminalData.success && !string.IsNullOrEmpty(terminalData.terminal_list))
                    {
                        TerminalList = JsonConvert.DeserializeObject<ObservableCollection<TerminalInfo>>(terminalData.terminal_list);
                        // Builds the display text, for example terminal_no "T01" with name "Front"
                        // gives "T01(Front)", and a terminal with no name shows "T01" alone.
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
                        // Index 0 is an "all terminals" entry with an empty terminal_id, which
                        // means no terminal filter.
                        TerminalList.Insert(0, new TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = "全部终端"
                        });
                        success = true;
                    };

                    // When the response is not usable, the list is cleared and refilled with one
                    // labelled entry and two blank entries, all with empty ids.
                    if (!success)
                    {
                        TerminalList.Clear();
                        TerminalList.Add(new TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = "暂无终端"
                        });
                        TerminalList.Add(new TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = ""
                        });
                        TerminalList.Add(new TerminalInfo()
                        {
                            terminal_id = "",
                            terminal_text = ""
                        });
                    }
                    // Selects the first entry, so every reload of the terminals resets the
                    // terminal choice to "all", or to the placeholder entry.
                    CurrentTerminal = TerminalList.FirstOrDefault();
                    FilterTerminalList = TerminalList;
                    CurrentTerminalIndex = 0;
                    CurrentTerminalText = CurrentTerminal.terminal_text;

                });
            });
        }


        /// <summary>
        /// Null is returned early, which happens while the store list has not loaded yet or the
        /// picker has been cleared.
        /// </summary>
        private void StoreChangeMethod()
        {
            if (CurrentStore == null)
            {
                return;
            }
            // Reloads the terminals for the chosen store; choosing the "all stores" entry passes
            // an empty id.
            GetTerminalList(CurrentStore?.store_id);
        }
        /// <summary>
        /// An empty text or a missing list shows the full StoreList again without opening the
        /// drop-down.
        /// </summary>
        private void StoreTextChangeMethod()
        {
            if (string.IsNullOrEmpty(CurrentStoreText) || StoreList == null)
            {
                FilterStoreList = StoreList;
                return;
            }
            // Substring match using string.Contains, which is ordinal and case-sensitive; for
            // example, text "Ea" matches "East Mall" but not "east mall".
            var data = StoreList?.Where(a => a.store_name.Contains(CurrentStoreText));
            FilterStoreList = new ObservableCollection<StoreDetailInfo>(data);
            // Opens the drop-down only when something matches; with no match the list shows empty
            // and the open state is left as it was.
            if (FilterStoreList?.Count > 0)
            {
                StoreOpen = true;
            }
        }

        /// <summary>
        /// Same rule as StoreTextChangeMethod, applied to the terminal list and its terminal_text.
        /// </summary>
        private void TerminalTextChangeMethod()
        {
            if (string.IsNullOrEmpty(CurrentTerminalText) || TerminalList == null)
            {
                FilterTerminalList = TerminalList;
                return;
            }
            // Matches on terminal_text, so both the terminal number and the name in brackets can
            // be searched.
            var data = TerminalList?.Where(a => a.terminal_text.Contains(CurrentTerminalText));
            FilterTerminalList = new ObservableCollection<TerminalInfo>(data);
            if (FilterTerminalList?.Count > 0)
            {
                TerminalOpen = true;
            }
        }

        /// <summary>
        /// 查询时间验证
        /// </summary>
        private bool VerdictTimeMethod()
        {
            // The checks run in order, and only the first one that fails shows its message.
            bool flag = true;
            if (StartTime > EndTime)
            {
                flag = false;
                MessageControlManager.Show("开始时间不能大于结束时间", GlobalData.MinorToken);
            }
            else if ((EndTime.Subtract(StartTime).Days) > 31)
            {
                // Days counts only whole days, so 1 Jan 00:00 to 1 Feb 23:59:59 is 31 days plus a
                // fraction, gives Days 31 and passes; the next whole day gives 32 and is rejected.
                flag = false;
                MessageControlManager.Show("时间跨度不能超过三十一天", GlobalData.MinorToken);
            }
            else if (StartTime < EndTime.AddMonths(-3))
            {
                flag = false;
                MessageControlManager.Show("查询时间不能超过三个月", GlobalData.MinorToken);
            }
            return flag;
        }

        /// <summary>
        /// 返回收款页面
        /// </summary>
        private void ToCollectionMethod()
        {
            // Leaves this page through MinorVM's own back action rather than through NavService.
            ViewModelLocator.Instance.MinorVM.BackMainMethod();
        }


        /// <summary>
        /// 查询收款流水
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        private void QueryListMethod(int page, int pageSize = 6)
        {
            // A loading dialog that is already showing blocks the query, so repeated clicks or
            // pager events cannot send overlapping requests.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            // An invalid range stops here, before the loading dialog opens and before the old rows
            // are cleared.
            if (!VerdictTimeMethod())
            {
                return;
            }
            // The dialog must be closed on every path of the callback below; each branch calls
            // dialog.Close.
            var dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            TxtVis = Visibility.Collapsed;
            DetailList?.Clear();
            // Only a request for page 1 resets paging; other pages keep MaxPage until the response
            // sets it again.
            if (page == 1)
            {
                CurrentPage = page;
                MaxPage = 1;
            }
            MemberTradeListQueryRequestModel tradeInfo = new MemberTradeListQueryRequestModel();
            tradeInfo.trade_type = "0";//余额收款
            tradeInfo.begin_time = StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            tradeInfo.end_time = EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            tradeInfo.member_filter = Keyword;
            tradeInfo.member_trade_no = Member_trade_no;
            tradeInfo.store_id = CurrentStore?.store_id;
            tradeInfo.terminal_id = CurrentTerminal?.terminal_id;
            tradeInfo.pay_status_code = CurrentPayStatusItem?.value;
            // query_type "1" is sent only for merchant and store admins; other roles leave it at
            // its default.
            switch (GlobalData.loginInfo.RoleType)
            {
                case RoleType.MerchantAdmin:
                case RoleType.StoreAdmin:
                    tradeInfo.query_type = "1";
                    break;
                default:
                    break;
            }
            if (tradeInfo.pay_type == "000")
            {
                tradeInfo.pay_type = null;
            }
            // A pay status of "0" is sent as null, so the server gets no pay-status filter for
            // that choice.
            if (tradeInfo.pay_status_code == "0")
            {
                tradeInfo.pay_status_code = null;
            }
            // pageSize defaults to 6 rows, and every caller in this class uses that default.
            tradeInfo.page_number = page;
            tradeInfo.page_size = pageSize;



            // The request itself runs off the UI thread; everything that touches bound state
            // happens inside the dispatcher call.
            TaskExHelper.Run(() =>
            {
                var result = Server.MemberTradeListDetailedQuery(tradeInfo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // An empty or null response string is treated as a network failure; it shows a
                    // message but does not set TxtVis.
                    if (!string.IsNullOrEmpty(result))
                    {
                        MemberTradeListResultlModel resultModel = null;
                        try
                        {
                            // A parse exception is swallowed and leaves resultModel null, which is
                            // then handled the same way as a null check result.
                            resultModel = RequestHelper.ResponseCheck<MemberTradeListResultlModel>(result);
                        }
                        catch
                        {
                        }

                        // An unusable response shows the empty text but leaves the totals and
                        // MaxPage at their previous values.
                        if (resultModel == null)
                        {
                            DetailList?.Clear();
                            dialog.Close();
                            TxtVis = Visibility.Visible;
                            return;
                        }

                        // The rows arrive as a JSON string inside the response and are
                        // deserialized separately below.
                        if (!string.IsNullOrWhiteSpace(resultModel.trade_list))
                        {
                            List<MemberTradeDetailModel> tradeList = new List<MemberTradeDetailModel>();
                            try
                            {
                                // If parsing throws, tradeList stays the empty list created above,
                                // so bad row data is shown as an empty result.
                                tradeList = JsonConvert.DeserializeObject<List<MemberTradeDetailModel>>(resultModel.trade_list);
                            }
                            catch
                            {

                            }

                            if (tradeList.Count != 0)
                            {
                                DetailList?.Clear();
                                string balance = null;
                                foreach (var info in tradeList)
                                {
                                    // A new display row is built from each server trade, in the
                                    // order the server returns them.
                                    MemberDetailListModel model = new MemberDetailListModel();
                                    balance = info.balance;
                                    // Status "5" rows show the refunded amount as a negative
                                    // number in green; for example refund_fee "300" shows as
                                    // "-300".
                                    if (info.pay_status_code == "5")
                                    {
                                        balance = (-Convert.ToInt32(info.refund_fee)).ToString();
                                        model.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#07C160"));
                                        // Refund rows show the discount marker only when the
                                        // refunded amount differs from total_fee, that is, for a
                                        // partial refund.
                                        if (info.refund_fee != info.total_fee)
                                        {
                                            model.IsDiscount = Visibility.Visible;
                                        }
                                        else
                                        {
                                            model.IsDiscount = Visibility.Collapsed;
                                        }
                                    }
                                    else
                                    {
                                        // Other rows show the discount marker when the charged
                                        // balance differs from total_fee.
                                        if (info.balance != info.total_fee)
                                        {
                                            model.IsDiscount = Visibility.Visible;
                                        }
                                        else
                                        {
                                            model.IsDiscount = Visibility.Collapsed;
                                        }
                                    }


                                    model.Settle_time = info.settle_time;
                                    model.Balance = balance;
                                    model.Out_trade_no = info.out_trade_no;
                                    model.Pay_type = info.pay_type;
                                    model.Pay_type_msg = "余额收款";
                                    model.Member_trade_no = info.member_trade_no;
                                    model.Pay_status_code = info.pay_status_code;
                                    // The status text is the name of the MemberPayStatus member
                                    // whose name or number matches the code, because Enum.Parse
                                    // accepts either.
                                    model.Pay_status_msg = ((MemberPayStatus)Enum.Parse(typeof(MemberPayStatus), info.pay_status_code)).ToString();
                                    model.Refund_status_code = info.refund_status_code;
                                    // A paid row (status "1") with refund_status_code "1" is shown
                                    // in orange with a refund note after its status.
                                    if (model.Pay_status_code == "1" && !string.IsNullOrEmpty(info.refund_status_code) && info.refund_status_code == "1")
                                    {
                                        model.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));
                                        model.Refund_status_msg = "(有退款)";
                                    }
                                    model.Storename = info.storename;
                                    // Masks the nickname: every character but the last is replaced
                                    // by an asterisk, so "abcd" shows as "***d" and a
                                    // one-character name shows unchanged.
                                    if (!string.IsNullOrWhiteSpace(info.nickname))
                                    {
                                        string str = "";
                                        for (int i = 0; i < info.nickname.Length - 1; i++)
                                        {
                                            str += "*";
                                        }
                                        str += info.nickname.Substring(info.nickname.Length - 1, 1);
                                        model.Nick_name = str;
                                    }
                                    model.Phone = info.phone;
                                    DetailList.Add(model);
                                }
                                // The totals come from the server for the whole filtered result,
                                // not from the rows on this page.
                                this.DetailTotalCount = resultModel.total;
                                this.DetailTotalMoney = resultModel.sum_balance;

                                if (!string.IsNullOrEmpty(resultModel.total) && Convert.ToInt32(resultModel.total) > 0)
                                {
                                    // Rounds up: for example total 13 with page size 6 gives 13 /
                                    // 6 = 2.17, so there are 3 pages.
                                    int totalPage = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(resultModel.total) / pageSize));
                                    MaxPage = totalPage <= 0 ? 1 : totalPage;
                                }
                                else
                                {
                                    MaxPage = 1;
                                }
                                dialog.Close();
                            }
                            else
                            {
                                // Rows that parse to an empty list reset the totals and the page
                                // count and show the empty text.
                                DetailList?.Clear();
                                this.DetailTotalCount = "0";
                                this.DetailTotalMoney = "0.00";
                                MaxPage = 1;
                                dialog.Close();
                                TxtVis = Visibility.Visible;
                            }
                        }
                        else
                        {
                            // A missing trade_list is handled the same way as an empty one.
                            DetailList?.Clear();
                            this.DetailTotalCount = "0";
                            this.DetailTotalMoney = "0.00";
                            MaxPage = 1;
                            dialog.Close();
                            TxtVis = Visibility.Visible;
                        }
                    }
                    else
                    {
                        // A network failure clears the rows but keeps the totals and page count
                        // from the last good result.
                        DetailList?.Clear();
                        dialog.Close();
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    }
                });
            });
        }





        /// <summary>
        /// 查询订单详情
        /// </summary>
        /// <param name="outTradeNo"></param>
        private void QueryDetailMethod(string outTradeNo)
        {
            // Uses the same loading guard as QueryListMethod, so a detail request cannot start
            // while another load is showing.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            TaskExHelper.Run(() =>
            {
                var result = Server.MemberTradeDetailedQuery(outTradeNo);
                // The dialog is closed as soon as the server call returns, before the response is
                // parsed, so it closes even when parsing fails.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog.Close();
                });
                if (!string.IsNullOrEmpty(result))
                {
                    MemberTradeDetailResultModel tradeResult = null;
                    try
                    {
                        tradeResult = RequestHelper.ResponseCheck<MemberTradeDetailResultModel>(result);
                    }
                    catch
                    {
                         
                    }
                    // A null result here comes from a parse exception or a failed check and is
                    // reported as a network error.
                    if (tradeResult != null)
                    {
                        // A server-side failure shows the server's own return_msg rather than a
                        // fixed text.
                        if (!tradeResult.success)
                        {
                            MessageControlManager.Show(tradeResult.return_msg, GlobalData.MinorToken);
                            return;
                        }

                        // As in the list query, the trade is a JSON string nested in the response
                        // and needs a second deserialize.
                        if (string.IsNullOrWhiteSpace(tradeResult.trade_data))
                        {
                            MessageControlManager.Show("数据异常", GlobalData.MinorToken);
                            return;
                        }
                        MemberTradeDetailModel info = null;
                        try
                        {
                            info = JsonConvert.DeserializeObject<MemberTradeDetailModel>(tradeResult.trade_data);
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

                        // Filling the detail view models and navigating both change UI state, so
                        // they run on the dispatcher.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // Refund trades (status "5") go to the refund page; every other status
                            // goes to the detail page.
                            if (info.pay_status_code == "5")
                            {
                                SetRefundInfo(info);
                            }
                            else
                            {
                                SetDetailInfo(info);
                            }
                            // Set after the page has been filled, so the next LoadedMethod
                            // re-queries the current page instead of resetting the filters.
                            GlobalData.MemberDetailBalanceBackPage = true;
                        });

                    }
                    else
                    {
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
        /// Fills the shared detail view model from one trade and then navigates to the detail page;
        /// the view model is the single instance from ViewModelLocator, so every field it shows
        /// must be set here.
        /// </summary>
        private void SetDetailInfo(MemberTradeDetailModel info)
        {
            var detailBalanceVM = ViewModelLocator.Instance.MemberDetailBalancePageControlVM;
            string payStatus = info.pay_status_code;
            MemberDetailBalanceControlViewModel model = ViewModelLocator.Instance.MemberDetailBalanceControlVM;
            detailBalanceVM.PayTitle = "收款详情";
            // Statuses 2, 3, 6 and 8 hide both the print button and the refund button. The refund
            // check below keeps the refund button hidden for these statuses.
            bool hideRefund = payStatus == "2" || payStatus == "6" || payStatus == "3" || payStatus == "8";
            if (hideRefund)
            {
                model.BtnRefundVis = Visibility.Collapsed;
                model.BtnPrintVis = Visibility.Collapsed;
            }
            else
            {
                model.BtnPrintVis = Visibility.Visible;
            }



            // Refund status "1" or "2" always hides the refund button; the refund-status line is
            // shown only for "2".
            if (info.refund_status_code == "1" || info.refund_status_code == "2")
            {
                model.BtnRefundVis = Visibility.Collapsed;
                if (info.refund_status_code != "1")
                {
                    model.RefundStatusVis = Visibility.Visible;
                }
                else
                {
                    model.RefundStatusVis = Visibility.Collapsed;
                }
            }
            else
            {
                // With no refund status, the refund button is shown unless the pay status already
                // hid it above.
                if (!hideRefund)
                {
                    model.BtnRefundVis = Visibility.Visible;
                }
                model.RefundStatusVis = Visibility.Collapsed;
            }

            model.Member_trade_no = info.member_trade_no;
            model.Pay_status_code = info.pay_status_code;
            // The same Enum.Parse lookup as the list rows, so the detail page shows the same
            // status text as the list.
            model.Pay_status_msg = ((MemberPayStatus)Enum.Parse(typeof(MemberPayStatus), info.pay_status_code)).ToString();
            model.Terminal_id = info.terminal_id;
            // Same masking as the list rows: all characters but the last become asterisks.
            if (!string.IsNullOrWhiteSpace(info.nickname))
            {
                string str = "";
                for (int i = 0; i < info.nickname.Length - 1; i++)
                {
                    str += "*";
                }
                str += info.nickname.Substring(info.nickname.Length - 1, 1);
                model.Nick_name = str;
            }
            model.Member_card_no = info.member_card_no;
            model.Phone = info.phone;
            model.Balance = info.balance;
            model.Deduct_amt = info.deduct_amt;
            model.Out_trade_no = info.out_trade_no;
            model.Settle_time = info.settle_time;
            model.Createtime = info.createtime;
            model.Update_time = info.update_time;
            // The order body row is shown only when there is text; a blank body hides it.
            if (!string.IsNullOrWhiteSpace(info.order_body))
            {
                model.Order_body = info.order_body;
                model.Order_bodyVis = Visibility.Visible;
            }
            else
            {
                model.Order_bodyVis = Visibility.Collapsed;
            }
            model.Operator_name = info.operator_name;
            model.Storename = info.storename;
            model.Pay_type = info.pay_type;
            model.Pay_type_msg = "余额收款";
            model.Current_balance = info.current_balance;
            model.Total_fee = info.total_fee;
            // Discount is total minus charged balance minus deduction; for example 1000 - 900 - 50
            // gives "50".
            model.Discount_fee = (Convert.ToInt32(info.total_fee) - Convert.ToInt32(info.balance) - Convert.ToInt32(info.deduct_amt)).ToString();
            model.Change_score = info.change_score;

            // Runs after every property above is set, so GetDetail sees the filled model as well
            // as the raw trade.
            model.GetDetail(info);

            // A new control instance is created for each detail, and the page host shows it as its
            // content.
            detailBalanceVM.CurrentElement = new MemberDetailBalanceControl();
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberDetailBalancePageControl");

        }



        /// <summary>
        /// Fills the shared refund view model and navigates to the same page host as SetDetailInfo,
        /// but with the refund control as its content.
        /// </summary>
        private void SetRefundInfo(MemberTradeDetailModel info)
        {
            var detailBalanceVM = ViewModelLocator.Instance.MemberDetailBalancePageControlVM;
            string payStatus = info.pay_status_code;
            // A separate view model from the one SetDetailInfo fills, so the detail and refund
            // pages keep separate state.
            MemberDetailBalanceRefundControlViewModel model = ViewModelLocator.Instance.MemberDetailBalanceRefundControlVM;
            detailBalanceVM.PayTitle = "收款详情";
            // Uses the same pay-status set as the detail page to hide the print button.
            if (payStatus == "2" || payStatus == "6" || payStatus == "3" || payStatus == "8")
            {
                model.BtnPrintVis = Visibility.Collapsed;
            }
            else
            {
                model.BtnPrintVis = Visibility.Visible;
            }
            // Status "5" gets the same green brush used for refund rows in the list; any other
            // status gets dark gray.
            if (payStatus == "5")
            {
                model.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#07C160"));
            }
            else
            {
                model.PayStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
            }

            model.Member_trade_no = info.member_trade_no;
            model.Pay_status_code = info.pay_status_code;
            model.Pay_status_msg = ((MemberPayStatus)Enum.Parse(typeof(MemberPayStatus), info.pay_status_code)).ToString();
            model.Terminal_id = info.terminal_id;
            if (!string.IsNullOrWhiteSpace(info.nickname))
            {
                string str = "";
                for (int i = 0; i < info.nickname.Length - 1; i++)
                {
                    str += "*";
                }
                str += info.nickname.Substring(info.nickname.Length - 1, 1);
                model.Nick_name = str;
            }
            model.Member_card_no = info.member_card_no;
            model.Phone = info.phone;
            model.Balance = info.balance;
            model.Out_trade_no = info.out_trade_no;
            // Only the refund page shows the refund number, out_refund_no.
            model.Out_refund_no = info.out_refund_no;
            model.Settle_time = info.settle_time;
            model.Createtime = info.createtime;
            model.Update_time = info.update_time;
            if (!string.IsNullOrWhiteSpace(info.order_body))
            {
                model.Order_body = info.order_body;
                model.Order_bodyVis = Visibility.Visible;
            }
            else
            {
                model.Order_bodyVis = Visibility.Collapsed;
            }
            model.Operator_name = info.operator_name;
            model.Storename = info.storename;
            model.Pay_type = info.pay_type;
            model.Pay_type_msg = "余额收款";
            model.Current_balance = info.current_balance;
            model.Total_fee = info.total_fee;
            // Uses the same formula as the detail page: total minus balance minus deduction.
            model.Discount_fee = (Convert.ToInt32(info.total_fee) - Convert.ToInt32(info.balance) - Convert.ToInt32(info.deduct_amt)).ToString();
            model.Change_score = info.change_score;

            model.GetDetail(info);

            // The host page is reused; only its content changes between the detail and refund
            // controls.
            detailBalanceVM.CurrentElement = new MemberDetailBalanceRefundControl();
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberDetailBalancePageControl");

        }

        #endregion
    }
}
