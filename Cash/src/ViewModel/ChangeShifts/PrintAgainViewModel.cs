/*
 * Backs the screen for reprinting past shift-handover records. On load it picks a default time
 * window, fetches the cashier list for roles that may choose a cashier, and queries the handover
 * history. It keeps the full history in one list and pages it into ChangeShiftsList. Each history
 * row carries its query parameters as JSON; PrintAgainMethod reads them back, runs four detail and
 * summary requests on a worker thread, fills the shared PrintSingleVM and then navigates to the
 * single-record print view. Server calls run through TaskExHelper, and bound state is changed back
 * on the UI thread through DispatcherHelper; LoadedMethod must run first because it sets Server,
 * which every request uses.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.PCModel.ChangeShifts;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using HandyControl.Data;

namespace Cash.ViewModel.ChangeShifts
{
    /// <summary>
    /// 补打交班记录
    /// </summary>
    public class PrintAgainViewModel : ViewModelBase
    {
        /// <summary>
        /// Plain field with no change notification; FilterCashierInfoList is the notifying
        /// collection that GetCashierList and the text filter set from it.
        /// </summary>
        public ObservableCollection<UserInfo> CashierInfoList;
        /// <summary>
        /// Complete history from the last successful query; ChangeShiftsList only ever holds one
        /// page sliced from it.
        /// </summary>
        private List<ShiftShowModel> _ChangeShiftsList;
        /// <summary>
        /// These four response models are filled on the UI thread by the Get* methods during a
        /// reprint, each stamped with that request's begin and end times.
        /// </summary>
        public CashierTransactionDetailsModel ChangeShiftsDetail { get; set; }
        public CashierTransactionSummaryModel ChangeShiftsSummary { get; set; }
        public CashierTransactionDetailsModel PreChangeShiftsDetail { get; set; }
        public PreCashierTransactionSummaryModel PreChangeShiftsSummary { get; set; }
        /// <summary>
        /// Set in LoadedMethod from the login view model; every server call in this class goes
        /// through it, so it is null until the view has loaded.
        /// </summary>
        public ServerManager Server { get => _server; set => _server = value; }

        private ServerManager _server;
        private ObservableCollection<UserInfo> _filterCashierInfoList;
        private UserInfo _currentCashier;
        /// <summary>
        /// Visible for M1 and MerchantAdmin roles, set by GetCashierList; otherwise Hidden rather
        /// than Collapsed, so the layout keeps its space.
        /// </summary>
        private Visibility _comboxCashierVis;
        private string _currentCashierText;
        private int _currentCashierIndex;
        private bool _cashierOpen;
        private DateTime _startTime;
        private DateTime _endTime;
        /// <summary>
        /// Raw text of the date pickers; a blank text makes the matching change method restore the
        /// default time.
        /// </summary>
        private string _starttimeText;
        private string _endtimeText;
        /// <summary>
        /// Visible only for MerchantAdmin, set in LoadedMethod; narrower than ComboxCashierVis,
        /// which also admits M1.
        /// </summary>
        private Visibility _cashierListVis;
        private List<ShiftShowModel> _changeShiftsList;
        public ObservableCollection<UserInfo> FilterCashierInfoList
        {
            get => _filterCashierInfoList; set
            {
                _filterCashierInfoList = value;
                RaisePropertyChanged(() => FilterCashierInfoList);
            }
        }
        public UserInfo CurrentCashier
        {
            get => _currentCashier; set
            {
                _currentCashier = value;
                RaisePropertyChanged(() => CurrentCashier);
            }
        }
        public Visibility ComboxCashierVis
        {
            get => _comboxCashierVis; set
            {
                _comboxCashierVis = value;
                RaisePropertyChanged(() => ComboxCashierVis);
            }
        }
        public string CurrentCashierText
        {
            get => _currentCashierText; set
            {
                _currentCashierText = value;
                RaisePropertyChanged(() => CurrentCashierText);
            }
        }
        public int CurrentCashierIndex
        {
            get => _currentCashierIndex; set
            {
                _currentCashierIndex = value;
                RaisePropertyChanged(() => CurrentCashierIndex);
            }
        }
        public bool CashierOpen
        {
            get => _cashierOpen; set
            {
                _cashierOpen = value;
                RaisePropertyChanged(() => CashierOpen);
            }
        }
        public DateTime StartTime
        {
            get => _startTime; set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
            }
        }
        public DateTime EndTime
        {
            get => _endTime; set
            {
                _endTime = value;
                RaisePropertyChanged(() => EndTime);
            }
        }
        public string StarttimeText
        {
            get => _starttimeText; set
            {
                _starttimeText = value;
                RaisePropertyChanged(() => StarttimeText);

            }
        }
        public string EndtimeText
        {
            get => _endtimeText; set
            {
                _endtimeText = value;
                RaisePropertyChanged(() => EndtimeText);

            }
        }

        public Visibility CashierListVis
        {
            get => _cashierListVis; set
            {
                _cashierListVis = value;
                RaisePropertyChanged("CashierListVis");
            }
        }
        /// <summary>
        /// Only the current page; QueryMethod and PageUpdated always assign a new list so the
        /// change notification replaces the bound rows.
        /// </summary>
        public List<ShiftShowModel> ChangeShiftsList
        {
            get => _changeShiftsList;
            set
            {
                _changeShiftsList = value;
                RaisePropertyChanged("ChangeShiftsList");
            }
        }

        #region 分页参数
        /// <summary>
        /// Kept at least 1, even when a query returns no rows.
        /// </summary>
        private int _maxPage = 1;
        /// <summary>
        /// 总页数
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

        private int _currentPage = 1;
        /// <summary>
        /// 当前页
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
        /// Used both for slicing pages in PageUpdated and for the page-count ceiling in
        /// QueryMethod.
        /// </summary>
        private int _currentPageSize = 6;
        /// <summary>
        /// 每页条数
        /// </summary>
        public int CurrentPageSize
        {
            get => _currentPageSize;
            set
            {
                _currentPageSize = value;
                RaisePropertyChanged(() => CurrentPageSize);
            }
        }

        /// <summary>
        /// Each command is created on first read and cached in its field.
        /// </summary>
        RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                {
                    LoadedMethod();
                }));
            }
            set { _loadedCmd = value; }
        }
        RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                {
                    UnloadedMethod();
                }));
            }
            set { _unloadedCmd = value; }
        }
        RelayCommand _startTimeChangeCmd;
        public RelayCommand StartTimeChangeCmd
        {
            get
            {
                return _startTimeChangeCmd ?? (_startTimeChangeCmd = new RelayCommand(() =>
                {
                    StartTimeChangeMethod();
                }));
            }
            set { _startTimeChangeCmd = value; }
        }
        RelayCommand _endTimeChangeCmd;
        public RelayCommand EndTimeChangeCmd
        {
            get
            {
                return _endTimeChangeCmd ?? (_endTimeChangeCmd = new RelayCommand(() =>
                {
                    EndTimeChangeMethod();
                }));
            }
            set { _endTimeChangeCmd = value; }
        }

        RelayCommand _cashierFilterCmd;
        public RelayCommand CashierFilterCmd
        {
            get
            {
                return _cashierFilterCmd ?? (_cashierFilterCmd = new RelayCommand(() =>
                {
                    CashierTextChangeMethod();
                }));
            }
            set { _cashierFilterCmd = value; }
        }
        RelayCommand _queryCmd;
        public RelayCommand QueryCmd
        {
            get
            {
                return _queryCmd ?? (_queryCmd = new RelayCommand(() =>
                {
                    QueryMethod();
                }));
            }
            set { _queryCmd = value; }
        }
        /// <summary>
        /// The parameter is the Query_Data JSON string of the clicked row.
        /// </summary>
        RelayCommand<string> _printAgainCmd;
        public RelayCommand<string> PrintAgainCmd
        {
            get
            {
                return _printAgainCmd ?? (_printAgainCmd = new RelayCommand<string>(p =>
                {
                    PrintAgainMethod(p);
                }));
            }
            set { _printAgainCmd = value; }
        }

        /// <summary>
        /// Receives the pager's new page number in FunctionEventArgs.Info.
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd
        {
            get
            {
                return new Lazy<RelayCommand<FunctionEventArgs<int>>>(() => new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;
            }
        }  
        #endregion
       
        /// <summary>
        /// Collections start empty so GetCashierList's failure branch and the paging code have
        /// lists to work on before any data arrives.
        /// </summary>
        public PrintAgainViewModel()
        {
            CashierInfoList = new ObservableCollection<UserInfo>();
            _ChangeShiftsList = new List<ShiftShowModel>();
        }
        private void LoadedMethod()
        {
            // Must come first, because GetCashierList and QueryMethod both call through Server.
            Server = ViewModelLocator.Instance.Login.ServerInterface;
            if(GlobalData.loginInfo?.RoleType == RoleType.MerchantAdmin)
            {
                CashierListVis = Visibility.Visible;
            }
            else
            {
                CashierListVis = Visibility.Collapsed;
            }
            DateTime dt = DateTime.Now;
            // Default window: StartTime is midnight three days back, and EndTime is the last
            // second of the current hour today, e.g. at 14:25 it becomes 14:59:59 today, a span
            // that passes VerdictTimeMethod.
            StartTime = dt.Date.AddDays(-3).AddHours(0).AddMinutes(0).AddSeconds(0);
            dt = DateTime.Now;
            EndTime = dt.Date.AddHours(DateTime.Now.Hour).AddMinutes(59).AddSeconds(59);
            GetCashierList();
            // Runs right after GetCashierList and reads CurrentCashier, which GetCashierList only
            // sets inside its UI callback.
            QueryMethod();
        }
        private void UnloadedMethod()
        {
            // Roles that skip GetCashierList keep this null on the next load and query with their
            // own user_id instead.
            CurrentCashier = null;
        }
        /// <summary>
        /// 选择开始时间
        /// </summary>
        private void StartTimeChangeMethod()
        {
            // Only a cleared picker resets the time; a typed or picked value is left to the
            // StartTime binding.
            if (string.IsNullOrWhiteSpace(StarttimeText))
            {
                DateTime dt = DateTime.Now;
                StartTime = dt.Date.AddDays(-3).AddHours(0).AddMinutes(0).AddSeconds(0);
            }
        }
        /// <summary>
        /// 选择结束时间
        /// </summary>
        private void EndTimeChangeMethod()
        {
            // Same rule as StartTimeChangeMethod, restoring the last second of the current hour.
            if (string.IsNullOrWhiteSpace(EndtimeText))
            {
                DateTime dt = DateTime.Now;
                EndTime = dt.Date.AddHours(DateTime.Now.Hour).AddMinutes(59).AddSeconds(59);
            }
        }

        /// <summary>
        /// 收银员输入
        /// </summary>
        private void CashierTextChangeMethod()
        {
            // Empty text, or no list at all, shows the full list again.
            if (string.IsNullOrEmpty(CurrentCashierText) || CashierInfoList == null)
            {
                FilterCashierInfoList = CashierInfoList;
            }
            else
            {
                // Substring match on nick_name with string.Contains, which is case-sensitive: text
                // "an" keeps "Zhang" but not "An", and the all-staff entry stays only if it
                // matches too.
                FilterCashierInfoList = new ObservableCollection<UserInfo>(CashierInfoList?.Where(a => a.nick_name.Contains(CurrentCashierText)));
            }
            // Opens the dropdown only when there is something to pick; an empty result leaves
            // CashierOpen as it was.
            if (FilterCashierInfoList?.Count > 0)
            {
                CashierOpen = true;
            }

        }
        /// <summary>
        /// 获取收银员列表
        /// </summary>
        private void GetCashierList()
        {
            // Only M1 and MerchantAdmin may choose a cashier; other roles hide the box and never
            // load the list.
            if (GlobalData.loginInfo.RoleType != RoleType.M1 && GlobalData.loginInfo.RoleType != RoleType.MerchantAdmin)
            {
                ComboxCashierVis = Visibility.Hidden;
                return;
            }
            ComboxCashierVis = Visibility.Visible;
            TaskExHelper.Run(() =>
            {
                var success = false;
                var userInfo = Server.PC_QueryUserList("300");
                // Parsed on the worker thread; only the UI callback below touches the bound
                // collections.
                CashierInfoModel cashierData = RequestHelper.ResponseCheck<CashierInfoModel>(userInfo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (cashierData != null && cashierData.success)
                    {
                        if (cashierData.users_list?.Count > 0)
                        {
                            // This entry has an empty user_id, so selecting it makes QueryMethod
                            // send an empty user_id for all staff.
                            cashierData.users_list.Insert(0, new UserInfo() { nick_name = "全部人员", user_id = "" });
                            CashierInfoList = new ObservableCollection<UserInfo>(cashierData.users_list);
                            success = true;
                        }
                    }
                    // On failure or an empty list, the old list is cleared in place and refilled
                    // with one no-staff label plus two blank rows.
                    if (!success)
                    {
                        CashierInfoList.Clear();
                        CashierInfoList.Add(new UserInfo() { nick_name = "暂无人员", user_id = "" });
                        CashierInfoList.Add(new UserInfo() { nick_name = "", user_id = "" });
                        CashierInfoList.Add(new UserInfo() { nick_name = "", user_id = "" });
                    }
                    // Selects the first entry in either case: the all-staff entry after success or
                    // the no-staff placeholder after failure, both with an empty user_id.
                    CurrentCashier = CashierInfoList.FirstOrDefault();
                    FilterCashierInfoList = CashierInfoList;
                    CurrentCashierIndex = 0;
                    CurrentCashierText = CurrentCashier.nick_name;
                });
            });
        }

        /// <summary>
        /// 页面变化的响应
        /// </summary>
        /// <param name="info"></param>
        private void PageUpdated(FunctionEventArgs<int> info)
        {
            // Info is the 1-based page number. For example, page 3 with size 6 skips 12 rows and
            // shows rows 13 to 18, or fewer on the last page.
            CurrentPage = info.Info;
            // With no results the page number is still stored, but the shown list is left as it
            // is.
            if (_ChangeShiftsList?.Count > 0)
            {
                ChangeShiftsList = _ChangeShiftsList.Skip((CurrentPage - 1) * CurrentPageSize).Take(CurrentPageSize).ToList();
            }
        }

        /// <summary>
        /// 再次点击打印
        /// </summary>
        private void PrintAgainMethod(string str)
        {
            // A blank parameter means the row carried no query data, so the user gets a retry
            // message.
            if(string.IsNullOrWhiteSpace(str))
            {
                MessageControlManager.Show("详情数据不存在，请重试", GlobalData.MinorToken);
                return;
            }
            ShiftQueryModel queryData = JsonConvert.DeserializeObject<ShiftQueryModel>(str);
            // Ends silently, before any loading dialog, when the JSON yields nothing or has no
            // UserId.
            if (string.IsNullOrWhiteSpace(queryData?.UserId))
            {
                return;
            }
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            PrintSingleAgainViewModel singleVM = ViewModelLocator.Instance.PrintSingleVM;
            // The times are set before the worker starts, so the print view has them even if a
            // request fails.
            singleVM.StartTime = queryData.BeginTime;
            singleVM.EndTime = queryData.EndTime;
            StatisticsModel requestInfo = new StatisticsModel()
            {
                begin_time = queryData.BeginTime,
                end_time = queryData.EndTime,
                user_id = queryData.UserId
            };
            // The four requests run one after another on the worker thread, and each queues its
            // result on the UI thread. The navigation callback is queued last, so with equal
            // dispatcher priority the models are in place before the print view opens.
            TaskExHelper.Run(() =>
            {
                GetDetailData(requestInfo);
                GetDetailCollectData(requestInfo);
                GetDetailData_Pre(requestInfo);
                GetDetailCollectData_Pre(requestInfo);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog?.Close();
                    ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PrintSingleAgain");
                    // The cashier name is set after navigation and comes from the row's JSON, not
                    // from the selected cashier.
                    ViewModelLocator.Instance.PrintSingleVM.CashierName = queryData.NickName;
                });
            });
        }

        /// <summary>
        /// 校验时间是否符合
        /// </summary>
        /// <returns></returns>
        bool VerdictTimeMethod()
        {
            // The checks run in order, and the first failure shows its own message; the result is
            // true only if all pass. TimeSpan.Days counts whole days, so a span of 31 days and 23
            // hours still passes while 32 days fails.
            bool output = true;
            if (StartTime > EndTime)
            {
                output = false;
                MessageControlManager.Show("开始时间不能大于结束时间", GlobalData.MinorToken);
            }
            else if ((EndTime.Subtract(StartTime)).Days > 31)
            {
                output = false;
                MessageControlManager.Show("时间跨度不能超过三十一天", GlobalData.MinorToken);
            }
            else if (StartTime < EndTime.AddMonths(-3))
            {
                output = false;
                MessageControlManager.Show("查询时间不能超过三个月", GlobalData.MinorToken);
            }
            return output;
        }
        /// <summary>
        /// 查询交班历史
        /// </summary>
        void QueryMethod()
        {
            if (!VerdictTimeMethod())
            {
                return;
            }
            // Skips when a loading dialog is already showing, so a second query cannot start while
            // one is running.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            // Times are sent as local-time text in yyyy-MM-dd HH:mm:ss form.
            StatisticsModel requestInfo = new StatisticsModel()
            {
                begin_time = StartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                end_time = EndTime.ToString("yyyy-MM-dd HH:mm:ss")
            };
            // Cashier choice applies only to M1 and MerchantAdmin, where no selection or the
            // all-staff entry sends an empty user_id; every other role queries its own user_id.
            if (GlobalData.loginInfo.RoleType == RoleType.M1 || GlobalData.loginInfo.RoleType == RoleType.MerchantAdmin)
            {
                requestInfo.user_id = string.Empty;
                if (!string.IsNullOrEmpty(CurrentCashier?.user_id))
                {
                    requestInfo.user_id = CurrentCashier.user_id;
                }
            }
            else
            {
                requestInfo.user_id = GlobalData.loginInfo?.user_id;
            }
            TaskExHelper.Run(() =>
            {
                var historyStr = Server.PC_StatisticsHistory(requestInfo);
                HandoverHistoryModel handoverHistory = RequestHelper.ResponseCheck<HandoverHistoryModel>(historyStr);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (handoverHistory.success)
                    {
                        // The full list is rebuilt from scratch on each successful query.
                        _ChangeShiftsList.Clear();
                        foreach (var item in handoverHistory.datalist)
                        {
                            // Each row keeps this as JSON in Query_Data; PrintAgainMethod reads
                            // BeginTime, EndTime, UserId and NickName back from it.
                            ShiftQueryModel queryData = new ShiftQueryModel()
                            {
                                BeginTime = item.start_time,
                                EndTime = item.end_time,
                                NickName = item.nick_name,
                                UserId = item.user_id,
                                Obj = item
                            };
                            // Money is success fee minus the absolute refund, divided by 100, e.g.
                            // 12345 and -2345 give "100.00". Count adds the success and refund
                            // counts, e.g. 10 and 2 give "12".
                            ShiftShowModel model = new ShiftShowModel()
                            {
                                Start_Time = item.start_time,
                                End_Time = item.end_time,
                                Nick_Name = item.nick_name,
                                Total_Money = ((Convert.ToDecimal(item.total_success_fee) - Math.Abs(Convert.ToDecimal(item.total_refund_fee))) / 100m).ToString("0.00"),
                                Total_Count = (Convert.ToDecimal(item.total_success_num) + Convert.ToDecimal(item.total_refund_num)).ToString(),
                                Query_Data = JsonConvert.SerializeObject(queryData)
                            };
                            _ChangeShiftsList.Add(model);
                        }
                        // Shows the first CurrentPageSize rows of the new result.
                        ChangeShiftsList = _ChangeShiftsList.Take(CurrentPageSize).ToList();
                        // Ceiling division: 13 rows at 6 per page give (13+5)/6 = 3 pages; 0 rows
                        // give 0, which is raised to 1.
                        MaxPage = Math.Max(1, (_ChangeShiftsList.Count + CurrentPageSize - 1) / CurrentPageSize);
                        // A successful but empty result still shows the server's message.
                        if (handoverHistory.datalist.Count <= 0)
                        {
                            MessageControlManager.Show(handoverHistory.return_msg, GlobalData.MinorToken);
                        }

                    }
                    else
                    {
                        // Failure resets the pager and empties the shown page list in place before
                        // showing the server message.
                        MaxPage = 1;
                        ChangeShiftsList?.Clear();
                        MessageControlManager.Show(handoverHistory.return_msg, GlobalData.MinorToken);
                    }
                    // The dialog closes here, at the end of the UI callback, in both branches.
                    dialog.Close();
                });
            });
        }

        #region 交班详情
        /// <summary>
        /// 获取详情数据
        /// </summary>
        private void GetDetailData(StatisticsModel requestInfo)
        {
            // Blocking call on the worker thread started by PrintAgainMethod; only parsing and
            // assignment happen on the UI thread.
            string str = Server.PC_DetailedQuery(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // An empty response leaves the previous ChangeShiftsDetail in place.
                if (!string.IsNullOrEmpty(str))
                {
                    ChangeShiftsDetail = RequestHelper.ResponseCheck<CashierTransactionDetailsModel>(str);
                    // Stamps the request window onto the model, overwriting whatever the response
                    // carried.
                    ChangeShiftsDetail.login_start_time = requestInfo.begin_time;
                    ChangeShiftsDetail.end_time = requestInfo.end_time;
                }
            });
        }
        /// <summary>
        /// 获取详情汇总数据
        /// </summary>
        private void GetDetailCollectData(StatisticsModel requestInfo)
        {
            // Results go into the shared print view model as well as into ChangeShiftsSummary.
            PrintSingleAgainViewModel singleVM = ViewModelLocator.Instance.PrintSingleVM;
            string str = Server.PC_AggregationQuery(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!string.IsNullOrEmpty(str))
                {
                    ChangeShiftsSummary = RequestHelper.ResponseCheck<CashierTransactionSummaryModel>(str);
                    ChangeShiftsSummary.login_start_time = requestInfo.begin_time;
                    ChangeShiftsSummary.end_time = requestInfo.end_time;
                    // Each row is one pay_type. "0" is the overall total, and "1", "2" and "4"
                    // fill the channel fields named in the case comments. Any other type goes to
                    // Other, and a later row hitting the same case overwrites the earlier one.
                    if (ChangeShiftsSummary.datalist?.Count > 0)
                    {
                        double totalRefundAmout = 0;
                        ShiftsDataModel collecInfo = new ShiftsDataModel();
                        ShiftsDataModel refundInfo = new ShiftsDataModel();
                        foreach (var item in ChangeShiftsSummary.datalist)
                        {
                            // The refund fee is taken as an absolute value and recomputed for each
                            // row, so a negative sign from the server does not change the sums.
                            totalRefundAmout = Math.Abs(Convert.ToDouble(item.total_refund_fee));
                            switch (item.pay_type)
                            {
                                case "0"://合计
                                    collecInfo.Total_Count = item.total_success_num;
                                    collecInfo.Total_Money = item.total_success_fee;
                                    refundInfo.Total_Count = item.total_refund_num;
                                    refundInfo.Total_Money = totalRefundAmout.ToString();
                                    // Sums come only from the "0" row: counts add success and
                                    // refund counts, and money subtracts refunds, e.g. fee 500 and
                                    // refund -120 give MoneySum "380".
                                    singleVM.CountSum = (Convert.ToInt32(item.total_success_num) + Convert.ToInt32(item.total_refund_num)).ToString();
                                    singleVM.MoneySum = (Convert.ToDouble(item.total_success_fee) - totalRefundAmout).ToString();
                                    break;
                                case "1"://微信
                                    collecInfo.Wx_Count = item.total_success_num;
                                    collecInfo.Wx_Money = item.total_success_fee;
                                    refundInfo.Wx_Count = item.total_refund_num;
                                    refundInfo.Wx_Money = totalRefundAmout.ToString();
                                    break;
                                case "2"://支付宝
                                    collecInfo.Zfb_Count = item.total_success_num;
                                    collecInfo.Zfb_Money = item.total_success_fee;
                                    refundInfo.Zfb_Count = item.total_refund_num;
                                    refundInfo.Zfb_Money = totalRefundAmout.ToString();
                                    break;
                                case "4"://银联
                                    collecInfo.Ysf_Count = item.total_success_num;
                                    collecInfo.Ysf_Money = item.total_success_fee;
                                    refundInfo.Ysf_Count = item.total_refund_num;
                                    refundInfo.Ysf_Money = totalRefundAmout.ToString();break;
                                default://其他
                                    collecInfo.Other_Count = item.total_success_num;
                                    collecInfo.Other_Money = item.total_success_fee;
                                    refundInfo.Other_Count = item.total_refund_num;
                                    refundInfo.Other_Money = totalRefundAmout.ToString();
                                    break;
                            }
                        }
                        // Both models are assigned only after the loop, so the print view receives
                        // complete objects.
                        singleVM.CollecInfo = collecInfo;
                        singleVM.RefundInfo = refundInfo;
                    }
                    else
                    {
                        // With no rows, the sums reset to zero, the models are cleared and the
                        // server message is shown.
                        singleVM.CountSum = "0";
                        singleVM.MoneySum = "0.00";
                        singleVM.CollecInfo = null;
                        singleVM.RefundInfo = null;
                        MessageControlManager.Show(ChangeShiftsSummary.return_msg, GlobalData.MinorToken);
                    }
                }
                else
                {
                    // An empty response is reported as a network problem, and the print view is
                    // reset the same way.
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    singleVM.CountSum = "0";
                    singleVM.MoneySum = "0.00";
                    singleVM.CollecInfo = null;
                    singleVM.RefundInfo = null;
                }
            });
        }

        #region 预授权
        /// <summary>
        /// 获取详情数据-预授权
        /// </summary>
        private void GetDetailData_Pre(StatisticsModel requestInfo)
        {
            // Same pattern as GetDetailData, for the pre-authorisation details.
            string str = Server.PC_PreauthTradeStatisticsDetail(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!string.IsNullOrEmpty(str))
                {
                    PreChangeShiftsDetail = RequestHelper.ResponseCheck<CashierTransactionDetailsModel>(str);
                    PreChangeShiftsDetail.login_start_time = requestInfo.begin_time;
                    PreChangeShiftsDetail.end_time = requestInfo.end_time;
                    // The pre-authorisation section of the print view is shown only when detail
                    // rows exist; an empty response leaves IsPreVis unchanged.
                    if (PreChangeShiftsDetail.datalist?.Count > 0)
                    {
                        ViewModelLocator.Instance.PrintSingleVM.IsPreVis = Visibility.Visible;
                    }
                    else
                    {
                        ViewModelLocator.Instance.PrintSingleVM.IsPreVis = Visibility.Collapsed;
                    }
                }
            });
        }
        /// <summary>
        /// 获取详情汇总数据-预授权
        /// </summary>
        private void GetDetailCollectData_Pre(StatisticsModel requestInfo)
        {
            PrintSingleAgainViewModel singleVM = ViewModelLocator.Instance.PrintSingleVM;
            string str = Server.PC_GetPreauthStatistics(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!string.IsNullOrEmpty(str))
                {
                    PreChangeShiftsSummary = RequestHelper.ResponseCheck<PreCashierTransactionSummaryModel>(str);
                    PreChangeShiftsSummary.login_start_time = requestInfo.begin_time;
                    PreChangeShiftsSummary.end_time = requestInfo.end_time;
                    // Each row fills four models: preauth, finish, cancel and refund. There is no
                    // "4" case here, so such rows land in Other; cancel and refund fees are taken
                    // as absolute values.
                    if (PreChangeShiftsSummary.datalist?.Count > 0)
                    {
                        double totalCancelAmount = 0;
                        double totalRefundAmout = 0;
                        ShiftsDataModel preInfo = new ShiftsDataModel();
                        ShiftsDataModel preCompleteInfo = new ShiftsDataModel();
                        ShiftsDataModel preCancelInfo = new ShiftsDataModel();
                        ShiftsDataModel preCompleteCancelInfo = new ShiftsDataModel();
                        foreach (var item in PreChangeShiftsSummary.datalist)
                        {
                            totalCancelAmount = Math.Abs(Convert.ToDouble(item.total_cancel_fee));
                            totalRefundAmout = Math.Abs(Convert.ToDouble(item.total_refund_fee));
                            switch (item.pay_type)
                            {
                                case "0"://合计
                                    preInfo.Total_Count = item.total_preauth_num;
                                    preInfo.Total_Money = item.total_preauth_fee;
                                    preCompleteInfo.Total_Count = item.total_finish_num;
                                    preCompleteInfo.Total_Money = item.total_finish_fee;
                                    preCancelInfo.Total_Count = item.total_cancel_num;
                                    preCancelInfo.Total_Money = totalCancelAmount.ToString();
                                    preCompleteCancelInfo.Total_Count = item.total_refund_num;
                                    preCompleteCancelInfo.Total_Money = totalRefundAmout.ToString();
                                    break;
                                case "1"://微信
                                    preInfo.Wx_Count = item.total_preauth_num;
                                    preInfo.Wx_Money = item.total_preauth_fee;
                                    preCompleteInfo.Wx_Count = item.total_finish_num;
                                    preCompleteInfo.Wx_Money = item.total_finish_fee;
                                    preCancelInfo.Wx_Count = item.total_cancel_num;
                                    preCancelInfo.Wx_Money = totalCancelAmount.ToString();
                                    preCompleteCancelInfo.Wx_Count = item.total_refund_num;
                                    preCompleteCancelInfo.Wx_Money = totalRefundAmout.ToString();
                                    break;
                                case "2"://支付宝
                                    preInfo.Zfb_Count = item.total_preauth_num;
                                    preInfo.Zfb_Money = item.total_preauth_fee;
                                    preCompleteInfo.Zfb_Count = item.total_finish_num;
                                    preCompleteInfo.Zfb_Money = item.total_finish_fee;
                                    preCancelInfo.Zfb_Count = item.total_cancel_num;
                                    preCancelInfo.Zfb_Money = totalCancelAmount.ToString();
                                    preCompleteCancelInfo.Zfb_Count = item.total_refund_num;
                                    preCompleteCancelInfo.Zfb_Money = totalRefundAmout.ToString();
                                    break;
                                default://其他
                                    preInfo.Other_Count = item.total_preauth_num;
                                    preInfo.Other_Money = item.total_preauth_fee;
                                    preCompleteInfo.Other_Count = item.total_finish_num;
                                    preCompleteInfo.Other_Money = item.total_finish_fee;
                                    preCancelInfo.Other_Count = item.total_cancel_num;
                                    preCancelInfo.Other_Money = totalCancelAmount.ToString();
                                    preCompleteCancelInfo.Other_Count = item.total_refund_num;
                                    preCompleteCancelInfo.Other_Money = totalRefundAmout.ToString();
                                    break;
                            }
                        }
                        // All four are assigned together after the loop.
                        singleVM.PreInfo = preInfo;
                        singleVM.PreCompleteInfo = preCompleteInfo;
                        singleVM.PreCancelInfo = preCancelInfo;
                        singleVM.PreCompleteCancelInfo = preCompleteCancelInfo;
                    }
                    else
                    {
                        // With no rows, all four models are cleared and the server message is
                        // shown.
                        singleVM.PreInfo = null;
                        singleVM.PreCompleteInfo = null;
                        singleVM.PreCancelInfo = null;
                        singleVM.PreCompleteCancelInfo = null;
                        MessageControlManager.Show(PreChangeShiftsSummary.return_msg, GlobalData.MinorToken);
                    }
                }
                else
                {
                    // An empty response is reported as a network problem, and the models are
                    // cleared the same way.
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    singleVM.PreInfo = null;
                    singleVM.PreCompleteInfo = null;
                    singleVM.PreCancelInfo = null;
                    singleVM.PreCompleteCancelInfo = null;
                }
            });
        }
        #endregion
        #endregion
    }
}
