/*
 * Holds the state of the timeout page in the pre-authorization flow. Init records which operation
 * timed out and builds the button caption. AgainCmd later uses that stored status to ask the
 * PreMainWindow view model to reopen the matching page, so Init must run before the button does
 * anything useful. LoadedCmd and UnloadedCmd are bound but have empty bodies.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.Pre
{
   public class PreTimeOutPageVM:ViewModelBase
    {
        private string _btnTitle;
        public string BtnTitle
        {
            get { return _btnTitle; }
            set
            {
                _btnTitle = value;
                this.RaisePropertyChanged("BtnTitle");
            }
        }

        private string _currentPageTime;

        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set { _currentPageTime = value;this.RaisePropertyChanged(()=>CurrentPageTime); }
        }



        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            // Each command is created lazily on first read and then reused; assigning the property
            // replaces it.
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand(() => LoadedMethod()));
            set => _loadedCmd = value;
        }
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get => _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() => UnloadedMethod()));
            set => _unloadedCmd = value;
        }

        private RelayCommand _againCmd;
        public RelayCommand AgainCmd
        {
            get => _againCmd ?? (_againCmd = new RelayCommand(() => AgainMethod()));
            set => _againCmd = value;
        }

        private void LoadedMethod()
        {

        }
        private void UnloadedMethod()
        {

        }


        /// <summary>
        /// Set only by Init, and selects the page that AgainMethod reopens.
        /// </summary>
        private Model.Enum.PreauthStatus preStatus;
        /// <summary>
        /// 重新按钮
        /// </summary>
        private void AgainMethod()
        {
            // A value outside these four cases matches no branch, so the button then does nothing.
            switch (preStatus)
            {
                case Model.Enum.PreauthStatus.Preauth:
                    ViewModelLocator.Instance.PreMainWindow.OpenPrePageMethod();
                    break;
                case Model.Enum.PreauthStatus.Complete:
                    ViewModelLocator.Instance.PreMainWindow.OpenPreCompletePageMethod();
                    break;
                case Model.Enum.PreauthStatus.Cancel:
                    ViewModelLocator.Instance.PreMainWindow.OpenPreCancelPageMethod();
                    break;
                case Model.Enum.PreauthStatus.CompleteCancel:
                    ViewModelLocator.Instance.PreMainWindow.OpenPreCompleteCancelPageMethod();
                    break;
            }
        }


        /// <summary>
        /// 超时页面初始化
        /// </summary>
        public void Init(Model.Enum.PreauthStatus status)
        {
            preStatus = status;
            // The caption is the literal prefix joined to the description that
            // StringHelper.GetEnumDesc returns for the status.
            BtnTitle = "重新" + Helper.StringHelper.GetEnumDesc(status);
        }
    }
}
