/*
 * Lets a cashier confirm a service password before a protected action goes on. The view first runs
 * LoadedCmd, which clears the password and creates a fresh Result. VerifyCmd then sends the
 * password to the server on a worker thread. Back on the UI thread, it either shows the server's
 * message or raises PasswordEvent with Result and sends the "CloseVerifyPassword" message.
 * ClickEnd is false while a check is in flight.
 */
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.PCModel;
using Cash.ViewModel.Main.Refund;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;

namespace Cash.ViewModel.Main.PopupWindow
{
    public class VerifyPasswordViewModel : ViewModelBase
    {
        /// <summary>
        /// Subscribers get the shared Result object itself, whose IsOk and Msg hold the last server
        /// answer.
        /// </summary>
        public delegate void PasswordEventHandler(MsgNotify verifyData);
        public event PasswordEventHandler PasswordEvent;
        private bool _clickEnd = true;


        /// <summary>
        /// Created by LoadedMethod. VerifyMethod writes into this instance rather than replacing
        /// it, so LoadedCmd must run before VerifyCmd.
        /// </summary>
        private MsgNotify _result;

        public MsgNotify Result
        {
            get { return _result; }
            set { _result = value; }
        }


        private string _serverPwd;
        /// <summary>
        /// 服务密码
        /// </summary>
        public string ServerPwd
        {
            get { return _serverPwd; }
            set { _serverPwd = value; RaisePropertyChanged(() => ServerPwd); }
        }

        private bool _verifyOK;
        /// <summary>
        /// 验证通过
        /// </summary>
        public bool VerifyOK
        {
            get { return _verifyOK; }
            set { _verifyOK = value; RaisePropertyChanged(() => VerifyOK); }
        }

        //点击后是否完成
        public bool ClickEnd
        {
            get { return _clickEnd; }
            set { _clickEnd = value; RaisePropertyChanged(() => ClickEnd); }
        }

        #region 命令
        private RelayCommand _loadedCmd;

        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }, false);
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }


        private RelayCommand _verifyCmd;

        public RelayCommand VerifyCmd
        {
            get
            {
                if (_verifyCmd == null)
                    _verifyCmd = new RelayCommand(() =>
                    {
                        VerifyMethod();
                    }, false);
                return _verifyCmd;
            }
            set
            {
                _verifyCmd = value;
            }
        }
        #endregion




        #region 构造函数
        public VerifyPasswordViewModel()
        {
        }
        #endregion

        #region 方法

        /// <summary>
        /// 已加载
        /// </summary>
        private void LoadedMethod()
        {
            // Clears any password left from an earlier opening, since the same view model instance
            // is reused each time the window is shown.
            ServerPwd = null;
            ClickEnd = true;
            Result = new MsgNotify()
            {
                Msg = "",
                IsOk = false,
            };
        }

        /// <summary>
        /// 验证
        /// </summary>
        private void VerifyMethod()
        {
            // A null or empty password stops here without calling the server and without touching
            // ClickEnd.
            if (string.IsNullOrEmpty(ServerPwd))
            {
                MessageControlManager.Show("密码不能为空，请输入密码", GlobalData.VerifyPasswordToken);
                return;
            }
            ClickEnd = false;

            TaskExHelper.Run(() =>
            {
                try
                {
                    // This local string named Result shadows the Result property inside the block;
                    // this.Result below refers to the property.
                    string Result = ViewModelLocator.Instance.Login.ServerInterface.PC_VerSer(ServerPwd);
                    var data = RequestHelper.ResponseCheck<BaseModel>(Result);
                    this.Result.IsOk = data.success;
                    this.Result.Msg = data.return_msg;
                    // The branch below is queued to the UI thread, so the finally block may set
                    // ClickEnd back to true before it runs.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (!data.success)
                        {
                            // A rejected password is cleared so it must be typed again, and the
                            // window stays open.
                            ServerPwd = null;
                            MessageControlManager.Show(data.return_msg, GlobalData.VerifyPasswordToken);
                            return;
                        }

                        PasswordEvent?.Invoke(this.Result);
                        // PasswordEvent fires before the close message, so subscribers get the
                        // result while the dialog is still open.
                        Messenger.Default.Send<bool>(true, "CloseVerifyPassword");
                    });
                }
                catch (Exception ex)
                {
                    // Network or parsing errors end here: they are logged, no message is shown,
                    // and the window stays open.
                    Log4NetManager.ErrorLog("服务密码验证异常", ex);
                }
                finally
                {
                    // Runs on the worker thread whether the call succeeded or threw, marking the
                    // click as finished.
                    ClickEnd = true;
                }
            });
        }

        #endregion

    }
}
