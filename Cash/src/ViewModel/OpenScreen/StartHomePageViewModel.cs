/*
 * Runs the startup splash screen: it initialises the local database and global settings, launches
 * background startup jobs, and drives a progress bar until it can switch to the main window. The
 * constructor calls Ready, so database setup, request addresses and the registry and rendering
 * tweaks happen before the window loads. LoadedCmd stores the window and starts the Starting loop
 * on a background worker, with End supplied alongside it. Starting launches the jobs once and then
 * ticks every 20 ms, moving ProcessBarValue through the UI dispatcher. The loop stops when the bar
 * reaches 100 after the jobs finish, or when the 8-second timeout passes first.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Core.Setting;
using Cash.LogManager;
using Cash.Model.Const;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Views.OpenScreen;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Cash.Helper;
using Microsoft.Win32;
using Newtonsoft.Json;
using Cash.Interfaces;

namespace Cash.ViewModel.OpenScreen {
    public class StartHomePageViewModel : ViewModelBase, IStartPage {
        /// <summary>
        /// Nominal progress duration in milliseconds: each loop tick sleeps time / 100 = 20 ms, so
        /// the 100 one-step increments take about 2 s plus dispatch overhead.
        /// </summary>
        private int time = 2000;
        /// <summary>
        /// Milliseconds after start_date that UpdateProcessBar will wait for the startup jobs
        /// before ending the loop anyway.
        /// </summary>
        private int timeout = 8000;
        private StartHomePage currentWindow;
        /// <summary>
        /// False only until the end of the first loop pass, so the startup jobs are launched
        /// exactly once and later passes only advance the bar.
        /// </summary>
        private volatile bool execute = false;
        private DateTime start_date;
        /// <summary>
        /// Volatile because it is written from the UI thread, inside the dispatched bar update, and
        /// from the loop thread, and read by the loop thread.
        /// </summary>
        private volatile bool is_break = false;

        /// <summary>
        /// Set by the ContinueWhenAll continuation on a pool thread once every startup job has
        /// ended; UpdateProcessBar switches its behaviour on it.
        /// </summary>
        private volatile bool task_complete = false;

        private string start_image_path;
        public string StartImagePath {
            get {
                return start_image_path;
            }
            set {
                start_image_path = value;
                RaisePropertyChanged(() => StartImagePath);
            }
        }
        private int process_bar_value;
        public int ProcessBarValue {
            get {
                return process_bar_value;
            }
            set {
                process_bar_value = value;
                RaisePropertyChanged(() => ProcessBarValue);
            }
        }
        private RelayCommand<StartHomePage> _loadedCmd;
        public RelayCommand<StartHomePage> LoadedCmd {
            get {
                if (_loadedCmd == null) {
                    _loadedCmd = new RelayCommand<StartHomePage>((window) => LoadedMethod(window));
                }
                return _loadedCmd;
            }
            set {
                _loadedCmd = value;
            }
        }
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd {
            get {
                if (_unloadedCmd == null) {
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
                }
                return _unloadedCmd;
            }
            set {
                _unloadedCmd = value;
            }
        }
        private RelayCommand clickBannerCmd;
        public RelayCommand ClickBannerCmd {
            get {
                if (clickBannerCmd == null) {
                    clickBannerCmd = new RelayCommand(() => ClickBanner());
                }
                return clickBannerCmd;
            }
            set {
                clickBannerCmd = value;
            }
        }
        public StartHomePageViewModel() {
            Ready();
        }

        /// <summary>
        /// Keeps the window so End can close it, stamps the start time, then runs the blocking
        /// Starting loop through TaskExHelper with End as the second delegate.
        /// </summary>
        private void LoadedMethod(StartHomePage startHome) {
            currentWindow = startHome;
            Start();
            TaskExHelper.Run(() => {
                Starting();
            }, () => {
                End();
            });
        }
        private void UnloadedMethod() {

        }
        private void ClickBanner() {

        }

        /// <summary>
        /// Called from the constructor. InitDB runs before InitRequestAddress because that method
        /// reads configuration through ControlBLL.
        /// </summary>
        public void Ready() {
            DBHelper db = new DBHelper();
            db.InitDB();
            InitRequestAddress();
            CloseDirect3D();
        }

        /// <summary>
        /// start_date is the reference point for the timeout check in UpdateProcessBar.
        /// </summary>
        public void Start() {

            StartImagePath = "/Cash;component/Resources/Images/开屏页/start_banner.png";
            start_date = DateTime.Now;
        }

        //执行指定等待和超时任务
        public void Starting() {
            // Loop ends only through is_break, which is set either when the bar reaches 100 or on
            // timeout.
            while (true) {
                if (is_break == true) break;
                if (execute == false) {
                    List<System.Threading.Tasks.Task> task = new List<System.Threading.Tasks.Task>();


                    //获取终端信息,请求远程参数
                    MerchantInfoBLL bll = new MerchantInfoBLL();
                    MerchantInfoModel model = bll.Query();
                    // The update check is queued only when a terminal number is stored locally, so
                    // the job list holds three or four tasks.
                    if (!String.IsNullOrEmpty(model.terminal_no)) {
                        //检查更新
                        task.Add(System.Threading.Tasks.Task.Factory.StartNew(() => {
                            ServerManager service = ViewModelLocator.Instance.Login.ServerInterface;
                            string version = System.Windows.Application.ResourceAssembly.GetName().Version.ToString().Replace(".", "");
                            string checkUpdateStr = service.PC_CheckUpdate(version);
                            UpdateInfoModel checkInfo = RequestHelper.ResponseCheck<UpdateInfoModel>(checkUpdateStr);
                            if (((Model.BaseModel)checkInfo).success) {
                                // A must_update of "2" starts the upgrade at once; any other value
                                // on a successful response only sets GlobalData.NewVersion.
                                if ("2".Equals(checkInfo.must_update)) {
                                    Upgrade upgradeInstance = new Upgrade(checkInfo);
                                    upgradeInstance.Start();
                                }
                                else GlobalData.NewVersion = true;
                            }
                        }));
                    }

                    //获取OSS配置信息
                    task.Add(System.Threading.Tasks.Task.Factory.StartNew(() => {
                        ServerManager service = new ServerManager();
                        string updateStr = service.GetOSSConfig();
                        // A blank response leaves the previous GlobalData.ServerConfig in place.
                        if (!String.IsNullOrWhiteSpace(updateStr)) {
                            GlobalData.ServerConfig = JsonConvert.DeserializeObject<ServerConfig>(updateStr);
                        }
                    }));

                    //获取解析规则
                    task.Add(System.Threading.Tasks.Task.Factory.StartNew(() => {
                        ServerManager service = new ServerManager();
                        string orderMatch = service.GetOrderMatchRule();
                        if (!String.IsNullOrWhiteSpace(orderMatch)) {
                            // As with the OSS config, a blank rule response keeps the existing
                            // ConstModel.OrderMatchStr.
                            ConstModel.OrderMatchStr = orderMatch;
                        }
                    }));
                    //刷新本地缓存的参数
                    task.Add(System.Threading.Tasks.Task.Factory.StartNew(() => {
                        #region FailClose
                        // Each region writes its default only when the key is missing or blank, so
                        // values the user already set are kept.
                        String fails = LocalResources.Read(GlobalData.SecSettings, "FailClose");
                        if (String.IsNullOrWhiteSpace(fails)) {
                            LocalResources.Write(GlobalData.SecSettings, "FailClose", "0");
                        }
                        #endregion
                        #region FailInterval
                        String intervals = LocalResources.Read(GlobalData.SecSettings, "FailInterval");
                        if (String.IsNullOrWhiteSpace(intervals)) {
                            LocalResources.Write(GlobalData.SecSettings, "FailInterval", "5000");
                        }
                        #endregion
                        #region ScreenStyle
                        String scrStyle = LocalResources.Read(GlobalData.SecSettings, "ScreenStyle");
                        if (String.IsNullOrWhiteSpace(scrStyle)) {
                            LocalResources.Write(GlobalData.SecSettings, "ScreenStyle", "1");
                        }
                        #endregion
                        #region NoDriverPrintType
                        // This key is read from and written to the PRINT_CONFIG section instead of
                        // the default one.
                        String printType = LocalResources.Read(GlobalData.SecSettings, "NoDriverPrintType", GlobalData.PRINT_CONFIG);
                        if (String.IsNullOrWhiteSpace(printType)) {
                            LocalResources.Write(GlobalData.SecSettings, "NoDriverPrintType", "0", GlobalData.PRINT_CONFIG);
                        }
                        #endregion
                    }));
                    if (task.Count > 0) {
                        System.Threading.Tasks.TaskFactory factory = new System.Threading.Tasks.TaskFactory();
                        // The continuation is built from a ToArray snapshot taken before it is
                        // added, so it waits only on the startup jobs and not on itself.
                        task.Add(factory.ContinueWhenAll(task.ToArray(), (tk) => {
                            task_complete = true;
                        }));
                    }
                    else task_complete = true;

                }
                // Runs on every pass, including the one that launches the jobs.
                UpdateProcessBar();
                execute = true;
                Thread.Sleep(time / 100);
            }
        }

        /// <summary>
        /// While the jobs are pending, the bar climbs one step per tick but stops at 99. Once they
        /// finish, it moves up one step per tick until it reaches 100. For example, if the jobs
        /// finish after about 1 s, the bar is near 50 and needs about 50 more ticks to complete.
        /// </summary>
        private void UpdateProcessBar() {
            if (task_complete) {
                DispatcherHelper.CheckBeginInvokeOnUI(() => {
                    ProcessBarValue++;
                    // is_break is set inside the dispatched delegate, so the loop thread may run a
                    // few extra ticks before it sees the flag.
                    if (process_bar_value >= 100) is_break = true;
                });
                return;
            }
            double diff = DateTime.Now.Subtract(start_date).TotalMilliseconds;
            // The timeout is checked only while the jobs are unfinished, and it stops the loop
            // wherever the bar happens to be.
            if (diff > timeout) {
                is_break = true;
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                if (process_bar_value < 99)
                    ProcessBarValue++;
            });

        }

        /// <summary>
        /// Marshals to the UI thread to show the main window first and then close the splash window
        /// stored by LoadedMethod.
        /// </summary>
        public void End() {
            //完成任务关闭窗口，跳转
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                ViewModelLocator.Instance.MainWin.Show();
                currentWindow.Close();
            });
        }

        /// <summary>
        /// 关闭Direct3D
        /// </summary>
        private void CloseDirect3D() {
            #region 关闭
            // Any failure in the registry or render-mode changes is logged and swallowed, so
            // startup carries on.
            try {
                // 关闭超时提示框
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop\", true);
                if (key != null) {
                    object valueObj = key.GetValue("WaitToKillAppTimeout");
                    if (valueObj != null) {
                        // The value is written only when it is not already "0", which avoids
                        // needless registry writes.
                        if (valueObj.ToString() != "0") {
                            key.SetValue("WaitToKillAppTimeout", 0);
                        }
                    }
                    else {
                        // When the value is absent, a subkey of the same name is created, and then
                        // the value is set to 0 on the parent key.
                        RegistryKey rightKey = key.CreateSubKey("WaitToKillAppTimeout");
                        if (rightKey != null) {
                            key.SetValue("WaitToKillAppTimeout", 0);
                        }
                    }
                }
                // 关闭Direct3D加速
                if (WindowHelper.IsWindowsXP()) {
                    if (RenderOptions.ProcessRenderMode == RenderMode.Default) {
                        RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
                    }
                    var AvalonGraphicsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Avalon.Graphics\", true);
                    //关闭Direct3D加速
                    if (AvalonGraphicsKey != null && AvalonGraphicsKey.GetValue("DisableHWAcceleration").ToString() == "0") {

                        AvalonGraphicsKey.SetValue("DisableHWAcceleration", 1);
                    }
                }
            }
            catch (Exception ex) {
                Log4NetManager.ErrorLog("XP系统关闭Direct3D异常", ex);
            }
            #endregion
        }


        private void InitRequestAddress() {
            RequestAddress address = new RequestAddress();
            //版本
            GlobalData.Ver = Convert.ToInt32(Application.ResourceAssembly.GetName().Version.ToString().Replace(".", ""));
            //API
            GlobalData.Api = address.Api;
            //会员
            GlobalData.Member = address.Member;
            GlobalData.MemberSendCode = address.MemberSendCodeUrl;
            //PAY
            GlobalData.Pay = address.Pay;
            GlobalData.Update = address.Update;
            // Local feature switches are copied into GlobalData, where the comments below note the
            // 0/1 meaning.
            OtherConfigModel other = new ControlBLL().Query();

            //是否开启明细：0-未开启，1-开启
            GlobalData.IsDetailOpen = other.is_detail;

            //是否开启工作结算：0-未开启，1-开启
            GlobalData.IsWorkSettOpen = other.is_work_sett;

            //是否开启预授权：0-未开启，1-开启
            GlobalData.IsPreOpen = other.is_pre;

            //是否开启会员功能
            GlobalData.IsMemberOpen = other.is_member;
            GlobalData.IsMemberCode = other.is_member_code;
            GlobalData.Network_agent = other.network_agent;
            GlobalData.Proxy_server = other.proxy_server;
            GlobalData.Proxy_server_port = other.proxy_server_port;
        }
    }
}
