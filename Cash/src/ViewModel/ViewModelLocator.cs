/*
 * Builds the application's object graph for WPF data binding. The constructor points the
 * CommonServiceLocator facade at MvvmLight's process-wide SimpleIoc.Default container, registers
 * every window and view model type there, and adds a keyed factory that builds the page navigation
 * service. Each read-only property then resolves one of those registrations through
 * ServiceLocator.Current, so XAML can bind to a property of the locator and receive a shared
 * instance instead of constructing its own. The properties depend on the constructor having run
 * once. The static Instance property finds that constructed object as the application resource
 * keyed "Locator".
 */
using Cash.Common;
using Cash.LogManager;
using Cash.Model;
using Cash.ViewModel.About;
using Cash.ViewModel.ChangeShifts;
using Cash.ViewModel.Detail;
using Cash.ViewModel.Detail.PreDetail;
using Cash.ViewModel.Detail.TradeDetail;
using Cash.ViewModel.FloatingWin;
using Cash.ViewModel.Login;
using Cash.ViewModel.Main;
using Cash.ViewModel.Main.Application;
using Cash.ViewModel.Main.Cashier;
using Cash.ViewModel.Main.PopupWindow;
using Cash.ViewModel.Main.Refund;
using Cash.ViewModel.Member;
using Cash.ViewModel.Member.BalancePay;
using Cash.ViewModel.Member.Refund;
using Cash.ViewModel.OpenScreen;
using Cash.ViewModel.ServiceMarket;
using Cash.ViewModel.Setting;
using Cash.ViewModel.Vessel;
using Cash.Views.Login;
using Cash.Views.Main;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.Windows;
using Cash.Core;
using Cash.Interfaces;
using Cash.ViewModel.Pre;
using Cash.ViewModel.Common;
using Cash.Views.Main.Cashier;
using Cash.Views.Pre;
namespace Cash.ViewModel {
    /// <summary>
    /// ViewModelLocator 类主要用于创建和共享视图的实例或视图模型，而这些视图可直接在设计器中用于绑定数据源。
    /// </summary>
    public class ViewModelLocator {
        /// <summary>
        /// 初始化 ViewModelLocator 类的新实例。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "ViewModelLocator.cs(41,9,41,68): 此静态引用在所有类实例之间共享。造成 CA1810 的原因可能是：1) 显式静态构造函数，2) 特定于静态字段的初始化语句或 3) 复杂类型的静态字段")]
        public ViewModelLocator() {
            // This must run before any property is read. Every property goes through
            // ServiceLocator.Current, which calls this provider delegate, and until it is set the
            // properties have no container to resolve from. The lambda returns the same
            // SimpleIoc.Default each time, so the registrations below are visible through the
            // locator, and so is anything other code registers on SimpleIoc.Default.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // Register<T>() with no factory only records the type. SimpleIoc builds the object on
            // the first GetInstance call, taking constructor arguments from the same container,
            // and keeps that single default instance for later calls.
            SimpleIoc.Default.Register<StartHomePageViewModel>();
            // The main and login windows are registered like the view models, so MainWin and
            // LoginWin hand out one cached window object each instead of a new window per read.
            SimpleIoc.Default.Register<MainWindow>();
            SimpleIoc.Default.Register<LoginWindow>();
            SimpleIoc.Default.Register<LoginViewModel>();
            SimpleIoc.Default.Register<MultiLoginViewModel>();
            SimpleIoc.Default.Register<BindStoreViewModel>();
            SimpleIoc.Default.Register<LoginUsernameControlViewModel>();
            SimpleIoc.Default.Register<LoginResetPasswordControlViewModel>();
            SimpleIoc.Default.Register<EditProxyControlViewModel>();
            // These are the pre-authorization view models, and each one has a property in the
            // pre-authorization region further down. Their views are the keys under the same
            // heading in CreateNavigationService.
            SimpleIoc.Default.Register<PreMainWindowVM>();
            SimpleIoc.Default.Register<PreauthPageVM>();
            SimpleIoc.Default.Register<PreScanPageVM>();
            SimpleIoc.Default.Register<PrePollingPageVM>();
            SimpleIoc.Default.Register<PreSuccessPageVM>();
            SimpleIoc.Default.Register<PreFailPageVM>();
            SimpleIoc.Default.Register<PreTimeOutPageVM>();
            SimpleIoc.Default.Register<PreQueryOrderPageVM>();
            SimpleIoc.Default.Register<PreNoFindResultControlVM>();
            SimpleIoc.Default.Register<PreOrderListPageControlVM>();
            SimpleIoc.Default.Register<PreKeyBoardInputPageVM>();
            SimpleIoc.Default.Register<PreRevealOrderPageVM>();
            // Registration order does not set creation order, because nothing is built here. A
            // view model is constructed only when a binding or code first asks for it. If its
            // constructor reads another view model from the container, that one is created at the
            // same moment.
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<LoginPwdControlViewModel>();
            SimpleIoc.Default.Register<ServerPwdControlViewModel>();
            SimpleIoc.Default.Register<CashierPageControlViewModel>();
            SimpleIoc.Default.Register<ScanPageControlViewModel>();
            SimpleIoc.Default.Register<ScanInPaymentControlViewModel>();
            SimpleIoc.Default.Register<ScanSuccessPageControlViewModel>();
            SimpleIoc.Default.Register<ScanFailPageControlViewModel>();
            SimpleIoc.Default.Register<HuaBeiPageControlViewModel>();
            SimpleIoc.Default.Register<HuabeiSelectControlViewModel>();
            SimpleIoc.Default.Register<CancelTradingControlViewModel>();
            SimpleIoc.Default.Register<RefundPageControlViewModel>();
            SimpleIoc.Default.Register<VerifyPasswordViewModel>();
            SimpleIoc.Default.Register<VerifyPhoneViewModel>();
            SimpleIoc.Default.Register<AboutViewModel>();
            SimpleIoc.Default.Register<UpdateVersionViewModel>();
            SimpleIoc.Default.Register<ChangeShiftsMWViewModel>();
            SimpleIoc.Default.Register<ChangeShiftsViewModel>();
            // Property names do not always follow the type name. PrintSingleAgainViewModel is read
            // through PrintSingleVM and MemberRechargeCustomVM through RechargeCustomVM, so check
            // the property before writing a binding path.
            SimpleIoc.Default.Register<PrintAgainViewModel>();
            SimpleIoc.Default.Register<PrintSingleAgainViewModel>();
            SimpleIoc.Default.Register<DetailViewModel>();
            SimpleIoc.Default.Register<DetailQueryPageControlViewModel>();
            SimpleIoc.Default.Register<PreDetailQueryPageControlViewModel>();
            SimpleIoc.Default.Register<SingleDetailPageControlViewModel>();
            SimpleIoc.Default.Register<PreSingleDetailPageControlViewModel>();
            SimpleIoc.Default.Register<DetailCollectPageControlViewModel>();
            SimpleIoc.Default.Register<DetailControlViewModel>();
            SimpleIoc.Default.Register<HuabeiDetailControlViewModel>();
            SimpleIoc.Default.Register<RefundDetailControlViewModel>();
            SimpleIoc.Default.Register<PreDetailControlViewModel>();
            // Every property below reads from these registrations. Adding a property therefore
            // also means adding a matching Register call in this constructor.
            SimpleIoc.Default.Register<MemberNavVm>();
            SimpleIoc.Default.Register<MemberHomeVM>();
            SimpleIoc.Default.Register<BusinessActivitiesVM>();
            SimpleIoc.Default.Register<UserCouponVM>();
            SimpleIoc.Default.Register<MemberRechargeCustomVM>();
            SimpleIoc.Default.Register<MemberRechargeSelectVM>();
            SimpleIoc.Default.Register<BalanceRechargeSelectVM>();
            SimpleIoc.Default.Register<MemberPollingPageVM>();
            SimpleIoc.Default.Register<MemberScanPageVM>();
            SimpleIoc.Default.Register<MemberTimeOutVM>();
            SimpleIoc.Default.Register<MemberFaildVM>();
            SimpleIoc.Default.Register<MemberRechargeFaildVM>();
            SimpleIoc.Default.Register<MemberRechargeSuccessVM>();
            SimpleIoc.Default.Register<BalancePayHomeVM>();
            SimpleIoc.Default.Register<BalancePayScanVM>();
            SimpleIoc.Default.Register<BalancePayVM>();
            SimpleIoc.Default.Register<BalancePaySuccessVM>();
            SimpleIoc.Default.Register<MemberQueryNavVm>();
            SimpleIoc.Default.Register<MemberDetailBalanceControlViewModel>();
            SimpleIoc.Default.Register<MemberDetailBalancePageControlViewModel>();
            SimpleIoc.Default.Register<MemberDetailBalanceQueryPageControlViewModel>();
            SimpleIoc.Default.Register<MemberDetailBalanceRefundControlViewModel>();
            SimpleIoc.Default.Register<MemberDetailRechargeControlViewModel>();
            SimpleIoc.Default.Register<MemberDetailRechargePageControlViewModel>();
            SimpleIoc.Default.Register<MemberDetailRechargeQueryPageControlViewModel>();
            SimpleIoc.Default.Register<MemberBalanceRefundFailPageControlViewModel>();
            SimpleIoc.Default.Register<MemberBalanceRefundSuccessPageControlViewModel>();
            SimpleIoc.Default.Register<MemberBalanceRefundUnKnowPageControlViewModel>();
            // Like every other registration here, these become single shared instances. Any state
            // one screen leaves in them is seen by the next screen or caller that reads the same
            // property.
            SimpleIoc.Default.Register<CollectionViewModel>();
            SimpleIoc.Default.Register<SuspensionViewModel>();
            SimpleIoc.Default.Register<SimpleCashierViewModel>();
            SimpleIoc.Default.Register<MessageControlViewModel>();
            SimpleIoc.Default.Register<LoadingControlViewModel>();
            // These are the settings view models. Their pages are the Setting*Page keys configured
            // in CreateNavigationService.
            SimpleIoc.Default.Register<SettingMainWindowVM>();
            SimpleIoc.Default.Register<PrintViewModel>();
            SimpleIoc.Default.Register<CashSpeedViewModel>();
            SimpleIoc.Default.Register<ClearPlatViewModel>();
            SimpleIoc.Default.Register<PayConfigViewModel>();
            SimpleIoc.Default.Register<HotKeyViewModel>();
            SimpleIoc.Default.Register<TicketViewModel>();
            SimpleIoc.Default.Register<AccountViewModel>();
            SimpleIoc.Default.Register<OtherViewModel>();
            SimpleIoc.Default.Register<MinorViewModel>();
            SimpleIoc.Default.Register<ApplicationPageControlViewModel>();
            SimpleIoc.Default.Register<MarketViewModel>();
            SimpleIoc.Default.Register<ProjectViewModel>();
            // This registration uses a factory and the key "nav" instead of a bare type. The
            // container calls CreateNavigationService on the first keyed request and caches that
            // result under the key. The type argument is inferred as NavigationService from the
            // lambda's return type. NavService must ask for exactly that type and that key.
            SimpleIoc.Default.Register(() => CreateNavigationService(), "nav");
        }

        /// <summary>
        /// Gives non-XAML code and x:Static bindings the same locator object that is declared as
        /// the application resource "Locator", instead of constructing another locator. A new Lazy
        /// is built and its Value read on every access, so each call repeats the resource lookup.
        /// Application.Current must be non-null when this is read.
        /// </summary>
        public static ViewModelLocator Instance {
            get {
                // TryFindResource returns null instead of throwing when no resource has the key
                // "Locator". The as cast also yields null when the resource is not a
                // ViewModelLocator, so callers can receive null.
                return new System.Lazy<ViewModelLocator>(() => Application.Current.TryFindResource("Locator") as ViewModelLocator).Value;
            }
        }

        /// <summary>
        /// 使用它来创建一个导航服务对象，以按需在XAML中使用它...
        /// NavService="{Binding Source={x:Static ViewModel:ViewModelLocator.Instance}, Path=NavService}"
        /// </summary>
        /// <returns>一个实例的导航服务类。</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:丢失 dispose 语句。返回类型不可释放。", Justification = "在应用程序完成运行之前，导航服务需要保持活动状态。必须在此处创建该服务。")]
        private NavigationService CreateNavigationService() {
            // Builds a fresh navigation service and pairs each string key with a XAML page through
            // Configure. The keys are plain strings that nothing here checks against their users.
            // A spelling such as "MemberFaild" or "ScanUnKnow" must be written the same way
            // wherever the key is used.
            NavigationService navService = new NavigationService();
            //支付部分
            navService.Configure("Cashier", new Uri("/Cash;component/Views/Main/Cashier/CashierPageControl.xaml", UriKind.Relative));
            // The URIs are WPF pack-style relative references of the form
            // /AssemblyName;component/path. They resolve compiled XAML inside the assembly named
            // Cash. Moving or renaming a .xaml file means changing its path here as well.
            navService.Configure("Scan", new Uri("/Cash;component/Views/Main/Cashier/ScanPageControl.xaml", UriKind.Relative));
            navService.Configure("ScanFail", new Uri("/Cash;component/Views/Main/Cashier/ScanFailPageControl.xaml", UriKind.Relative));
            // A key is not always the file name. "ScanInPay" points to
            // ScanInPaymentPageControl.xaml, so look up the path here instead of deriving it from
            // the key.
            navService.Configure("ScanInPay", new Uri("/Cash;component/Views/Main/Cashier/ScanInPaymentPageControl.xaml", UriKind.Relative));
            navService.Configure("ScanSuccess", new Uri("/Cash;component/Views/Main/Cashier/ScanSuccessPageControl.xaml", UriKind.Relative));
            navService.Configure("ScanUnKnow", new Uri("/Cash;component/Views/Main/Cashier/ScanUnKnowPageControl.xaml", UriKind.Relative));
            navService.Configure("Huabei", new Uri("/Cash;component/Views/Main/Cashier/HuaBeiPageControl.xaml", UriKind.Relative));
            navService.Configure("Refund", new Uri("/Cash;component/Views/Main/Refund/RefundPageControl.xaml", UriKind.Relative));
            navService.Configure("AllApp", new Uri("/Cash;component/Views/Main/Application/ApplicationPageControl.xaml", UriKind.Relative));

            //预授权部分
            navService.Configure("PrePage", new Uri("/Cash;component/Views/Pre/PreauthPageControl.xaml", UriKind.Relative));
            // Most pre-authorization keys carry a Pre prefix. "QueryOrder", configured a few
            // entries below, maps to PreQueryOrderPageControl.xaml without one.
            navService.Configure("PreScan", new Uri("/Cash;component/Views/Pre/PreScanPageControl.xaml", UriKind.Relative));
            navService.Configure("PrePolling", new Uri("/Cash;component/Views/Pre/PrePollingPageControl.xaml", UriKind.Relative));
            navService.Configure("PreSuccess", new Uri("/Cash;component/Views/Pre/PreSuccessPageControl.xaml", UriKind.Relative));
            navService.Configure("PreFail", new Uri("/Cash;component/Views/Pre/PreFailPageControl.xaml", UriKind.Relative));
            navService.Configure("PreTimeOut", new Uri("/Cash;component/Views/Pre/PreTimeOutPageControl.xaml", UriKind.Relative));
            navService.Configure("QueryOrder", new Uri("/Cash;component/Views/Pre/PreQueryOrderPageControl.xaml", UriKind.Relative));
            navService.Configure("PreReveal", new Uri("/Cash;component/Views/Pre/PreRevealOrderPageControl.xaml", UriKind.Relative));
            navService.Configure("PreOrderList", new Uri("/Cash;component/Views/Pre/PreOrderListPageControl.xaml", UriKind.Relative));
            navService.Configure("PreKeyBoard", new Uri("/Cash;component/Views/Pre/PreKeyBoardInputPageControl.xaml", UriKind.Relative));

            //数据详情
            navService.Configure("DetailQuery", new Uri("/Cash;component/Views/Detail/DetailQueryPageControl.xaml", UriKind.Relative));
            // The plain detail keys and the Pre detail keys that follow point to separate XAML
            // files in the same Views/Detail folder.
            navService.Configure("SingleDetail", new Uri("/Cash;component/Views/Detail/SingleDetailPageControl.xaml", UriKind.Relative));

            navService.Configure("PreDetailQuery", new Uri("/Cash;component/Views/Detail/PreDetailQueryPageControl.xaml", UriKind.Relative));
            navService.Configure("PreSingleDetail", new Uri("/Cash;component/Views/Detail/PreSingleDetailPageControl.xaml", UriKind.Relative));

            navService.Configure("DetailCollect", new Uri("/Cash;component/Views/Detail/DetailCollectPageControl.xaml", UriKind.Relative));

            //交班部分
            navService.Configure("ChangeShifts", new Uri("/Cash;component/Views/ChangeShifts/ChangeShiftsPageControl.xaml", UriKind.Relative));
            // "PrintAgain" points to PrintAgain.xaml, which has no PageControl suffix. The sibling
            // "PrintSingleAgain" key does use PrintSingleAgainPageControl.xaml.
            navService.Configure("PrintAgain", new Uri("/Cash;component/Views/ChangeShifts/PrintAgain.xaml", UriKind.Relative));
            navService.Configure("PrintSingleAgain", new Uri("/Cash;component/Views/ChangeShifts/PrintSingleAgainPageControl.xaml", UriKind.Relative));

            //设置
            navService.Configure("SettingPrintPage", new Uri("/Cash;component/Views/Setting/SettingPrint.xaml", UriKind.Relative));
            // Each settings key ends in Page but its file name does not. For example,
            // "SettingPaySpeedPage" maps to SettingPaySpeed.xaml.
            navService.Configure("SettingPaySpeedPage", new Uri("/Cash;component/Views/Setting/SettingPaySpeed.xaml", UriKind.Relative));
            navService.Configure("SettingClearPlatPage", new Uri("/Cash;component/Views/Setting/SettingClearPlat.xaml", UriKind.Relative));
            navService.Configure("SettingPayPage", new Uri("/Cash;component/Views/Setting/SettingPay.xaml", UriKind.Relative));
            navService.Configure("SettingHotKeyPage", new Uri("/Cash;component/Views/Setting/SettingHotKey.xaml", UriKind.Relative));
            navService.Configure("SettingTicketPage", new Uri("/Cash;component/Views/Setting/SettingTicket.xaml", UriKind.Relative));
            navService.Configure("SettingAccountPage", new Uri("/Cash;component/Views/Setting/SettingAccount.xaml", UriKind.Relative));
            navService.Configure("SettingOtherPage", new Uri("/Cash;component/Views/Setting/SettingOther.xaml", UriKind.Relative));

            //会员功能页面
            navService.Configure("MemberHome", new Uri("/Cash;component/Views/Member/Recharge/MemberHomePageControl.xaml", UriKind.Relative));
            navService.Configure("MemberRechargeSelect", new Uri("/Cash;component/Views/Member/Recharge/MemberRechargeSelectPageControl.xaml", UriKind.Relative));
            // "BalanceRechargeSelect" sits among the recharge keys, but its file is under
            // Member/BalancePay. The folder in a path cannot be inferred from the grouping
            // comments.
            navService.Configure("BalanceRechargeSelect", new Uri("/Cash;component/Views/Member/BalancePay/BalanceRechargeSelectControl.xaml", UriKind.Relative));
            navService.Configure("MemberRechargeCustom", new Uri("/Cash;component/Views/Member/Recharge/MemberRechargeCustomPageControl.xaml", UriKind.Relative));


            //会员扣费
            navService.Configure("MemberBalanceHome", new Uri("/Cash;component/Views/Member/BalancePay/BalancePayHomeControl.xaml", UriKind.Relative));
            // The balance-pay keys use a MemberBalance prefix, while their files under
            // Member/BalancePay start with BalancePay or Balance. For example, "MemberBalancePay"
            // maps to BalancePayPageControl.xaml.
            navService.Configure("MemberBalancePay", new Uri("/Cash;component/Views/Member/BalancePay/BalancePayPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberBalanceScan", new Uri("/Cash;component/Views/Member/BalancePay/BalancePayScanPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberBalanceSuccess", new Uri("/Cash;component/Views/Member/BalancePay/BalanceSuccessPageControl.xaml", UriKind.Relative));
            navService.Configure("BalanceLack", new Uri("/Cash;component/Views/Member/BalancePay/BalanceLackPageControl.xaml", UriKind.Relative));

            // "MemberTimeOut" and the next key, "MemberFaild", use files in Member/Currency named
            // without the Member prefix: TimeOutPageControl and FailedPageControl.
            navService.Configure("MemberTimeOut", new Uri("/Cash;component/Views/Member/Currency/TimeOutPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberFaild", new Uri("/Cash;component/Views/Member/Currency/FailedPageControl.xaml", UriKind.Relative));

            // The recharge failure page has its own key and file, separate from the shared
            // "MemberFaild" page above.
            navService.Configure("MemberRechargeFaild", new Uri("/Cash;component/Views/Member/Recharge/MemberRechargeFailedPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberScan", new Uri("/Cash;component/Views/Member/Recharge/MemberScanPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberRechargeSuccess", new Uri("/Cash;component/Views/Member/Recharge/MemberRechargeSuccessPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberPolling", new Uri("/Cash;component/Views/Member/Recharge/MemberPollingPageControl.xaml", UriKind.Relative));

            //会员数据详情
            navService.Configure("MemberDetailBalanceQueryPageControl", new Uri("/Cash;component/Views/Member/Detail/MemberDetailBalanceQueryPageControl.xaml", UriKind.Relative));
            // Most member detail keys reuse the full control name, so here key and file name
            // agree.
            navService.Configure("MemberDetailBalancePageControl", new Uri("/Cash;component/Views/Member/Detail/MemberDetailBalancePageControl.xaml", UriKind.Relative));
            navService.Configure("MemberDetailBalanceControl", new Uri("/Cash;component/Views/Member/Detail/MemberDetailBalanceControl.xaml", UriKind.Relative));
            navService.Configure("MemberDetailBalanceRefundControl", new Uri("/Cash;component/Views/Member/Detail/MemberDetailBalanceRefundControl.xaml", UriKind.Relative));

            navService.Configure("MemberDetailRechargeQueryPageControl", new Uri("/Cash;component/Views/Member/Detail/MemberDetailRechargeQueryPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberDetailRechargePageControl", new Uri("/Cash;component/Views/Member/Detail/MemberDetailRechargePageControl.xaml", UriKind.Relative));
            // This key differs from its file: "MemberRechargeDetailCollect" maps to
            // MemberMemberRechargeDetailCollect.xaml. The path has to keep the file's actual name
            // for the page to resolve.
            navService.Configure("MemberRechargeDetailCollect", new Uri("/Cash;component/Views/Member/Detail/MemberMemberRechargeDetailCollect.xaml", UriKind.Relative));

            // The member refund result keys also reuse the control names, and their files are
            // under Member/Refund.
            navService.Configure("MemberBalanceRefundFailPageControl", new Uri("/Cash;component/Views/Member/Refund/MemberBalanceRefundFailPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberBalanceRefundSuccessPageControl", new Uri("/Cash;component/Views/Member/Refund/MemberBalanceRefundSuccessPageControl.xaml", UriKind.Relative));
            navService.Configure("MemberBalanceRefundUnKnowPageControl", new Uri("/Cash;component/Views/Member/Refund/MemberBalanceRefundUnKnowPageControl.xaml", UriKind.Relative));
            // The configured service goes back to the container's factory, which keeps it as the
            // instance for the "nav" key. Every NavService read therefore gets this one object
            // with all of the keys above already set.
            return navService;
        }

        /// <summary>
        /// This uses the same key "nav" as the factory registration in the constructor. The first
        /// read of this property is what actually runs CreateNavigationService.
        /// </summary>
        public NavigationService NavService => ServiceLocator.Current.GetInstance<NavigationService>("nav");

        /// <summary>
        /// The container creates this window object on the first read and returns the same object
        /// on later reads.
        /// </summary>
        public MainWindow MainWin => ServiceLocator.Current.GetInstance<MainWindow>();

        public LoginWindow LoginWin => ServiceLocator.Current.GetInstance<LoginWindow>();

        /// <summary>
        /// From here on, each property resolves its registered type through ServiceLocator.Current
        /// with no key, which returns the container's default instance for that type. That instance
        /// is built on first read and returned on every later read by any binding or caller.
        /// </summary>
        public StartHomePageViewModel StartHomeVM => ServiceLocator.Current.GetInstance<StartHomePageViewModel>();

        /// <summary>
        /// 登录VM
        /// </summary>
        public LoginViewModel Login => ServiceLocator.Current.GetInstance<LoginViewModel>();

        /// <summary>
        /// MultiLogin and BindStore are separate registrations, so each returns its own shared view
        /// model rather than the Login instance.
        /// </summary>
        public MultiLoginViewModel MultiLogin => ServiceLocator.Current.GetInstance<MultiLoginViewModel>();

        public BindStoreViewModel BindStore => ServiceLocator.Current.GetInstance<BindStoreViewModel>();

        public LoginUsernameControlViewModel LoginUsername => ServiceLocator.Current.GetInstance<LoginUsernameControlViewModel>();

        public LoginResetPasswordControlViewModel LoginResetPassword => ServiceLocator.Current.GetInstance<LoginResetPasswordControlViewModel>();

        public EditProxyControlViewModel EditProxyVM => ServiceLocator.Current.GetInstance<EditProxyControlViewModel>();

        /// <summary>
        /// MainVM and the page view models are shared singletons. A page that is left and opened
        /// again binds to the same view model object it had before.
        /// </summary>
        public MainViewModel MainVM => ServiceLocator.Current.GetInstance<MainViewModel>();
        public LoginPwdControlViewModel LoginPwdVM => ServiceLocator.Current.GetInstance<LoginPwdControlViewModel>();

        public ServerPwdControlViewModel ServerPwdVM => ServiceLocator.Current.GetInstance<ServerPwdControlViewModel>();

        public CashierPageControlViewModel CashierPageVM => ServiceLocator.Current.GetInstance<CashierPageControlViewModel>();

        public ScanPageControlViewModel ScanPageVM => ServiceLocator.Current.GetInstance<ScanPageControlViewModel>();

        public ScanInPaymentControlViewModel ScanInPayPageVM => ServiceLocator.Current.GetInstance<ScanInPaymentControlViewModel>();

        public ScanSuccessPageControlViewModel ScanSuccessPageVM => ServiceLocator.Current.GetInstance<ScanSuccessPageControlViewModel>();

        public ScanFailPageControlViewModel ScanFailPageVM => ServiceLocator.Current.GetInstance<ScanFailPageControlViewModel>();
        public HuaBeiPageControlViewModel HuabeiPageVM => ServiceLocator.Current.GetInstance<HuaBeiPageControlViewModel>();

        public HuabeiSelectControlViewModel HuabeiSelectVM => ServiceLocator.Current.GetInstance<HuabeiSelectControlViewModel>();

        public CancelTradingControlViewModel CancelTradingVM => ServiceLocator.Current.GetInstance<CancelTradingControlViewModel>();

        public RefundPageControlViewModel RefundPageVM => ServiceLocator.Current.GetInstance<RefundPageControlViewModel>();

        /// <summary>
        /// The two verification view models are separate singletons, each created the first time
        /// its property is read.
        /// </summary>
        public VerifyPasswordViewModel VerifyPwdVM => ServiceLocator.Current.GetInstance<VerifyPasswordViewModel>();

        public VerifyPhoneViewModel VerifyPhoneVM => ServiceLocator.Current.GetInstance<VerifyPhoneViewModel>();

        public AboutViewModel AboutVM => ServiceLocator.Current.GetInstance<AboutViewModel>();

        public UpdateVersionViewModel UpdateVM => ServiceLocator.Current.GetInstance<UpdateVersionViewModel>();

        public ChangeShiftsMWViewModel ChangeShiftsMW => ServiceLocator.Current.GetInstance<ChangeShiftsMWViewModel>();

        public ChangeShiftsViewModel ChangeShiftsVM => ServiceLocator.Current.GetInstance<ChangeShiftsViewModel>();

        public PrintAgainViewModel PrintAgain => ServiceLocator.Current.GetInstance<PrintAgainViewModel>();

        /// <summary>
        /// This property returns PrintSingleAgainViewModel even though its name is shortened to
        /// PrintSingleVM.
        /// </summary>
        public PrintSingleAgainViewModel PrintSingleVM => ServiceLocator.Current.GetInstance<PrintSingleAgainViewModel>();

        public DetailViewModel DetailVM => ServiceLocator.Current.GetInstance<DetailViewModel>();

        public DetailQueryPageControlViewModel DetailQueryVM => ServiceLocator.Current.GetInstance<DetailQueryPageControlViewModel>();

        /// <summary>
        /// The Pre detail properties resolve their own types, so they never share state with the
        /// plain detail view models next to them.
        /// </summary>
        public PreDetailQueryPageControlViewModel PreDetailQueryVM => ServiceLocator.Current.GetInstance<PreDetailQueryPageControlViewModel>();

        public SingleDetailPageControlViewModel SingleDetailVM => ServiceLocator.Current.GetInstance<SingleDetailPageControlViewModel>();

        public PreSingleDetailPageControlViewModel PreSingleDetailVM => ServiceLocator.Current.GetInstance<PreSingleDetailPageControlViewModel>();

        public DetailCollectPageControlViewModel DetailCollectVM => ServiceLocator.Current.GetInstance<DetailCollectPageControlViewModel>();

        public DetailControlViewModel DetailControlVM => ServiceLocator.Current.GetInstance<DetailControlViewModel>();

        public HuabeiDetailControlViewModel HuabeiDetailControlVM => ServiceLocator.Current.GetInstance<HuabeiDetailControlViewModel>();

        public RefundDetailControlViewModel RefundDetailControlVM => ServiceLocator.Current.GetInstance<RefundDetailControlViewModel>();

        public PreDetailControlViewModel PreDetailControlVM => ServiceLocator.Current.GetInstance<PreDetailControlViewModel>();

        public CollectionViewModel CollectionVM => ServiceLocator.Current.GetInstance<CollectionViewModel>();

        public SuspensionViewModel SuspensionVM => ServiceLocator.Current.GetInstance<SuspensionViewModel>();

        public SimpleCashierViewModel SimpleCashierVM => ServiceLocator.Current.GetInstance<SimpleCashierViewModel>();

        /// <summary>
        /// 预授权页面VM(新增)
        /// </summary>
        public PreMainWindowVM PreMainWindow => ServiceLocator.Current.GetInstance<PreMainWindowVM>();

        #region 预授权部分
        /// <summary>
        /// The pre-authorization properties drop the VM suffix from the type name. For example,
        /// PreauthPage returns PreauthPageVM.
        /// </summary>
        public PreauthPageVM PreauthPage => ServiceLocator.Current.GetInstance<PreauthPageVM>();

        public PreScanPageVM PreScanPage => ServiceLocator.Current.GetInstance<PreScanPageVM>();

        public PrePollingPageVM PrePollingPage => ServiceLocator.Current.GetInstance<PrePollingPageVM>();

        public PreSuccessPageVM PreSuccessPage => ServiceLocator.Current.GetInstance<PreSuccessPageVM>();

        public PreFailPageVM PreFailPage => ServiceLocator.Current.GetInstance<PreFailPageVM>();

        public PreTimeOutPageVM PreTimeOutPage => ServiceLocator.Current.GetInstance<PreTimeOutPageVM>();

        public PreQueryOrderPageVM PreQueryOrderPage => ServiceLocator.Current.GetInstance<PreQueryOrderPageVM>();

        /// <summary>
        /// PreNoFindResult returns PreNoFindResultControlVM and has no page key of its own in
        /// CreateNavigationService.
        /// </summary>
        public PreNoFindResultControlVM PreNoFindResult => ServiceLocator.Current.GetInstance<PreNoFindResultControlVM>();

        public PreOrderListPageControlVM PreOrderListPage => ServiceLocator.Current.GetInstance<PreOrderListPageControlVM>();

        public PreKeyBoardInputPageVM PreKeyBoardInputPage => ServiceLocator.Current.GetInstance<PreKeyBoardInputPageVM>();

        public PreRevealOrderPageVM PreRevealOrderPage => ServiceLocator.Current.GetInstance<PreRevealOrderPageVM>();
        #endregion

        #region 会员扣费VM

        /// <summary>
        /// MemberNavVm and MemberQueryNavVm are read through properties named exactly like their
        /// types.
        /// </summary>
        public MemberNavVm MemberNavVm => ServiceLocator.Current.GetInstance<MemberNavVm>();
        public MemberQueryNavVm MemberQueryNavVm => ServiceLocator.Current.GetInstance<MemberQueryNavVm>();
        public MemberHomeVM MemberHomeVM => ServiceLocator.Current.GetInstance<MemberHomeVM>();

        public MemberRechargeSelectVM MemberRechargeSelectVM => ServiceLocator.Current.GetInstance<MemberRechargeSelectVM>();

        public BalanceRechargeSelectVM BalanceRechargeSelectVM => ServiceLocator.Current.GetInstance<BalanceRechargeSelectVM>();

        public MemberRechargeSuccessVM MemberRechargeSuccessVM => ServiceLocator.Current.GetInstance<MemberRechargeSuccessVM>();

        public BalancePayHomeVM BalancePayHomeVM => ServiceLocator.Current.GetInstance<BalancePayHomeVM>();

        public BalancePayScanVM BalancePayScanVM => ServiceLocator.Current.GetInstance<BalancePayScanVM>();
        public BalancePayVM BalancePayVM => ServiceLocator.Current.GetInstance<BalancePayVM>();

        public BalancePaySuccessVM BalancePaySuccessVM => ServiceLocator.Current.GetInstance<BalancePaySuccessVM>();

        /// <summary>
        /// RechargeCustomVM drops the Member prefix of MemberRechargeCustomVM, and bindings must
        /// use this property name.
        /// </summary>
        public MemberRechargeCustomVM RechargeCustomVM => ServiceLocator.Current.GetInstance<MemberRechargeCustomVM>();

        public MemberTimeOutVM MemberTimeOutVM => ServiceLocator.Current.GetInstance<MemberTimeOutVM>();

        public MemberFaildVM MemberFaildVM => ServiceLocator.Current.GetInstance<MemberFaildVM>();

        public MemberRechargeFaildVM MemberRechargeFaildVM => ServiceLocator.Current.GetInstance<MemberRechargeFaildVM>();

        public MemberPollingPageVM MemberPollingVM => ServiceLocator.Current.GetInstance<MemberPollingPageVM>();

        public MemberScanPageVM MemberScanVM => ServiceLocator.Current.GetInstance<MemberScanPageVM>();


        public BusinessActivitiesVM BusinessActivitiesVM => ServiceLocator.Current.GetInstance<BusinessActivitiesVM>();

        public UserCouponVM UserCouponVM => ServiceLocator.Current.GetInstance<UserCouponVM>();


        /// <summary>
        /// The member detail properties append VM to the shortened type name. For example,
        /// MemberDetailBalanceQueryPageControlVM returns
        /// MemberDetailBalanceQueryPageControlViewModel.
        /// </summary>
        public MemberDetailBalanceQueryPageControlViewModel MemberDetailBalanceQueryPageControlVM => ServiceLocator.Current.GetInstance<MemberDetailBalanceQueryPageControlViewModel>();

        public MemberDetailBalancePageControlViewModel MemberDetailBalancePageControlVM => ServiceLocator.Current.GetInstance<MemberDetailBalancePageControlViewModel>();

        public MemberDetailBalanceControlViewModel MemberDetailBalanceControlVM => ServiceLocator.Current.GetInstance<MemberDetailBalanceControlViewModel>();

        public MemberDetailBalanceRefundControlViewModel MemberDetailBalanceRefundControlVM => ServiceLocator.Current.GetInstance<MemberDetailBalanceRefundControlViewModel>();

        public MemberBalanceRefundSuccessPageControlViewModel MemberBalanceRefundSuccessPageControlVM => ServiceLocator.Current.GetInstance<MemberBalanceRefundSuccessPageControlViewModel>();

        public MemberBalanceRefundFailPageControlViewModel MemberBalanceRefundFailPageControlVM => ServiceLocator.Current.GetInstance<MemberBalanceRefundFailPageControlViewModel>();
        public MemberBalanceRefundUnKnowPageControlViewModel MemberBalanceRefundUnKnowPageControlVM => ServiceLocator.Current.GetInstance<MemberBalanceRefundUnKnowPageControlViewModel>();

        public MemberDetailRechargeQueryPageControlViewModel MemberDetailRechargeQueryPageControlVM => ServiceLocator.Current.GetInstance<MemberDetailRechargeQueryPageControlViewModel>();

        public MemberDetailRechargePageControlViewModel MemberDetailRechargePageControlVM => ServiceLocator.Current.GetInstance<MemberDetailRechargePageControlViewModel>();

        public MemberDetailRechargeControlViewModel MemberDetailRechargeControlVM => ServiceLocator.Current.GetInstance<MemberDetailRechargeControlViewModel>();
        #endregion

        #region 设置模块VM
        /// <summary>
        /// The settings properties drop the ViewModel suffix, as in Print, CashSpeed and ClearPlat.
        /// SettingMainVM returns SettingMainWindowVM.
        /// </summary>
        public SettingMainWindowVM SettingMainVM => ServiceLocator.Current.GetInstance<SettingMainWindowVM>();

        public PrintViewModel Print => ServiceLocator.Current.GetInstance<PrintViewModel>();

        public CashSpeedViewModel CashSpeed => ServiceLocator.Current.GetInstance<CashSpeedViewModel>();

        public ClearPlatViewModel ClearPlat => ServiceLocator.Current.GetInstance<ClearPlatViewModel>();

        public PayConfigViewModel PayConfig => ServiceLocator.Current.GetInstance<PayConfigViewModel>();

        public HotKeyViewModel HotKey => ServiceLocator.Current.GetInstance<HotKeyViewModel>();

        public TicketViewModel Ticket => ServiceLocator.Current.GetInstance<TicketViewModel>();

        public AccountViewModel Account => ServiceLocator.Current.GetInstance<AccountViewModel>();

        public OtherViewModel Other => ServiceLocator.Current.GetInstance<OtherViewModel>();
        #endregion
        #region 托盘区
        /// <summary>
        /// 托盘区
        /// </summary>
        public MinorViewModel MinorVM => ServiceLocator.Current.GetInstance<MinorViewModel>();
        #endregion


        /// <summary>
        /// MessageVM and LoadingVM each return one shared object, so every view bound to them works
        /// against the same instance.
        /// </summary>
        public MessageControlViewModel MessageVM => ServiceLocator.Current.GetInstance<MessageControlViewModel>();
        public LoadingControlViewModel LoadingVM => ServiceLocator.Current.GetInstance<LoadingControlViewModel>();

        /// <summary>
        /// 应用管理
        /// </summary>
        public ApplicationPageControlViewModel ApplicationVM => ServiceLocator.Current.GetInstance<ApplicationPageControlViewModel>();


        /// <summary>
        /// 服务市场
        /// </summary>
        public MarketViewModel MarketVM => ServiceLocator.Current.GetInstance<MarketViewModel>();

        /// <summary>
        /// 排行榜
        /// </summary>
        public ProjectViewModel ProjectVM => ServiceLocator.Current.GetInstance<ProjectViewModel>();


        /// <summary>
        /// The body is empty, so calling this releases nothing. Registrations and cached instances
        /// in SimpleIoc.Default stay alive until the process ends.
        /// </summary>
        public static void Cleanup() {
        }
    }
}
