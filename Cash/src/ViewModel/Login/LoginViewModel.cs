/*
 * Drives the login window. On load it keeps the window and its content host, shows the username
 * panel, registers the window for dialogs under LoginToken, copies the proxy settings from
 * GlobalData into bindable properties and starts a BootOrder. SetContent swaps the panel and
 * repositions the toggle button: left with a 25-unit left margin for the username panel, centered
 * for any other. The forgot-password and return commands move between the reset and username
 * panels and toggle button visibility. Proxy settings live in GlobalData: ProxyCmd saves the
 * on/off flag through ControlBLL, and EditProxyCmd opens a modal editor and then reloads address
 * and port from GlobalData. LoadedCmd has to run first, because SetContent, CloseLoginWin and
 * EditProxyMethod use the window and content host it stores.
 */
using Cash.Common.Global;
using Cash.CashControls;
using Cash.Core;
using Cash.Core.Database.BLL;
using Cash.Core.Oem;
using Cash.Core.Tool;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Views.Login;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cash.ViewModel.Login
{
    /// <summary>
    /// 登录页面 viewmodel
    /// </summary>
    public class LoginViewModel : ViewModelBase
    {
        #region 构造函数
        public LoginViewModel()
        {
            // The server manager comes from the shared factory; this class only exposes it through
            // ServerInterface and makes no calls on it.
            ServerInterface = ServerManagerFactory.Instance.CreateServerManager();
            // The login icon is resolved through OemInfo for the LogPath.Login image.
            LoginIcon = OemInfo.GetImageSource(LogPath.Login);
        }
        #endregion

        #region Field
        /// <summary>
        /// 当前Window
        /// </summary>
        private LoginWindow currentWindow;

        /// <summary>
        /// ServerManager
        /// </summary>
        private ServerManager _serverInterface;

        private ImageSource loginIcon;

        private ContentControl _currentElement;

        /// <summary>
        /// No code sets this before ForgetPwdMethod, so it starts at Visibility's default, Visible.
        /// </summary>
        private Visibility _btnPwdVis;

        private Visibility _btnReturnVis;

        /// <summary> 切换按钮居左或居中 </summary>
        private HorizontalAlignment _toggleHorizontalAlignment;

        private Thickness _toggleThickness;

        private bool _proxyCheck;

        private string _proxyIP;

        private string _proxyPort;
        #endregion

        #region 属性

        /// <summary>
        /// Read-only and null until LoadedMethod stores the window passed in by the view.
        /// </summary>
        public Window CurrentWindow
        {
            get
            {
                return this.currentWindow;
            }
        }

        /// <summary>
        /// Plain property with no change notification.
        /// </summary>
        public ServerManager ServerInterface
        {
            get
            {
                return this._serverInterface;
            }
            set
            {
                this._serverInterface = value;
            }
        }

        public ImageSource LoginIcon
        {
            get { return loginIcon; }
            set
            {
                loginIcon = value;
                RaisePropertyChanged(() => LoginIcon);
            }
        }

        public Visibility BtnPwdVis
        {
            get { return _btnPwdVis; }
            set
            {
                _btnPwdVis = value;
                RaisePropertyChanged(() => BtnPwdVis);
            }
        }

        /// <summary>
        /// LoadedMethod shows it and ForgetPwdMethod collapses it; ReturnPrePageMethod does not set
        /// it, so it stays collapsed after a return.
        /// </summary>
        public Visibility BtnReturnVis
        {
            get { return _btnReturnVis; }
            set
            {
                _btnReturnVis = value;
                RaisePropertyChanged(() => BtnReturnVis);
            }
        }

        /// <summary> 切换按钮居左或居中 </summary>
        public HorizontalAlignment ToggleHorizontalAlignment
        {
            get { return _toggleHorizontalAlignment; }
            set
            {
                _toggleHorizontalAlignment = value;
                RaisePropertyChanged(() => ToggleHorizontalAlignment);
            }
        }

        public Thickness ToggleThickness
        {
            get { return _toggleThickness; }
            set
            {
                _toggleThickness = value;
                RaisePropertyChanged(() => ToggleThickness);
            }
        }

        /// <summary>
        /// Bound to the proxy on/off switch; ProxyMethod reads the backing field when it saves.
        /// </summary>
        public bool ProxyCheck
        {
            get { return _proxyCheck; }
            set { _proxyCheck = value; RaisePropertyChanged(() => ProxyCheck); }
        }

        public string ProxyIP
        {
            get { return _proxyIP; }
            set { _proxyIP = value; RaisePropertyChanged(() => ProxyIP); }
        }

        public string ProxyPort
        {
            get { return _proxyPort; }
            set { _proxyPort = value; RaisePropertyChanged(() => ProxyPort); }
        }

        #endregion

        #region 命令
        public RelayCommand<LoginWindow> LoadedCmd
        {
            get
            {
                if (this._loadedCmd == null)
                {
                    // The view passes its LoginWindow as the command parameter, and that parameter
                    // is how the view model gets hold of the window.
                    this._loadedCmd = new RelayCommand<LoginWindow>(p =>
                    {
                        this.LoadedMethod(p);
                    }, false);
                }
                return this._loadedCmd;
            }
            set
            {
                this._loadedCmd = value;
            }
        }

        private RelayCommand<LoginWindow> _loadedCmd;

        public RelayCommand UnloadedCmd
        {
            get
            {
                if (this._unloadedCmd == null)
                {
                    this._unloadedCmd = new RelayCommand(() =>
                    {
                        this.UnloadedMethod();
                    }, false);
                }
                return this._unloadedCmd;
            }
            set
            {
                this._unloadedCmd = value;
            }
        }

        private RelayCommand _unloadedCmd;

        public RelayCommand ProxyCmd
        {
            get
            {
                if (this._proxyCmd == null)
                {
                    this._proxyCmd = new RelayCommand(() =>
                    {
                        this.ProxyMethod();
                    }, false);
                }
                return this._proxyCmd;
            }
            set
            {
                this._proxyCmd = value;
            }
        }

        private RelayCommand _proxyCmd;

        public RelayCommand EditProxyCmd
        {
            get
            {
                if (this._editProxyCmd == null)
                {
                    this._editProxyCmd = new RelayCommand(() =>
                    {
                        EditProxyMethod();
                    }, false);
                }
                return this._editProxyCmd;
            }
            set
            {
                this._editProxyCmd = value;
            }
        }

        private RelayCommand _editProxyCmd;

        public RelayCommand ForgetPwdCmd
        {
            get
            {
                if (this._forgetPwdCmd == null)
                {
                    this._forgetPwdCmd = new RelayCommand(() =>
                    {
                        ForgetPwdMethod();
                    }, false);
                }
                return this._forgetPwdCmd;
            }
            set
            {
                this._forgetPwdCmd = value;
            }
        }

        private RelayCommand _forgetPwdCmd;

        public RelayCommand BtnReturnCmd
        {
            get
            {
                if (this._btnReturnCmd == null)
                {
                    this._btnReturnCmd = new RelayCommand(() =>
                    {
                        ReturnPrePageMethod();
                    }, false);
                }
                return this._btnReturnCmd;
            }
            set
            {
                this._btnReturnCmd = value;
            }
        }

        private RelayCommand _btnReturnCmd;
        #endregion

        #region 事件方法

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void LoadedMethod(LoginWindow win)
        {
            // Both fields must be stored before SetContent, which writes into
            // _currentElement.Content and would throw a NullReferenceException on a null host.
            currentWindow = win;
            this._currentElement = win.contentControl;
            SetContent(new LoginUsernameControl());

            // Paired with Unregister in UnloadedMethod, so dialogs raised with LoginToken open
            // over this window only while it is loaded.
            DialogEx.Register(GlobalData.LoginToken, currentWindow);

            BtnReturnVis = Visibility.Visible;

            // Copying the proxy values through the properties raises change notifications, so the
            // bound controls show the current settings.
            ProxyCheck = GlobalData.Network_agent;

            ProxyIP = GlobalData.Proxy_server;

            ProxyPort = GlobalData.Proxy_server_port;

            // Started last, after the window, panel and dialog registration are ready.
            BootOrder _bootOrder = new BootOrder();

            _bootOrder.Start();
        }

        public void SetContent(UserControl control)
        {
            // Example: a LoginUsernameControl gives Left with margin (25,0,0,6), meaning left 25
            // and bottom 6; a LoginResetPasswordControl gives Center with margin (0,0,0,6).
            if (control is LoginUsernameControl)
            {
                ToggleHorizontalAlignment = HorizontalAlignment.Left;
                ToggleThickness = new Thickness(25, 0, 0, 6);
            }
            else
            {
                ToggleHorizontalAlignment = HorizontalAlignment.Center;
                ToggleThickness = new Thickness(0, 0, 0, 6);
            }
            // Only one panel is hosted at a time; each call replaces the previous content with a
            // newly created control.
            this._currentElement.Content = control;
        }

        /// <summary>
        /// 保存是否使用代理服务器
        /// </summary>
        private void ProxyMethod()
        {
            // The in-memory flag is updated before it is saved, so the rest of the program reads
            // the new value right away.
            GlobalData.Network_agent = this._proxyCheck;
            
            ControlBLL controlBLL = new ControlBLL();
            // Only the on/off flag is meant to change here; the address and port are edited
            // through EditProxyWindow, so the current ones are saved again unchanged.
            int.TryParse(GlobalData.Proxy_server_port, out int port);
            // If Proxy_server_port is null, empty or not a number such as "abc", TryParse leaves
            // port at 0 and that 0 is what gets saved.
            controlBLL.SaveProxy(this._proxyCheck, GlobalData.Proxy_server, port);
        }

        private void UnloadedMethod()
        {
            // Uses the same token and window as the registration in LoadedMethod.
            DialogEx.Unregister(GlobalData.LoginToken, currentWindow);
        }

        private void ForgetPwdMethod()
        {
            SetContent(new LoginResetPasswordControl());

            // Hides the forgot-password button while the reset panel is shown; ReturnPrePageMethod
            // shows it again.
            BtnPwdVis = Visibility.Collapsed;
            //页面开始时不显示返回按钮
            BtnReturnVis = Visibility.Collapsed;
        }

        private void ReturnPrePageMethod()
        {
            // A fresh username panel is created, so whatever was typed in an earlier panel is not
            // carried over.
            SetContent(new LoginUsernameControl());

            BtnPwdVis = Visibility.Visible;
        }
        /// <summary>
        /// 关闭登录窗口
        /// </summary>
        public void CloseLoginWin()
        {
            // Throws if called before LoadedMethod, since currentWindow is still null then.
            currentWindow.Close();
        }

        /// <summary>
        /// 打开编辑代理服务器弹窗
        /// </summary>
        private void EditProxyMethod()
        {
            // ShowDialog blocks until the editor closes; with this window as Owner the editor
            // stays on top of it.
            var dlg = new EditProxyWindow();
            dlg.Owner = (Window)currentWindow;
            dlg.ShowDialog();

            // Read back whether the dialog was saved or cancelled; the fields show whatever
            // GlobalData holds once it closes.
            ProxyIP = GlobalData.Proxy_server;
            ProxyPort = GlobalData.Proxy_server_port;
        }
        #endregion

    }
}
