/*
 * Drives the password-reset panel of the login window: the user enters a mobile number, requests a
 * verification code, then submits the code together with a new password typed twice. LoadedMethod
 * prepares a one-second timer and a 120-second budget. GetCodeMethod starts the timer,
 * Timer_Elapsed counts it down into the button text, and TimerComplete resets everything when the
 * budget runs out or the send request fails. Server calls run on background tasks, and changes to
 * bound properties or to the login view are posted back to the UI thread. UnloadedMethod clears
 * the inputs and disposes the timer, so LoadedMethod must run again before a code can be
 * requested.
 */
using Cash.Common.Global;
using Cash.Helper;
using Cash.Service;
using Cash.Views.Login;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;

namespace Cash.ViewModel.Login
{
    public class LoginResetPasswordControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Countdown timer shared by the load, tick, send and unload steps; created in LoadedMethod
        /// and set back to null in UnloadedMethod.
        /// </summary>
        private Timer timer;

        private string _account;
        public string Account
        {
            get { return _account; }
            set { _account = value; RaisePropertyChanged(() => Account); }
        }

        /// <summary>
        /// Remaining countdown in milliseconds; starts at 120000 and drops by the timer interval on
        /// each tick.
        /// </summary>
        private int duration;
        private string _verificationCodeTxt;
        /// <summary>
        /// Text of the get-code button: the idle label, or the remaining seconds such as "119s"
        /// while the countdown runs.
        /// </summary>
        public string VerificationCodeTxt
        {
            get { return _verificationCodeTxt; }
            set { _verificationCodeTxt = value; RaisePropertyChanged(() => VerificationCodeTxt); }
        }
        private bool _getCodeEnabled;
        /// <summary>
        /// Bound enable flag for the get-code button; false from the moment a code is requested
        /// until TimerComplete or UnloadedMethod sets it back.
        /// </summary>
        public bool GetCodeEnabled
        {
            get { return _getCodeEnabled; }
            set { _getCodeEnabled = value; RaisePropertyChanged(() => GetCodeEnabled); }
        }
        private bool _phoneTextEnabled;
        /// <summary>
        /// Bound enable flag for the number field; locked during a countdown so the number cannot
        /// change while a code is pending.
        /// </summary>
        public bool PhoneTextEnabled
        {
            get { return _phoneTextEnabled; }
            set { _phoneTextEnabled = value; RaisePropertyChanged(() => PhoneTextEnabled); }
        }

        private string _accountType;
        public string AccountType
        {
            get { return _accountType; }
            set { _accountType = value; RaisePropertyChanged(() => AccountType); }
        }


        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged(() => Code); }
        }

        private string _newPwd;
        public string NewPwd
        {
            get { return _newPwd; }
            set { _newPwd = value; RaisePropertyChanged(() => NewPwd); }
        }

        private string _confirmPwd;
        public string ConfirmPwd
        {
            get { return _confirmPwd; }
            set { _confirmPwd = value; RaisePropertyChanged(() => ConfirmPwd); }
        }

        public LoginResetPasswordControlViewModel()
        {

        }

        #region 命令
        private RelayCommand _loadedCmd;
        /// <summary>
        /// The command is created on first read and the same instance is returned afterwards; the
        /// setter replaces it. The other commands below follow the same pattern.
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }, false);
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unLoadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unLoadedCmd == null)
                {
                    _unLoadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    }, false);
                }
                return _unLoadedCmd;
            }
            set { _unLoadedCmd = value; }
        }

        private RelayCommand _getCodeCmd;
        public RelayCommand GetCodeCmd
        {
            get
            {
                if (_getCodeCmd == null)
                {
                    _getCodeCmd = new RelayCommand(() =>
                    {
                        GetCodeMethod();
                    }, false);
                }
                return _getCodeCmd;
            }
            set { _getCodeCmd = value; }
        }

        private RelayCommand _cancelCmd;
        public RelayCommand CancelCmd
        {
            get
            {
                if (_cancelCmd == null)
                {
                    _cancelCmd = new RelayCommand(() =>
                    {
                        CancelMethod();
                    }, false);
                }
                return _cancelCmd;
            }
            set { _cancelCmd = value; }
        }

        private RelayCommand _commitCmd;
        public RelayCommand CommitCmd
        {
            get
            {
                if (_commitCmd == null)
                {
                    _commitCmd = new RelayCommand(() =>
                    {
                        CommitMethod();
                    }, false);
                }
                return _commitCmd;
            }
            set { _commitCmd = value; }
        }

        #endregion


        #region 加载&卸载
        private void LoadedMethod()
        {
            VerificationCodeTxt = "获取验证码";

            // The timer is built only when none exists. Its Elapsed handler is attached here and
            // detached in UnloadedMethod, so a second load without an unload does not subscribe
            // twice.
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 1000;
                timer.Elapsed += Timer_Elapsed;
            }
            PhoneTextEnabled = true;
            // The code button starts disabled after loading; TimerComplete and UnloadedMethod are
            // the places that set it back to true.
            GetCodeEnabled = false;
            // Two minutes in milliseconds: 2 × 60 × 1000 = 120000, which gives 120 one-second
            // ticks.
            duration = 2 * 60 * 1000;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so only the arithmetic
            // happens here and the text update is posted to the UI thread. Example: 120000 − 1000
            // = 119000 shows "119s"; the 120th tick reaches 0 and ends the countdown instead of
            // showing "0s".
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                TimerComplete();
                return;
            }

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                VerificationCodeTxt = string.Format("{0}s", duration / 1000);
            });
        }

        /// <summary>
        /// 验证码倒计时完成
        /// </summary>
        private void TimerComplete()
        {
            // Runs wholly on the UI thread, so stopping the timer, restoring the 120000 budget and
            // re-enabling both controls happen together. GetCodeMethod also calls it to cancel the
            // countdown when sending fails.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                timer?.Stop();
                duration = 2 * 60 * 1000;
                GetCodeEnabled = true;
                PhoneTextEnabled = true;
                VerificationCodeTxt = "获取验证码";
            });
        }


        private void UnloadedMethod()
        {
            // Clears every input so the panel opens empty on its next visit.
            Code = null;
            NewPwd = null;
            ConfirmPwd = null;
            Account = null;

            VerificationCodeTxt = "获取验证码";

            // Detaches the handler before disposing and nulls the field, so the next LoadedMethod
            // builds a fresh timer.
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
                timer.Dispose();
                timer = null;
            }

            GetCodeEnabled = true;
            PhoneTextEnabled = true;
        }
        #endregion

        #region 获取验证码
        /// <summary>
        /// 获取验证码
        /// </summary>
        private void GetCodeMethod()
        {
            // Rejects an empty or non-mobile account before anything is disabled or sent.
            if (string.IsNullOrEmpty(Account))
            {
                MessageControlManager.Show("请输入手机号", GlobalData.LoginToken);
                return;
            }

            if (!ValidatorHelper.HasMobile(Account))
            {
                MessageControlManager.Show("请输入正确的手机号", GlobalData.LoginToken);
                return;
            }

            // Locks the button and the number field and starts the countdown before the request is
            // sent, so repeated clicks cannot send again while the call is in flight.
            GetCodeEnabled = false;
            PhoneTextEnabled = false;
            timer.Start();

            // The send request runs off the UI thread. On success the countdown keeps running. On
            // failure the server message, or a fallback text when it is empty, is shown and
            // TimerComplete unlocks the controls at once.
            TaskExHelper.Run(() =>
            {
                ServerManager serverManager = ViewModelLocator.Instance.Login.ServerInterface;
                var result = RequestHelper.ResponseCheck<Model.BaseModel>(serverManager.Pc_SendAuthCode(Account));
                if (result.success)
                {
                    MessageControlManager.Show("验证码发送成功", GlobalData.LoginToken);
                }
                else
                {
                    if (!string.IsNullOrEmpty(result.return_msg))
                    {
                        MessageControlManager.Show(result.return_msg, GlobalData.LoginToken);
                    }
                    else
                    {
                        MessageControlManager.Show("验证码发送失败", GlobalData.LoginToken);
                    }
                    TimerComplete();
                }
            });
        }
        #endregion

        #region 取消
        /// <summary>
        /// 取消
        /// </summary>
        private void CancelMethod()
        {
            // Returns to the username login view and makes its password and return buttons visible
            // again.
            LoginViewModel loginViewModel = ViewModelLocator.Instance.Login;
            loginViewModel.BtnPwdVis = Visibility.Visible;
            loginViewModel.BtnReturnVis = Visibility.Visible;
            loginViewModel.SetContent(new LoginUsernameControl());
        }
        #endregion

        #region 确定
        /// <summary>
        /// 确定
        /// </summary>
        private void CommitMethod()
        {
            // Checks run in this order and stop at the first failure: all three fields filled,
            // account is a mobile number, both passwords match, new password passes the strength
            // rule.
            if (string.IsNullOrEmpty(NewPwd) || string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(ConfirmPwd))
            {
                MessageControlManager.Show("请输入正确的信息后重试", GlobalData.LoginToken);
                return;
            }
            if(!ValidatorHelper.HasMobile(Account))
            {
                MessageControlManager.Show("暂只支持手机号修改", GlobalData.LoginToken);
                return;
            }

            if (NewPwd != ConfirmPwd)
            {
                MessageControlManager.Show("输入密码不一样，请重新输入", GlobalData.LoginToken);
                return;
            }
            if (!ValidatorHelper.IsPassword(NewPwd))
            {
                MessageControlManager.Show("密码过于简单", GlobalData.LoginToken);
                // A weak password clears both password fields so the user re-enters them together.
                NewPwd = "";
                ConfirmPwd = "";
                return;
            }
            // Submits account, code and new password on a background task. Only on success is the
            // view switched back to username login, on the UI thread; on failure the entered
            // fields are kept.
            TaskExHelper.Run(() =>
            {
                ServerManager serverManager = ViewModelLocator.Instance.Login.ServerInterface;
                var result = RequestHelper.ResponseCheck<Model.BaseModel>(serverManager.PC_ForgetPassword3(Account, Code, NewPwd));
                if (result.success)
                {
                    MessageControlManager.Show("修改成功", GlobalData.LoginToken);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        LoginViewModel loginViewModel = ViewModelLocator.Instance.Login;
                        loginViewModel.SetContent(new LoginUsernameControl());
                        loginViewModel.BtnPwdVis = Visibility.Visible;
                        loginViewModel.BtnReturnVis = Visibility.Visible;
                    });
                }
                else
                {
                    if (!string.IsNullOrEmpty(result.return_msg))
                    {
                        MessageControlManager.Show(result.return_msg, GlobalData.LoginToken);
                    }
                    else
                    {
                        MessageControlManager.Show("修改失败", GlobalData.LoginToken);
                    }
                }
            });
        }
        #endregion
    }
}
