/*
 * Builds the account picker. When the window loads, it adds one MultiAccount control per entry of
 * Data to mainWork. When one of them raises LoginEvent, it closes the window and starts login for
 * that account's userid through the LoginUsername view model. Data must be set before the window
 * loads, and unloading detaches the handlers attached at load.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Model.PCModel;
using Cash.Views.Login;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.TextFormatting;

namespace Cash.ViewModel.Login
{
    public class MultiLoginViewModel:ViewModelBase
    {
        /// <summary>
        /// Set by the caller before loading; LoadedMethod reads its Count, so it must not be null.
        /// </summary>
        public List<UserList> Data;
        MultiAccountLoginWindow currentWindow;
        RelayCommand<MultiAccountLoginWindow> _loadedCmd;
        RelayCommand _unloadedCmd;
        RelayCommand _btnReturnCmd;
        public RelayCommand<MultiAccountLoginWindow> LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<MultiAccountLoginWindow>(p => LoadedMethod(p));
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
                }
                return _unloadedCmd;
            }
            set
            {
                _unloadedCmd = value;
            }
        }
        public RelayCommand BackCmd
        {
            get
            {
                if (_btnReturnCmd == null)
                {
                    _btnReturnCmd = new RelayCommand(() => BackCmdMethod());
                }
                return _btnReturnCmd;
            }
            set
            {
                _btnReturnCmd = value;
            }
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void BackCmdMethod()
        {
            currentWindow?.Close();
        }
        /// <summary>
        /// 添加多账户
        /// </summary>
        private void LoadedMethod(MultiAccountLoginWindow p)
        {
            currentWindow = p;
            for (int i = 0; i < Data.Count; i++)
            {
                // Each control gets its own account entry and raises LoginEvent with that entry.
                MultiAccount multiAccount = new MultiAccount(Data[i]);
                multiAccount.LoginEvent += MultiAccount_LoginEvent;
                // Every control after the first gets a 16 unit top margin, which spaces out the
                // stacked accounts.
                if (i>0)
                {
                    multiAccount.Margin = new Thickness(0, 16, 0, 0);
                }
                currentWindow.mainWork.Children.Add(multiAccount);
                // Kept so that UnloadedMethod can detach LoginEvent from each control it created.
                multiControls.Add(multiAccount);
            }
        }
        /// <summary>
        /// 选择账户登录
        /// </summary>
        private void MultiAccount_LoginEvent(UserList sender)
        {
            // The window is closed before Userid is set and LoginMethod is called, all on the UI
            // thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                currentWindow?.Close();
                ViewModelLocator.Instance.LoginUsername.Userid = sender.userid;
                ViewModelLocator.Instance.LoginUsername.LoginMethod();
            });
        }
        /// <summary>
        /// Filled during LoadedMethod; nothing clears it.
        /// </summary>
        List<MultiAccount> multiControls = new List<MultiAccount>();
        /// <summary>
        /// 卸载多账户
        /// </summary>
        private void UnloadedMethod()
        {
            // Only the handlers are removed; the controls stay in multiControls.
            if (multiControls.Count > 0)
            {
                multiControls.ForEach(p => 
                {
                    p.LoginEvent -= MultiAccount_LoginEvent;
                });
            }
        }
    }
}
