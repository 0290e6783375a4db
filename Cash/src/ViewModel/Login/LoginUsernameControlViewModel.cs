/*
 * Runs the username and password login panel. On load it reads terminal flags and saved accounts
 * from the local database, fills the form from the auto-login or last-used account, and may log in
 * at once. LoginMethod validates the input and resolves which user id the account maps to, asking
 * the server and showing a chooser window when several match. It then hands off to LoginBase,
 * whose fail, success and store-binding events finish the flow. The isRequest flag blocks
 * overlapping attempts and is cleared by each outcome path; userid persists between attempts and
 * is cleared on failure or when the account is emptied.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Login;
using Cash.Core.Oem;
using Cash.Core.Tool;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Const;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.ViewModel.Main;
using Cash.Views.Login;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using static Cash.Core.Login.LoginBase;

namespace Cash.ViewModel.Login
{
    public class LoginUsernameControlViewModel : ViewModelBase
    {

        /// <summary>
        /// Loading dialog opened by LoginMethod; the chooser path and each outcome handler close it
        /// on the UI thread.
        /// </summary>
        private CashControls.DialogEx CurrentLoading;
        /// <summary>
        /// Created on the first login attempt with its three event handlers attached;
        /// UnloadedMethod detaches them and drops it.
        /// </summary>
        private LoginBase loginBase;
        /// <summary>
        /// True while a login attempt is in flight; LoginMethod returns early while it is set.
        /// </summary>
        private bool isRequest;
        /// <summary>
        /// User id chosen for the account; when empty, LoginMethod first asks the server for the
        /// account's user list.
        /// </summary>
        private string userid;

        public LoginUsernameControlViewModel()
        {
            ImgHead = OemInfo.GetImageSource(LogPath.Login);
        }

        public string Userid
        {
            get { return userid; }
            set { userid = value; }
        }

        private ImageSource _imgHead;
        public ImageSource ImgHead
        {
            get { return _imgHead; }
            set { _imgHead = value; RaisePropertyChanged("ImgHead"); }
        }

        private int _roleIndex;
        public int RoleIndex
        {
            get { return _roleIndex; }
            set { _roleIndex = value; RaisePropertyChanged("RoleIndex"); }
        }


        private string _account;
        public string Account
        {
            get { return _account; }
            set
            {
                _account = value;
                // Clearing the account also forgets the user id, so the next login resolves the
                // user list afresh.
                if (string.IsNullOrWhiteSpace(value))
                {
                    userid = string.Empty;
                }
                RaisePropertyChanged("Account");
            }
        }

        private string _pwd;
        public string Pwd
        {
            get { return _pwd; }
            set { _pwd = value; RaisePropertyChanged("Pwd"); }
        }

        private bool _isRemeberPwd;
        public bool IsRemeberPwd
        {
            get { return _isRemeberPwd; }
            set
            {
                // Turning remember-password off also turns auto-login off. This cannot loop,
                // because IsAutoLogin(false) does not touch this property. Each set writes only
                // remember_pwd to the terminal config.
                if (!value)
                {
                    IsAutoLogin = false;
                }
                new TerminalConfigBLL().Update(new TerminalConfigInfo()
                {
                    remember_pwd = value
                });
                _isRemeberPwd = value;
                RaisePropertyChanged("IsRemeberPwd");
            }
        }

        private bool _isAutoLogin;
        public bool IsAutoLogin
        {
            get { return _isAutoLogin; }
            set
            {
                // Auto-login needs a remembered password, so true forces IsRemeberPwd on, while
                // false leaves it as it is. Each set writes only auto_login to the terminal
                // config.
                if (value)
                {
                    IsRemeberPwd = true;
                }
                TerminalConfigInfo terminalConfig = new TerminalConfigInfo();
                terminalConfig.auto_login = value;
                new TerminalConfigBLL().Update(terminalConfig);
                _isAutoLogin = value;
                RaisePropertyChanged("IsAutoLogin");
            }
        }

        private bool isAgreement;
        public bool IsAgreement
        {
            get { return isAgreement; }
            set { isAgreement = value; RaisePropertyChanged(() => IsAgreement); }
        }

        #region 命令
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get { if (_loadedCmd == null) { _loadedCmd = new RelayCommand(() => { LoadedMethod(); }, false); } return _loadedCmd; }
            set { this._loadedCmd = value; }
        }

        private RelayCommand unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get { if (unloadedCmd == null) { unloadedCmd = new RelayCommand(() => { UnloadedMethod(); }, false); } return unloadedCmd; }
            set { this.unloadedCmd = value; }
        }

        private RelayCommand serviceAgreementCmd;
        public RelayCommand ServiceAgreementCmd
        {
            get { if (serviceAgreementCmd == null) { serviceAgreementCmd = new RelayCommand(() => { ServiceAgreementMethod(); }, false); } return serviceAgreementCmd; }
            set { this.serviceAgreementCmd = value; }
        }

        private RelayCommand privacyAgreementCmd;
        public RelayCommand PrivacyAgreementCmd
        {
            get { if (privacyAgreementCmd == null) { privacyAgreementCmd = new RelayCommand(() => { PrivacyAgreementMethod(); }, false); } return privacyAgreementCmd; }
            set { this.privacyAgreementCmd = value; }
        }

        private List<UserInfoModel> _accountList;
        public List<UserInfoModel> AccountList
        {
            get { return _accountList; }
            set { _accountList = value; RaisePropertyChanged("AccountList"); }
        }

        private UserInfoModel _accountSelectedItem;
        public UserInfoModel AccountSelectedItem
        {
            get { return _accountSelectedItem; }
            set { _accountSelectedItem = value; RaisePropertyChanged(() => AccountSelectedItem); }
        }

        private RelayCommand _loginCmd;
        public RelayCommand LoginCmd
        {
            get { if (_loginCmd == null) { _loginCmd = new RelayCommand(() => { LoginMethod(); }, false); } return _loginCmd; }
            set { this._loginCmd = value; }
        }

        


        private RelayCommand<string> _accountSelectionItemDeleteCmd;
        public RelayCommand<string> AccountSelectionItemDeleteCmd
        {
            get { if (_accountSelectionItemDeleteCmd == null) { _accountSelectionItemDeleteCmd = new RelayCommand<string>(str => { AccountSelectionItemDeleteMethod(str); }, false); } return _accountSelectionItemDeleteCmd; }
            set { this._accountSelectionItemDeleteCmd = value; }
        }

        private RelayCommand _accountSelectionChangedCmd;
        public RelayCommand AccountSelectionChangedCmd
        {
            get { if (_accountSelectionChangedCmd == null) { _accountSelectionChangedCmd = new RelayCommand(() => { AccountSelectionChangedMethod(); }, false); } return _accountSelectionChangedCmd; }
            set { this._accountSelectionChangedCmd = value; }
        }
        #endregion

        #region 加载&卸载
        private void LoadedMethod()
        {
            TerminalConfigInfo configQuery = new TerminalConfigBLL().Query();
            // Missing config or missing flags count as false. Because the setters are coupled,
            // order matters: with auto_login true and remember_pwd false, IsAutoLogin(true) first
            // switches remember on, then IsRemeberPwd(false) switches both off again. Both setters
            // also write back to the config.
            IsAutoLogin = configQuery == null || !configQuery.auto_login.HasValue ? false : configQuery.auto_login.Value;
            IsRemeberPwd = configQuery == null || !configQuery.remember_pwd.HasValue ? false : configQuery.remember_pwd.Value;
            string terminalNo = new MerchantInfoBLL().Query().terminal_no;
            // Without a terminal number the accounts are not loaded; PowerBoot.Start is called
            // instead and loading stops.
            if (string.IsNullOrWhiteSpace(terminalNo))
            {
                PowerBoot.Start();
                return;
            }
            LoginBLL login = new LoginBLL();
            var accountList = login.QueryAllAcount();
            // AccountList is never left null; an empty query result becomes an empty list.
            if (accountList != null && accountList.Count > 0)
            {
                AccountList = accountList;
            }
            else
            {
                AccountList = new List<UserInfoModel>();
            }
            var query = login.AutoLoginQuery();
            // An account flagged for auto-login fills the form and logs in straight away, but only
            // if its agreement check passes; otherwise the form stays filled and waits for the
            // user.
            if (query != null)
            {
                Account = query.login_account;
                Pwd = query.Login_Pwd;
                var checkPrivacy = CheckPrivacyAgreement(query);
                if (!checkPrivacy)
                {
                    return;
                }
                userid = query.User_Id;
                LoginMethod();
            }
            else
            {
                UserInfoModel lastUser = login.QueryLastUser();
                if (lastUser == null)
                {
                    return;
                }
                // Otherwise the last used account is shown, falling back to its phone number when
                // no login account is stored. A stored password is filled in, but no login is
                // started.
                Account = string.IsNullOrWhiteSpace(lastUser.login_account) ? lastUser.Login_Phone : lastUser.login_account;
                if (!string.IsNullOrWhiteSpace(lastUser.Login_Pwd))
                {
                    Pwd = lastUser.Login_Pwd;
                }
                // The result is ignored here; a passing check still sets IsAgreement inside the
                // method.
                CheckPrivacyAgreement(lastUser);
            }
        }

        private void AccountSelectionChangedMethod()
        {
            // Selections without an item or without a user id are ignored.
            if (AccountSelectedItem == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(AccountSelectedItem.User_Id))
            {
                return;
            }
            // Auto_Login "1" turns both flags on and anything else turns both off; a stored
            // password then turns remember back on without re-enabling auto-login.
            if ("1".Equals(AccountSelectedItem.Auto_Login))
            {
                IsAutoLogin = true;
                IsRemeberPwd = true;
            }
            else
            {
                IsAutoLogin = false;
                IsRemeberPwd = false;
            }
            if (!string.IsNullOrWhiteSpace(AccountSelectedItem.Login_Pwd))
            {
                IsRemeberPwd = true;
            }
            // The stored value is copied into Pwd, so GetEncryptionPwd later recognises it and
            // does not hash it again. An account with no stored password clears Pwd.
            Pwd = AccountSelectedItem.Login_Pwd;
            // Assigned directly so a failing check clears IsAgreement; CheckPrivacyAgreement
            // itself only ever sets it to true.
            IsAgreement = CheckPrivacyAgreement(AccountSelectedItem);
        }

        private void AccountSelectionItemDeleteMethod(string str)
        {
            // Removes the saved account, then reruns LoadedMethod to rebuild the list and the
            // form; this can start an auto-login again if an auto-login record remains.
            new TerminalConfigBLL().Delete_login_account(str);
            LoadedMethod();
        }

        private bool CheckPrivacyAgreement(UserInfoModel user)
        {
            // A user who never accepted the agreement fails immediately.
            if (user.is_agreement == 0)
            {
                return false;
            }
            if (GlobalData.ServerConfig != null)
            {
                // The version is compared only when the server reports one and the user has a
                // stored version above 0. Dots are stripped before parsing, so "1.2.0" becomes
                // 120, and any other stored number fails the check.
                if (!string.IsNullOrWhiteSpace(GlobalData.ServerConfig.ProtocolVersion) && user.agreement_version > 0)
                {
                    if (user.agreement_version != int.Parse(GlobalData.ServerConfig.ProtocolVersion.Replace(".", "")))
                    {
                        return false;
                    }
                }
            }
            // Passing sets IsAgreement as a side effect as well as returning true.
            IsAgreement = true;
            return true;
        }

        private void UnloadedMethod()
        {
            // Detaches the handlers so a dropped LoginBase no longer calls into this view model;
            // the next LoginMethod builds a new one.
            if (loginBase != null)
            {
                loginBase.LoginFailEvent -= LoginBase_LoginFailEvent;
                loginBase.LoginSuccessEvent -= LoginBase_LoginSuccessEvent;
                loginBase.BindStoreEvent -= LoginBase_BindStoreEvent;
                loginBase = null;
            }
        }

        /// <summary>
        /// 加载服务协议页面
        /// </summary>
        private void ServiceAgreementMethod()
        {
            // Process.Start passes the configured address to the shell, which opens it outside the
            // application.
            Process.Start(ConstModel.ServiceAgreementUrl);
        }

        /// <summary>
        /// 加载隐私协议页面
        /// </summary>
        private void PrivacyAgreementMethod()
        {
            Process.Start(ConstModel.PrivacyAgreementUrl);
        }
        #endregion
        /// <summary>
        /// 登录方法（点击登录调用的方法）
        /// </summary>
        public void LoginMethod()
        {
            // Guard order: both fields filled, agreement accepted, then no attempt already
            // running; only after all three is the loading dialog shown.
            if (string.IsNullOrWhiteSpace(Account) || string.IsNullOrWhiteSpace(Pwd))
            {
                MessageControlManager.Show("账号或密码不能为空", GlobalData.LoginToken);
                return;
            }
            if (!IsAgreement)
            {
                MessageControlManager.Show("请阅读并同意服务协议及隐私协议", GlobalData.LoginToken);
                return;
            }
            if (isRequest)
            {
                return;
            }
            isRequest = true;
            CurrentLoading = LoadingControlManager.Show(GlobalData.LoginToken);
            // LoginBase is reused across attempts, so its events are subscribed only once.
            if (loginBase == null)
            {
                loginBase = new LoginBase(ViewModelLocator.Instance.Login.ServerInterface);
                loginBase.LoginFailEvent += LoginBase_LoginFailEvent;
                loginBase.LoginSuccessEvent += LoginBase_LoginSuccessEvent;
                loginBase.BindStoreEvent += LoginBase_BindStoreEvent;
            }

            // Without a known user id, the account's user list is fetched on a background task. A
            // failed request or an empty list goes to the fail handler, exactly one user is logged
            // in directly, and several users open the multi-account window instead.
            if (string.IsNullOrWhiteSpace(userid))
            {
                TaskExHelper.Run(() =>
                {
                    var data = loginBase.FindUserList(Account, GetEncryptionPwd(Pwd));
                    if (!data.success)
                    {
                        LoginBase_LoginFailEvent(data.return_msg);
                        return;
                    }

                    if (data.user_list == null || data.user_list.Count == 0)
                    {
                        LoginBase_LoginFailEvent(data.return_msg);
                        return;
                    }

                    if (data.user_list.Count == 1)
                    {
                        userid = data.user_list[0].userid;
                        //登录
                        loginBase.StartLogin(Account, GetEncryptionPwd(Pwd), userid);
                    }
                    else
                    {
                        // The chooser path is not a login result, so the flag is cleared and the
                        // loading dialog closed here. The window is modal and placed at the login
                        // window's top-left corner.
                        isRequest = false;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            CurrentLoading?.Close();
                            ViewModelLocator.Instance.MultiLogin.Data = data.user_list;
                            MultiAccountLoginWindow multiAccountLoginWindow = new MultiAccountLoginWindow();
                            multiAccountLoginWindow.Top = ViewModelLocator.Instance.Login.CurrentWindow.Top;
                            multiAccountLoginWindow.Left = ViewModelLocator.Instance.Login.CurrentWindow.Left;
                            multiAccountLoginWindow.ShowDialog();
                        });
                    }
                });
            }
            else
            {
                // With a user id already known, the login starts directly on the calling thread;
                // the outcome arrives through the LoginBase events.
                loginBase.StartLogin(Account, GetEncryptionPwd(Pwd), userid);
            }
        }

        private string GetEncryptionPwd(string pwd)
        {
            // Returns the password unchanged when it is more than 35 characters of digits only, or
            // when it equals the Login_Pwd stored for the current userid; anything else goes
            // through MD5Helper.PassWordMd5. Since the success handler stores this result as
            // Login_Pwd, a saved password loaded back into Pwd is not hashed a second time.
            if (pwd.Length > 35 && ValidatorHelper.IsPureNumber(pwd))
            {
                return pwd;
            }
            var UserInfoModel = new LoginBLL().Query(userid);
            if (pwd.Equals(UserInfoModel?.Login_Pwd))
            {
                return pwd;
            }

            return MD5Helper.PassWordMd5(pwd);
        }


        private void LoginBase_BindStoreEvent(LoginModel loginModel)
        {
            // Store binding ends the login attempt, so the flag is cleared and the loading dialog
            // closed before the store list is requested.
            isRequest = false;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentLoading?.Close();
            });
            ServerManager serverManager = ViewModelLocator.Instance.Login.ServerInterface;
            var storeData = RequestHelper.ResponseCheck<StoreList>(serverManager.FindStoreList(0, ""));
            // A failed request or an empty store list only shows the server message, and no
            // binding window opens.
            if (!storeData.success)
            {
                MessageControlManager.Show(storeData.return_msg, GlobalData.LoginToken);
                return;
            }
            if (storeData.store_list == null || storeData.store_list.Count == 0)
            {
                MessageControlManager.Show(storeData.return_msg, GlobalData.LoginToken);
                return;
            }
            //插入一条默认不绑定数据
            storeData.store_list.Insert(0, new StoreDetailObject()
            {
                store_name = "暂不绑定门店",
                store_id = "",
                store_code = ""
            });
            // The list now starts with an entry whose id and code are empty, standing for no bound
            // store. It is handed to the BindStore view model and shown in a modal window at the
            // login window's position.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.BindStore.FirstStoreList = storeData;
                BindStoreWindow bindStoreWindow = new BindStoreWindow();
                bindStoreWindow.Top = ViewModelLocator.Instance.Login.CurrentWindow.Top;
                bindStoreWindow.Left = ViewModelLocator.Instance.Login.CurrentWindow.Left;
                bindStoreWindow.ShowDialog();
            });
        }
        private void LoginBase_LoginSuccessEvent(LoginModel loginModel)
        {
            // The follow-up work touches bound state and windows, so it runs on the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentLoading?.Close();
                UserInfoModel userInfo = new UserInfoModel();

                // With auto-login on, ClearAutoLogin runs first, then the hashed password is saved
                // with Auto_Login "1". Otherwise Auto_Login is "0", and the password is saved only
                // when remember-password is on; when it is off, an empty password is saved.
                if (IsAutoLogin)
                {
                    new LoginBLL().ClearAutoLogin();
                    userInfo.Login_Pwd = GetEncryptionPwd(Pwd);
                    userInfo.Auto_Login = "1";
                }
                else
                {
                    userInfo.Login_Pwd = "";
                    userInfo.Auto_Login = "0";
                    if (IsRemeberPwd)
                    {
                        userInfo.Login_Pwd = GetEncryptionPwd(Pwd);
                    }
                }
                MainViewModel mainVM = ViewModelLocator.Instance.MainVM;
                mainVM.CurrentRole = loginModel.RoleType.GetEnumDesc();
                mainVM.RolePhone = loginModel.login_phone;
                // Hands the login result and the saved-account record to the main view model,
                // makes its window the application's main window, and hides the login window.
                mainVM.LoginSuccess(loginModel, userInfo);
                Application.Current.MainWindow = mainVM.CurrentWindow;
                ViewModelLocator.Instance.LoginWin.Visibility = Visibility.Hidden;
            });
            // Cleared once the UI work is queued, without waiting for it to run.
            isRequest = false;
        }
        private void LoginBase_LoginFailEvent(string msg)
        {
            // Forgetting the user id makes the next attempt look up the account's user list again.
            userid = string.Empty;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentLoading?.Close();
            });
            MessageControlManager.Show(msg, GlobalData.LoginToken);
            isRequest = false;
        }
    }
}
