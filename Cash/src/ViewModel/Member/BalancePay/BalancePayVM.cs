/*
 * Runs the member balance-payment screen. On load it masks the member's phone and nickname, starts
 * a 120-second countdown back to the home menu and listens for Esc. It then queries the server in
 * the background, one after another, for merchant activities, user coupons and the score-deduction
 * rule. The chosen activity and coupon live in the shared BusinessActivitiesVM and UserCouponVM
 * (their SelectValue) and in the select_* fields. CalculateDiscounts combines those choices and
 * the entered score, in cents, into TotalMoney. MemberBalancePayMethod sends the request through
 * MemberBalance_PayProcess, whose events open the success, failure or timeout page, and
 * UnloadedMethod resets everything for the next visit.
 */
using Cash.CashControls;
using Cash.Common;
using Cash.Common.Global;
using Cash.Core;
using Cash.Core.Pay;
using Cash.Core.Scan;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PayModel;
using Cash.Models;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Media;

namespace Cash.ViewModel.Member.BalancePay
{
    /// <summary>
    /// Money is kept in two units: the int fields and the server discount values are cents, while
    /// the bound string properties (OrderMoney, TotalMoney, AmtMoney, MemberBalance) hold yuan as
    /// text. Every calculation converts OrderMoney to cents first.
    /// </summary>
    public class BalancePayVM : ViewModelBase
    {
        #region 字段

        private bool isEsc = false;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so each tick posts its UI
        /// updates through DispatcherHelper. It is created in LoadedMethod and nulled by
        /// CloseTimer, so the later timer?.Stop/Start calls do nothing once it is closed.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// The loading dialog shown while a payment request is running; UnloadedMethod closes it.
        /// </summary>
        private DialogEx dialogEx;
        //积分输入记录 用于优惠超额时回退积分
        private List<string> oldUseScore;


        /// <summary>
        /// All three are cents. CalculateDiscounts resets them to 0 on every pass, and
        /// PayProcess_SuccessEvent reads them to build DisCountInfo, so they always reflect the
        /// last calculation.
        /// </summary>
        private int score_money;//积分金额
        private int activity_money;//活动金额
        private int coupon_money;//优惠券金额
        /// <summary>
        /// The current activity and coupon choice, sent with the pay request and passed back to the
        /// selection dialogs. UnloadedMethod sets them to "" rather than null.
        /// </summary>
        private string select_activity_no;
        private string select_serial_number;
        private string select_coupon_no;
        /// <summary>
        /// Deserialized server response. NotFindActivity sets it to null.
        /// PromotionalActivitiesMethod rebuilds its activities_list from the raw activities JSON
        /// before opening the dialog.
        /// </summary>
        private QueryDiscountActivity activity;
        /// <summary>
        /// Deserialized coupon response. NotFindUserDiscount sets it to null, and
        /// CalculateDiscounts looks the selected coupon up in its coupons_list.
        /// </summary>
        private QueryUserCoupons userCoupons;
        /// <summary>
        /// Null means score deduction is unavailable, and MemberBalancePayMethod then skips the
        /// multiple-of-threshold check. It is set only by GetDiscount and cleared by NotFindScore.
        /// </summary>
        private MemberScordeEductrule scordeEductrule;
        /// <summary>
        /// Created on the first payment attempt and reused afterwards. Its three events are
        /// attached once there and detached in UnloadedMethod before the reference is dropped.
        /// </summary>
        public MemberBalance_PayProcess balancePay;
        /// <summary>
        /// Milliseconds left on the countdown. Each 1000 ms tick subtracts one interval, so 120000
        /// gives 120 ticks.
        /// </summary>
        private int duration = 0;
        /// <summary>
        /// Must be set before the page loads, because LoadedMethod and GetDiscount dereference it
        /// without a null check.
        /// </summary>
        private QueryMemberInfo memberInfo;
        #endregion

        /// <summary>
        /// Nothing is set up here. LoadedMethod does the setup and UnloadedMethod resets it, so one
        /// instance can serve repeated visits to the page.
        /// </summary>
        public BalancePayVM()
        {

        }

        #region 属性
        /// <summary>
        /// 惠支付界面会员信息
        /// </summary>
        public QueryMemberInfo MemberInfo
        {
            get { return memberInfo; }
            // Unlike the other properties, this raises no PropertyChanged; LoadedMethod copies its
            // values into the bound properties instead.
            set { memberInfo = value; }
        }

        /// <summary>
        /// Starts equal to OrderMoney and is replaced by CalculateDiscounts with the amount left
        /// after discounts. MemberBalancePayMethod refuses to pay when it is below 0.01.
        /// </summary>
        private string _totalMoney;
        /// <summary>
        /// 实收金额
        /// </summary>
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged(() => TotalMoney);
            }
        }

        /// <summary>
        /// Either a "-x元" discount label or the selected entry's Tips text, set together with
        /// ActivityForeground.
        /// </summary>
        private string _selectActivity;
        /// <summary>
        /// 优惠活动信息
        /// </summary>
        public string SelectActivity
        {
            get { return _selectActivity; }
            set
            {
                _selectActivity = value;
                RaisePropertyChanged(() => SelectActivity);
            }
        }

        private string _selectCoupon;
        /// <summary>
        /// 优惠券信息
        /// </summary>
        public string SelectCoupon
        {
            get { return _selectCoupon; }
            set
            {
                _selectCoupon = value;
                RaisePropertyChanged(() => SelectCoupon);
            }
        }

        /// <summary>
        /// Raw text typed by the cashier; it is parsed only in CalculateDiscounts and
        /// MemberBalancePayMethod.
        /// </summary>
        private string _score;
        /// <summary>
        /// 输入积分
        /// </summary>
        public string Score
        {
            get { return _score; }
            set
            {
                _score = value;
                // Every assignment is recorded, including the ones the code makes itself, as long
                // as the history list exists. Before LoadedMethod and after UnloadedMethod nothing
                // is recorded.
                if (oldUseScore != null)
                {
                    oldUseScore.Add(value);
                }

                RaisePropertyChanged(() => Score);
            }
        }

        /// <summary>
        /// Gray on load; MemberBalancePayMethod turns it red when the score is not a whole multiple
        /// of the threshold.
        /// </summary>
        private SolidColorBrush _scoreBorderBrush;
        public SolidColorBrush ScoreBorderBrush
        {
            get { return _scoreBorderBrush; }
            set
            {
                _scoreBorderBrush = value;
                RaisePropertyChanged(() => ScoreBorderBrush);
            }
        }

        /// <summary>
        /// Visible only when the score rule allows score use. CalculateDiscounts counts the entered
        /// score only while this is Visible.
        /// </summary>
        private Visibility _scoreVis;
        public Visibility ScoreVis
        {
            get { return _scoreVis; }
            set
            {
                _scoreVis = value;
                RaisePropertyChanged(() => ScoreVis);
            }
        }

        private string _availableScore;
        public string AvailableScore
        {
            get { return _availableScore; }
            set
            {
                _availableScore = value;
                RaisePropertyChanged(() => AvailableScore);
            }
        }

        /// <summary>
        /// Score deduction alone, in yuan with two decimals; activity and coupon discounts are not
        /// included. It is "0.00" whenever no score counts.
        /// </summary>
        private string _amtMoney;
        public string AmtMoney
        {
            get { return _amtMoney; }
            set
            {
                _amtMoney = value;
                RaisePropertyChanged(() => AmtMoney);
            }
        }

        /// <summary>
        /// Shown as "&lt;threshold&gt;积分=&lt;value&gt;元". For example, threshold "100" and
        /// amt_value "150" display as "100积分=1.50元".
        /// </summary>
        private string _scoreRule;
        public string ScoreRule
        {
            get { return _scoreRule; }
            set
            {
                _scoreRule = value;
                RaisePropertyChanged(() => ScoreRule);
            }
        }

        /// <summary>
        /// Order amount in yuan as text and the base of every calculation. It must be set before
        /// the page loads; UnloadedMethod clears it, which makes a late CalculateDiscounts call
        /// return at once.
        /// </summary>
        private string _orderMoney;
        public string OrderMoney 
        {
            get { return _orderMoney; }
            set
            {
                _orderMoney = value;
                RaisePropertyChanged(() => OrderMoney);
            }
        }

        private string _memberBalance;
        public string MemberBalance
        {
            get { return _memberBalance; }
            set
            {
                _memberBalance = value;
                RaisePropertyChanged(() => MemberBalance);
            }
        }

        private string _memberNick;
        /// <summary>
        /// 脱敏昵称
        /// </summary>
        public string MemberNick
        {
            get { return _memberNick; }
            set
            {
                _memberNick = value;
                RaisePropertyChanged(() => MemberNick);
            }
        }


        private string _memberPhone;
        /// <summary>
        /// 脱敏手机号
        /// </summary>
        public string MemberPhone
        {
            get { return _memberPhone; }
            set
            {
                _memberPhone = value;
                RaisePropertyChanged(() => MemberPhone);
            }
        }

        /// <summary>
        /// Enabled only after GetDiscount finds a selectable coupon; NotFindUserDiscount disables
        /// it again.
        /// </summary>
        private bool _couponIsEnabled;
        public bool CouponIsEnabled
        {
            get { return _couponIsEnabled; }
            set
            {
                _couponIsEnabled = value;
                RaisePropertyChanged(() => CouponIsEnabled);
            }
        }

        private bool _activityIsEnabled;
        public bool ActivityIsEnabled
        {
            get { return _activityIsEnabled; }
            set
            {
                _activityIsEnabled = value;
                RaisePropertyChanged(() => ActivityIsEnabled);
            }
        }


        private SolidColorBrush activityForeground;
        public SolidColorBrush ActivityForeground
        {
            get { return activityForeground; }
            set
            {
                activityForeground = value;
                RaisePropertyChanged(() => ActivityForeground);
            }
        }

        private SolidColorBrush couponForeground;
        public SolidColorBrush CouponForeground
        {
            get { return couponForeground; }
            set
            {
                couponForeground = value;
                RaisePropertyChanged(() => CouponForeground);
            }
        }


        /// <summary>
        /// Countdown label in whole seconds, refreshed by Timer_Elapsed on each tick.
        /// </summary>
        private string _currentPageTime;
        /// <summary>
        /// 当前页跳转倒计时
        /// </summary>
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set
            {
                _currentPageTime = value;
                RaisePropertyChanged(() => CurrentPageTime);
            }
        }


        #endregion

        #region 命令
        /// <summary>
        /// Runs LoadedMethod, which builds all page state; the page does not work until this has
        /// run.
        /// </summary>
        private RelayCommand _loadedCmd;
        /// <summary>
        /// 按键Command
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() => LoadedMethod());
                }

                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        /// <summary>
        /// Runs UnloadedMethod, which clears the page state and the shared activity and coupon
        /// selections.
        /// </summary>
        private RelayCommand _unloadedCmd;
        /// <summary>
        /// 按键Command
        /// </summary>
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _returnHomeCmd;
        /// <summary>
        /// 按键Command
        /// </summary>
        public RelayCommand ReturnHomeCmd
        {
            get
            {
                if (_returnHomeCmd == null)
                {
                    _returnHomeCmd = new RelayCommand(ReturnHomeMethod);
                }

                return _returnHomeCmd;
            }
            set { _returnHomeCmd = value; }
        }

        private RelayCommand _memberBalancePayCmd;
        /// <summary>
        /// 按键Command
        /// </summary>
        public RelayCommand MemberBalancePayCmd
        {
            get
            {
                if (_memberBalancePayCmd == null)
                {
                    _memberBalancePayCmd = new RelayCommand(MemberBalancePayMethod);
                }

                return _memberBalancePayCmd;
            }
            set { _memberBalancePayCmd = value; }
        }

        /// <summary>
        /// A parameter of 1 opens the merchant activity dialog; any other value opens the coupon
        /// dialog.
        /// </summary>
        private RelayCommand<int> _promotionalActivitiesCmd;
        /// <summary>
        /// 按键Command
        /// </summary>
        public RelayCommand<int> PromotionalActivitiesCmd
        {
            get
            {
                if (_promotionalActivitiesCmd == null)
                {
                    _promotionalActivitiesCmd = new RelayCommand<int>(p => PromotionalActivitiesMethod(p));
                }

                return _promotionalActivitiesCmd;
            }
            set { _promotionalActivitiesCmd = value; }
        }
        #endregion

        #region 命令方法

        private void LoadedMethod()
        {
            // Starts a fresh score history, which CalculateDiscounts uses to roll back a score
            // that over-discounts the order.
            oldUseScore = new List<string>();
            ScoreBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E6EAF0"));

            // The phone is masked only when it is exactly 11 characters: the first 3 and last 4
            // are kept, so "12345678901" shows as "123****8901". Any other length leaves
            // MemberPhone unchanged.
            if (!string.IsNullOrEmpty(memberInfo.phone) && memberInfo.phone.Length == 11)
            {
                MemberPhone = memberInfo.phone.Substring(0, 3) + "****" + memberInfo.phone.Substring(7, 4);
            }

            if (!string.IsNullOrEmpty(memberInfo.nick_name))
            {
                // Keeps only the last character, so "abc" shows as "*c".
                MemberNick = "*" + memberInfo.nick_name.Substring(memberInfo.nick_name.Length - 1, 1);
            }
            // Balance arrives in cents: "1050" becomes 10.5. The default ToString drops trailing
            // zeros.
            MemberBalance = (Convert.ToDouble(memberInfo.balance) / 100).ToString();

            // Before any discount is applied, the amount to pay equals the order amount.
            TotalMoney = OrderMoney;
            AvailableScore = memberInfo.score;

            duration = 120000;

            // Labels go back to the not-used defaults and the activity button, coupon button and
            // score input are disabled or hidden until GetDiscount reports what exists.
            SelectActivity = "不使用优惠活动";
            SelectCoupon = "不使用优惠券";
            ActivityForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#999999"));
            CouponForeground = ActivityForeground;
            CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
            ActivityIsEnabled = false;
            CouponIsEnabled = false;
            ScoreVis = Visibility.Hidden;
            isEsc = false;
            // PromotionalActivitiesMethod and MemberBalancePayMethod unsubscribe this handler
            // while their work runs.
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;

            timer = new Timer();
            timer.Interval = 1000;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();

            // Runs last so the defaults above are in place before the background results overwrite
            // them.
            GetDiscount();
        }

        /// <summary>
        /// 获取优惠
        /// </summary>
        private void GetDiscount()
        {

            // Cents, rounded to the nearest cent; captured once before the background task so all
            // three queries use the same order amount.
            int order_money = Convert.ToInt32(Math.Round(Convert.ToDouble(OrderMoney) * 100));
            ServerManager server = ViewModelLocator.Instance.Login.ServerInterface;
            // The loading dialog stays open until all three queries have finished.
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            // The three queries run one after another on a background thread. Each has its own try
            // block, so a failure in one still lets the next run; each failure path calls a
            // NotFind* method that clears the cached response and disables the matching control.
            TaskExHelper.Run(() =>
            {
                try
                {
                    string result = server.QueryDiscoutActivity(activity_type: "1", user_phone: memberInfo.member_no);

                    if (!string.IsNullOrEmpty(result))
                    {
                        // Posted to the UI thread because it sets bound properties and the shared
                        // BusinessActivitiesVM. The coupon block below posts its own lambda later,
                        // and posted work runs in order, so the coupon calculation sees the
                        // activity selection made here.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // 商家优惠活动对接
                            activity = JsonConvert.DeserializeObject<QueryDiscountActivity>(result);
                            // After Calculation returns true, BusinessActivitiesVM.SelectValue is
                            // read as the preselected activity.
                            bool isExists = ViewModelLocator.Instance.BusinessActivitiesVM.Calculation(activity, order_money);
                            if (isExists)
                            {
                                MenberRechargeListModel SelectValue = ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue;
                                if (SelectValue != null)
                                {
                                    ActivityIsEnabled = true;

                                    // discount_money is cents: 500 displays as "-5元" in the
                                    // highlight color. A zero discount shows the entry's Tips text
                                    // in gray instead.
                                    if (SelectValue.discount_money > 0)
                                    {
                                        SelectActivity = string.Format("-{0}元", Convert.ToDouble(SelectValue.discount_money) / 100);
                                        ActivityForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FE5540"));
                                    }
                                    else
                                    {
                                        SelectActivity = SelectValue.Tips;
                                        ActivityForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#999999"));
                                    }

                                    // Remembered for the pay request and for reopening the dialog
                                    // with the current choice.
                                    select_activity_no = SelectValue.activity_no;
                                    select_serial_number = SelectValue.serial_number;
                                }
                                else
                                {
                                    NotFindActivity();
                                }
                            }
                            else
                            {
                                NotFindActivity();
                            }
                        });
                    }
                    else
                    {
                        // NotFindActivity uses a synchronous Invoke, so this background thread
                        // waits until the button is disabled.
                        NotFindActivity();
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("商家优惠活动异常", ex);
                    NotFindActivity();
                }

                #region 优惠券对接
                try
                {
                    // The order amount goes to the server as cents in text.
                    string result = server.QueryUserCoupons(MemberUserType.PHONE, memberInfo.phone, order_money.ToString(), 20, "");

                    if (!string.IsNullOrEmpty(result))
                    {
                        // Unlike the activity response, this one is deserialized on the background
                        // thread before being posted.
                        userCoupons = JsonConvert.DeserializeObject<QueryUserCoupons>(result);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // Coupons are evaluated against the amount left after the selected
                            // activity. For example, with an order of 10000 and an activity of
                            // 1000, Calculation receives 9000 together with the flag that an
                            // activity is selected.
                            int used_money = order_money;
                            bool isSelectActivity = IsSelectActivity();
                            if (isSelectActivity)
                            {
                                int discountMoney = ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue.discount_money;

                                used_money = order_money - discountMoney;
                            }
                            bool isExists = ViewModelLocator.Instance.UserCouponVM.Calculation(userCoupons, used_money, isSelectActivity);

                            if (isExists)
                            {
                                MenberRechargeListModel SelectValue = ViewModelLocator.Instance.UserCouponVM.SelectValue;

                                if (SelectValue != null)
                                {
                                    CouponIsEnabled = true;

                                    if (SelectValue.discount_money > 0)
                                    {
                                        SelectCoupon = string.Format("-{0}元", Convert.ToDouble(SelectValue.discount_money) / 100);

                                        CouponForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FE5540"));
                                    }
                                    else
                                    {
                                        SelectCoupon = SelectValue.Tips;


                                        CouponForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#999999"));
                                    }

                                    // CalculateDiscounts finds the coupon amount through this
                                    // number, not through UserCouponVM.SelectValue.
                                    select_coupon_no = SelectValue.coupon_no;
                                }
                                else
                                {
                                    NotFindUserDiscount();
                                }
                            }
                            else
                            {
                                NotFindUserDiscount();
                            }
                        });


                    }
                    else
                    {
                        NotFindUserDiscount();
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("用户领取活动异常", ex);
                    NotFindUserDiscount();
                }
                #endregion

                // 积分抵扣活动
                try
                {
                    string result = server.QueryScoredEductrule();

                    if (!string.IsNullOrEmpty(result))
                    {
                        scordeEductrule = JsonConvert.DeserializeObject<MemberScordeEductrule>(result);
                        if (scordeEductrule != null)
                        {
                            if (scordeEductrule.return_code == "01" && scordeEductrule.return_code == "01")
                            {
                                // Only a score_use_limit of "1" shows the score input; any other
                                // value hides it through NotFindScore.
                                if (scordeEductrule.score_use_limit == "1")
                                {
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        ScoreVis = Visibility.Visible;

                                        ScoreRule = scordeEductrule.use_threshold + "积分=" + (Convert.ToDouble(scordeEductrule.amt_value) / 100).ToString("0.00") + "元";
                                    });
                                }
                                else
                                {
                                    NotFindScore();
                                }
                            }
                            else
                            {
                                NotFindScore();
                            }

                        }
                        else
                        {
                            NotFindScore();
                        }
                    }
                    else
                    {
                        NotFindScore();
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("积分抵扣活动异常", ex);
                    NotFindScore();
                }


                // Posted after the activity and coupon lambdas, so the dialog closes only once
                // they have run. The following CalculateDiscounts call posts its own work after
                // this one, so it sees their selections.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog?.Close();
                });

                // 优惠计算
                CalculateDiscounts();

            });

        }

        /// <summary>
        /// 优惠计算
        /// </summary>
        public void CalculateDiscounts()
        {
            // Checked on the calling thread before posting. The lambda reads OrderMoney again when
            // it runs.
            if (string.IsNullOrEmpty(OrderMoney)) return;
            // Can be called from any thread. The whole calculation runs on the UI thread because
            // it reads and writes bound properties and the shared selection view models.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Every amount in this pass is in cents; OrderMoney is a yuan string, so "12.34"
                // becomes 1234. The product is rounded to the nearest cent, so a value that
                // multiplies to 1233.9999 becomes 1234.
                int total = Convert.ToInt32(Math.Round(Convert.ToDouble(OrderMoney) * 100));
                // Reset on every pass so a removed choice does not linger, and so the success
                // handler reads only the latest values.
                score_money = 0;
                activity_money = 0;
                coupon_money = 0;
                //优惠金额
                int amt = 0;

                #region 计算优惠
                // The activity comes from the shared SelectValue, whereas the coupon below comes
                // from select_coupon_no.
                MenberRechargeListModel ActivityVM = ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue;
                if (ActivityVM != null && !string.IsNullOrEmpty(ActivityVM.activity_no) && !string.IsNullOrEmpty(ActivityVM.serial_number))
                {
                    try
                    {
                        // If activity is null, the activity is not in activities_list, or a value
                        // cannot be parsed, the exception is logged below and activity_money stays
                        // 0.
                        Activitie activitie = activity.activities_list.Find(p => p.activity_no == ActivityVM.activity_no);
                        Discount discount = activitie.discounts.Find(p => p.serial_number == ActivityVM.serial_number);
                        // market_type is parsed by enum name; a name that is not a MarketType
                        // member throws and is caught below.
                        MarketType marketType = (MarketType)Enum.Parse(typeof(MarketType), activitie.market_type);
                        if (marketType == MarketType.FULL_DISCOUNT)
                        {
                            // For a full discount, discount_detail already holds the cents taken
                            // off.
                            activity_money = int.Parse(discount.discount_detail);
                        }

                        if (marketType == MarketType.timelimitdiscount)
                        {
                            // For a time-limited discount, discount_detail is the percentage still
                            // paid. For example, total 10000 with "85" takes off 10000 × 15 / 100
                            // = 1500 cents.
                            double discountMoney = total * Convert.ToDouble(100 - int.Parse(discount.discount_detail)) / 100;
                            int tempMoney = Convert.ToInt32(Math.Round(discountMoney, 1));
                            activity_money = tempMoney;
                            if (activity_money > 0)
                            {
                                // The label is rewritten here because this amount depends on the
                                // order total rather than on the activity's fixed discount_money.
                                SelectActivity = string.Format("-{0}元", Convert.ToDouble(activity_money) / 100);
                                ActivityForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FE5540"));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4NetManager.ErrorLog("活动优惠计算异常", ex);
                    }

                    amt = activity_money;
                }

                // Needs userCoupons.coupons_list to be filled; the coupon's discount_amt is taken
                // as cents.
                if (!string.IsNullOrEmpty(select_coupon_no))
                {
                    coupon coupon = userCoupons.coupons_list.Find(p => p.coupon_no == select_coupon_no);
                    if (coupon != null)
                    {
                        coupon_money = Convert.ToInt32(coupon.discount_amt);
                    }

                    amt += coupon_money;
                }
                #endregion
                // Reset first; only a counted score changes it below.
                AmtMoney = "0.00";
                if (ScoreVis == System.Windows.Visibility.Visible)
                {
                    if (Convert.ToInt32(MemberInfo.score) > 0)
                    {
                        if (scordeEductrule != null && scordeEductrule.score_use_limit == "1")
                        {
                            if (!string.IsNullOrEmpty(Score))
                            {
                                int curScore = 0;
                                int.TryParse(Score, out curScore);
                                if (curScore > 0)
                                {
                                    int use_threshold = Convert.ToInt32(scordeEductrule.use_threshold);
                                    int amt_value = Convert.ToInt32(scordeEductrule.amt_value);
                                    // Score is converted in whole threshold blocks only. With
                                    // threshold 100 and value 100, a score of 250 gives 250 / 100
                                    // × 100 = 200 cents, and a score of 50 gives 0.
                                    if (curScore < use_threshold)
                                    {
                                        score_money = 0;
                                    }
                                    else
                                    {
                                        score_money = curScore / use_threshold * amt_value;
                                        amt += score_money;
                                        AmtMoney = (Convert.ToDouble(score_money) / 100).ToString("0.00");
                                    }
                                }
                            }
                        }
                        else
                        {
                            ScoreVis = System.Windows.Visibility.Hidden;
                        }
                    }
                    else
                    {
                        ScoreVis = System.Windows.Visibility.Hidden;
                    }
                }
                int money = total - amt;

                //实付金额低于0.01元时回退积分输入并提示
                if (money <= 0)
                {
                    // The last history entry is the score just typed, so the second-to-last is the
                    // previous value. For example, history "1", "10", "100" restores "10", and
                    // that assignment is appended too. With two or fewer entries the score is
                    // cleared, and TotalMoney keeps its previous value on this path.
                    if (oldUseScore != null && oldUseScore.Count > 2)
                    {
                        Score = oldUseScore[oldUseScore.Count - 2];
                    }
                    else
                    {
                        Score = "";
                    }

                    MessageControlManager.Show("最低优惠不能低于0.01元", GlobalData.MinorToken);
                    return;
                }
                else
                {
                    // Cents back to yuan: 8766 becomes "87.66".
                    TotalMoney = (Convert.ToDouble(money) / 100).ToString();
                }
            });
        }

        /// <summary>
        /// 未发现会员积分
        /// </summary>
        private void NotFindScore()
        {
            // Clearing the rule also makes MemberBalancePayMethod skip its score check. Invoke is
            // synchronous, so the background caller waits; on the UI thread it runs directly.
            scordeEductrule = null;
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                ScoreVis = Visibility.Hidden;
            });
        }

        /// <summary>
        /// 未发现用户优惠
        /// </summary>
        private void NotFindUserDiscount()
        {
            // Clearing userCoupons means the coupon dialog later receives null unless a coupon is
            // still selected.
            userCoupons = null;
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                CouponIsEnabled = false;
            });
        }

        /// <summary>
        /// 未发现商家优惠
        /// </summary>
        private void NotFindActivity()
        {
            activity = null;
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                ActivityIsEnabled = false;
            });
        }

        /// <summary>
        /// 优惠活动处理
        /// </summary>
        private void PromotionalActivitiesMethod(int param)
        {
            //取消监听
            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;
            // 商家优惠活动点击
            if (param == 1)
            {
                // An activity cannot be picked while the selected coupon has share_flag "0"; the
                // message is shown and no dialog opens.
                MenberRechargeListModel userMenber = ViewModelLocator.Instance.UserCouponVM.SelectValue;
                if (userMenber != null)
                {
                    if (userMenber.share_flag == "0")
                    {
                        MessageControlManager.Show("用户优惠券和活动券无法共享", GlobalData.MinorToken);
                        return;
                    }
                }
                // 原选择项
                if (!string.IsNullOrEmpty(select_activity_no) && !string.IsNullOrEmpty(select_serial_number))
                {
                    // The list is rebuilt from the raw JSON each time, which undoes any earlier
                    // removal. The currently applied discount is then removed from it before it
                    // goes to the dialog.
                    activity.activities_list = activity.activities_list = JsonConvert.DeserializeObject<List<Activitie>>(activity.activities);

                    Activitie activitie = activity.activities_list.Find(p => select_activity_no.Equals(p.activity_no));
                    if (activitie != null)
                    {
                        Discount discount = activitie.discounts.Find(p => select_serial_number.Equals(p.serial_number));
                        if (discount != null)
                        {
                            activitie.discounts.Remove(discount);
                        }
                    }
                }
                else
                {
                    if (activity != null)
                    {
                        // With no current choice, the list is cleared and Calculation receives the
                        // activity without it.
                        activity.activities_list = null;
                    }
                }
                ViewModelLocator.Instance.BusinessActivitiesVM.SelectActivityNo = select_activity_no;
                ViewModelLocator.Instance.BusinessActivitiesVM.SelectSerialNumber = select_serial_number;
                // Activities are offered against the order amount minus the selected coupon.
                ViewModelLocator.Instance.BusinessActivitiesVM.Calculation(activity, GetDiscountMoney(1));

                var BusinessActivitiesWindow = new Views.Member.BusinessActivitiesWindow();
                // Owned by the current minor window so the modal dialog stays above it.
                BusinessActivitiesWindow.Owner = ViewModelLocator.Instance.MinorVM.CurrentWin;

                // 停止倒计时
                timer?.Stop();

                // The countdown is paused around this modal call so the page cannot time out while
                // the dialog is open.
                bool? result = BusinessActivitiesWindow.ShowDialog();

                // 倒计时重新开始
                timer?.Start();
                // Only a confirmed dialog changes the selection; otherwise the previous choice and
                // amounts remain.
                if (result.Value)
                {
                    MenberRechargeListModel SelectActivity = ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue;
                    if (SelectActivity != null)
                    {
                        if (SelectActivity.discount_money > 0)
                        {
                            ActivityForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FE5540"));
                            this.SelectActivity = string.Format("-{0}元", Convert.ToDouble(SelectActivity.discount_money) / 100);
                        }
                        else
                        {
                            ActivityForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#999999"));
                            this.SelectActivity = SelectActivity.Tips;
                        }

                        // Stored before recalculating, because CalculateDiscounts and the pay
                        // request read these fields.
                        select_activity_no = SelectActivity.activity_no;
                        select_serial_number = SelectActivity.serial_number;

                        // 优惠计算
                        CalculateDiscounts();
                    }
                }
            }
            else
            {
                #region 用户优惠

                //原优惠券选择项
                if (!string.IsNullOrEmpty(select_coupon_no))
                {
                    // Same approach as for activities: rebuild the coupon list from raw JSON and
                    // remove the currently applied coupon before passing it on.
                    userCoupons.coupons_list = JsonConvert.DeserializeObject<List<coupon>>(userCoupons.coupons);
                    coupon coupon = userCoupons.coupons_list.Find(p => select_coupon_no.Equals(p.coupon_no));
                    if (coupon != null)
                    {
                        userCoupons.coupons_list.Remove(coupon);
                    }
                }
                else
                {
                    if (userCoupons != null)
                    {
                        userCoupons.coupons_list = null;
                    }
                }

                ViewModelLocator.Instance.UserCouponVM.SelectCouponNo = select_coupon_no;
                // Coupons are offered against the order amount minus the selected activity, with
                // the activity flag so Calculation can take sharing into account.
                ViewModelLocator.Instance.UserCouponVM.Calculation(userCoupons, GetDiscountMoney(2), IsSelectActivity());

                var UserCouponWindow = new Views.Member.UserCouponWindow();
                UserCouponWindow.Owner = ViewModelLocator.Instance.MinorVM.CurrentWin;

                // 停止倒计时
                timer?.Stop();

                bool? result = UserCouponWindow.ShowDialog();

                // 倒计时重新开始
                timer?.Start();

                // Only a confirmed dialog changes the coupon shown and the stored coupon number.
                if (result.Value)
                {
                    //优惠券回显
                    MenberRechargeListModel SelectUser = ViewModelLocator.Instance.UserCouponVM.SelectValue;
                    if (SelectUser != null)
                    {
                        if (SelectUser.discount_money > 0)
                        {
                            CouponForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FE5540"));
                            SelectCoupon = string.Format("-{0}元", Convert.ToDouble(SelectUser.discount_money) / 100);
                        }
                        else
                        {
                            CouponForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#999999"));
                            SelectCoupon = SelectUser.Tips;
                        }

                        // Read by CalculateDiscounts to find the coupon amount in coupons_list.
                        select_coupon_no = SelectUser.coupon_no;

                        // 优惠计算
                        CalculateDiscounts();
                    }
                }

                #endregion
            }

            //重新监听
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;
        }

        /// <summary>
        /// 获取支付金额
        /// </summary>
        private int GetDiscountMoney(int type)
        {
            // Type 1 returns the order in cents minus the selected coupon; type 2 returns it minus
            // the selected activity; any other type returns 0. For example, OrderMoney "50.00"
            // with a 500-cent coupon gives 4500. Only positive discount_money values are
            // subtracted.
            int total = Convert.ToInt32(Math.Round(Convert.ToDouble(OrderMoney) * 100));
            if (type == 1)
            {
                int coupon = 0;
                MenberRechargeListModel userMenber = ViewModelLocator.Instance.UserCouponVM.SelectValue;

                if (userMenber != null && userMenber.discount_money > 0)
                {
                    coupon = userMenber.discount_money;
                }
                return total - coupon;
            }
            else if (type == 2)
            {
                int activity = 0;
                MenberRechargeListModel activityMenber = ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue;

                if (activityMenber != null && activityMenber.discount_money > 0)
                {
                    activity = activityMenber.discount_money;
                }
                return total - activity;
            }
            return 0;
        }

        /// <summary>
        /// 是否选中了活动优惠
        /// </summary>
        private bool IsSelectActivity()
        {
            // True only when both activity_no and serial_number of the shared selection are
            // non-empty.
            bool isSelectActivity = false;
            MenberRechargeListModel SelectActivity = ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue;
            if (SelectActivity != null)
            {
                if (!string.IsNullOrEmpty(SelectActivity.activity_no) && !string.IsNullOrEmpty(SelectActivity.serial_number))
                {
                    isSelectActivity = true;
                }
            }
            return isSelectActivity;
        }

        /// <summary>
        /// 支付界面进入后二分钟后跳转到主界面
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread. After 120 ticks of 1000 ms the duration reaches 0, the
            // timer is closed and the page returns home.
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                CloseTimer();
                TimerComplete();
            }
            else
            {
                // Only the label update needs the UI thread; the countdown itself is updated on
                // the timer thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    CurrentPageTime = string.Format("取消({0}s)", duration / 1000);
                });
            }
        }

        /// <summary>
        /// 转跳方法
        /// </summary>
        private void TimerComplete()
        {
            // Called from the timer thread, so navigation is posted to the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ReturnHomeMethod();
            });
        }

        /// <summary>
        /// 监听Esc事件
        /// </summary>
        private void HookManager_KeyPressEscEvent()
        {
            // The hook can fire more than once; isEsc lets only the first Esc navigate home.
            // LoadedMethod and MemberBalancePayMethod reset it.
            if (isEsc) return;
            isEsc = true;

            // Posted because the hook may call this off the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ReturnHomeMethod();
            });
        }

        /// <summary>
        /// 返回主界面
        /// </summary>
        private void ReturnHomeMethod()
        {
            // The timer is stopped first so no tick can trigger a second navigation.
            CloseTimer();
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
            // MemberBalancePayMethod does nothing while GlobalData.isPay is true; this clears it.
            GlobalData.isPay = false;
        }

        /// <summary>
        /// 关闭定时器
        /// </summary>
        private void CloseTimer()
        {
            // Safe to call repeatedly: after the first call, timer is null and nothing happens.
            // Elapsed is unhooked before disposal so a pending tick does not reach this instance.
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void UnloadedMethod()
        {
            oldUseScore?.Clear();
            // Set to null before Score is cleared below, so that reset is not recorded in the
            // history.
            oldUseScore = null;

            dialogEx?.Close();

            // Clearing OrderMoney makes any CalculateDiscounts call still arriving from
            // GetDiscount return at once.
            OrderMoney = "";
            Score = "";
            select_activity_no = "";
            select_serial_number = "";
            select_coupon_no = "";
            TotalMoney = "";
            // The selection view models are shared, so their choices are cleared here; otherwise
            // the next visit would start with the old activity and coupon.
            if (ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue != null)
            {
                ViewModelLocator.Instance.BusinessActivitiesVM.SelectValue = null;
            }

            if (ViewModelLocator.Instance.UserCouponVM.SelectValue != null)
            {
                ViewModelLocator.Instance.UserCouponVM.SelectValue = null;
            }
            SelectActivity = "不使用优惠活动";
            SelectCoupon = "不使用优惠券";
            CloseTimer();
            // Restores the countdown and its label to the full 120 seconds.
            duration = 120000;
            CurrentPageTime = string.Format("取消({0}s)", duration / 1000);


            // 取消支付对象
            if (balancePay != null)
            {
                // Detached before the reference is dropped, so the old process object's events no
                // longer call into this instance; the next payment creates a new one.
                balancePay.TimeOutEvent -= PayProcess_TimeOutEvent;
                balancePay.SuccessEvent -= PayProcess_SuccessEvent;
                balancePay.PayFailEvent -= PayProcess_PayFailEvent;
                balancePay = null;
            }
        }
        /// <summary>
        /// 支付
        /// </summary>
        private void MemberBalancePayMethod()
        {
            // Ignored while GlobalData.isPay is set.
            if (GlobalData.isPay) return;

            #region 积分使用
            if (scordeEductrule != null)
            {
                if (!string.IsNullOrEmpty(scordeEductrule.use_threshold) &&
                    !string.IsNullOrEmpty(memberInfo.score) && Convert.ToInt32(memberInfo.score) > 0 &&
                    !string.IsNullOrWhiteSpace(Score))
                {
                    // The score must be a whole multiple of the threshold. With threshold 100, a
                    // score of 150 leaves remainder 50, so the border turns red, a message is
                    // shown and nothing is sent.
                    int use_threshold = Convert.ToInt32(scordeEductrule.use_threshold);
                    int user_score = Convert.ToInt32(Score);

                    int remainder = user_score % use_threshold;
                    if (remainder > 0)
                    {
                        ScoreBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF0000"));
                        MessageControlManager.Show($"请输入{use_threshold}的整数倍积分", GlobalData.MinorToken);
                        return;
                    }
                }
            }
            #endregion
            //实付金额少于0.01元，则报错
            if ((Convert.ToDouble(TotalMoney) * 100) < 1)
            {
                MessageControlManager.Show("实付金额不能少于0.01元", GlobalData.MinorToken);
                return;
            }
            // 会员余额支付
            if (balancePay == null)
            {
                // Created once and reused for later attempts on this visit, with its handlers
                // attached only here.
                balancePay = new MemberBalance_PayProcess();
                balancePay.TimeOutEvent += PayProcess_TimeOutEvent;
                balancePay.SuccessEvent += PayProcess_SuccessEvent;
                balancePay.PayFailEvent += PayProcess_PayFailEvent;
            }
            // Esc is unsubscribed so it cannot navigate away while the request is running.
            isEsc = false;
            // 取消Esc监听
            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;

            // Kept in dialogEx so UnloadedMethod can close it.
            dialogEx = LoadingControlManager.Show(GlobalData.MinorToken);

            var memberRecharge = new MemberRechargeModel
            {
                member_no = memberInfo.member_no,
                total = (Convert.ToDouble(TotalMoney) * 100).ToString(),
            };
            var requestModel = new BalancePayRequest();
            requestModel.member_no = memberInfo.member_no;
            // "000" is sent unchanged as the pay type.
            requestModel.pay_type = "000";
            // The raw score text is sent as entered.
            requestModel.score = Score;
            if (!string.IsNullOrEmpty(select_activity_no))
            {
                // The activity fields are set only when an activity is chosen; coupon_no is always
                // sent and may be "".
                requestModel.activity_no = select_activity_no;
                requestModel.serial_number = select_serial_number;
            }
            requestModel.order_body = ViewModelLocator.Instance.BalancePayHomeVM.NoteInfo;
            requestModel.coupon_no = select_coupon_no;
            // The original order amount in cents, not TotalMoney; the discounts are carried by the
            // activity, coupon and score fields.
            requestModel.total_fee = (Convert.ToDouble(OrderMoney) * 100).ToString();

            // The outcome arrives through the three events attached above.
            balancePay.Pay(requestModel);
        }

        private void PayProcess_TimeOutEvent()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Shows the timeout page for a payment operation with a network message.
                ViewModelLocator.Instance.MemberTimeOutVM.Type = Model.Enum.MemberOperationType.Pay;
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberTimeOut");
                ViewModelLocator.Instance.MemberTimeOutVM.TipMessage = "网络异常,请检查网络是否正常";
            });
        }

        private void PayProcess_PayFailEvent(string msg)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Shows the failure page with the message from the pay process.
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                ViewModelLocator.Instance.MemberFaildVM.Init("会员收款失败", msg, Model.Enum.MemberOperationType.Pay);
            });
        }
        /// <summary>
        /// sender carries the response, and the second argument, which hides the field of the same
        /// name, carries the member info.
        /// </summary>
        private void PayProcess_SuccessEvent(object sender, object memberInfo)
        {
            BalancePayResponse balancePayResponse = sender as BalancePayResponse;
            DisCountInfo disCountInfo = new DisCountInfo();
            // Built from the cent amounts of the last CalculateDiscounts pass: activity plus
            // coupon as the discount, and score separately.
            disCountInfo.DisCountFee = activity_money + coupon_money;
            disCountInfo.ScoreFee = score_money;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalanceSuccess");
                QueryMemberInfo queryMemberInfo = memberInfo as QueryMemberInfo;
                ViewModelLocator.Instance.BalancePaySuccessVM.InitData(balancePayResponse, queryMemberInfo, disCountInfo);
            });
        }

        #endregion
    }
}
