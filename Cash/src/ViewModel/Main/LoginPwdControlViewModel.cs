/*
 * Backs the change-password form through three bound text properties and two commands. Loading the
 * view clears the fields. The change command checks them in order: all filled, then the new
 * password passing ValidatorHelper.IsPassword, then the confirmation matching. Only then does it
 * call PC_UpdatePassword on the login view model's ServerInterface and parse the reply with
 * RequestHelper.ResponseCheck. Every message goes through MessageControlManager with
 * GlobalData.LoginPwdToken, and success ends by calling MainVM.LoginOutMethod(true).
 */
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.Main
{
    public class LoginPwdControlViewModel : ViewModelBase
    {
        public LoginPwdControlViewModel()
        {

        }

        private string _oldPwd;
        public string OldPwd
        {
            get { return _oldPwd; }
            set { _oldPwd = value; RaisePropertyChanged("OldPwd"); }
        }
        private string _newPwd;
        public string NewPwd
        {
            get { return _newPwd; }
            set { _newPwd = value; RaisePropertyChanged("NewPwd"); }
        }
        private string _confirmNewPwd;
        public string ConfirmNewPwd
        {
            get { return _confirmNewPwd; }
            set { _confirmNewPwd = value; RaisePropertyChanged("ConfirmNewPwd"); }
        }

        RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    });
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }
        RelayCommand _btnChangePwdCmd;
        public RelayCommand BtnChangePwdCmd
        {
            get
            {
                if (_btnChangePwdCmd == null)
                {
                    _btnChangePwdCmd = new RelayCommand(() =>
                    {
                        BtnChangePwdMethod();
                    });
                }
                return _btnChangePwdCmd;
            }
            set { _btnChangePwdCmd = value; }
        }

        /// <summary>
        /// Runs on each load, so text typed during an earlier visit is gone when the control is
        /// shown again.
        /// </summary>
        private void LoadedMethod()
        {
            OldPwd = null;
            NewPwd = null;
            ConfirmNewPwd = null;
        }

        private void BtnChangePwdMethod()
        {
            // The checks run in a fixed order, and the first failure shows its message and
            // returns, so the server is contacted only when all three pass.
            if (string.IsNullOrEmpty(OldPwd) || string.IsNullOrEmpty(NewPwd) || string.IsNullOrEmpty(ConfirmNewPwd))
            {
                MessageControlManager.Show("密码不能为空", GlobalData.LoginPwdToken);
                return;
            }
            if (!ValidatorHelper.IsPassword(NewPwd))
            {
                MessageControlManager.Show("新密码8-12位，包含字母、数字或字符至少2项的组合", GlobalData.LoginPwdToken);
                return;
            }
            // This is an exact, case-sensitive string comparison, so "Abc12345" and "abc12345"
            // count as different.
            if (NewPwd != ConfirmNewPwd)
            {
                MessageControlManager.Show("两次密码不相同", GlobalData.LoginPwdToken);
                return;
            }
            // The request is made synchronously inside the command, with no loading dialog, and
            // its raw result string is parsed on the next line.
            string result = ViewModelLocator.Instance.Login.ServerInterface.PC_UpdatePassword(OldPwd, NewPwd);

            BaseModel model = RequestHelper.ResponseCheck<BaseModel>(result);
            if (model.success)
            {
                if (!string.IsNullOrEmpty(model.return_msg))
                {
                    MessageControlManager.Show(model.return_msg, GlobalData.LoginPwdToken);
                }
                else
                {
                    MessageControlManager.Show("修改成功", GlobalData.LoginPwdToken);
                }
                // LoginOutMethod(true) is reached only on success, after the success message is
                // shown.
                ViewModelLocator.Instance.MainVM.LoginOutMethod(true);
            }
            else
            {
                // When the server reports failure without a return_msg, the generic network-error
                // text is shown instead.
                MessageControlManager.Show(string.IsNullOrEmpty(model.return_msg) ? "网络异常,请检查网络是否正常" : model.return_msg, GlobalData.LoginPwdToken);
            }

        }
    }
}
