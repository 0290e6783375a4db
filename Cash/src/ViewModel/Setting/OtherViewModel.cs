/*
 * Backs a settings page of on/off switches, a message display time, proxy settings and a list of
 * boot order rows. LoadedMethod stores the page and its row container, raises isLoading and calls
 * Init. Init reads the stored config into the bound properties and builds one row per stored boot
 * order record, then isLoading is cleared so later proxy edits are saved. Each switch's command
 * writes its value through ControlBLL, and most also push it into GlobalData or into other view
 * models reached through ViewModelLocator. ProxyIP, IpPort and IsNetworkClick share the GlobalData
 * proxy fields: each reads what the others last wrote and saves all three values together.
 */
using Cash.CashControls;
using Cash.CashControls.Setting;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Tool;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PCModel;
using Cash.Win;
using Cash.Views.Setting;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cash.Model;
using System.Linq;
using Application = System.Windows.Application;

namespace Cash.ViewModel.Setting
{
    /// <summary>
    /// Nothing is set up in the constructor, so all state comes from LoadedMethod, which must run
    /// before any command that touches mainBoot or otherPage.
    /// </summary>
    public class OtherViewModel : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// Saves single settings keyed by RegulateType and the proxy settings, and supplies the
        /// stored config that Init reads.
        /// </summary>
        private ControlBLL controlBLL = new ControlBLL();
        /// <summary>
        /// Reads and inserts boot order records; ReduceBootOrder creates its own instance for
        /// deletions.
        /// </summary>
        private BootOrderBLL bootOrderBLL = new BootOrderBLL();

        /// <summary>
        /// Container of boot order rows, assigned in LoadedMethod; Init and AddBootOrder append to
        /// it and ReduceBootOrder removes from it.
        /// </summary>
        private SimpleStackPanel mainBoot;
        /// <summary>
        /// The page passed to LoadedCmd; the proxy setters read the typed address from its IPBox,
        /// and the null-conditional access yields null before any page has loaded.
        /// </summary>
        private SettingOther otherPage;

        /// <summary>
        /// Backing fields for the switches; the click handlers read these fields directly, so they
        /// act on whatever value the binding last set.
        /// </summary>
        private bool autoStart;
        private bool bootOrder;
        private bool floatWin;
        private ImageSource floatImg;
        private bool showLast;
        private bool popupIsOpenVisual;
        private bool floatPopIsOpenVisual;
        private bool messageWin;
        /// <summary>
        /// Keeps the text as typed; the number that is saved can differ, see the setter.
        /// </summary>
        private string showLastTime;

        private bool isWorkSett;

        private bool isPre;
        private bool isHuaBei;
        private bool isDetail;
        private bool isMember;
        private bool isMemberCode;
        private bool isScanCodeRefund;
        /// <summary>
        /// Visibility of the detail switch, set in Init from the role of the logged-in user.
        /// </summary>
        private Visibility isDetailVisual;

        private bool automaticWriteOff;
        #endregion

        #region 属性
        public bool AutoStart
        {
            get { return autoStart; }
            set
            {
                autoStart = value;
                RaisePropertyChanged(() => AutoStart);
            }
        }

        public bool BootOrder
        {
            get { return bootOrder; }
            set
            {
                bootOrder = value;
                RaisePropertyChanged(() => BootOrder);
            }
        }

        public bool FloatWin
        {
            get { return floatWin; }
            set
            {
                floatWin = value;
                RaisePropertyChanged(() => FloatWin);
            }
        }

        public ImageSource FloatImg
        {
            get { return floatImg; }
            set
            {
                floatImg = value;
                RaisePropertyChanged(() => FloatImg);
            }
        }

        public bool ShowLast
        {
            get { return showLast; }
            set
            {
                showLast = value;
                RaisePropertyChanged(() => ShowLast);
            }
        }

        public bool PopupIsOpenVisual
        {
            get { return popupIsOpenVisual; }
            set
            {
                popupIsOpenVisual = value;
                RaisePropertyChanged(() => PopupIsOpenVisual);
            }
        }

        public bool FloatPopIsOpenVisual
        {
            get { return floatPopIsOpenVisual; }
            set
            {
                floatPopIsOpenVisual = value;
                RaisePropertyChanged(() => FloatPopIsOpenVisual);
            }
        }

        public bool MessageWin
        {
            get { return messageWin; }
            set
            {
                messageWin = value;
                RaisePropertyChanged(() => MessageWin);
            }
        }

        public string ShowLastTime
        {
            get { return showLastTime; }
            set
            {
                showLastTime = value;
                // A failed parse also leaves result at 0, so the saved number falls back to 3 for
                // any text that is not a positive integer. For example "abc" or "0" saves 3, while
                // "5" saves 5. The field still holds the typed text, and the int.Parse below only
                // ever sees a parsable value.
                int.TryParse(value, out int result);
                if (result <= 0)
                {
                    value = "3";
                }
                RaisePropertyChanged(() => ShowLastTime);
                // The setter does not check isLoading, so Init assigning the stored time also
                // writes it back.
                controlBLL.Update(RegulateType.MsgShowTime, int.Parse(value));
            }
        }

        public bool IsWorkSett
        {
            get { return isWorkSett; }
            set
            {
                isWorkSett = value;
                RaisePropertyChanged(() => IsWorkSett);
            }
        }

        public bool IsPre
        {
            get { return isPre; }
            set
            {
                isPre = value;
                RaisePropertyChanged(() => IsPre);
            }
        }

        public bool IsHuaBei
        {
            get { return isHuaBei; }
            set
            {
                isHuaBei = value;
                RaisePropertyChanged(() => IsHuaBei);
            }
        }

        public bool IsDetail
        {
            get { return isDetail; }
            set
            {
                isDetail = value;
                RaisePropertyChanged(() => IsDetail);
            }
        }

        public bool IsMember
        {
            get { return isMember; }
            set
            {
                isMember = value;
                RaisePropertyChanged(() => IsMember);
            }
        }

        public bool IsMemberCode
        {
            get { return isMemberCode; }
            set
            {
                isMemberCode = value;
                RaisePropertyChanged(() => IsMemberCode);
            }
        }

        public bool IsScanCodeRefund
        {
            get { return isScanCodeRefund; }
            set
            {
                isScanCodeRefund = value;
                RaisePropertyChanged(() => IsScanCodeRefund);
            }
        }

        public Visibility IsDetailVisual
        {
            get { return isDetailVisual; }
            set
            {
                isDetailVisual = value;
                RaisePropertyChanged(() => IsDetailVisual);
            }
        }

        public bool AutomaticWriteOff
        {
            get { return automaticWriteOff; }
            set
            {
                automaticWriteOff = value;
                RaisePropertyChanged(() => AutomaticWriteOff);
            }
        }

        /// <summary>
        /// Starts true and is set true again during each reload. ProxyIP and IpPort use it to tell
        /// values set by Init from user edits, so filling them from the store does not save them
        /// again.
        /// </summary>
        private bool isLoading = true;

        // 网络代理
        private bool networkAgent;
        public bool NetworkAgent
        {
            get { return networkAgent; }
            set
            {
                networkAgent = value;
                RaisePropertyChanged(() => NetworkAgent);
            }
        }

        private string _proxyIP;
        public string ProxyIP
        {
            get { return _proxyIP; }
            set
            {
                // Assigning the same text again does nothing, so an unchanged address causes no
                // save.
                if (value != _proxyIP)
                {
                    _proxyIP = value;
                    RaisePropertyChanged(() => ProxyIP);

                    if (!isLoading)
                    {
                        // The address is read from the page's IP box rather than from value.
                        // Nothing is saved until that text forms a valid IP, and the current
                        // (last accepted) port is saved with it.
                        if (ValidatorHelper.IsIP(otherPage?.IPBox.AddressText))
                        {
                            GlobalData.Proxy_server = otherPage?.IPBox.AddressText;

                            // If the stored port text is blank or not a number, TryParse leaves
                            // port at 0 and 0 is saved.
                            int.TryParse(GlobalData.Proxy_server_port, out int port);
                            controlBLL.SaveProxy(GlobalData.Network_agent, GlobalData.Proxy_server, port);
                        }
                    }
                }
            }
        }

        private string ipPort;
        public string IpPort
        {
            get { return ipPort; }
            set
            {
                ipPort = value;
                RaisePropertyChanged(() => IpPort);

                // The globals are updated even while loading, so a stored port also restores
                // Proxy_server from the IP box at load time. An edited port is taken only when it
                // parses and is within the port range.
                int port;
                if (!string.IsNullOrWhiteSpace(IpPort)
                    && (isLoading || (int.TryParse(IpPort, out port) && port <= IPEndPoint.MaxPort)))
                {
                    GlobalData.Proxy_server = otherPage?.IPBox.AddressText;
                    GlobalData.Proxy_server_port = IpPort;

                    if (!isLoading)
                    {
                        // Convert.ToInt32 cannot fail here, because outside loading the condition
                        // above has already parsed IpPort. For example "8080" is saved as 8080,
                        // while "70000" fails the MaxPort bound of 65535 and leaves both the
                        // globals and the store unchanged.
                        controlBLL.SaveProxy(GlobalData.Network_agent, GlobalData.Proxy_server, Convert.ToInt32(IpPort));
                    }
                }
            }
        }
        #endregion

        #region 命令
        private RelayCommand<SettingOther> _loadedCmd;
        public RelayCommand<SettingOther> LoadedCmd
        {
            get
            {
                // Each command is created on its first get and cached in its backing field.
                // LoadedCmd expects the page itself as its parameter.
                return _loadedCmd ?? (_loadedCmd = new RelayCommand<SettingOther>((p) => { LoadedMethod(p); }));
            }

            set { _loadedCmd = value; }
        }

        private RelayCommand installRemoteCmd;
        public RelayCommand InstallRemoteCmd
        {
            get
            {
                return installRemoteCmd ?? (installRemoteCmd = new RelayCommand(() => { InstallRemoteMethod(); }));
            }

            set { installRemoteCmd = value; }
        }

        private RelayCommand resetLocationCmd;
        public RelayCommand ResetLocationCmd
        {
            get
            {
                return resetLocationCmd ?? (resetLocationCmd = new RelayCommand(() => { ResetLocationMethod(); }));
            }

            set { resetLocationCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() => { UnloadedMethod(); }));
            }

            set { _unloadedCmd = value; }
        }

        private RelayCommand exitLoginCmd;
        public RelayCommand ExitLoginCmd
        {
            get
            {
                return exitLoginCmd ?? (exitLoginCmd = new RelayCommand(() => { ExitLoginMethod(); }));
            }

            set { exitLoginCmd = value; }
        }

        private RelayCommand msgWinPreviewCmd;
        public RelayCommand MsgWinPreviewCmd
        {
            get
            {
                return msgWinPreviewCmd ?? (msgWinPreviewCmd = new RelayCommand(() => { MsgWinPreviewMethod(); }));
            }

            set { msgWinPreviewCmd = value; }
        }

        private RelayCommand floatWinPreviewCmd;
        public RelayCommand FloatWinPreviewCmd
        {
            get
            {
                return floatWinPreviewCmd ?? (floatWinPreviewCmd = new RelayCommand(() => { FloatWinPreviewMethod(); }));
            }

            set { floatWinPreviewCmd = value; }
        }

        private RelayCommand autoStartCmd;
        public RelayCommand AutoStartCmd
        {
            get
            {
                // The switch commands take no parameter, and each handler reads the matching
                // backing field when it runs.
                return autoStartCmd ?? (autoStartCmd = new RelayCommand(() => { AutoStartClick(); }));
            }

            set { autoStartCmd = value; }
        }

        private RelayCommand bootOrderCmd;
        public RelayCommand BootOrderCmd
        {
            get
            {
                return bootOrderCmd ?? (bootOrderCmd = new RelayCommand(() => { BootOrderClick(); }));
            }

            set { bootOrderCmd = value; }
        }

        private RelayCommand floatWinCmd;
        public RelayCommand FloatWinCmd
        {
            get
            {
                return floatWinCmd ?? (floatWinCmd = new RelayCommand(() => { FloatWinClick(); }));
            }

            set { floatWinCmd = value; }
        }

        private RelayCommand showLastCmd;
        public RelayCommand ShowLastCmd
        {
            get
            {
                return showLastCmd ?? (showLastCmd = new RelayCommand(() => { ShowLastClick(); }));
            }

            set { showLastCmd = value; }
        }

        private RelayCommand messageWinCmd;
        public RelayCommand MessageWinCmd
        {
            get
            {
                return messageWinCmd ?? (messageWinCmd = new RelayCommand(() => { MessageWinClick(); }));
            }

            set { messageWinCmd = value; }
        }

        private RelayCommand isWorkSettCmd;
        public RelayCommand IsWorkSettCmd
        {
            get
            {
                return isWorkSettCmd ?? (isWorkSettCmd = new RelayCommand(() => { IsWorkSettClick(); }));
            }

            set { isWorkSettCmd = value; }
        }

        private RelayCommand isPreCmd;
        public RelayCommand IsPreCmd
        {
            get
            {
                return isPreCmd ?? (isPreCmd = new RelayCommand(() => { IsPreClick(); }));
            }

            set { isPreCmd = value; }
        }

        private RelayCommand isHuaBeiCmd;
        public RelayCommand IsHuaBeiCmd
        {
            get
            {
                return isHuaBeiCmd ?? (isHuaBeiCmd = new RelayCommand(() => { IsHuaBeiClick(); }));
            }

            set { isHuaBeiCmd = value; }
        }

        private RelayCommand isDetailCmd;
        public RelayCommand IsDetailCmd
        {
            get
            {
                return isDetailCmd ?? (isDetailCmd = new RelayCommand(() => { IsDetailClick(); }));
            }

            set { isDetailCmd = value; }
        }

        private RelayCommand isMemberCmd;
        public RelayCommand IsMemberCmd
        {
            get
            {
                return isMemberCmd ?? (isMemberCmd = new RelayCommand(() => { IsMemberClick(); }));
            }

            set { isMemberCmd = value; }
        }

        private RelayCommand memberCodcmd;
        public RelayCommand MemberCodcmd
        {
            get
            {
                return memberCodcmd ?? (memberCodcmd = new RelayCommand(() => { MemberCodeClick(); }));
            }

            set { memberCodcmd = value; }
        }

        private RelayCommand isScanCodeRefundCmd;
        public RelayCommand IsScanCodeRefundCmd
        {
            get
            {
                return isScanCodeRefundCmd ?? (isScanCodeRefundCmd = new RelayCommand(() => { IsScanCodeRefundClick(); }));
            }

            set { isScanCodeRefundCmd = value; }
        }

        private RelayCommand isNetworkCmd;
        public RelayCommand IsNetworkCmd
        {
            get
            {
                return isNetworkCmd ?? (isNetworkCmd = new RelayCommand(() => { IsNetworkClick(); }));
            }

            set { isNetworkCmd = value; }
        }

        private RelayCommand automaticWriteOffCmd;
        public RelayCommand AutomaticWriteOffCmd
        {
            get
            {
                return automaticWriteOffCmd ?? (automaticWriteOffCmd = new RelayCommand(() => { AutomaticWriteOffClick(); }));
            }

            set { automaticWriteOffCmd = value; }
        }
        #endregion

        public OtherViewModel()
        {

        }

        #region 方法
        /// <summary>
        /// Relies on mainBoot and otherPage already being set by LoadedMethod and on isLoading
        /// being true, so the proxy values assigned here are not saved back.
        /// </summary>
        private void Init()
        {
            // Only a merchant admin sees the detail switch; every other role gets it collapsed.
            if (GlobalData.loginInfo.RoleType != RoleType.MerchantAdmin)
            {
                IsDetailVisual = Visibility.Collapsed;
            }
            else
            {
                IsDetailVisual = Visibility.Visible;
            }


            AutoStart = PowerBoot.GetAutoStart(false);

            OtherConfigModel configModel = controlBLL.Query();

            BootOrder = configModel.is_boot_order;

            // The first row is switched to the Add style and wired to AddBootOrder. It is the only
            // row with an add button, and every later row keeps the Reduce style from CreaetBoot.
            BootOrderMode boot = CreaetBoot();
            boot.ActionBtnStyle = ActionBtnStyle.Add;
            boot.AddBootOrder = AddBootOrder;
            mainBoot.Children.Add(boot);

            List<BootOrderModel> bootOrderModels = bootOrderBLL.Query();
            // The first stored record goes to the add row, and each remaining record gets its own
            // reduce row, in list order. With three records the loop runs for i = 0 and 1 and adds
            // rows for records 1 and 2. With no records the add row is shown without data.
            if (bootOrderModels?.Count > 0)
            {
                //主
                boot.Data = bootOrderModels[0];
                boot.Data.number = bootOrderModels[0].number;

                for (int i = 0; i < bootOrderModels.Count - 1; i++)
                {
                    BootOrderMode borHandle = CreaetBoot();
                    borHandle.Data = bootOrderModels[i + 1];
                    borHandle.Data.number = bootOrderModels[i + 1].number;
                    mainBoot.Children.Add(borHandle);
                }
            }

            FloatWin = configModel.float_window;

            ShowLast = configModel.show_last;

            MessageWin = configModel.msg_window;

            // Goes through the ShowLastTime setter, which applies the fallback of 3 and saves.
            ShowLastTime = configModel.msg_show_time.ToString();

            IsWorkSett = configModel.is_work_sett;

            IsPre = configModel.is_pre;

            IsHuaBei = configModel.is_huabei;

            IsDetail = configModel.is_detail;

            IsMember = configModel.is_member;

            IsMemberCode = configModel.is_member_code;

            IsScanCodeRefund = configModel.is_scancode_refund;

            AutomaticWriteOff=configModel.automatic_write_off;
            //是否代理模式
            NetworkAgent = configModel.network_agent;

            // Both setters see isLoading as true here. ProxyIP only stores the value and raises
            // the change, and IpPort, when the stored port is not blank, copies the page's IP box
            // text and the port into GlobalData without saving.
            ProxyIP = configModel.proxy_server;
            IpPort = configModel.proxy_server_port;
        }

        private void MsgWinPreviewMethod()
        {
            // Only opens the preview popup bound to PopupIsOpenVisual; nothing is saved.
            PopupIsOpenVisual = true;
        }

        private void FloatWinPreviewMethod()
        {
            // The preview image follows the current ShowLast switch; the URIs are WPF pack paths
            // to resources built into the Cash assembly.
            if (ShowLast)
            {
                FloatImg = new BitmapImage(new Uri("/Cash;component/Resources/Images/悬浮窗/last_show.png", UriKind.Relative));
            }
            else
            {
                FloatImg = new BitmapImage(new Uri("/Cash;component/Resources/Images/悬浮窗/last_not_show.png", UriKind.Relative));
            }

            FloatPopIsOpenVisual = true;
        }

        /// <summary>
        /// 远程安装
        /// </summary>
        private void InstallRemoteMethod()
        {
            // The path is resolved against the application base directory. When the file is absent
            // the command does nothing and shows no message.
            string path = AppDomain.CurrentDomain.BaseDirectory + "Resources\\Packs\\SunloginClient.exe";

            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        /// <summary>
        /// 重设位置
        /// </summary>
        private void ResetLocationMethod()
        {
            // Delegates to the floating window's view model; nothing is stored here.
            ViewModelLocator.Instance.SuspensionVM.ResetLocation(true);
        }

        private void ExitLoginMethod()
        {
            LoginBLL bLL = new LoginBLL();
            // The stored service agreement for the current user is cleared first, then MainVM
            // performs the logout.
            bLL.ClearServiceAgreement(GlobalData.loginInfo.user_id);
            ViewModelLocator.Instance.MainVM.LoginOutMethod(false);
        }

        private void AutoStartClick()
        {
            // Only changes the system autostart entry through PowerBoot; unlike the other
            // switches, nothing goes to ControlBLL.
            if (autoStart)
            {
                PowerBoot.Start();
            }
            else
            {
                PowerBoot.Stop();
            }
        }

        private void AutomaticWriteOffClick()
        {
            controlBLL.Update(RegulateType.AutomaticWriteOff, automaticWriteOff);
        }

        private void IsDetailClick()
        {
            // The visibility is computed first, and the open page is removed by its name when the
            // switch is hidden. Then the floating window's button and the global flag are updated,
            // the visibility is broadcast for menu listeners, and the value is saved. The name
            // string must match the one MainVM registered the page under.
            Visibility inti = isDetail ? Visibility.Visible : Visibility.Collapsed;
            if (!isDetail)
            {
                ViewModelLocator.Instance.MainVM.RemoveChildren("明细");
            }
            ViewModelLocator.Instance.SuspensionVM.IsDetailVis = inti;
            GlobalData.IsDetailOpen = isDetail;
            // Messenger delivers the Visibility only to recipients registered for that type with
            // the "DetailMenu" token.
            Messenger.Default.Send(inti, "DetailMenu");
            controlBLL.Update(RegulateType.IsDetail, isDetail);
        }

        private void IsMemberClick()//此处点击后改成功则执行 反之则还原
        {
            // Turning the switch on asks the server first; turning it off needs no check.
            if (IsMember)
            {
                // The loading dialog is shown before the background request and closed on the UI
                // thread once the reply arrives.
                DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);

                Cash.Service.ServerManager server = ViewModelLocator.Instance.Login.ServerInterface;
                TaskExHelper.Run(() =>
                {
                    // Runs off the UI thread, so every property and page change below is
                    // marshalled through DispatcherHelper.
                    string result = server.QueryMemberSwitch();

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                    });
                    QueryMemberSwitch swit = RequestHelper.ResponseCheck<QueryMemberSwitch>(result);
                    // Only a successful reply with member_switch "0" blocks the switch. In that
                    // case the message is shown, IsMember goes back to false and nothing is saved.
                    // A reply that is not successful falls through, and the switch is saved as on.
                    if (swit.success && swit.member_switch == "0")
                    {
                        ViewModelLocator.Instance.MessageVM.Seconds = 5;
                        MessageControlManager.Show("尚未开通会员，请老板登录商户APP开通相关功能", GlobalData.MinorToken);
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            IsMember = false;
                        });
                        return;
                    }

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Reads the field again on the UI thread; if the switch was turned off
                        // while the request ran, the member pages are closed and off is saved.
                        if (!isMember)
                        {
                            ViewModelLocator.Instance.MainVM.RemoveChildren("会员充值");
                            ViewModelLocator.Instance.MainVM.RemoveChildren("会员收款");
                            ViewModelLocator.Instance.MainVM.RemoveChildren("会员明细");
                        }
                        GlobalData.IsMemberOpen = isMember;
                        controlBLL.Update(RegulateType.IsMember, isMember);
                    });
                });
            }
            else
            {
                // In this branch isMember is false, so the three member pages are always closed
                // before the flag is cleared and saved.
                if (!isMember)
                {
                    ViewModelLocator.Instance.MainVM.RemoveChildren("会员充值");
                    ViewModelLocator.Instance.MainVM.RemoveChildren("会员收款");
                    ViewModelLocator.Instance.MainVM.RemoveChildren("会员明细");
                }
                GlobalData.IsMemberOpen = isMember;
                controlBLL.Update(RegulateType.IsMember, isMember);
            }
        }

        private void MemberCodeClick()
        {
            // Saves first, then updates the global flag that other code reads.
            controlBLL.Update(RegulateType.IsMemberCode, IsMemberCode);
            GlobalData.IsMemberCode = IsMemberCode;
        }

        private void IsScanCodeRefundClick()
        {
            controlBLL.Update(RegulateType.IsScanCodeRefund, IsScanCodeRefund);
            GlobalData.IsScancodeRefund = IsScanCodeRefund;
        }

        private void IsNetworkClick()
        {
            // The global is updated before saving, so code reading GlobalData.Network_agent sees
            // the new mode at once.
            GlobalData.Network_agent = NetworkAgent;
            // Switching the proxy mode saves it together with the current address and port.
            int.TryParse(GlobalData.Proxy_server_port, out int port);
            controlBLL.SaveProxy(NetworkAgent, GlobalData.Proxy_server, port);
        }

        private void IsHuaBeiClick()
        {
            // Pushes the value into the cashier page view model as well as the store.
            ViewModelLocator.Instance.CashierPageVM.IsInstallment = isHuaBei;
            controlBLL.Update(RegulateType.IsHuaBei, isHuaBei);
        }

        private void IsPreClick()
        {
            // Same sequence as IsDetailClick, using the pre-authorization page and the "PreMenu"
            // token.
            Visibility inti = isPre ? Visibility.Visible : Visibility.Collapsed;
            if (!isPre)
            {
                ViewModelLocator.Instance.MainVM.RemoveChildren("预授权");
            }
            ViewModelLocator.Instance.SuspensionVM.IsPreVis = inti;
            GlobalData.IsPreOpen = isPre;
            Messenger.Default.Send(inti, "PreMenu");
            controlBLL.Update(RegulateType.IsPre, isPre);
        }

        private void IsWorkSettClick()
        {
            // Same sequence as IsDetailClick, using the shift handover page and the "ChangeMenu"
            // token.
            Visibility inti = isWorkSett ? Visibility.Visible : Visibility.Collapsed;
            if (!isWorkSett)
            {
                ViewModelLocator.Instance.MainVM.RemoveChildren("交班");
            }
            ViewModelLocator.Instance.SuspensionVM.IsWorkVis = inti;
            GlobalData.IsWorkSettOpen = isWorkSett;
            Messenger.Default.Send(inti, "ChangeMenu");
            controlBLL.Update(RegulateType.IsWorkSett, isWorkSett);
        }

        private void MessageWinClick()
        {
            controlBLL.Update(RegulateType.MsgWin, messageWin);
        }

        private void FloatWinClick()
        {
            // Saves before the floating window's visibility is changed to match.
            controlBLL.Update(RegulateType.FloatWin, floatWin);
            if (!floatWin)
            {
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Collapsed;
            }
            else
            {
                ViewModelLocator.Instance.SuspensionVM.SuspensionVisual = Visibility.Visible;
            }
        }

        private void ShowLastClick()
        {
            controlBLL.Update(RegulateType.ShowLast, showLast);
            // Shows or hides the last amount on the floating window to match the value just saved.
            if (showLast)
            {
                ViewModelLocator.Instance.SuspensionVM.DisplayLastMoney();
            }
            else
            {
                ViewModelLocator.Instance.SuspensionVM.CloseLastMoney();
            }
        }

        private void BootOrderClick()
        {
            controlBLL.Update(RegulateType.BootOrder, bootOrder);
        }

        /// <summary>
        /// Called by the add row. The new row's number is one more than the rows already in the
        /// container, counted before it is added, so with three rows shown it gets 4. The record is
        /// inserted with the same Id and number, with time set to 2.
        /// </summary>
        private void AddBootOrder()
        {
            BootOrderMode boot = CreaetBoot();
            // Replaces the Id that CreaetBoot gave, so the row and its new record share this
            // value.
            boot.Id = Guid.NewGuid().ToString("N");
            boot.Number = Command.FindVisualChildren<BootOrderMode>(mainBoot).Count() + 1;
            mainBoot.Children.Add(boot);

            BootOrderModel bootOrderModel = new BootOrderModel();
            bootOrderModel.id = boot.Id;
            bootOrderModel.time = 2;
            bootOrderModel.number = boot.Number;
            bootOrderBLL.Insert(bootOrderModel);
        }

        /// <summary>
        /// Shared row factory: each row gets a fresh Id, the Reduce style wired to ReduceBootOrder
        /// and the same margin. Callers change the style or the Id as they need.
        /// </summary>
        private BootOrderMode CreaetBoot()
        {
            BootOrderMode boot = new BootOrderMode();
            boot.Id = Guid.NewGuid().ToString("N");
            boot.ActionBtnStyle = ActionBtnStyle.Reduce;
            boot.ReduceBootOrder = ReduceBootOrder;
            boot.Margin = new Thickness(27, 14, 0, 0);
            return boot;
        }

        private void ReduceBootOrder(BootOrderMode sender)
        {
            BootOrderBLL bootOrderBLL = new BootOrderBLL();
            // Deletes the record by the row's Id, then removes the row; the remaining rows and
            // records are not renumbered.
            bootOrderBLL.Delete(sender.Id);

            mainBoot.Children.Remove(sender);
        }

        private void LoadedMethod(SettingOther other)
        {
            // Set to true again so that a reload also skips proxy saves while Init refills the
            // properties.
            isLoading = true;

            // The page and the container must be set before Init, which adds rows to mainBoot and,
            // through IpPort, reads otherPage.IPBox.
            otherPage = other;
            mainBoot = other.MainBoot;

            Init();

            // From here on, edits to the proxy address and port are saved.
            isLoading = false;
        }

        /// <summary>
        /// Bound to UnloadedCmd; it does nothing, so the page reference and its rows stay held
        /// after unload.
        /// </summary>
        private void UnloadedMethod()
        {

        }
        #endregion
    }
}
