/*
 * Runs the cashier shift-handover screen: it queries sales, pre-authorization and member
 * statistics for a time window, shows them by pay type, and prints, reports and clears the shift.
 * InitData sets a window that starts at the stored last-handover time, capped to three days back,
 * and then calls QueryMethod. QueryMethod makes the server calls on a worker task and posts each
 * result to the UI thread, where the raw summaries are kept and folded into the ShiftsDataModel
 * objects the view binds to. SuccessionMethod, PrintStaticMethod and PrintDetailMethod each build
 * a HandOverPrint and pass it to HandoverWork. On an STA thread, HandoverWork prints and, when
 * clearing, reports the summaries, records the sign-in and opens ChangeShiftsCancel, whose
 * RefreshData runs InitData again. PrintLastMethod loads the newest history entry, prints it from
 * the same model fields and then puts the current shift's models back, so printing and reporting
 * always use whatever those five fields hold at the time.
 */
using Cash.Common.Global;
using Cash.CashControls;
using Cash.CashControls.ChangeShifts;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.PCModel.ChangeShifts;
using Cash.ViewModel.Setting.Print;
using Cash.Views.ChangeShifts;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace Cash.ViewModel.ChangeShifts
{
    /// <summary>
    /// 交班操作
    /// </summary>
    public class ChangeShiftsViewModel : ViewModelBase
    {

        #region 数据声明
        /// <summary>
        /// Raw detail response for the queried window, replaced on each successful fetch and handed
        /// to the ticket as CashierDetail; its time fields are overwritten with the request window
        /// rather than kept from the server.
        /// </summary>
        CashierTransactionDetailsModel ChangeShiftsDetail; //交班详情数据
        /// <summary>
        /// Raw sales summary; besides feeding CollecInfo and RefundInfo, it is one of the three
        /// summaries sent by ReportStatistics, and its end_time becomes the stored handover time
        /// after a successful report.
        /// </summary>
        CashierTransactionSummaryModel ChangeShiftsSummary; //交班汇总数据
        /// <summary>
        /// Pre-authorization detail; it is refreshed only while IsPreVis is Visible, so otherwise
        /// it keeps the empty instance from the constructor or the last fetched result.
        /// </summary>
        CashierTransactionDetailsModel PreChangeShiftsDetail; //预授权交班详情数据
        PreCashierTransactionSummaryModel PreChangeShiftsSummary; //预授权交班汇总数据
        /// <summary>
        /// Member summary; like the pre-authorization models, it is fetched only while IsMemberVis
        /// is Visible and is always passed to HandOverPrint and ReportStatistics.
        /// </summary>
        MemberTransactionSummaryModel MemberTransactionSummaryModel; //会员交班汇总数据

        /// <summary>
        /// Result of the handover-history query in PrintLastMethod, which resets it on each call
        /// and uses only the first entry of its datalist.
        /// </summary>
        HandoverHistoryModel HandoverHistoryInfo;

        PrinterConfigModel PrinterConfigInfo;

        /// <summary>
        /// Last handover time as a string, read from the terminal config and falling back to the
        /// login record; StartTimeChangeMethod also uses it to restore a cleared start time.
        /// </summary>
        string LastTime;

        /// <summary>
        /// Cancel dialog shown after a handover that cleared; while it is non-null, HandoverWork
        /// returns at once, so no further print or handover starts.
        /// </summary>
        public ChangeShiftsCancel changeShifts;//交班取消
        /// <summary>
        /// 0 prints the summary ticket, 1 prints the detail ticket and 2 prints nothing;
        /// QueryMethod forces 0 or 1 for the print hotkeys before handing over.
        /// </summary>
        private int _printSelectedIndex;
        private ChangeShiftsType changeShiftsType; //交班类型
        private DateTime _startTime;
        private DateTime _endTime;
        private string _starttimeText;
        private string _endtimeText;
        private string _cashierName;

        public int PrintSelectedIndex
        {
            get { return _printSelectedIndex; }
            set
            {
                _printSelectedIndex = value;
                RaisePropertyChanged(() => PrintSelectedIndex);                
            }
        }

        /// <summary>
        /// Current prints this view model's own data; any other value makes both print methods take
        /// their data from the PrintAgain and PrintSingleVM view models instead. This setter raises
        /// no change notification.
        /// </summary>
        public ChangeShiftsType ChangeShiftsType
        {
            get { return changeShiftsType; }
            set { changeShiftsType = value; }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
            }
        }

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
        /// Text of the start-date box; StartTimeChangeMethod restores a default StartTime only when
        /// this text is blank or whitespace.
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

        public string EndtimeText
        {
            get { return _endtimeText; }
            set
            {
                _endtimeText = value;
                RaisePropertyChanged(() => EndtimeText);
            }
        }

        public string CashierName
        {
            get { return _cashierName; }
            set
            {
                _cashierName = value;
                RaisePropertyChanged(() => CashierName);
            }
        }

        /// <summary>
        /// Success count plus refund count from the total row with pay_type "0", for example 8 + 2
        /// = "10"; it is reset to "0" when the summary is empty or the call returns nothing.
        /// </summary>
        private string _countSum;
        public string CountSum
        {
            get { return _countSum; }
            set
            {
                _countSum = value;
                RaisePropertyChanged(() => CountSum);
            }
        }

        /// <summary>
        /// Success fee minus the absolute refund from the total row, for example 200 and "-15.5"
        /// give "184.5"; it is reset to "0" along with CountSum.
        /// </summary>
        private string _moneySum;
        public string MoneySum
        {
            get { return _moneySum; }
            set
            {
                _moneySum = value;
                RaisePropertyChanged(() => MoneySum);
            }
        }
        #endregion

        #region 消费交易模块
        /// <summary>
        /// Per-pay-type success counts and amounts built by GetDetailCollectData; it is set to null
        /// when there is no summary data, so bindings must allow null.
        /// </summary>
        private ShiftsDataModel _collecInfo;
        /// <summary>
        /// 收款信息
        /// </summary>
        public ShiftsDataModel CollecInfo
        {
            get { return _collecInfo; }
            set { _collecInfo = value; RaisePropertyChanged(() => CollecInfo); }
        }

        /// <summary>
        /// Per-pay-type refund counts and amounts, always stored as positive values because the
        /// refund fee is passed through Math.Abs.
        /// </summary>
        private ShiftsDataModel _refundInfo;
        /// <summary>
        /// 退款信息
        /// </summary>
        public ShiftsDataModel RefundInfo
        {
            get { return _refundInfo; }
            set { _refundInfo = value; RaisePropertyChanged(() => RefundInfo); }
        }
        #endregion

        #region 预授权交易模块
        private ShiftsDataModel _preInfo;
        /// <summary>
        /// 预授权信息
        /// </summary>
        public ShiftsDataModel PreInfo
        {
            get { return _preInfo; }
            set { _preInfo = value; RaisePropertyChanged(() => PreInfo); }
        }

        private ShiftsDataModel _preCompleteInfo;
        /// <summary>
        /// 预授权完成信息
        /// </summary>
        public ShiftsDataModel PreCompleteInfo
        {
            get { return _preCompleteInfo; }
            set { _preCompleteInfo = value; RaisePropertyChanged(() => PreCompleteInfo); }
        }

        private ShiftsDataModel _preCancelInfo;
        /// <summary>
        /// 预授权撤销信息
        /// </summary>
        public ShiftsDataModel PreCancelInfo
        {
            get { return _preCancelInfo; }
            set { _preCancelInfo = value; RaisePropertyChanged(() => PreCancelInfo); }
        }

        private ShiftsDataModel _preCompleteCancelInfo;
        /// <summary>
        /// 预授权完成撤销信息
        /// </summary>
        public ShiftsDataModel PreCompleteCancelInfo
        {
            get { return _preCompleteCancelInfo; }
            set { _preCompleteCancelInfo = value; RaisePropertyChanged(() => PreCompleteCancelInfo); }
        }

        /// <summary>
        /// This value controls both whether the pre-authorization panel is shown and whether
        /// QueryMethod and PrintLastMethod fetch pre-authorization data at all.
        /// </summary>
        private System.Windows.Visibility _isPreVis;
        /// <summary>
        /// 是否显示预授权组件
        /// </summary>
        public System.Windows.Visibility IsPreVis
        {
            get { return _isPreVis; }
            set { _isPreVis = value; RaisePropertyChanged(() => IsPreVis); }
        }
        #endregion

        #region 会员交易模块
        /// <summary>
        /// This value controls both whether the member panel is shown and whether
        /// GetMemberDetailData is called during a query.
        /// </summary>
        private System.Windows.Visibility _isMemberVis;
        public System.Windows.Visibility IsMemberVis
        {
            get { return _isMemberVis; }
            set { _isMemberVis = value; RaisePropertyChanged(() => IsMemberVis); }
        }

        private ShiftsDataModel _memberRechargeInfo;
        /// <summary>
        /// 会员充值信息
        /// </summary>
        public ShiftsDataModel MemberRechargeInfo
        {
            get { return _memberRechargeInfo; }
            set { _memberRechargeInfo = value; RaisePropertyChanged(() => MemberRechargeInfo); }
        }

        /// <summary>
        /// Balance figures taken from the member response's balance_data; they are set only when
        /// the recharge list is non-empty.
        /// </summary>
        private MemberShiftsDataModel _memberBalanceInfo;
        /// <summary>
        /// 会员余额统计信息
        /// </summary>
        public MemberShiftsDataModel MemberBalanceInfo
        {
            get { return _memberBalanceInfo; }
            set { _memberBalanceInfo = value; RaisePropertyChanged(() => MemberBalanceInfo); }
        }

        #endregion

        /// <summary>
        /// Setting "Summary" or "Detail" prints at once with the default argument, which is a
        /// reprint that does not clear. Other values only update the property. Setting the same
        /// value again prints again, because the setter does not compare with the old value.
        /// </summary>
        private string _printType;
        public string PrintType
        {
            get { return _printType; }
            set
            {
                _printType = value;
                RaisePropertyChanged(() => PrintType);
                if (!string.IsNullOrEmpty(_printType))
                {
                    switch (_printType)
                    {
                        case "Summary":
                            PrintStaticMethod();
                            break;
                        case "Detail":
                            PrintDetailMethod();
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #region Commond

        /// <summary>
        /// Each command is created on first access and then reused; the setter can replace it.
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
            set { _loadedCmd = value; }
        }

        private RelayCommand _unLoadedCmd;
        public RelayCommand UnLoadedCmd
        {
            get
            {
                if (_unLoadedCmd == null)
                {
                    _unLoadedCmd = new RelayCommand(() =>
                    {
                        UnLoadedMethod();
                    });
                }
                return _unLoadedCmd;
            }
            set { _unLoadedCmd = value; }
        }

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
            set { _startTimeChangeCmd = value; }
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
            set { _endTimeChangeCmd = value; }
        }

        /// <summary>
        /// QueryCmd passes HandWorkHotKey.Default, so a manual query only refreshes data and starts
        /// no print or handover.
        /// </summary>
        private RelayCommand _queryCmd;
        /// <summary>
        /// 查询
        /// </summary>
        public RelayCommand QueryCmd
        {
            get
            {
                if (_queryCmd == null)
                {
                    _queryCmd = new RelayCommand(() =>
                     {
                         QueryMethod(HandWorkHotKey.Default);
                     });
                }
                return _queryCmd;
            }
            set { _queryCmd = value; }
        }


        private RelayCommand _printLastCmd;
        /// <summary>
        /// 打印上次班结单
        /// </summary>
        public RelayCommand PrintLastCmd
        {
            get
            {
                if (_printLastCmd == null)
                {
                    _printLastCmd = new RelayCommand(() =>
                    {
                        PrintLastMethod();
                    });
                }
                return _printLastCmd;
            }
            set { _printLastCmd = value; }
        }

        /// <summary>
        /// Runs a handover with the current PrintSelectedIndex and the data from the last query,
        /// without querying again first.
        /// </summary>
        private RelayCommand _successionCmd;
        /// <summary>
        /// 交班操作
        /// </summary>
        public RelayCommand SuccessionCmd
        {
            get
            {
                if (_successionCmd == null)
                {
                    _successionCmd = new RelayCommand(() =>
                    {
                        SuccessionMethod();
                    });
                }
                return _successionCmd;
            }
            set { _successionCmd = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Empty models are created so bindings, HandOverPrint and ReportStatistics have objects to
        /// work with before the first query.
        /// </summary>
        public ChangeShiftsViewModel()
        {
            ChangeShiftsDetail = new CashierTransactionDetailsModel();
            ChangeShiftsSummary = new CashierTransactionSummaryModel();
            PreChangeShiftsDetail = new CashierTransactionDetailsModel();
            PreChangeShiftsSummary = new PreCashierTransactionSummaryModel();
            MemberTransactionSummaryModel = new MemberTransactionSummaryModel();

            CollecInfo = new ShiftsDataModel();
            RefundInfo = new ShiftsDataModel();
            PreInfo = new ShiftsDataModel();
            PreCompleteInfo = new ShiftsDataModel();
            PreCancelInfo = new ShiftsDataModel();
            PreCompleteCancelInfo = new ShiftsDataModel();
            MemberRechargeInfo = new ShiftsDataModel();
            MemberBalanceInfo = new MemberShiftsDataModel();
        }


        /// <summary>
        /// Left empty; data is loaded by the public InitData, which RefreshData calls after a
        /// handover.
        /// </summary>
        void LoadedMethod()
        {

        }

        /// <summary>
        /// Sets the query window and panel visibility, then queries with key so that a hotkey can
        /// go straight on to a handover or print once the data is in.
        /// </summary>
        public void InitData(HandWorkHotKey key)
        {
            PrinterConfigInfo = new PrinterConfigBLL().Query();
            // The stored flag is written by ReportStatistics after a successful report, so a new
            // window starts where the last reported shift ended.
            LastTime = new TerminalConfigBLL().Query().handover_time_flag;
            if (string.IsNullOrEmpty(LastTime))
            {
                LastTime = new LoginBLL().LoginLastChangeShifts();
            }
            // A null string converts to DateTime.MinValue, which the three-day cap below then
            // moves forward; a non-empty string that cannot be parsed throws.
            StartTime = Convert.ToDateTime(LastTime);
            EndTime = System.DateTime.Now;

            // Caps the window so that it passes VerdictTimeMethod: if the last handover was five
            // days ago, StartTime becomes now minus three days.
            if (EndTime.Subtract(StartTime).TotalDays > 3)
            {
                StartTime = EndTime.AddDays(-3);
            }
            CashierName = GlobalData.loginInfo.nick_name;
            // ?? binds tighter than ?:, so a missing config or a null flag is read as false and
            // the panel collapses.
            IsPreVis = new ConfigBLL().OtherConfigQuery()?.is_pre ?? false ? Visibility.Visible : Visibility.Collapsed;
            IsMemberVis = new ConfigBLL().OtherConfigQuery()?.is_member ?? false ? Visibility.Visible : Visibility.Collapsed;
            // This query is what fills the models that SuccessionMethod and the print methods
            // read.
            QueryMethod(key);
        }


        void UnLoadedMethod()
        {

        }

        /// <summary>
        /// 开始日期变化
        /// </summary>
        private void StartTimeChangeMethod()
        {
            // Acts only when the start box has been cleared; it then falls back to the last
            // handover time, or to midnight today when that is empty (the added zero hours,
            // minutes and seconds change nothing).
            if (string.IsNullOrWhiteSpace(StarttimeText))
            {
                if (!string.IsNullOrEmpty(LastTime))
                {
                    StartTime = Convert.ToDateTime(LastTime);
                }
                else
                {
                    StartTime = System.DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0);
                }
            }
        }

        /// <summary>
        /// 结束日期变化
        /// </summary>
        private void EndTimeChangeMethod()
        {
            // A cleared end box becomes today at the current hour plus 59:59, so at 14:05 EndTime
            // becomes 14:59:59, up to an hour ahead of now.
            if (string.IsNullOrWhiteSpace(EndtimeText))
            {

                EndTime = System.DateTime.Now.Date.AddHours(System.DateTime.Now.Hour).AddMinutes(59).AddSeconds(59);
            }
        }


        /// <summary>
        /// 时间判断
        /// </summary>
        private bool VerdictTimeMethod()
        {
            bool result = true;
            // Equal times pass, a window of exactly 3.0 days passes, and anything longer is
            // rejected with a message.
            if (StartTime > EndTime)
            {
                result = false;
                MessageControlManager.Show("开始时间不能大于结束时间", GlobalData.MinorToken);
            }
            else if (EndTime.Subtract(StartTime).TotalDays > 3)
            {
                result = false;
                MessageControlManager.Show("时间跨度不允许超过三天", GlobalData.MinorToken);
            }

            return result;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="key"></param>
        void QueryMethod(Model.Enum.HandWorkHotKey key)
        {
            // Returns while a loading overlay is already up, so queries do not overlap and a
            // second hotkey press during a load is dropped.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }

            if (!VerdictTimeMethod())
            {
                return;
            }
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            // Times are sent as yyyy-MM-dd HH:mm:ss; these same strings are later copied into each
            // response model as login_start_time and end_time.
            StatisticsModel requestInfo = new StatisticsModel
            {
                begin_time = StartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                end_time = EndTime.ToString("yyyy-MM-dd HH:mm:ss"),
                user_id = GlobalData.loginInfo.user_id
            };

            // Each Get call blocks on its server request on this worker task and then posts its
            // model update to the UI thread. The final post is queued after those updates, so the
            // hotkey action runs on data that has already been applied.
            TaskExHelper.Run(() =>
            {
                GetDetailData(requestInfo);
                GetDetailCollectData(requestInfo);

                // The visibility checks read values set by InitData before the task started, so
                // the panels that are shown decide which calls are made.
                if (IsPreVis == Visibility.Visible)
                {
                    GetDetailData_Pre(requestInfo);
                    GetDetailCollectData_Pre(requestInfo);
                }

                if (IsMemberVis == Visibility.Visible)
                {
                    GetMemberDetailData(requestInfo);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
               {
                   dialog.Close();
                   // Quit hands over with whatever print choice is selected, PrintStatic and
                   // PrintDetail first force the print choice, and PrintLastHand reprints the
                   // previous shift without handing over.
                   switch (key)
                   {
                       case HandWorkHotKey.Quit://立即交班
                           SuccessionMethod();
                           break;
                       case HandWorkHotKey.PrintStatic://打印班结单
                           PrintSelectedIndex = 0;
                           SuccessionMethod();
                           break;
                       case HandWorkHotKey.PrintDetail://打印交易明细单
                           PrintSelectedIndex = 1;
                           SuccessionMethod();
                           break;
                       case HandWorkHotKey.PrintLastHand://打印上一次班结单
                           PrintLastMethod();
                           break;
                       default:
                           break;
                   }
               });
            });

        }


        /// <summary>
        /// When the call returns nothing, the old detail is kept without a message; the summary
        /// fetch that follows reports the network problem.
        /// </summary>
        private void GetDetailData(StatisticsModel requestInfo)
        {
            string json = ViewModelLocator.Instance.Login.ServerInterface.PC_DetailedQuery(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
           {

               if (!string.IsNullOrEmpty(json))
               {
                   // The request window replaces the response's own times so that the printed
                   // ticket shows the range that was queried.
                   ChangeShiftsDetail = RequestHelper.ResponseCheck<CashierTransactionDetailsModel>(json);
                   ChangeShiftsDetail.login_start_time = requestInfo.begin_time;
                   ChangeShiftsDetail.end_time = requestInfo.end_time;
               }
           });
        }

        private void GetDetailCollectData(StatisticsModel requestInfo)
        {
            string json = ViewModelLocator.Instance.Login.ServerInterface.PC_AggregationQuery(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!string.IsNullOrEmpty(json))
                {
                    ChangeShiftsSummary = RequestHelper.ResponseCheck<CashierTransactionSummaryModel>(json);
                    ChangeShiftsSummary.login_start_time = requestInfo.begin_time;
                    ChangeShiftsSummary.end_time = requestInfo.end_time;
                    // An empty or missing datalist clears the bound figures and shows the server's
                    // return_msg rather than a network error.
                    if (ChangeShiftsSummary.datalist?.Count > 0)
                    {
                        ShiftsDataModel collectInfo = new ShiftsDataModel();
                        ShiftsDataModel refundInfo = new ShiftsDataModel();
                        double refund = 0;
                        // Rows are matched on pay_type, with "0" as the total row; any code not
                        // listed goes to the Other fields, and each later unmatched row overwrites
                        // them.
                        foreach (SummaryRecord item in ChangeShiftsSummary.datalist)
                        {
                            // Refund fees are stored as absolute values, so "-12.5" is shown as
                            // "12.5"; a null fee converts to 0.
                            refund = Math.Abs(Convert.ToDouble(item.total_refund_fee));
                            switch (item.pay_type)
                            {
                                case "0"://合计
                                    collectInfo.Total_Count = item.total_success_num;
                                    collectInfo.Total_Money = item.total_success_fee;
                                    refundInfo.Total_Count = item.total_refund_num;
                                    refundInfo.Total_Money = refund.ToString();
                                    CountSum = (Convert.ToInt32(item.total_success_num) + Convert.ToInt32(item.total_refund_num)).ToString();
                                    MoneySum = (Convert.ToDouble(item.total_success_fee) - refund).ToString();
                                    break;
                                case "1"://微信
                                    collectInfo.Wx_Count = item.total_success_num;
                                    collectInfo.Wx_Money = item.total_success_fee;
                                    refundInfo.Wx_Count = item.total_refund_num;
                                    refundInfo.Wx_Money = refund.ToString();
                                    break;
                                case "2"://支付宝
                                    collectInfo.Zfb_Count = item.total_success_num;
                                    collectInfo.Zfb_Money = item.total_success_fee;
                                    refundInfo.Zfb_Count = item.total_refund_num;
                                    refundInfo.Zfb_Money = refund.ToString();
                                    break;
                                case "4"://银联
                                    collectInfo.Ysf_Count = item.total_success_num;
                                    collectInfo.Ysf_Money = item.total_success_fee;
                                    refundInfo.Ysf_Count = item.total_refund_num;
                                    refundInfo.Ysf_Money = refund.ToString();
                                    break;
                                default:
                                    collectInfo.Other_Count = item.total_success_num;
                                    collectInfo.Other_Money = item.total_success_fee;
                                    refundInfo.Other_Count = item.total_refund_num;
                                    refundInfo.Other_Money = refund.ToString();
                                    break;
                            }
                        }
                        // Both groups are assigned only after the loop, so bindings update once
                        // with complete objects instead of field by field.
                        CollecInfo = collectInfo;
                        RefundInfo = refundInfo;
                    }
                    else
                    {
                        // An empty summary gives zero totals and null groups, so the view shows
                        // nothing rather than figures from an earlier query.
                        CountSum = "0";
                        MoneySum = "0";
                        CollecInfo = null;
                        RefundInfo = null;
                        MessageControlManager.Show(ChangeShiftsSummary.return_msg, GlobalData.MinorToken);
                    }
                }
                else
                {
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    CountSum = "0";
                    MoneySum = "0";
                    CollecInfo = null;
                    RefundInfo = null;
                }

            });
        }

        /// <summary>
        /// The member response holds its recharge list and balance as JSON strings, so each is
        /// deserialized a second time. Any exception in that step is caught and shown as the
        /// network message.
        /// </summary>
        private void GetMemberDetailData(StatisticsModel requestInfo)
        {
            string json = ViewModelLocator.Instance.Login.ServerInterface.MemberAggregationQuery(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!string.IsNullOrEmpty(json))
                {
                    try
                    {
                        MemberTransactionSummaryModel = RequestHelper.ResponseCheck<MemberTransactionSummaryModel>(json);

                        MemberTransactionSummaryModel.login_start_time = requestInfo.begin_time;
                        MemberTransactionSummaryModel.end_time = requestInfo.end_time;

                        List<MemberSummaryRecharge> rechargeList = JsonConvert.DeserializeObject<List<MemberSummaryRecharge>>(MemberTransactionSummaryModel.recharge_data_list);

                        MemberSummaryBalance BalanceInfo = JsonConvert.DeserializeObject<MemberSummaryBalance>(MemberTransactionSummaryModel.balance_data);
                        // Balance figures are applied only when recharge rows exist; an empty
                        // recharge list clears both panels and shows the server's return_msg.
                        if (rechargeList?.Count > 0)
                        {
                            ShiftsDataModel rechargeInfo = new ShiftsDataModel();
                            MemberShiftsDataModel balanceInfo = new MemberShiftsDataModel();
                            double refund = 0;
                            foreach (MemberSummaryRecharge item in rechargeList)
                            {
                                refund = Math.Abs(Convert.ToDouble(item.total_refund_fee));
                                switch (item.pay_type)
                                {
                                    // Recharge rows fill only pay counts and amounts; unlike the
                                    // sales summary, no refund group is built from them.
                                    case "0"://合计
                                        rechargeInfo.Total_Count = item.total_pay_num;
                                        rechargeInfo.Total_Money = item.total_pay_fee;
                                        break;
                                    case "1"://微信
                                        rechargeInfo.Wx_Count = item.total_pay_num;
                                        rechargeInfo.Wx_Money = item.total_pay_fee;
                                        break;
                                    case "2"://支付宝
                                        rechargeInfo.Zfb_Count = item.total_pay_num;
                                        rechargeInfo.Zfb_Money = item.total_pay_fee;
                                        break;
                                    case "4"://银联
                                        rechargeInfo.Ysf_Count = item.total_pay_num;
                                        rechargeInfo.Ysf_Money = item.total_pay_fee;
                                        break;
                                    default:
                                        rechargeInfo.Other_Count = item.total_pay_num;
                                        rechargeInfo.Other_Money = item.total_pay_fee;
                                        break;
                                }
                            }
                            balanceInfo.Total_balance_fee = BalanceInfo.total_balance_fee;
                            balanceInfo.Total_balance_num = BalanceInfo.total_balance_num;
                            balanceInfo.Total_balance_pay_fee = BalanceInfo.total_balance_pay_fee;
                            balanceInfo.Total_balance_pay_num = BalanceInfo.total_balance_pay_num;
                            // Removing "-" makes the balance refund positive, so "-30.00" becomes
                            // "30.00", in line with the Math.Abs use elsewhere.
                            balanceInfo.Total_balance_refund_fee = BalanceInfo.total_balance_refund_fee.Replace("-", "");
                            balanceInfo.Total_balance_refund_num = BalanceInfo.total_balance_refund_num;
                            MemberRechargeInfo = rechargeInfo;
                            MemberBalanceInfo = balanceInfo;
                        }
                        else
                        {
                            MemberRechargeInfo = null;
                            MemberBalanceInfo = null;
                            MessageControlManager.Show(MemberTransactionSummaryModel.return_msg, GlobalData.MinorToken);
                        }
                    }
                    catch (Exception)
                    {
                        MemberRechargeInfo = null;
                        MemberBalanceInfo = null;
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    }
                }
                else
                {
                    MemberRechargeInfo = null;
                    MemberBalanceInfo = null;
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                }
            });
        }

        /// <summary>
        /// Same handling as GetDetailData, but for pre-authorization detail; it is called only when
        /// the pre-authorization panel is visible.
        /// </summary>
        private void GetDetailData_Pre(StatisticsModel requestInfo)
        {
            string json = ViewModelLocator.Instance.Login.ServerInterface.PC_PreauthTradeStatisticsDetail(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!string.IsNullOrEmpty(json))
                {
                    PreChangeShiftsDetail = RequestHelper.ResponseCheck<CashierTransactionDetailsModel>(json);
                    PreChangeShiftsDetail.login_start_time = requestInfo.begin_time;
                    PreChangeShiftsDetail.end_time = requestInfo.end_time;
                }
            });
        }

        /// <summary>
        /// Splits each pre-authorization row into four groups: authorizations, completions,
        /// cancellations, and reversals of completions (taken from the refund fields).
        /// </summary>
        private void GetDetailCollectData_Pre(StatisticsModel requestInfo)
        {
            string json = ViewModelLocator.Instance.Login.ServerInterface.PC_GetPreauthStatistics(requestInfo);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
           {
               if (!string.IsNullOrEmpty(json))
               {
                   PreChangeShiftsSummary = RequestHelper.ResponseCheck<PreCashierTransactionSummaryModel>(json);
                   PreChangeShiftsSummary.login_start_time = requestInfo.begin_time;
                   PreChangeShiftsSummary.end_time = requestInfo.end_time;
                   if (PreChangeShiftsSummary.datalist?.Count > 0)
                   {
                       double cancel;//撤销
                       double refund;//退款
                       ShiftsDataModel preInfo = new ShiftsDataModel();
                       ShiftsDataModel preCompleteInfo = new ShiftsDataModel();
                       ShiftsDataModel preCancelInfo = new ShiftsDataModel();
                       ShiftsDataModel preCompleteCancelInfo = new ShiftsDataModel();
                       foreach (PreSummaryRecord item in PreChangeShiftsSummary.datalist)
                       {
                           // Cancel and refund fees are made positive with Math.Abs, so they are
                           // stored the same way as the refund figures in the sales summary.
                           cancel = Math.Abs(Convert.ToDouble(item.total_cancel_fee));//撤销
                           refund = Math.Abs(Convert.ToDouble(item.total_refund_fee));
                           // There is no "4" case here, so rows with that pay type fall into the
                           // Other fields, unlike in the sales summary.
                           switch (item.pay_type)
                           {
                               case "0"://合计
                                   preInfo.Total_Count = item.total_preauth_num;
                                   preInfo.Total_Money = item.total_preauth_fee;

                                   preCompleteInfo.Total_Count = item.total_finish_num;
                                   preCompleteInfo.Total_Money = item.total_finish_fee;

                                   preCancelInfo.Total_Count = item.total_cancel_num;
                                   preCancelInfo.Total_Money = cancel.ToString();

                                   preCompleteCancelInfo.Total_Count = item.total_refund_num;
                                   preCompleteCancelInfo.Total_Money = refund.ToString();
                                   break;
                               case "1"://微信
                                   preInfo.Wx_Count = item.total_preauth_num;
                                   preInfo.Wx_Money = item.total_preauth_fee;

                                   preCompleteInfo.Wx_Count = item.total_finish_num;
                                   preCompleteInfo.Wx_Money = item.total_finish_fee;

                                   preCancelInfo.Wx_Count = item.total_cancel_num;
                                   preCancelInfo.Wx_Money = cancel.ToString();

                                   preCompleteCancelInfo.Wx_Count = item.total_refund_num;
                                   preCompleteCancelInfo.Wx_Money = refund.ToString();
                                   break;
                               case "2"://支付宝
                                   preInfo.Zfb_Count = item.total_preauth_num;
                                   preInfo.Zfb_Money = item.total_preauth_fee;

                                   preCompleteInfo.Zfb_Count = item.total_finish_num;
                                   preCompleteInfo.Zfb_Money = item.total_finish_fee;

                                   preCancelInfo.Zfb_Count = item.total_cancel_num;
                                   preCancelInfo.Zfb_Money = cancel.ToString();

                                   preCompleteCancelInfo.Zfb_Count = item.total_refund_num;
                                   preCompleteCancelInfo.Zfb_Money = refund.ToString();
                                   break;
                               default:
                                   preInfo.Other_Count = item.total_preauth_num;
                                   preInfo.Other_Money = item.total_preauth_fee;

                                   preCompleteInfo.Other_Count = item.total_finish_num;
                                   preCompleteInfo.Other_Money = item.total_finish_fee;

                                   preCancelInfo.Other_Count = item.total_cancel_num;
                                   preCancelInfo.Other_Money = cancel.ToString();

                                   preCompleteCancelInfo.Other_Count = item.total_refund_num;
                                   preCompleteCancelInfo.Other_Money = refund.ToString();
                                   break;
                           }
                       }
                       PreInfo = preInfo;
                       PreCompleteInfo = preCompleteInfo;
                       PreCancelInfo = preCancelInfo;
                       PreCompleteCancelInfo = preCompleteCancelInfo;
                   }
                   else
                   {
                       // As in the sales summary, an empty list nulls all four groups and shows
                       // the server's message.
                       PreInfo = null;
                       PreCompleteInfo = null;
                       PreCancelInfo = null;
                       PreCompleteCancelInfo = null;
                       MessageControlManager.Show(PreChangeShiftsSummary.return_msg, GlobalData.MinorToken);
                   }
               }
               else
               {
                   MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                   PreInfo = null;
                   PreCompleteInfo = null;
                   PreCancelInfo = null;
                   PreCompleteCancelInfo = null;
               }
           });
        }

        /// <summary>
        /// 打印上次班结单
        /// </summary>
        void PrintLastMethod()
        {
            // A print_type equal to PrinterType.Default is treated as no printer being set, and
            // the method stops; a null config does not match and goes on.
            var printerConfigInfo = new PrinterConfigBLL().Query();
            if (printerConfigInfo?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }
            // Index 2 means no print, so reprinting the last shift needs a summary or detail
            // choice first.
            if (PrintSelectedIndex == 2)
            {
                MessageControlManager.Show("打印上一次班结必须选择打印类型", GlobalData.MinorToken);
                return;
            }
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            HandoverHistoryInfo = new HandoverHistoryModel();
            // Looks back up to three days: at 14:20 the window runs from 15:20:00 three days ago
            // to 14:59:59 today.
            StatisticsModel mode = new StatisticsModel
            {
                end_time = DateTime.Now.ToString("yyyy-MM-dd HH:59:59"),
                begin_time = DateTime.Now.AddDays(-3).AddHours(1).ToString("yyyy-MM-dd HH:mm:ss")
            };
            // Managers send an empty user_id instead of their own id; other users send their own
            // id.
            if (GlobalData.loginInfo.RoleType == RoleType.Manager)
            {
                mode.user_id = string.Empty;
            }
            else
            {
                mode.user_id = GlobalData.loginInfo?.user_id;
            }
            TaskExHelper.Run(() =>
            {
                var hisJson = ViewModelLocator.Instance.Login.ServerInterface.PC_StatisticsHistory(mode);
                if (string.IsNullOrEmpty(hisJson))
                {
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                    return;
                }
                HandoverHistoryInfo = RequestHelper.ResponseCheck<HandoverHistoryModel>(hisJson);
                if (HandoverHistoryInfo.datalist?.Count > 0)
                {
                    // The first history entry is taken as the shift to reprint, and its own start,
                    // end and user form the request, not this screen's window.
                    var item = HandoverHistoryInfo.datalist[0];
                    var requestInfo = new StatisticsModel
                    {
                        begin_time = item.start_time,
                        end_time = item.end_time,
                        user_id = item.user_id,
                    };

                    // These fetches overwrite the current shift's data with the historical shift's
                    // figures; the current shift's models are kept here and put back after the print.
                    var curDetail = ChangeShiftsDetail;
                    var curSummary = ChangeShiftsSummary;
                    var curPreDetail = PreChangeShiftsDetail;
                    var curPreSummary = PreChangeShiftsSummary;
                    var curMember = MemberTransactionSummaryModel;
                    GetDetailData(requestInfo);
                    GetDetailCollectData(requestInfo);
                    if (IsPreVis == Visibility.Visible)
                    {
                        GetDetailData_Pre(requestInfo);
                        GetDetailCollectData_Pre(requestInfo);
                    }
                    if (IsMemberVis == Visibility.Visible)
                    {
                        GetMemberDetailData(requestInfo);
                    }

                    // The print is posted to the UI thread after the fetched results, so it runs
                    // once they have been applied.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The default arguments make this a reprint with isClear false, so
                        // HandoverWork prints only and never reports or clears.
                        if (PrintSelectedIndex == 0)
                            PrintStaticMethod();
                        if (PrintSelectedIndex == 1)
                            PrintDetailMethod();
                        ChangeShiftsDetail = curDetail;
                        ChangeShiftsSummary = curSummary;
                        PreChangeShiftsDetail = curPreDetail;
                        PreChangeShiftsSummary = curPreSummary;
                        MemberTransactionSummaryModel = curMember;
                    });
                }
                else
                {
                    // No history entries means nothing is fetched or printed; the second delegate
                    // passed to TaskExHelper.Run closes the loading dialog.
                    MessageControlManager.Show("暂无历史记录", GlobalData.MinorToken);
                }

            }, () =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog.Close();
                });
            });
        }

        /// <summary>
        /// 交班操作
        /// </summary>
        public void SuccessionMethod()
        {
            // PrintStaticMethod(false) and PrintDetailMethod(false) set isClear to true, so these
            // handovers print, report and open the cancel dialog.
            if (PrintSelectedIndex == 0)
                PrintStaticMethod(false);//静默打印
            if (PrintSelectedIndex == 1)
                PrintDetailMethod(false);//静默打印
            // With no printing, notPrint and isClear are both set, so HandoverWork skips Print but
            // still reports the summaries and clears the shift.
            if (PrintSelectedIndex == 2)//不打印
            {
                HandOverPrint handoverPrint = new HandOverPrint();
                handoverPrint.isSummary = true;
                handoverPrint.notPrint = true;
                handoverPrint.isClear = true;
                handoverPrint.NickName = this.CashierName;
                handoverPrint.CashierSummary = ChangeShiftsSummary;
                handoverPrint.CashierPreSummary = PreChangeShiftsSummary;
                handoverPrint.CashierDetail = ChangeShiftsDetail;
                handoverPrint.CashierPreDetail = PreChangeShiftsDetail;
                handoverPrint.MemberTransactionSummary = MemberTransactionSummaryModel;
                HandoverWork(handoverPrint);
            }
        }


        /// <summary>
        /// 打印明细
        /// </summary>
        /// <param name="isClear">为true时不清零，false：处理交班操作并清零</param>
        public void PrintDetailMethod(bool isClear = true)
        {
            // Checked again on every call, so a printer configured in the meantime is picked up;
            // with no printer set, nothing is printed and a handover that asked for this print is
            // not reported.
            if (new PrinterConfigBLL().Query()?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }
            // The Current branch prints this screen's data and includes the member section; the
            // other branch prints the PrintAgain data, never clears and leaves out the member
            // section.
            if (ChangeShiftsType == ChangeShiftsType.Current)
            {
                MessageControlManager.Show("打印处理中,请稍候",GlobalData.MinorToken);
                HandOverPrint handoverPrint = new HandOverPrint();
                handoverPrint.isSummary = false;
                // The parameter is inverted here: the default true gives isClear false, while
                // SuccessionMethod passes false to clear.
                handoverPrint.isClear = !isClear;
                handoverPrint.NickName = this.CashierName;
                handoverPrint.CashierSummary = ChangeShiftsSummary;
                handoverPrint.CashierPreSummary = PreChangeShiftsSummary;
                handoverPrint.CashierDetail = ChangeShiftsDetail;
                handoverPrint.CashierPreDetail = PreChangeShiftsDetail;
                handoverPrint.isPrintMember = true;
                handoverPrint.MemberTransactionSummary = MemberTransactionSummaryModel;
                HandoverWork(handoverPrint);
            }
            else
            {
                MessageControlManager.Show("打印处理中,请稍候", GlobalData.MinorToken);
                HandOverPrint handoverPrint = new HandOverPrint();
                handoverPrint.isSummary = false;
                handoverPrint.isClear = false;
                handoverPrint.NickName = ViewModelLocator.Instance.PrintSingleVM.CashierName;
                handoverPrint.CashierSummary = ViewModelLocator.Instance.PrintAgain.ChangeShiftsSummary;
                handoverPrint.CashierPreSummary = ViewModelLocator.Instance.PrintAgain.PreChangeShiftsSummary;
                handoverPrint.CashierDetail = ViewModelLocator.Instance.PrintAgain.ChangeShiftsDetail;
                handoverPrint.CashierPreDetail = ViewModelLocator.Instance.PrintAgain.PreChangeShiftsDetail;
                handoverPrint.isPrintMember = false;
                // The member summary still comes from this view model even though isPrintMember is
                // false in this branch.
                handoverPrint.MemberTransactionSummary = MemberTransactionSummaryModel;
                HandoverWork(handoverPrint);
            }
        }

        /// <summary>
        /// 打印班结
        /// </summary>
        /// <param name="isRePrint">是否重打印，false：是处理交班操作，会清零等，如果是重打印不清零</param>
        public void PrintStaticMethod(bool isRePrint = true)
        {
            if (new PrinterConfigBLL().Query()?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }
            if (ChangeShiftsType == ChangeShiftsType.Current)
            {
                MessageControlManager.Show("打印处理中,请稍候",GlobalData.MinorToken);
                HandOverPrint handoverPrint = new HandOverPrint();
                handoverPrint.isSummary = true;
                // The default isRePrint true gives isClear false; SuccessionMethod passes false,
                // which makes this a clearing handover.
                handoverPrint.isClear = !isRePrint;
                handoverPrint.NickName = this.CashierName;
                handoverPrint.CashierSummary = ChangeShiftsSummary;
                handoverPrint.CashierPreSummary = PreChangeShiftsSummary;
                handoverPrint.CashierDetail = ChangeShiftsDetail;
                handoverPrint.CashierPreDetail = PreChangeShiftsDetail;
                handoverPrint.isPrintMember = true;
                handoverPrint.MemberTransactionSummary = MemberTransactionSummaryModel;
                HandoverWork(handoverPrint);
            }
            else
            {
                MessageControlManager.Show("打印处理中,请稍候", GlobalData.MinorToken);
                HandOverPrint handoverPrint = new HandOverPrint();
                handoverPrint.isClear = false;
                handoverPrint.isSummary = true;
                handoverPrint.NickName = ViewModelLocator.Instance.PrintSingleVM.CashierName;
                handoverPrint.CashierSummary = ViewModelLocator.Instance.PrintAgain.ChangeShiftsSummary;
                handoverPrint.CashierPreSummary = ViewModelLocator.Instance.PrintAgain.PreChangeShiftsSummary;
                handoverPrint.CashierDetail = ViewModelLocator.Instance.PrintAgain.ChangeShiftsDetail;
                handoverPrint.CashierPreDetail = ViewModelLocator.Instance.PrintAgain.PreChangeShiftsDetail;
                handoverPrint.isPrintMember = false;
                handoverPrint.MemberTransactionSummary = MemberTransactionSummaryModel;
                HandoverWork(handoverPrint);
            }
        }

        /// <summary>
        /// A request that neither prints nor clears has nothing to do, so it returns first.
        /// </summary>
        void HandoverWork(HandOverPrint hand)
        {
            if (hand.notPrint && !hand.isClear)
            {
                return;
            }
            // Once the cancel dialog has been created, every later request returns here, including
            // plain reprints.
            if (changeShifts != null)
            {
                return;
            }

            // The dialog is created by a UI-thread post and closed in finally by a later post; the
            // ?. there covers the case where it was never assigned.
            DialogEx dialog = null;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            });
            // A dedicated STA thread is used because Print creates and shows WPF windows, and WPF
            // requires an STA thread for them.
            Thread thread = new Thread(() =>
           {
               try
               {
                   if (!hand.notPrint)
                   {
                       // Print logs its own exceptions and does not rethrow them, so a failed
                       // print still goes on to reporting when isClear is set.
                       Print(hand);
                   }
                   if (hand.isClear)
                   {
                       // A failed report shows its failure and stays on this shift: SetSignIn and
                       // the cancel dialog run only after a successful report, which also moves
                       // handover_time_flag forward.
                       if (!ReportStatistics())
                       {
                           MessageControlManager.Show("交易汇总上送失败", GlobalData.MinorToken);
                           return;
                       }
                       // Records the current time as the sign-in for the logged-in user, after the
                       // report has succeeded.
                       new LoginBLL().SetSignIn(GlobalData.loginInfo?.user_id, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                       // Invoke is synchronous and ShowDialog blocks, so this thread waits until
                       // the cancel dialog closes, and only then does finally remove the loading
                       // overlay.
                       DispatcherHelper.UIDispatcher.Invoke(new Action(() =>
                       {
                           if (changeShifts == null)
                           {
                               changeShifts = new ChangeShiftsCancel();
                               // The dialog is given RefreshData so it can reload the screen for
                               // the new shift.
                               changeShifts.RefreshData = RefreshData;
                               changeShifts.Owner = ViewModelLocator.Instance.MinorVM.CurrentWin;
                               changeShifts.ShowDialog();
                           }
                       }));
                   }
               }
               catch (Exception e)
               {
                   // Exceptions are logged only; the user sees no message beyond what the steps
                   // above already showed.
                   LogManager.Log4NetManager.ErrorLog("交班异常", e);
               }
               finally
               {
                   DispatcherHelper.CheckBeginInvokeOnUI(() =>
                   {
                       dialog?.Close();
                   });
               }
           });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.IsBackground = true;
        }

        /// <summary>
        /// Runs InitData with no hotkey action; because the stored handover time has just moved
        /// forward, the new window starts at the end of the shift that was reported.
        /// </summary>
        void RefreshData()
        {
            InitData(HandWorkHotKey.Default);
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="hand"></param>
        void Print(HandOverPrint hand)
        {
            // Builds and shows a ShiftsTicket window from hand. A USB printer prints that window
            // and, for detail tickets, extra pages of ten entries each. Any other printer type is
            // sent only the ticket's DetailTxt.
            ShiftsTicket shiftsTicket = null;
            try
            {
                PrinterConfigModel printerConfigInfo = new PrinterConfigBLL().GetDefaultPrinter();
                List<ShiftsMx> materialList = new List<ShiftsMx>();
                List<PreShiftsMx> preMaterialList = new List<PreShiftsMx>();
                shiftsTicket = new ShiftsTicket(hand);
                shiftsTicket.InitData();
                shiftsTicket.Show();
                // Only USB printing uses the page windows; every other printer type takes the
                // plain-text branch.
                if (printerConfigInfo.print_type == (int)PrinterType.USB)
                {
                    new PrintProvider().PrintWindow(shiftsTicket, "交班信息", printerConfigInfo.print_name);

                    ShiftsMxContainer shiftsMxContainer;
                    //分页
                    int i = 1;
                    if (!hand.isSummary)
                    {
                        // Count / 10 is integer division, so 23 entries give 2 full pages and the
                        // 3 left over go on a third page; exactly 20 give 2 pages and no extra
                        // page.
                        double cashMxListPage = Math.Floor(Convert.ToDouble(hand.CashierDetail.datalist.Count / 10));
                        if (cashMxListPage > 0)
                        {
                            for (int j = 0; j < cashMxListPage; j++)
                            {
                                for (int k = j * 10; k < (j + 1) * 10; k++)
                                {

                                    ShiftsMx lst = new ShiftsMx(hand.CashierDetail.datalist[k].pay_type_msg, hand.CashierDetail.datalist[k].balance, hand.CashierDetail.datalist[k].settle_time, 32)
                                    {
                                        VerticalAlignment = VerticalAlignment.Top
                                    };
                                    materialList.Add(lst);
                                }

                                // One ShiftsMxContainer is one page; the first list is used for
                                // sales entries and the second stays null.
                                shiftsMxContainer = new ShiftsMxContainer(i, "交易明细", materialList, null)
                                {
                                    WindowStartupLocation = WindowStartupLocation.Manual
                                };
                                shiftsMxContainer.Show();
                                new PrintProvider().PrintWindow(shiftsMxContainer, "交班信息", printerConfigInfo.print_name);
                                // Each page window is shown so it can be printed, then hidden and
                                // closed, and the list is cleared so the next page starts empty.
                                shiftsMxContainer.Visibility = Visibility.Hidden;
                                shiftsMxContainer.Close();
                                materialList.Clear();
                                i++;
                            }

                        }
                        // Prints the entries left after the full pages; the loop starts at full
                        // pages times 10.
                        if (hand.CashierDetail.datalist.Count > cashMxListPage * 10)
                        {
                            for (int j = (int)cashMxListPage * 10; j < hand.CashierDetail.datalist.Count; j++)
                            {

                                ShiftsMx lst = new ShiftsMx(hand.CashierDetail.datalist[j].pay_type_msg, hand.CashierDetail.datalist[j].balance, hand.CashierDetail.datalist[j].settle_time, 32)
                                {
                                    VerticalAlignment = VerticalAlignment.Top
                                };
                                materialList.Add(lst);
                            }

                            shiftsMxContainer = new ShiftsMxContainer(i, "交易明细", materialList, null)
                            {
                                WindowStartupLocation = WindowStartupLocation.Manual
                            };
                            shiftsMxContainer.Show();
                            new PrintProvider().PrintWindow(shiftsMxContainer, "交班信息", printerConfigInfo.print_name);
                            shiftsMxContainer.Visibility = Visibility.Hidden;
                            shiftsMxContainer.Close();
                            materialList.Clear();
                            i++;
                        }
                        // This check reads ControlBLL's is_pre, which is a different source from
                        // the ConfigBLL setting that controls IsPreVis.
                        if (new ControlBLL().Query().is_pre)
                        {
                            double preAuthMxListPage = Math.Floor(Convert.ToDouble(hand.CashierPreDetail.datalist.Count / 10));
                            if (preAuthMxListPage > 0)
                            {
                                for (int j = 0; j < preAuthMxListPage; j++)
                                {
                                    for (int k = j * 10; k < (j + 1) * 10; k++)
                                    {
                                        PreShiftsMx lst = new PreShiftsMx(hand.CashierPreDetail.datalist[k].pay_type_msg, hand.CashierPreDetail.datalist[k].total_fee, hand.CashierPreDetail.datalist[k].settle_time, 32, hand.CashierPreDetail.datalist[k].pay_status_msg)
                                        {
                                            VerticalAlignment = VerticalAlignment.Top
                                        };
                                        preMaterialList.Add(lst);
                                    }


                                    // Pre-authorization pages fill the second list of the
                                    // container and also show each entry's pay status.
                                    shiftsMxContainer = new ShiftsMxContainer(i, "预授权明细", null, preMaterialList)
                                    {
                                        WindowStartupLocation = WindowStartupLocation.Manual
                                    };
                                    shiftsMxContainer.Show();
                                    new PrintProvider().PrintWindow(shiftsMxContainer, "交班信息", printerConfigInfo.print_name);
                                    shiftsMxContainer.Visibility = Visibility.Hidden;
                                    shiftsMxContainer.Close();
                                    preMaterialList.Clear();
                                    i++;
                                }

                            }
                            // Same remainder handling as for sales entries: 15 pre-authorization
                            // entries give one full page plus a page of 5.
                            if (hand.CashierPreDetail.datalist.Count > (int)(preAuthMxListPage) * 10)
                            {
                                for (int j = (int)(preAuthMxListPage) * 10; j < hand.CashierPreDetail.datalist.Count; j++)
                                {
                                    PreShiftsMx lst = new PreShiftsMx(hand.CashierPreDetail.datalist[j].pay_type_msg, hand.CashierPreDetail.datalist[j].total_fee, hand.CashierPreDetail.datalist[j].settle_time, 32, hand.CashierPreDetail.datalist[j].pay_status_msg)
                                    {
                                        VerticalAlignment = VerticalAlignment.Top
                                    };
                                    preMaterialList.Add(lst);
                                }

                                shiftsMxContainer = new ShiftsMxContainer(i, "预授权明细", null, preMaterialList)
                                {
                                    WindowStartupLocation = WindowStartupLocation.Manual
                                };
                                shiftsMxContainer.Show();
                                new PrintProvider().PrintWindow(shiftsMxContainer, "交班信息", printerConfigInfo.print_name);
                                shiftsMxContainer.Visibility = Visibility.Hidden;
                                shiftsMxContainer.Close();
                                preMaterialList.Clear();
                                i++;
                            }
                        }
                    }
                }
                else
                {
                    // Only the ticket's text is sent here; no per-entry page windows are built for
                    // this printer type.
                    new PrintProvider().PrintText(shiftsTicket.DetailTxt, null);
                }
                shiftsTicket.Visibility = Visibility.Hidden;
            }
            catch (Exception e)
            {
                Log4NetManager.ErrorLog("交班明细打印异常", e);
            }
            finally
            {
                // The ticket window is closed whether printing succeeded or threw.
                shiftsTicket?.Close();
            }
        }


        /// <summary>
        /// 交易汇总上送
        /// </summary>
        /// <returns></returns>
        bool ReportStatistics()
        {

            // Sends the three summaries currently held by this view model, so the last query
            // decides what is reported; a last-shift reprint puts the current ones back.
            BaseModel response = RequestHelper.ResponseCheck<BaseModel>(ViewModelLocator.Instance.Login.ServerInterface.PC_ReportStatistics(this.ChangeShiftsSummary, PreChangeShiftsSummary, MemberTransactionSummaryModel));

            // end_time is the request's end string that the query copied into the summary, in
            // yyyy-MM-dd HH:mm:ss form.
            if (response.success)
            {
                new TerminalConfigBLL().Update(new TerminalConfigInfo() { handover_time_flag = (ChangeShiftsSummary.end_time.ToString()) });
                Log4NetManager.WriteLog("交易汇总上送成功");
            }
            else
            {
                // Returning false makes HandoverWork show the failure message and skip the sign-in
                // and the cancel dialog.
                Log4NetManager.WriteLog("交易汇总上送失败");
                return false;
            }

            return true;
        }

        #endregion
    }
}
