/*
 * A view model for a dialog that changes a service password of length 6, confirmed by a
 * verification code. Loading clears the entry fields and fills the phone list with one entry built
 * from the logged-in merchant's phone and nick name. Selecting a phone re-validates it. Requesting
 * a code marks that a send was attempted and calls the server on a background task. Confirming
 * checks the fields locally and then calls the update endpoint synchronously. Errors appear under
 * GlobalData.ServerPwdToken; on success "CloseServerPwd" is sent and a message appears under
 * GlobalData.MainToken.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Cash.Win;
using Cash.Common.Global;
using Cash.Model.PCModel;
using Cash.Helper;
using Cash.Model;

namespace Cash.ViewModel.Main
{
    public class ServerPwdControlViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Set as soon as a code request starts, before the server answers, and never reset in this
        /// class, not even by LoadedMethod, so it stays true across later loads.
        /// </summary>
        bool _isSend;
        List<PhoneInfo> phoneListSource;
        public List<PhoneInfo> PhoneListSource
        {
            get
            {
                return phoneListSource;
            }
            set
            {
                phoneListSource = value;
                this.RaisePropertyChanged(() => PhoneListSource);
            }
        }
        public string selectedPhone;
        /// <summary>
        /// The bound selection string. It is both validated by PhoneChangeMethod and passed to the
        /// code request.
        /// </summary>
        public string SelectedPhone
        {
            get
            {
                return selectedPhone;
            }
            set
            {
                selectedPhone = value;
                this.RaisePropertyChanged(() => SelectedPhone);
            }
        }

        private string _authCode;

        public string AuthCode
        {
            get { return _authCode; }
            set { _authCode = value;
            this.RaisePropertyChanged("AuthCode"); }
        }

        private string _newPwd;

        public string NewPwd
        {
            get { return _newPwd; }
            set { _newPwd = value; 
            this.RaisePropertyChanged("NewPwd");}
        }

        private string _confirmNewPwd;

        public string ConfirmNewPwd
        {
            get { return _confirmNewPwd; }
            set { _confirmNewPwd = value;
            this.RaisePropertyChanged("ConfirmNewPwd"); }
        }



        private bool _isPhoneOK;

        /// <summary>
        /// Only PhoneChangeMethod assigns this; none of the commands here read it.
        /// </summary>
        public bool IsPhoneOK
        {
            get { return _isPhoneOK; }
            set
            {
                _isPhoneOK = value;
                this.RaisePropertyChanged(() => IsPhoneOK);
            }
        }


        public ServerPwdControlViewModel() { }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                // Each command is built once on first read and reused afterwards unless replaced
                // through its setter.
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

        private RelayCommand _btnConfirmCmd;

        public RelayCommand BtnConfirmCmd
        {
            get
            {
                if (_btnConfirmCmd == null)
                    _btnConfirmCmd = new RelayCommand(() =>
                    {
                        BtnConfirmMethod();
                    }, false);
                return _btnConfirmCmd;
            }
            set
            {
                _btnConfirmCmd = value;
            }
        }

        private RelayCommand _phoneChangeCmd;

        public RelayCommand PhoneChangeCmd
        {
            get
            {
                if (_phoneChangeCmd == null)
                    _phoneChangeCmd = new RelayCommand(() =>
                    {
                        PhoneChangeMethod();
                    }, false);
                return _phoneChangeCmd;
            }
            set
            {
                _phoneChangeCmd = value;
            }
        }

        private RelayCommand _getVerifyCodeCmd;

        public RelayCommand GetVerifyCodeCmd
        {
            get
            {
                if (_getVerifyCodeCmd == null)
                    _getVerifyCodeCmd = new RelayCommand(() =>
                    {
                        GetVerifyCodeMethod();
                    }, false);
                return _getVerifyCodeCmd;
            }
            set
            {
                _getVerifyCodeCmd = value;
            }
        }




        void LoadedMethod()
        {

            // Each load starts with empty code and password fields; SelectedPhone and IsPhoneOK
            // keep their previous values.
            AuthCode = null;
            NewPwd = null;
            ConfirmNewPwd = null;

            List<PhoneInfo> lphone = new List<PhoneInfo>();
            PhoneInfo phone = new PhoneInfo
            {
                nick_name = GlobalData.loginInfo.nick_name,
                phoneid = string.Empty,
                refund_phone = GlobalData.loginInfo.merchant_phone,
            };
            // For a phone P and nick name N the label is "P   （N）": three spaces and full-width
            // parentheses.
            phone.displayname = GlobalData.loginInfo.merchant_phone + "   （" + phone.nick_name + "）";

            lphone.Add(phone);

            PhoneListSource = lphone;
        }

        void PhoneChangeMethod()
        {
            // Recomputed only when PhoneChangeCmd runs, from ValidatorHelper.HasMobile on the
            // current selection.
            IsPhoneOK = ValidatorHelper.HasMobile(SelectedPhone);
        }

        void GetVerifyCodeMethod()
        {
            _isSend = true;

            // The request runs through TaskExHelper.Run, so the UI thread is not blocked. An empty
            // response shows nothing, and a response without success shows its return_msg.
            TaskExHelper.Run(() =>
            {
                // The arguments "1" and "2" are passed to PC_AuthCode as they stand, around the
                // selected phone.
                var str = ViewModelLocator.Instance.Login.ServerInterface.PC_AuthCode("1", SelectedPhone, "2");

                if (!string.IsNullOrEmpty(str))
                {
                    var model = RequestHelper.ResponseCheck<BaseModel>(str);
                    if (!model.success)
                        MessageControlManager.Show(model.return_msg, GlobalData.ServerPwdToken);
                }
            }, null);
        }

        void BtnConfirmMethod()
        {
            // The checks run in this order and stop at the first failure, so only one message is
            // shown per click.
            if (!_isSend)
            {
                MessageControlManager.Show("请先发送验证码", GlobalData.ServerPwdToken);
                return;
            }

            if (string.IsNullOrEmpty(AuthCode))
            {
                MessageControlManager.Show("验证码不能为空", GlobalData.ServerPwdToken);
                return;
            }

            if (string.IsNullOrEmpty(NewPwd) || string.IsNullOrEmpty(ConfirmNewPwd))
            {
                MessageControlManager.Show("密码不能为空", GlobalData.ServerPwdToken);
                return;
            }

            // Only the length is tested. Any six-character value passes this step, whatever its
            // characters.
            if (NewPwd.Length != 6)
            {
                MessageControlManager.Show("密码必须为6位纯数字", GlobalData.ServerPwdToken);
                return;
            }

            // Reached only after NewPwd has length 6, so a confirmation of another length is
            // reported as a mismatch.
            if (NewPwd != ConfirmNewPwd)
            {
                MessageControlManager.Show("两次密码不相同", GlobalData.ServerPwdToken);
                return;
            }

            // Unlike the code request, this call runs on the calling thread and blocks until the
            // server responds.
            var str = ViewModelLocator.Instance.Login.ServerInterface.PC_UpdateSer(NewPwd, AuthCode);
            var model = RequestHelper.ResponseCheck<BaseModel>(str);
            // A null parse result counts as failure, the same as success being false.
            if (model?.success == true)
            {
                // The close message is sent before the success text is shown under the main
                // window's token.
                Messenger.Default.Send<bool>(true, "CloseServerPwd");
                MessageControlManager.Show("修改成功", GlobalData.MainToken);
            }
            else
            {
                // Prefers the server's return_msg. If the model is null or the message is empty,
                // the network error text is shown instead.
                MessageControlManager.Show(model != null && !string.IsNullOrEmpty(model.return_msg) ? model.return_msg : "网络异常,请检查网络是否正常", GlobalData.ServerPwdToken);
            }
        }
    }

}
