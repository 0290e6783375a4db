using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HandyControl.Controls;
using HandyControl.Interactivity;
using System.Windows.Media;
using Cash.Assist;
using Cash.Common.Global;
using Cash.Common.Win32;
using Cash.Core.Database.BLL;
using Cash.Core.Extend;
using Cash.Core.Oem;
using Cash.Core.Scan;
using Cash.Core.Setting;
using Cash.Core.Sound;
using Cash.CashControls;
using Cash.CashControls.Setting;
using Cash.Discern;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Models;
using Cash.OrderManager;
using Cash.ViewModel.FloatingWin;
using Cash.ViewModel.Main;
using Cash.ViewModel.Main.Application;
using Cash.ViewModel.Member;
using Cash.ViewModel.Member.BalancePay;
using Cash.ViewModel.Pre;
using Cash.ViewModel.Setting.Print;
using Cash.ViewModel.Vessel;
using Cash.Views.About;
using Cash.Views.FloatingWin;
using Cash.Views.Main;
using Cash.Views.Main.Cashier;
using Cash.Views.ServiceMarket;
using Cash.Views.Vessel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Window = System.Windows.Window;

namespace Cash.ViewModel.Main
{
    public class MainViewModel : ViewModelBase
    {
        private SuspensionWindow suspensionWindow;
        public NotifyIcon CurrentNotifyIcon;
        private ModifierKeys _mk;
        private Key _key;
        public bool isStartScan = false;

        private ImageSource notifyIconSource;
        public ImageSource NotifyIconSource
        {
            set
            {
                notifyIconSource = value;
                RaisePropertyChanged(() => NotifyIconSource);
            }
            get
            {
                return notifyIconSource;
            }
        }

        private ImageSource mainWindowIcon;
        public ImageSource MainWindowIcon
        {
            set
            {
                mainWindowIcon = value;
                RaisePropertyChanged(() => MainWindowIcon);
            }
            get
            {
                return mainWindowIcon;
            }
        }

        private MainWindow _currentWindow;
        public MainWindow CurrentWindow
        {
            get { return _currentWindow; }
            set { _currentWindow = value; }
        }

        private bool _menuPopup = false;
        public bool MenuPopup
        {
            set
            {
                _menuPopup = value;
                RaisePropertyChanged(() => MenuPopup);
            }
            get
            {
                return _menuPopup;
            }
        }

        private Visibility _backVis;
        public Visibility BackVis
        {
            set
            {
                _backVis = value;
                RaisePropertyChanged(() => BackVis);
            }
            get
            {
                return _backVis;
            }
        }

        private Visibility _imgBKVis;
        public Visibility ImgBKVis
        {
            set
            {
                _imgBKVis = value;
                RaisePropertyChanged(() => ImgBKVis);
            }
            get
            {
                return _imgBKVis;
            }
        }

        private Brush _mainBackground;
        public Brush MainBackground
        {
            set
            {
                _mainBackground = value;
                RaisePropertyChanged(() => MainBackground);
            }
            get
            {
                return _mainBackground;
            }
        }

        private Visibility _currentWindowVis;
        public Visibility CurrentWindowVis
        {
            set
            {
                if (value != _currentWindowVis)
                {
                    _currentWindowVis = value;
                    RaisePropertyChanged(() => CurrentWindowVis);
                }
            }
            get
            {
                return _currentWindowVis;
            }
        }

        private bool _cashierChecked = false;
        public bool CashierChecked
        {
            set
            {
                _cashierChecked = value;
                RaisePropertyChanged(() => CashierChecked);
            }
            get
            {
                return _cashierChecked;
            }
        }

        private bool _refundChecked = false;
        public bool RefundChecked
        {
            set
            {
                _refundChecked = value;
                RaisePropertyChanged(() => RefundChecked);
            }
            get
            {
                return _refundChecked;
            }
        }

        private bool _allAppChecked = false;
        public bool AllAppChecked
        {
            set
            {
                _allAppChecked = value;
                RaisePropertyChanged(() => AllAppChecked);
            }
            get
            {
                return _allAppChecked;
            }
        }

        private string _currentRole;
        public string CurrentRole
        {
            set
            {
                _currentRole = value;
                RaisePropertyChanged(() => CurrentRole);
            }
            get
            {
                return _currentRole;
            }
        }

        private string _rolePhone;
        public string RolePhone
        {
            set
            {
                _rolePhone = value;
                RaisePropertyChanged(() => RolePhone);
            }
            get
            {
                return _rolePhone;
            }
        }

        private AboutWindow _currentAboutWin;
        public AboutWindow CurrentAboutWin
        {
            set
            {
                _currentAboutWin = value;
            }

            get
            {
                return _currentAboutWin;
            }
        }

        private MinorWindow _currentMinorWin;
        public MinorWindow CurrentMinorWin
        {
            set
            {
                _currentMinorWin = value;
            }
            get
            {
                return _currentMinorWin;
            }
        }

        private MarketWindow _currentMarketWin;
        public MarketWindow CurrentMarketWin
        {
            set
            {
                _currentMarketWin = value;
            }
            get
            {
                return _currentMarketWin;
            }
        }

        private SimpleCashierWindow _currentSimpleWin;
        public SimpleCashierWindow CurrentSimpleWin
        {
            set
            {
                _currentSimpleWin = value;
            }
            get
            {
                return _currentSimpleWin;
            }
        }

        private bool _operationButtonIsEnabled;
        public bool OperationButtonIsEnabled
        {
            set
            {
                _operationButtonIsEnabled = value;
                RaisePropertyChanged(() => OperationButtonIsEnabled);
            }
            get { return _operationButtonIsEnabled; }
        }

        private RelayCommand<MainWindow> _loadedCmd;
        public RelayCommand<MainWindow> LoadedCmd
        {
            set
            {
                _loadedCmd = value;
            }
            get
            {
                return _loadedCmd
                    ?? (_loadedCmd = new RelayCommand<MainWindow>(
                    p =>
                    {
                        LoadedMethod(p);
                    }));
            }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            set
            {
                _unloadedCmd = value;
            }
            get
            {
                return _unloadedCmd
                    ?? (_unloadedCmd = new RelayCommand(
                    () =>
                    {
                        UnloadedMethod();
                    }));
            }
        }

        private RelayCommand<NotifyIcon> _notifyIconLoadedCmd;
        public RelayCommand<NotifyIcon> NotifyIconLoadedCmd
        {
            set
            {
                _notifyIconLoadedCmd = value;
            }
            get
            {
                return _notifyIconLoadedCmd
                    ?? (_notifyIconLoadedCmd = new RelayCommand<NotifyIcon>(
                    p =>
                    {
                        NotifyIconLoadedMethod(p);
                    }));
            }
        }

        private RelayCommand _showMainCmd;
        public RelayCommand ShowMainCmd
        {
            set
            {
                _showMainCmd = value;
            }

            get
            {
                return _showMainCmd
                    ?? (_showMainCmd = new RelayCommand(
                    () =>
                    {
                        ShowMainMethod();
                    }));
            }
        }

        private RelayCommand _hideMainWindowCmd;
        public RelayCommand HideMainWindowCmd
        {
            set
            {
                _hideMainWindowCmd = value;
            }
            get
            {
                return _hideMainWindowCmd
                    ?? (_hideMainWindowCmd = new RelayCommand(
                    () =>
                    {
                        HideMainWindowMethod();
                    }));
            }
        }

        private RelayCommand _closeMainWindowCmd;
        public RelayCommand CloseMainWindowCmd
        {
            set
            {
                _closeMainWindowCmd = value;
            }

            get
            {
                return _closeMainWindowCmd
                    ?? (_closeMainWindowCmd = new RelayCommand(
                    () =>
                    {
                        CloseMainWindowMethod();
                    }));
            }
        }

        private RelayCommand _backRefundCmd;
        public RelayCommand BackRefundCmd
        {
            set
            {
                _backRefundCmd = value;
            }

            get
            {
                return _backRefundCmd
                    ?? (_backRefundCmd = new RelayCommand(
                    () =>
                    {
                        BackRefundMethod();
                    }));
            }
        }

        private RelayCommand _openPopupCmd;
        public RelayCommand OpenPopupCmd
        {
            set
            {
                _openPopupCmd = value;
            }

            get
            {
                return _openPopupCmd
                    ?? (_openPopupCmd = new RelayCommand(
                    () =>
                    {
                        OpenPopupMethod();
                    }));
            }
        }

        private RelayCommand _dialogAccountCmd;
        public RelayCommand DialogAccountCmd
        {
            set
            {
                _dialogAccountCmd = value;
            }
            get
            {
                return _dialogAccountCmd
                    ?? (_dialogAccountCmd = new RelayCommand(
                    () =>
                    {
                        DialogAccountMethod();
                    }));
            }
        }

        private RelayCommand _dialogLoginPwdCmd;
        public RelayCommand DialogLoginPwdCmd
        {
            set
            {
                _dialogLoginPwdCmd = value;
            }

            get
            {
                return _dialogLoginPwdCmd
                    ?? (_dialogLoginPwdCmd = new RelayCommand(
                    () =>
                    {
                        DialogLoginPwdMethod();
                    }));
            }
        }

        private RelayCommand _dialogServerPwdCmd;
        public RelayCommand DialogServerPwdCmd
        {
            set
            {
                _dialogServerPwdCmd = value;
            }

            get
            {
                return _dialogServerPwdCmd
                    ?? (_dialogServerPwdCmd = new RelayCommand(
                    () =>
                    {
                        DialogServerPwdMethod();
                    }));
            }
        }
        private RelayCommand _windowAboutCmd;
        public RelayCommand WindowAboutCmd
        {
            set
            {
                _windowAboutCmd = value;
            }
            get
            {
                return _windowAboutCmd
                    ?? (_windowAboutCmd = new RelayCommand(
                    () =>
                    {
                        ShowAboutMethod();
                    }));
            }
        }

        private RelayCommand _exitProgramCmd;
        public RelayCommand ExitProgramCmd
        {
            set
            {
                _exitProgramCmd = value;
            }

            get
            {
                return _exitProgramCmd
                    ?? (_exitProgramCmd = new RelayCommand(
                    () =>
                    {
                        ExitProgramMethod();
                    }));
            }
        }

        private RelayCommand _openCashierCmd;
        public RelayCommand OpenCashierCmd
        {
            set
            {
                _openCashierCmd = value;
            }
            get
            {
                return _openCashierCmd
                    ?? (_openCashierCmd = new RelayCommand(
                    () =>
                    {
                        OpenCashierPageMethod();
                    }));
            }
        }

        private RelayCommand _openRefundCmd;
        public RelayCommand OpenRefundCmd
        {
            set
            {
                _openRefundCmd = value;
            }

            get
            {
                return _openRefundCmd
                    ?? (_openRefundCmd = new RelayCommand(
                    () =>
                    {
                        OpenRefundPageMethod(false);
                    }));
            }
        }

        private RelayCommand<MenuType> _openMinorWinCmd;
        public RelayCommand<MenuType> OpenMinorWinCmd
        {
            set
            {
                _openMinorWinCmd = value;
            }
            get
            {
                return _openMinorWinCmd
                    ?? (_openMinorWinCmd = new RelayCommand<MenuType>(
                    p =>
                    {
                        OpenMinorWinMethod(p);
                    }));
            }
        }

        private RelayCommand _openServicMarketeWinCmd;
        public RelayCommand OpenServicMarketeWinCmd
        {
            set
            {
                _openServicMarketeWinCmd = value;
            }

            get
            {
                return _openServicMarketeWinCmd
                    ?? (_openServicMarketeWinCmd = new RelayCommand(
                    () =>
                    {
                        OpenServicMarketeWinMethod();
                    }));
            }
        }

        private RelayCommand _openApplicationCmd;
        public RelayCommand OpenApplicationCmd
        {
            set
            {
                _openApplicationCmd = value;
            }
            get
            {
                return _openApplicationCmd
                    ?? (_openApplicationCmd = new RelayCommand(
                    () =>
                    {
                        OpenApplicationMethod();
                    }));
            }
        }

        MqttModular mqttModular = new MqttModular();

        private void LoadedMethod(MainWindow win)
        {
            OperationButtonIsEnabled = true;
            CurrentWindow = win;

            if (GlobalData.loginInfo == null)
            {
                // Without a session, the main window stays hidden until login.
                CurrentWindow.Visibility = Visibility.Hidden;
            }

            SuspensionViewModel model = ViewModelLocator.Instance.SuspensionVM;
            if (suspensionWindow == null)
            {
                suspensionWindow = new SuspensionWindow();
            }
            suspensionWindow.Show();
            model.PayImg = OemInfo.GetImageSource(LogPath.Taskbar);

            //添加扫描枪支持结果类型_20181121
            DiscernBLL discernBLL = new DiscernBLL();
            DiscernModel discernModel = discernBLL.QueryDiscernInfo();
            GlobalData.discernParam.cashStyle = discernModel.cash_style;
            GlobalData.discernParam.multiple = discernModel.amplify_multiple;
            GlobalData.discernParam.preventDisturb = discernModel.is_resist_disturb;
            GlobalData.discernParam.chiDisturb = discernModel.is_chinese;
            GlobalData.discernParam.moneyConfirm = discernModel.is_money_confirm;

            GlobalData.PayConfigModel = new PayMentBLL().Query();
            MainWindowIcon = OemInfo.GetImageSource(LogPath.Home);
            NotifyIconSource = OemInfo.GetImageSource(LogPath.Taskbar);

            //绑定生命周期和MainWondow
            DialogEx.Register(GlobalData.MainToken, CurrentWindow);

            //添加菜单
            var applicationVM = ViewModelLocator.Instance.ApplicationVM;
            applicationVM.FiltrateList = new AppListboxManager().AppList;
            if (!GlobalData.IsDetailOpen)
            {
                // Disabled features are taken out of the app list before saved menu buttons are
                // rebuilt, so a button is never made for them.
                applicationVM.FiltrateList?.Remove(applicationVM.FiltrateList?.FirstOrDefault(p => p.ButtonStr == "明细"));
            }
            if (!GlobalData.IsWorkSettOpen)
            {
                applicationVM.FiltrateList?.Remove(applicationVM.FiltrateList?.FirstOrDefault(p => p.ButtonStr == "交班"));
            }
            if (!GlobalData.IsPreOpen)
            {
                applicationVM.FiltrateList?.Remove(applicationVM.FiltrateList?.FirstOrDefault(p => p.ButtonStr == "预授权"));
            }
            MenuConfigBLL menuConfigBLL = new MenuConfigBLL();
            List<MenuInfoModel> listMenuInfo = menuConfigBLL.QueryInfo();
            foreach (MenuInfoModel item in listMenuInfo)
            {
                // A saved button whose app was removed or is unknown gives null, and
                // CreateMenuButton skips it.
                CreateMenuButton(applicationVM.FiltrateList?.FirstOrDefault(p => p.ButtonStr == item.btn_str));
            }

            BackVis = Visibility.Collapsed;
            ImgBKVis = Visibility.Visible;
            MainBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F5F6FA"));

            CashierChecked = true;
            RefundChecked = false;
            AllAppChecked = false;
            if (GlobalData.loginInfo == null)
            {
                ViewModelLocator.Instance.LoginWin.Show();
            }
            //限制登录时，点击任务栏隐藏窗口，点击图标要弹出菜单
            Win32Func.SystemParametersInfoSet(28, 0, 0, 0);
        }

        #region//解绑MainWondow
        private void UnloadedMethod()
        {
            DialogEx.Unregister(GlobalData.MainToken, CurrentWindow);
        }
        #endregion

        #region//关闭主窗口
        private void CloseMainWindowMethod()
        {
            if (GlobalData.isPay)
            {
                return;
            }
            HideMainWindowMethod();
        }
        #endregion


        #region//添加按钮
        private void CreateMenuButton(ApplicationListBoxModel item)
        {
            if (item == null)
            {
                return;
            }

            Button functionButton = new Button
            {
                Width = 66,
                Height = 66,
                Content = item.ButtonStr,
                Margin = new Thickness(0, 0, 0, 2),
                Foreground = Brushes.White,
                Style = GetResource<Style>("MyGeometryButtonStyle_Main"),
                FontSize = 14,
                Command = item.BtnCommand,
                CommandParameter = item.ButtonParameter
            };
            BorderElement.SetCornerRadius(functionButton, new CornerRadius(6));
            IconElement.SetGeometry(functionButton, GetResource<Geometry>(item.BtnGeometryKey));
            CurrentWindow?.LeftMenuPanel.Children.Add(functionButton);
        }
        #endregion

        #region//根据Key获取资源
        public T GetResource<T>(string key)
        {
            var res = System.Windows.Application.Current.TryFindResource(key);
            if (res is T resource)
            {
                return resource;
            }
            return default(T);
        }
        #endregion

        #region//主页面功能列表移除功能
        public void RemoveChildren(string _str)
        {
            // Only the first matching button is removed; the break also avoids changing the
            // collection while it is being read.
            foreach (UIElement item in CurrentWindow?.LeftMenuPanel.Children)
            {
                if (item is Button && ((Button)item).Content.ToString() == _str)
                {
                    CurrentWindow?.LeftMenuPanel.Children.Remove(item);
                    break;
                }
            }
            var appModel = ViewModelLocator.Instance.ApplicationVM;
            appModel.MyAppList.Remove(appModel.MyAppList.FirstOrDefault(p => p.ButtonStr == _str));
            //补位
            appModel.MyAppList.Add(new ApplicationListBoxModel());
            //保存菜单配置信息
            MenuConfigBLL menuConfigBLL = new MenuConfigBLL();
            menuConfigBLL.RemoveInfo(_str);
        }
        #endregion

        #region//保存NotifyIcon
        private void NotifyIconLoadedMethod(NotifyIcon notify)
        {
            CurrentNotifyIcon = notify;
        }
        #endregion

        #region//扫码枪
        public void StartScanCodeMethod()
        {
            ScanCode.SacnBarCodeEvent += ScanCode_SacnBarCodeEvent;
            ScanCode.OutPutOrderCodeDelegate = OutPutOrder;
            ScanCode.OutPutMemberCodeDelegate = OutPutMember;
            ScanCode.Start();
        }

        public void StopScanCodeMethod()
        {
            ScanCode.SacnBarCodeEvent -= ScanCode_SacnBarCodeEvent;
            ScanCode.OutPutOrderCodeDelegate = null;
            ScanCode.OutPutMemberCodeDelegate = null;
            ScanCode.Stop();
        }

        /// <summary>
        /// 输出订单，如果为False,阻止输出，如果为True,允许输出
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool OutPutOrder(PayCodeModel data)
        {
            var res = false;
            // Invoke blocks the scanner thread until the UI thread has checked window visibility,
            // so the result is known before returning.
            DispatcherHelper.UIDispatcher.Invoke(new Action(delegate
            {
                MinorViewModel vm = ViewModelLocator.Instance.MinorVM;
                // An order code opens the refund panel only when the main window, the minor window
                // and the simple window are all collapsed.
                if (CurrentWindowVis == Visibility.Collapsed)
                {
                    if (vm.CurrentWin == null || vm.CurrentWin.Visibility == Visibility.Collapsed)
                    {
                        if (CurrentSimpleWin == null || CurrentSimpleWin.Visibility == Visibility.Collapsed)
                        {
                            Log4NetManager.WriteLog($"扫到订单码:{data.code}");
                            this.OpenRefundPageMethod(false);
                            ViewModelLocator.Instance.RefundPageVM.PayCodeInfo = data;
                            ViewModelLocator.Instance.RefundPageVM.OpenRefundPaenlMethod(null);
                            res = false;
                            return;
                        }
                    }
                }
                // This assignment runs only when the branch above did not open the refund page.
                res = true;
            }));
            return res;
        }

        private void ScanCode_SacnBarCodeEvent(PayCodeModel data)
        {
            // The id pairs the "received" log line with a later "filtered" line for the same scan.
            var guid = Guid.NewGuid().ToString("N");
            Log4NetManager.WriteLog($"触发扫码枪事件,事件编号：{guid}{JsonConvertHelper.ToJson(data, true)}");
            // Scans are dropped while a payment is running or an order is being output, so one
            // code cannot start a second payment.
            if (GlobalData.isPay || GlobalData.isOutPut)
            {
                Log4NetManager.WriteLog($"过滤扫码枪事件,事件编号{guid}");
                return;
            }
            PayCodeHandle(data);
        }

        private void PayCodeHandle(PayCodeModel data)
        {
            try
            {
                // Visibility is copied into the view-model field so the order-code delegate can
                // read it later without touching the window.
                CurrentWindowVis = CurrentWindow.Visibility;
                MinorWindow currentMinorWin = ViewModelLocator.Instance.MinorVM.CurrentWin;
                //与打开消费打印界面比较
                if (CurrentWindowVis != Visibility.Visible
                    && currentMinorWin?.Visibility != Visibility.Visible)
                {
                    // 检查识别配置信息
                    DiscernBLL discernBLL = new DiscernBLL();
                    DiscernModel discernModel = discernBLL.QueryDiscernInfo();
                    // Scanner amounts are handled in cents: "12.34" becomes 1234. The product is
                    // rounded, so a double like 12.339999 yields 1234, not 1233.
                    int money = (int)Math.Round(double.Parse(ConvertExtend.ThousandToString(ViewModelLocator.Instance.SuspensionVM.TotalMoney)) * 100);
                    // When the main window is hidden and zero-amount simple mode is off, a scan
                    // with no amount entered is ignored, unless the simple window is visible.
                    if (!GlobalData.PayConfigModel.nomoney_open_simple && money <= 0
                        && (CurrentSimpleWin == null || CurrentSimpleWin.Visibility != Visibility.Visible))
                    {
                        return;
                    }
                    if (discernModel != null && discernModel.is_discern && discernModel.discern_type != DiscernType.Default)
                    {
                        // Large-amount check compares cents against big_pay_fee, which must
                        // therefore be stored in cents; equality counts as large. Convert.ToInt32
                        // throws if the fee is not numeric, and the catch below then drops the
                        // scan.
                        bool bigpay = GlobalData.PayConfigModel.big_pay && (money >= Convert.ToInt32(GlobalData.PayConfigModel.big_pay_fee));
                        //简易模式，防止金额为0，是否放行
                        if (!GlobalData.PayConfigModel.nomoney_open_simple && money <= 0)
                        {
                            //开启了简易模式，隔窗口限制
                            if (CurrentSimpleWin != null && CurrentSimpleWin.Visibility == Visibility.Visible)
                            {
                                //DoNothing
                            }
                            else
                            {
                                //不开启简易模式，正在简易模式防止简易窗口，也限制，直接退出子线程，不放行
                                return;
                            }

                        }
                        // 若支付密码不是手动输入 直接简易支付
                        //简易模式，防止金额为0，是否放行
                        if (GlobalData.discernParam.moneyConfirm || money <= 0 || bigpay)
                        {
                            SimplePay(data);
                        }
                        else
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                SuspensionViewModel model = ViewModelLocator.Instance.SuspensionVM;
                                model.PayCodeInfo = data;
                                model.PaymentMethod();
                            });

                        }
                    }
                    else
                    {
                        SimplePay(data);
                    }
                }
                else
                {
                    //修改当前界面控件的属性，一定要放UI线程
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate
                    {
                        switch (GlobalData.ScanerStyle)
                        {
                            case Model.Enum.ScanerStyle.Cashier:
                                ViewModelLocator.Instance.CashierPageVM.PayCodeInfo = data;
                                break;
                            case Model.Enum.ScanerStyle.Collection:
                                ViewModelLocator.Instance.ScanPageVM.PayCodeInfo = data;
                                ViewModelLocator.Instance.ScanPageVM.PaymentMethod();
                                break;
                            case Model.Enum.ScanerStyle.HuaBei:
                                ViewModelLocator.Instance.HuabeiPageVM.PayCodeInfo = data;
                                ViewModelLocator.Instance.HuabeiPageVM.PaymentMethod();
                                break;
                            case Model.Enum.ScanerStyle.Refund:
                                ViewModelLocator.Instance.RefundPageVM.PayCodeInfo = data;
                                ViewModelLocator.Instance.RefundPageVM.OpenRefundPaenlMethod(null);
                                break;
                            case Model.Enum.ScanerStyle.Pre:
                                var vm = ViewModelLocator.Instance.PreScanPage;
                                vm.PayCodeInfo = data;
                                vm.PayMethod();
                                break;
                            case Model.Enum.ScanerStyle.MemberRecharge:
                                var memberScanVM = ViewModelLocator.Instance.MemberScanVM;
                                memberScanVM.PayCodeInfo = data;
                                memberScanVM.PayMethod();
                                break;
                            case Model.Enum.ScanerStyle.MemberRechargeQuery:
                                var memberHomeVM = ViewModelLocator.Instance.MemberHomeVM;
                                memberHomeVM.MemberInfoTxt = data.code;
                                memberHomeVM.QueryMemberInfoMethod();
                                break;
                            case Model.Enum.ScanerStyle.MemberPay:
                                var balancePayScanVM = ViewModelLocator.Instance.BalancePayScanVM;
                                balancePayScanVM.MemberCode = data.code;
                                balancePayScanVM.QueryMemberMethod();
                                break;
                            default:
                                break;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("触发扫码枪事件异常", ex);
            }
        }

        private bool OutPutMember(string code)
        {
            string currentPageKey = ViewModelLocator.Instance.NavService.CurrentPageKey;
            // Returning false tells the scanner the member code was used here, so it is not passed
            // on as input.
            if (CurrentMinorWin?.Visibility == Visibility.Visible && currentPageKey == "MemberBalanceScan")
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ViewModelLocator.Instance.BalancePayScanVM.MemberCode = code;
                    ViewModelLocator.Instance.BalancePayScanVM.QueryMemberMethod();
                });
                return false;
            }
            else
            if (CurrentWindow?.Visibility == Visibility.Visible && currentPageKey == "Scan" && GlobalData.IsMemberCode)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    string money = ViewModelLocator.Instance.ScanPageVM.TotalMoney;
                    string desc = ViewModelLocator.Instance.ScanPageVM.NoteInfo;
                    this.OpenMinorWinMethod(MenuType.Vip_Pay);
                    ViewModelLocator.Instance.BalancePayScanVM.TotalMoney = money;
                    ViewModelLocator.Instance.BalancePayScanVM.MemberCode = code;
                    ViewModelLocator.Instance.BalancePayHomeVM.NoteInfo = desc;
                    ViewModelLocator.Instance.BalancePayScanVM.QueryMemberMethod();
                });
                return false;
            }
            return true;
        }

        /// <summary>
        /// 简易支付
        /// </summary>
        /// <param name="data"></param>
        private void SimplePay(PayCodeModel data)
        {
            ViewModelLocator.Instance.SimpleCashierVM.PayCodeInfo = data;
            // Same cent conversion as above; a zero or negative amount leaves the simple window's
            // amount empty for manual entry.
            int money = (int)Math.Round(double.Parse(ConvertExtend.ThousandToString(ViewModelLocator.Instance.SuspensionVM.TotalMoney)) * 100);
            ViewModelLocator.Instance.SimpleCashierVM.TotalMoney = money > 0 ? ConvertExtend.ThousandToString(ViewModelLocator.Instance.SuspensionVM.TotalMoney) : "";
            // The dialog is opened on the UI thread because this method can be reached from the
            // scanner thread.
            DispatcherHelper.CheckBeginInvokeOnUI(ShowSimpleCashierDialog);
        }

        #endregion

        #region//方法
        private void BackRefundMethod()
        {
            ViewModelLocator.Instance.RefundPageVM.InitData(false);
        }

        public void HideMainWindowMethod()
        {
            CurrentWindowVis = Visibility.Collapsed;
        }

        public void CloseCashierPageMethod()
        {
            ImgBKVis = Visibility.Collapsed;
            MainBackground = Brushes.White;

        }

        private void OpenPopupMethod()
        {
            // Setting false first forces a change notification, so the popup reopens even when the
            // bound value is already true.
            MenuPopup = false;
            MenuPopup = true;
        }

        public void DialogAccountMethod()
        {
            if (GlobalData.isPay)
            {

                MessageControlManager.Show("支付中不能切换", GlobalData.MainToken);
                return;
            }

            ViewModelLocator.Instance.CashierPageVM.TotalMoney = string.Empty;
            MenuPopup = false;
            DiscernManager.Stop();

            // Logout goes ahead even when the server call fails; the user only sees a network
            // warning.
            if (string.IsNullOrEmpty(ViewModelLocator.Instance.Login.ServerInterface.PC_LoginOut()))
            {
                MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MainToken);
            }

            LoginBLL loginBLL = new LoginBLL();
            // The account is read before loginInfo is cleared, because the user id comes from it;
            // a null loginInfo here throws.
            var acountModel = loginBLL.Query(GlobalData.loginInfo.user_id);

            loginBLL.ClearServiceAgreement(GlobalData.loginInfo.user_id);
            loginBLL.ClearAutoLogin();
            var list = loginBLL.QueryAllAcount();
            if (list != null && list.Count > 0)
            {
                ViewModelLocator.Instance.LoginUsername.AccountList = list;
            }

            ViewModelLocator.Instance.LoginUsername.Account = GlobalData.loginInfo?.login_account;
            GlobalData.loginInfo = null;

            ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;

            ViewModelLocator.Instance.LoginUsername.IsAgreement = false;
            ViewModelLocator.Instance.LoginUsername.Userid = string.Empty;
            // A saved password is kept only when the stored account has one.
            if (string.IsNullOrEmpty(acountModel.Login_Pwd))
            {
                ViewModelLocator.Instance.LoginUsername.Pwd = string.Empty;
            }
            ViewModelLocator.Instance.LoginUsername.IsAutoLogin = false;

            ControlBLL controlBLL = new ControlBLL();
            OtherConfigModel controlModel = controlBLL.Query();
            GlobalData.Network_agent = controlModel.network_agent;

            ViewModelLocator.Instance.Login.ProxyCheck = GlobalData.Network_agent;
            ViewModelLocator.Instance.Login.ProxyIP = GlobalData.Proxy_server;
            ViewModelLocator.Instance.Login.ProxyPort = GlobalData.Proxy_server_port;

            ViewModelLocator.Instance.LoginWin.Show();
            // The main window is closed after the login window is shown, so a window stays open at
            // all times.
            CurrentWindow?.Close();
        }

        private void DialogLoginPwdMethod()
        {
            MenuPopup = false;
            LoginPwdControl control = new LoginPwdControl
            {
                Owner = CurrentWindow
            };
            control.ShowDialog();
        }

        private void DialogServerPwdMethod()
        {
            MenuPopup = false;
            ServerPwdControl control = new ServerPwdControl
            {
                Owner = CurrentWindow
            };
            control.ShowDialog();
        }

        private void ShowAboutMethod()
        {
            MenuPopup = false;
            if (CurrentAboutWin == null)
            {
                CurrentAboutWin = new AboutWindow();
            }
            CurrentAboutWin.WindowStartupLocation = WindowStartupLocation.Manual;
            CurrentAboutWin.Top = CurrentWindow.Top;
            CurrentAboutWin.Left = CurrentWindow.Left;
            CurrentAboutWin.Show();
            HideMainWindowMethod();
        }

        /// <summary>
        /// 登录成功
        /// </summary>
        public void LoginSuccess(LoginModel loginModel, UserInfoModel userInfo)
        {
            GlobalData.loginInfo = loginModel;

            MerchantInfoBLL merchantInfoBLL = new MerchantInfoBLL();
            MerchantInfoModel merchantInfoModel = new MerchantInfoModel();
            merchantInfoModel.access_token = loginModel.access_token;
            merchantInfoModel.terminal_no = loginModel.terminal_no;
            merchantInfoModel.merchant_no = loginModel.merchant_no;
            merchantInfoBLL.Update(merchantInfoModel);
            DiscernBLL discernBLL = new DiscernBLL();
            DiscernModel discernModel = discernBLL.QueryDiscernInfo();
            GlobalData.discernParam.cashStyle = discernModel.cash_style;
            GlobalData.discernParam.multiple = discernModel.amplify_multiple;
            GlobalData.discernParam.preventDisturb = discernModel.is_resist_disturb;
            GlobalData.discernParam.chiDisturb = discernModel.is_chinese;
            GlobalData.discernParam.moneyConfirm = discernModel.is_money_confirm;
            GlobalData.PayConfigModel = new PayMentBLL().Query();
            // voice_size is scaled by ten, so a setting of 5 gives volume 50.
            SoundPlay.Volume = Convert.ToInt32(GlobalData.PayConfigModel.voice_size) * 10;

            GlobalData.AutomaticWriteOff = new ConfigBLL().OtherConfigQuery().automatic_write_off;
            GlobalData.IsScancodeRefund = new ConfigBLL().OtherConfigQuery().is_scancode_refund;

            LoginBLL loginBLL = new LoginBLL();
            loginBLL.LoginInfo(loginModel.user_id, loginModel.login_start_time);

            //比较版本
            userInfo.User_Id = loginModel.user_id;
            userInfo.User_Name = loginModel.user_name;
            userInfo.Nick_Name = loginModel.nick_name;
            userInfo.Login_Email = loginModel.login_email;
            userInfo.Login_Phone = loginModel.login_phone;
            userInfo.login_account = loginModel.login_account;
            userInfo.is_agreement = 1;
            if (!string.IsNullOrWhiteSpace(GlobalData.ServerConfig?.ProtocolVersion)) {
                // The protocol version is stored as its digits without dots: "1.2.3" becomes 123.
                // int.Parse throws on any other non-digit character.
                userInfo.agreement_version = int.Parse(GlobalData.ServerConfig.ProtocolVersion.Replace(".", ""));
            } else {
                userInfo.agreement_version = 0;
            }
           
            if (GlobalData.UserList != null)
            {
                Model.PCModel.UserInfo info = GlobalData.UserList.FirstOrDefault(a => a.user_id == loginModel.user_id);
                if (info != null)
                {
                    userInfo.role_type = info.role_type;
                    userInfo.user_type = info.user_type;
                }
            }
            loginBLL.Update(userInfo);

            // Scanner, hotkeys and the top-most guard are set up only on the first login, so
            // logging in again does not register the handlers twice.
            if (!isStartScan)
            {

                this.StartScanCodeMethod();
                HotKeyProvider.Instance.HotKeyPressed += new EventHandler<HotKeyPressedEventArgs>(HotKeyProvider_HotKeyPressed);
                RegisterHotKey();
                ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "Cashier");


                TopProtectThread.Instance.MainWindow = CurrentWindow;
                TopProtectThread.Instance.FloatWindow = ViewModelLocator.Instance.SuspensionVM.CurrentWindow;
                TopProtectThread.Instance.Start();

                isStartScan = true;
            }

            if (!new ControlBLL().Query().float_window)
            {
                //不显示浮动窗口
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;
                // With no floating window, the main window must be shown or nothing would be
                // visible after login.
                CurrentWindow.Visibility = Visibility.Visible;
            }
            else
            {
                //显示浮动窗口
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Visible;
            }
            DiscernManager.Start();
            //开启MQTT连接
            mqttModular.Connect();

            ClearSoundCache();
        }

        /// <summary>
        /// 清空语音缓存,保留最近10天的数据
        /// </summary>
        private void ClearSoundCache()
        {
            string soundPath = PathHelper.ApplicationData() + "\\Cash3\\voice_broadcast_cache\\";
            if (Directory.Exists(soundPath))
            {
                // The list is read on the calling thread, and only the deletion runs in the
                // background.
                string[] fileList = Directory.GetFileSystemEntries(soundPath);
                if (fileList?.Length > 0)
                {
                    TaskExHelper.Run(() =>
                    {
                        try
                        {
                            foreach (string file in fileList)
                            {
                                var fileInfo = new FileInfo(file);
                                if (fileInfo != null)
                                {
                                    TimeSpan span = DateTime.Now.Subtract(fileInfo.CreationTime);
                                    if (span.TotalDays > 10)
                                    {
                                        File.Delete(file);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log4NetManager.ErrorLog("清理语音缓存异常", ex);
                        }
                    }, null);
                }
            }
        }

        public void LoginOutMethod(bool start)
        {
            TaskExHelper.Run(() =>
            {
                try
                {
                    Log4NetManager.WriteLog("退出登陆");
                    TopProtectThread.Instance.Stop();
                    if (string.IsNullOrEmpty(ViewModelLocator.Instance.Login.ServerInterface.PC_LoginOut()))
                    {
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MainToken);
                    }
                    LoginBLL loginBLL = new LoginBLL();
                    // Throws when loginInfo is null; the catch still lets the exit below go ahead.
                    loginBLL.ClearServiceAgreement(GlobalData.loginInfo.user_id);
                    loginBLL.ClearAutoLogin();

                    TerminalConfigBLL terminalConfigBLL = new TerminalConfigBLL();
                    TerminalConfigInfo infoModel = new TerminalConfigInfo();
                    infoModel.auto_login = false;
                    terminalConfigBLL.Update(infoModel);
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("退出登陆异常", ex);
                }

                // The tray icon is disposed on the UI thread before the kill, so no stale icon
                // stays in the tray.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    CurrentNotifyIcon?.Dispose();
                });

                // With start false the process ends; otherwise it starts a new copy of itself
                // before killing the current one, which restarts the app.
                if (!start)
                {
                    Process.GetCurrentProcess().Kill();
                    return;
                }
                else
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        StopScanCodeMethod();
                        Process.Start(Process.GetCurrentProcess().MainModule.FileName);
                        Process.GetCurrentProcess().Kill();
                    });
                }
            }, null);

        }

        /// <summary>
        /// 显示简易界面
        /// </summary>
        private void ShowSimpleCashier()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(ShowSimpleCashierWindow);
        }

        private void ShowSimpleCashierWindow()
        {
            // While the collection window is visible, no simple window is opened, so the two never
            // overlap.
            if (ViewModelLocator.Instance.CollectionVM.currentWindow?.Visibility == Visibility.Visible)
            {
                return;
            }
            if (CurrentSimpleWin == null)
            {
                CurrentSimpleWin = new SimpleCashierWindow();
            }
            if (CurrentSimpleWin.Visibility != Visibility.Visible)
            {
                // As in SimplePay, ThousandToString drops separators and turns an empty amount into
                // "0", so the window opens with no amount.
                int money = (int)(double.Parse(ConvertExtend.ThousandToString(ViewModelLocator.Instance.SuspensionVM.TotalMoney)) * 100);
                if (money > 0)
                {
                    ViewModelLocator.Instance.SimpleCashierVM.TotalMoney = ConvertExtend.ThousandToString(ViewModelLocator.Instance.SuspensionVM.TotalMoney);
                }
                else
                {
                    ViewModelLocator.Instance.SimpleCashierVM.TotalMoney = string.Empty;
                }
                CurrentSimpleWin.Show();
            }
        }

        private void ShowSimpleCashierDialog()
        {
            if (ViewModelLocator.Instance.CollectionVM.currentWindow?.Visibility == Visibility.Visible)
            {
                return;
            }
            if (CurrentSimpleWin == null)
            {
                CurrentSimpleWin = new SimpleCashierWindow();
            }
            if (CurrentSimpleWin.Visibility != Visibility.Visible)
            {
                // ShowDialog blocks until the simple window closes; ShowSimpleCashierWindow uses
                // Show instead and returns at once.
                CurrentSimpleWin.ShowDialog();
            }
        }

        public void OpenCashierPageMethod()
        {
            if (GlobalData.loginInfo == null || ViewModelLocator.Instance.Login.CurrentWindow?.Visibility == Visibility.Visible)
            {
                return;
            }
            if (CurrentMinorWin != null && CurrentMinorWin.Visibility == Visibility.Visible)
            {
                ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            }
            if (CurrentAboutWin != null && CurrentAboutWin.Visibility == Visibility.Visible)
            {
                ViewModelLocator.Instance.AboutVM.BtnCloseMethod();
            }

            CashierChecked = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "Cashier");
            ImgBKVis = Visibility.Visible;
            CurrentWindowVis = Visibility.Visible;
            MainBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F5F6FA"));

            // The main window is pushed to the top last, once page and visibility are set.
            ControlCommands.PushMainWindow2Top.Execute(null);
        }

        public void OpenRefundPageMethod(bool IsJump = false)
        {
            if (GlobalData.loginInfo == null || ViewModelLocator.Instance.Login.CurrentWindow?.Visibility == Visibility.Visible)
            {
                return;
            }
            if (CurrentMinorWin != null && CurrentMinorWin.Visibility == Visibility.Visible)
            {
                ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            }
            if (CurrentAboutWin != null && CurrentAboutWin.Visibility == Visibility.Visible)
            {
                ViewModelLocator.Instance.AboutVM.BtnCloseMethod();
            }

            RefundChecked = true;

            ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "Refund");

            CurrentWindowVis = Visibility.Visible;

            // Refund uses the plain white background, so the cashier background image is hidden.
            CloseCashierPageMethod();
            ViewModelLocator.Instance.RefundPageVM.InitData(IsJump);

            ControlCommands.PushMainWindow2Top.Execute(null);
        }

        public void OpenApplicationMethod()
        {
            if (CurrentMinorWin != null && CurrentMinorWin.Visibility == Visibility.Visible)
            {
                ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            }
            if (CurrentAboutWin != null && CurrentAboutWin.Visibility == Visibility.Visible)
            {
                ViewModelLocator.Instance.AboutVM.BtnCloseMethod();
            }

            AllAppChecked = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "AllApp");
            CurrentWindowVis = Visibility.Visible;

            CloseCashierPageMethod();

            ControlCommands.PushMainWindow2Top.Execute(null);
        }

        public void MinorShowNormal()
        {
            if (CurrentMinorWin != null)
            {
                ViewModelLocator.Instance.MinorVM.ShowNormal(CurrentMinorWin);
            }
        }

        public void OpenMinorWinMethod(MenuType type)
        {
            try
            {
                if (GlobalData.loginInfo == null || ViewModelLocator.Instance.Login.CurrentWindow?.Visibility == Visibility.Visible)
                {
                    return;
                }
                if (ViewModelLocator.Instance.MessageVM.IsShow)
                {
                    return;
                }
                if (ViewModelLocator.Instance.LoadingVM.IsShow)
                {
                    return;
                }
                if (CurrentMinorWin == null)
                {
                    CurrentMinorWin = new MinorWindow();
                }

                // The scan page is unloaded before any minor window opens, so it stops taking
                // scanner input.
                ViewModelLocator.Instance.ScanPageVM.UnloadedMethod();

                MinorViewModel vm = ViewModelLocator.Instance.MinorVM;
                switch (type)
                {
                    case MenuType.Pre:
                        vm.NavElement = new PreNavControl();
                        vm.Title = "预授权";
                        break;
                    case MenuType.Detail:
                        vm.NavElement = new DetailNavControl();
                        vm.Title = "明细";
                        break;
                    case MenuType.Changeshifts:
                        vm.NavElement = new ChangeshiftsNavControl();
                        vm.Title = "交班";
                        break;
                    case MenuType.Setting:
                        vm.NavElement = new SettingNavControl();
                        vm.Title = "设置";
                        break;
                    case MenuType.Vip_Pay:
                        vm.NavElement = new MemberNavControl();
                        vm.Title = "会员支付";
                        break;
                    case MenuType.Vip_Recharge:
                        vm.NavElement = new MemberNavControl();
                        vm.Title = "会员充值";
                        break;
                    case MenuType.Vip_RechargeDetail:
                    case MenuType.Vip_BalanceDetail:
                        vm.NavElement = new MemberQueryNavControl();
                        vm.Title = "会员明细";
                        break;

                    default:
                        break;
                }
                // Navigation content is set before the window is shown, so the first frame already
                // shows the chosen menu.
                vm.ShowNormal(CurrentMinorWin);

                if (CurrentMinorWin.Visibility != Visibility.Visible)
                {
                    CurrentMinorWin.Owner = CurrentWindow;
                    CurrentMinorWin.Show();
                    HideMainWindowMethod();
                }

                if (type == MenuType.Changeshifts)
                {
                    var changeShiftsMW = ViewModelLocator.Instance.ChangeShiftsMW;

                    changeShiftsMW.ChangeShiftsMethod();

                }
                if (type == MenuType.Vip_Pay || type == MenuType.Vip_Recharge)
                {
                    ViewModelLocator.Instance.MemberNavVm.Init(type);
                }
                if (type == MenuType.Vip_RechargeDetail || type == MenuType.Vip_BalanceDetail)
                {
                    ViewModelLocator.Instance.MemberQueryNavVm.Init(type);
                }
            }
            catch (Exception ex)
            {
                // After a failure the cached window is dropped, so the next call builds a new one.
                CurrentMinorWin = null;
                Log4NetManager.ErrorLog("二级窗体打开失败", ex);
            }


        }

        public void OpenChangeShiftsPageMethod()
        {
            if (CurrentMinorWin == null)
            {
                CurrentMinorWin = new MinorWindow();
            }

            ViewModelLocator.Instance.ScanPageVM.UnloadedMethod();

            MinorViewModel vm = ViewModelLocator.Instance.MinorVM;
            vm.Title = "交班";
            vm.NavElement = new ChangeshiftsNavControl();
            vm.ShowNormal(CurrentMinorWin);
            if (CurrentMinorWin.Visibility != Visibility.Visible)
            {
                CurrentMinorWin.Owner = CurrentWindow;
                CurrentMinorWin.Show();
                HideMainWindowMethod();
            }
            // Sets the check and the query type before navigating, so the page loads today's shift
            // data.
            ViewModelLocator.Instance.ChangeShiftsMW.ChangeShiftsCheck = true;
            ViewModelLocator.Instance.ChangeShiftsVM.ChangeShiftsType = ChangeShiftsType.Current;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "ChangeShifts");
        }

        public void OpenServicMarketeWinMethod()
        {
            try
            {
                if (CurrentMarketWin == null)
                {
                    CurrentMarketWin = new MarketWindow();
                }
                CurrentMarketWin.Owner = CurrentWindow;
                CurrentMarketWin.Show();
                HideMainWindowMethod();
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("服务市场窗体打开失败", ex);
            }
        }

        public void ShowMainMethod()
        {
            // The main window is not brought forward while payment, a modal, the simple window,
            // the collection window or the clear-screen display is open.
            if (!this.IsOpenWindow())
                return;
            if (GlobalData.loginInfo == null)
            {
                ViewModelLocator.Instance.LoginWin.Show();
                return;
            }

            if ((CurrentMinorWin != null && CurrentMinorWin.Visibility == Visibility.Visible) || (CurrentAboutWin != null && CurrentAboutWin.Visibility == Visibility.Visible))
            {
                return;
            }
            ControlCommands.PushMainWindow2Top.Execute(null);

        }

        public bool IsOpenWindow()
        {
            if (GlobalData.loginInfo == null)
            {
                return false;
            }
            if ((CurrentSimpleWin != null && CurrentSimpleWin.Visibility == Visibility.Visible))
            {
                return false;
            }
            if (ViewModelLocator.Instance.CollectionVM.currentWindow?.Visibility == Visibility.Visible)
            {
                return false;
            }
            if (GlobalData.isPay)
            {
                return false;
            }
            if (WindowModalManager.HasModalWin())
            {
                return false;
            }
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.GetType() == typeof(ClearPlatDisplay))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 退出应用程序
        /// </summary>
        public void ExitAppMethod()
        {
            try
            {
                Log4NetManager.WriteLog("用户退出");

                StopScanCodeMethod();

                LoginBLL loginBLL = new LoginBLL();
                var m = loginBLL.Query(GlobalData.loginInfo?.user_id);
                if (m != null)
                {
                    loginBLL.ClearServiceAgreement(GlobalData.loginInfo.user_id);
                }

                // Auto login is cleared only when it was on, marked by the string "1".
                if ("1".Equals(m?.Auto_Login))
                {
                    loginBLL.ClearAutoLogin();
                }

                ViewModelLocator.Instance.LoginUsername.IsAutoLogin = false;

                // Every window except the application main window is closed before the process is
                // killed.
                foreach (Window item in System.Windows.Application.Current.Windows)
                {
                    if (item != System.Windows.Application.Current.MainWindow)
                    {
                        item.Close();
                    }
                }

                CurrentNotifyIcon?.Dispose();
                // The server logout is attempted only with a session; the process is killed either
                // way.
                if (GlobalData.loginInfo != null && string.IsNullOrEmpty(ViewModelLocator.Instance.Login.ServerInterface.PC_LoginOut()))
                {
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MainToken);
                }
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog(ex.Message, ex);
            }
        }


        public void ExitProgramMethod()
        {
            if (GlobalData.loginInfo == null)
            {
                CurrentNotifyIcon?.Dispose();
                Process.GetCurrentProcess().Kill();
                return;
            }

            Log4NetManager.WriteLog("用户退出");

            StopScanCodeMethod();

            LoginBLL loginBLL = new LoginBLL();
            var m = loginBLL.Query(GlobalData.loginInfo?.user_id);

            // Here the service agreement is kept when auto login is on, unlike ExitAppMethod,
            // which always clears it for a known account.
            if (!"1".Equals(m?.Auto_Login))
            {
                loginBLL.ClearServiceAgreement(GlobalData.loginInfo.user_id);
            }

            if (string.IsNullOrEmpty(ViewModelLocator.Instance.Login.ServerInterface.PC_LoginOut()))
            {
                MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MainToken);
            }
            CurrentNotifyIcon?.Dispose();
            Process.GetCurrentProcess().Kill();
        }

        #region//快捷键
        private DateTime _datetime = DateTime.Now;
        private string _contnet = "";

        /// <summary>
        /// 快捷键触发
        /// </summary>
        private void HotKeyProvider_HotKeyPressed(object sender, HotKeyPressedEventArgs e)
        {
            if (GlobalData.loginInfo == null) return;
            if (ViewModelLocator.Instance.MessageVM.IsShow)
            {
                return;
            }
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            // On the hotkey and pay-speed settings pages, presses are left for key capture and not
            // acted on.
            if (ViewModelLocator.Instance.NavService.CurrentPageKey == "SettingHotKeyPage"
                && ViewModelLocator.Instance.MinorVM.CurrentWin?.Visibility == Visibility.Visible)
            {
                return;
            }
            if (ViewModelLocator.Instance.NavService.CurrentPageKey == "SettingPaySpeedPage"
                && ViewModelLocator.Instance.MinorVM.CurrentWin?.Visibility == Visibility.Visible)
            {
                return;
            }
            if (ViewModelLocator.Instance.CollectionVM.currentWindow?.Visibility == Visibility.Visible)
            {
                return;
            }
            // A hotkey within 200 ms of the last accepted one is ignored, which filters key repeat
            // and double presses. The time is updated only after every check passes.
            if ((DateTime.Now.Subtract(_datetime).TotalMilliseconds < 200))
            {
                return;
            }
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.GetType() == typeof(ClearPlatDisplay))
                {
                    return;
                }
            }
            if (WindowModalManager.HasModalWin())
            {
                return;
            }
            _datetime = DateTime.Now;

            // Settings are read again on each press, so changed hotkeys take effect without
            // restarting. Keys are matched in this order, and the first match returns.
            HotKeyBLL hotKeyBLL = new HotKeyBLL();
            HotKeyModel model = hotKeyBLL.GetHotKey();
            // The region shortcut is not in RegisterHotKey's list; it only fires if it matches a
            // key registered there.
            string multipleAreaShortcut = new DiscernBLL().QueryMultipleAreaInfo().shortcut_key;

            if (!string.IsNullOrEmpty(model.visual))
            {
                _contnet = model.visual;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    //打开收款
                    this.OpenCashierPageMethod();
                    return;
                }
            }
            if (!string.IsNullOrEmpty(model.refund))
            {
                _contnet = model.refund;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    //打开退款
                    this.OpenRefundPageMethod(false);
                    return;
                }
            }
            if (!string.IsNullOrEmpty(model.detail))
            {
                _contnet = model.detail;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_detail)
                    {
                        return;
                    }
                    //打开明细
                    if (CurrentMinorWin?.Visibility == Visibility.Visible)
                    {
                        CurrentMinorWin.Close();
                        CurrentMinorWin = null;
                    }
                    this.OpenMinorWinMethod(MenuType.Detail);
                    return;
                }
            }
            if (!string.IsNullOrEmpty(model.prelicensing))
            {
                _contnet = model.prelicensing;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_pre)
                    {
                        return;
                    }
                    //打开预授权
                    this.OpenMinorWinMethod(MenuType.Pre);
                    return;
                }
            }
            if (!string.IsNullOrEmpty(model.print_last_ticket))
            {
                _contnet = model.print_last_ticket;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    //打印最后一次小票
                    this.PrintTicket();
                    return;
                }
            }

            if (!string.IsNullOrEmpty(model.simple_cash))
            {
                _contnet = model.simple_cash;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    //简易模式
                    GlobalData.IsWinChanging = true;

                    try
                    {
                        this.HideMainWindowMethod();

                        if (CurrentMinorWin?.Visibility == Visibility.Visible)
                        {
                            CurrentMinorWin.Close();
                            CurrentMinorWin = null;
                        }

                        ViewModelLocator.Instance.ScanPageVM.UnloadedMethod();
                        this.ShowSimpleCashier();
                    }
                    catch (Exception ex) {
                        Log4NetManager.ErrorLog("切换简易模式失败", ex);
                    }
                    finally
                    {
                        GlobalData.IsWinChanging = false;
                    }

                    return;
                }
            }

            if (!string.IsNullOrEmpty(model.work_sett))
            {
                _contnet = model.work_sett;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_work_sett)
                    {
                        return;
                    }
                    //交班
                    this.OpenMinorWinMethod(MenuType.Changeshifts);
                    return;
                }
            }

            if (!string.IsNullOrEmpty(model.handover_quit))
            {
                _contnet = model.handover_quit;

                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_work_sett)
                    {
                        return;
                    }
                    if (CurrentMinorWin?.Visibility == Visibility.Visible)
                    {
                        CurrentMinorWin.Close();
                        CurrentMinorWin = null;
                    }
                    this.OpenChangeShiftsPageMethod();
                    ViewModelLocator.Instance.ChangeShiftsVM.InitData(HandWorkHotKey.Quit);
                    return;
                }
            }

            if (!string.IsNullOrEmpty(model.print_static))
            {
                _contnet = model.print_static;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_work_sett)
                    {
                        return;
                    }
                    if (CurrentMinorWin?.Visibility == Visibility.Visible)
                    {
                        CurrentMinorWin.Close();
                        CurrentMinorWin = null;
                    }
                    // Print shortcuts open the shift page only when no shift data is loaded yet.
                    if (ViewModelLocator.Instance.ChangeShiftsVM.changeShifts == null)
                    {
                        this.OpenChangeShiftsPageMethod();
                        ViewModelLocator.Instance.ChangeShiftsVM.InitData(HandWorkHotKey.PrintStatic);
                    }

                    return;
                }
            }

            if (!string.IsNullOrEmpty(model.print_detail))
            {
                _contnet = model.print_detail;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_work_sett)
                    {
                        return;
                    }
                    if (CurrentMinorWin?.Visibility == Visibility.Visible)
                    {
                        CurrentMinorWin.Close();
                        CurrentMinorWin = null;
                    }
                    if (ViewModelLocator.Instance.ChangeShiftsVM.changeShifts == null)
                    {
                        this.OpenChangeShiftsPageMethod();
                        ViewModelLocator.Instance.ChangeShiftsVM.InitData(HandWorkHotKey.PrintDetail);
                    }
                    return;
                }
            }

            if (!string.IsNullOrEmpty(model.print_last_hand))
            {
                _contnet = model.print_last_hand;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_work_sett)
                    {
                        return;
                    }
                    this.OpenChangeShiftsPageMethod();
                    ViewModelLocator.Instance.ChangeShiftsVM.InitData(HandWorkHotKey.PrintLastHand);
                }
            }

            if (!string.IsNullOrWhiteSpace(multipleAreaShortcut))
            {
                _contnet = multipleAreaShortcut;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    DiscernBLL discernBLL = new DiscernBLL();
                    DiscernModel discernModel = discernBLL.QueryDiscernInfo();
                    if (discernModel.discern_type == DiscernType.MultipleArea)
                    {
                        //识别区域
                        Messenger.Default.Send<string>("", "Multi");
                    }
                }
            }

            if (!string.IsNullOrEmpty(model.member_recharge))
            {
                _contnet = model.member_recharge;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_member)
                    {
                        return;
                    }
                    this.OpenMinorWinMethod(MenuType.Vip_Recharge);
                }
            }

            if (!string.IsNullOrEmpty(model.member_pay))
            {
                _contnet = model.member_pay;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_member)
                    {
                        return;
                    }
                    this.OpenMinorWinMethod(MenuType.Vip_Pay);
                }
            }

            if (!string.IsNullOrEmpty(model.member_recharge_detail))
            {
                _contnet = model.member_recharge_detail;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_member)
                    {
                        return;
                    }
                    this.OpenMinorWinMethod(MenuType.Vip_RechargeDetail);
                }
            }

            if (!string.IsNullOrEmpty(model.member_pay_detail))
            {
                _contnet = model.member_pay_detail;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);
                if (e.HotKey.ModifierKeys == _mk && e.HotKey.Key == _key)
                {
                    ControlBLL controlBLL = new ControlBLL();
                    if (!controlBLL.Query().is_member)
                    {
                        return;
                    }
                    this.OpenMinorWinMethod(MenuType.Vip_BalanceDetail);
                }
            }
        }

        /// <summary>
        /// 打印最后一张小票
        /// </summary>
        private void PrintTicket()
        {
            OrderInfoBLL bLL = new OrderInfoBLL();
            var data = bLL.LastTicket();
            if (data == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(data.out_trade_no))
            {
                MessageControlManager.Show("暂无打印小票，请打印小票后再试", "");
                return;
            }

            TaskExHelper.Run(() =>
            {
                try
                {
                    // Pre-authorisation orders use a different detail query and ticket style from
                    // ordinary orders.
                    if (data.order_type != (int)ProjectType.Pre)
                    {
                        string res = ViewModelLocator.Instance.Login.ServerInterface.PC_OrderDetails(data.out_trade_no);
                        var model = RequestHelper.ResponseCheck<SingleOrderInfoModel>(res);
                        if (model.success)
                        {
                            PreStyle preStyle = PreStyle.Pay;
                            // Only micropay reprints as a consumer ticket; every other non-pre
                            // order type reprints as a pre ticket.
                            if (data.order_type == (int)ProjectType.Micropay)
                            {
                                preStyle = PreStyle.Pay;
                                model.singel_detail.order_type = "1";
                            }
                            else
                            {
                                preStyle = PreStyle.preAuthBar;
                                model.singel_detail.order_type = "2";
                            }
                            PrintProvider printProvider = new PrintProvider();
                            printProvider.StartPrint(model.singel_detail, preStyle, PrintMode.Manual);
                        }
                    }
                    else
                    {
                        string res = ViewModelLocator.Instance.Login.ServerInterface.PC_PreAuthdetailQuery_One(data.out_trade_no);
                        var model = RequestHelper.ResponseCheck<SinglePreQueryModel>(res);
                        if (model.success)
                        {
                            PreStyle preStyle = PreStyle.preAuthBar;
                            // Pre-auth status picks the ticket style; an unlisted status falls
                            // back to the pre-auth ticket.
                            switch (data.pre_status)
                            {
                                case (int)PreOrderStatus.Revoke:
                                    preStyle = PreStyle.preAuthBar;
                                    break;
                                case (int)PreOrderStatus.Done:
                                    preStyle = PreStyle.preAuthBar;
                                    break;
                                case (int)PreOrderStatus.Unfreeze:
                                    preStyle = PreStyle.preAuthCancel;
                                    break;
                                case (int)PreOrderStatus.Refund:
                                    preStyle = PreStyle.Refund;
                                    break;
                            }
                            PrintProvider printProvider = new PrintProvider();
                            printProvider.StartPrint(PreToFlowingWater.Data(model), preStyle, PrintMode.Manual);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("打印最后一次小票异常", ex);
                }

            }, null);

        }


        /// <summary>
        /// 注册快捷键
        /// </summary>
        private void RegisterHotKey()
        {
            HotKeyBLL hotKeyBLL = new HotKeyBLL();
            HotKeyModel model = hotKeyBLL.GetHotKey();

            RegisterHotKey(model.visual);
            RegisterHotKey(model.refund);
            RegisterHotKey(model.detail);
            RegisterHotKey(model.simple_cash);
            RegisterHotKey(model.work_sett);
            RegisterHotKey(model.print_last_ticket);
            RegisterHotKey(model.prelicensing);
            RegisterHotKey(model.handover_quit);
            RegisterHotKey(model.print_static);
            RegisterHotKey(model.print_detail);
            RegisterHotKey(model.print_last_hand);
            RegisterHotKey(model.member_pay);
            RegisterHotKey(model.member_pay_detail);
            RegisterHotKey(model.member_recharge);
            RegisterHotKey(model.member_recharge_detail);
        }

        /// <summary>
        /// Empty settings are skipped. A registration the system refuses is only logged, and the
        /// other keys are still registered.
        /// </summary>
        private void RegisterHotKey(string hotkey)
        {
            if (!string.IsNullOrEmpty(hotkey))
            {
                _contnet = hotkey;
                HotKeyHelper.GetKey(out _mk, out _key, _contnet);

                bool flag = HotKeyProvider.Instance.Register(_mk, _key);
                if (!flag)
                {
                    Log4NetManager.WriteLog($"注册快捷键失败：{hotkey}");
                }
            }
        }
        #endregion

        /// <summary>
        /// 判断是否大额限制，true放行，false不放行
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public bool BitMoneyRestrict(string money, Window window)
        {
            // Amount in yuan is converted to cents and rounded by Convert.ToInt32: "99.995"
            // becomes 10000. The amount is allowed when big pay is off or below the threshold.
            // Otherwise the result is the dialog's answer, and casting a null result throws.
            if (GlobalData.PayConfigModel.big_pay && ((Convert.ToInt32(Convert.ToDouble(money) * 100)) >= Convert.ToInt32(GlobalData.PayConfigModel.big_pay_fee)))
            {
                InterceptBigMoney windows = new InterceptBigMoney();
                if (window != null)
                {
                    windows.Owner = window;
                }
                else
                {
                    // With no owner window the dialog is centred on the screen.
                    windows.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
                return (bool)windows.ShowDialog();
            }

            return true;
        }
        #endregion


    }
}
