/*
 * Backs the page shown when a member balance refund fails. Loading hides the minor window's
 * maximize and normal buttons and subscribes to the global Escape key hook; unloading removes that
 * subscription and resets GlobalData.isOutPut. Escape and the return command both go back to the
 * member balance detail list, while the detail command opens the settings menu. PayErrorStr and
 * ReturnNoticeVis carry the error text and the notice visibility for the view.
 */
using Cash.Common.Global;
using Cash.Core.Scan;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Timers;
using System.Windows;

namespace Cash.ViewModel.Member.Refund
{
    public class MemberBalanceRefundFailPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Set on the first Escape after each load, so repeated presses trigger only one return;
        /// LoadedMethod clears it.
        /// </summary>
        bool isEsc = false;

        public MemberBalanceRefundFailPageControlViewModel()
        {
        }

        bool returnNoticeVis = false;
        /// <summary>
        /// Bound visibility flag for the notice; nothing in this class changes it, so callers set
        /// it.
        /// </summary>
        public bool ReturnNoticeVis
        {
            set
            {
                returnNoticeVis = value;
                this.RaisePropertyChanged(() => ReturnNoticeVis);
            }
            get { return returnNoticeVis; }
        }

        private string _payErrorStr;
        public string PayErrorStr
        {
            get { return _payErrorStr; }
            set
            {
                _payErrorStr = value;
                RaisePropertyChanged(() => PayErrorStr);
            }
        }

        #region 命令绑定
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() => { this.LoadedMethod(); }, false);
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand returnDetailCmd;
        public RelayCommand ReturnDetailCmd
        {
            get
            {
                if (returnDetailCmd == null)
                {
                    returnDetailCmd = new RelayCommand(() => { this.ReturnDetailMethod(); }, false);
                }
                return returnDetailCmd;
            }
            set { returnDetailCmd = value; }
        }
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => { this.UnloadedMethod(); }, false);
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _returnCmd;
        public RelayCommand ReturnCmd
        {
            get
            {
                if (_returnCmd == null)
                {
                    _returnCmd = new RelayCommand(() => { this.ReturnMethod(); }, false);
                }
                return _returnCmd;
            }
            set { _returnCmd = value; }
        }
        #endregion

        /// <summary>
        /// load 
        /// </summary>
        public void LoadedMethod()
        {
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
            isEsc = false;
            // Each load adds one handler; UnloadedMethod must run before the next load, or Escape
            // would call the handler twice.
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;
        }

        /// <summary>
        /// unload
        /// </summary>
        public void UnloadedMethod()
        {
            GlobalData.isOutPut = false;
            // Removing the handler keeps Escape presses on later pages from navigating back to the
            // balance list.
            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;
        }

        /// <summary>
        /// 返回详情
        /// </summary>
        private void ReturnDetailMethod()
        {
            // Goes to the settings menu, not to the balance list that ReturnMethod opens.
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Setting);
        }

        private void HookManager_KeyPressEscEvent()
        {
            if (isEsc)
                return;

            isEsc = true;
            this.ReturnMethod();
        }


        /// <summary>
        /// 返回列表页
        /// </summary>
        public void ReturnMethod()
        {
            // DispatcherHelper runs the navigation directly when already on the UI thread and
            // queues it otherwise, so both the command and the Escape hook can call this.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_BalanceDetail);
            });
        }
    }
}
