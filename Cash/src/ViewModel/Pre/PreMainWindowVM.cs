/*
 * Holds navigation state for the pre-authorization window. Four flags back the radio buttons for
 * the four operations, and each open method sets its flag and navigates the MinorWindow frame.
 * Plain pre-authorization goes to PrePage; the other three operations share the QueryOrder page
 * and reconfigure its view model with Init for the chosen status. On load the default PrePage
 * opens unless IsJump is set, and unload clears IsJump. PreFailPageVM calls the same public open
 * methods to restart an operation after a failure.
 */
using Cash.Common;
using Cash.Model.Enum;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;

namespace Cash.ViewModel.Pre
{
    /// <summary>
    /// 功能说明
    /// </summary>
    public class PreMainWindowVM : ViewModelBase
    {

        #region 公共字段
        /// <summary>
        /// RadioButton状态
        /// </summary>
        private bool _preCheck;
        /// <summary>
        /// Set true by OpenPrePageMethod so the radio button for plain pre-authorization shows as
        /// selected; this class only ever assigns true to the four flags, never false.
        /// </summary>
        public bool PreCheck
        {
            get { return _preCheck; }
            set
            {
                _preCheck = value;
                RaisePropertyChanged(() => PreCheck);
            }
        }

        /// <summary>
        /// RadioButton状态
        /// </summary>
        private bool _preCompleteCheck;
        public bool PreCompleteCheck
        {
            get { return _preCompleteCheck; }
            set
            {
                _preCompleteCheck = value;
                RaisePropertyChanged(() => PreCompleteCheck);
            }
        }

        /// <summary>
        /// RadioButton状态
        /// </summary>
        private bool _preCancelCheck;
        public bool PreCancelCheck
        {
            get { return _preCancelCheck; }
            set
            {
                _preCancelCheck = value;
                RaisePropertyChanged(() => PreCancelCheck);
            }
        }

        /// <summary>
        /// RadioButton状态
        /// </summary>
        private bool _preCompleteCancelCheck;
        public bool PreCompleteCancelCheck
        {
            get { return _preCompleteCancelCheck; }
            set
            {
                _preCompleteCancelCheck = value;
                RaisePropertyChanged(() => PreCompleteCancelCheck);
            }
        }


        /// <summary>
        /// 页面是否跳转
        /// </summary>
        private bool _isJump;
        /// <summary>
        /// When true at load, LoadedMethod skips opening the default page; this class itself only
        /// clears it, on unload.
        /// </summary>
        public bool IsJump
        {
            get { return _isJump; }
            set
            {
                _isJump = value;
                RaisePropertyChanged(() => IsJump);
            }
        }

        #endregion



        #region gsmvvm命令绑定

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd
                    ?? (_loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }));
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd
                    ?? (_unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    }));
            }
            set { _unloadedCmd = value; }
        }


        private RelayCommand _openPreCmd;
        public RelayCommand OpenPreCmd
        {
            get
            {
                return _openPreCmd
                    ?? (_openPreCmd = new RelayCommand(() =>
                    {
                        OpenPrePageMethod();
                    }));
            }
            set { _openPreCmd = value; }
        }

        private RelayCommand _openPreCompleteCmd;
        public RelayCommand OpenPreCompleteCmd
        {
            get
            {
                return _openPreCompleteCmd
                    ?? (_openPreCompleteCmd = new RelayCommand(() =>
                    {
                        OpenPreCompletePageMethod();
                    }));
            }
            set { _openPreCompleteCmd = value; }
        }

        private RelayCommand _openPreCancelCmd;
        public RelayCommand OpenPreCancelCmd
        {
            get
            {
                return _openPreCancelCmd
                    ?? (_openPreCancelCmd = new RelayCommand(() =>
                    {
                        OpenPreCancelPageMethod();
                    }));
            }
            set { _openPreCancelCmd = value; }
        }


        private RelayCommand _openPreCompleteCancelCmd;
        public RelayCommand OpenPreCompleteCancelCmd
        {
            get
            {
                return _openPreCompleteCancelCmd
                    ?? (_openPreCompleteCancelCmd = new RelayCommand(() =>
                    {
                        OpenPreCompleteCancelPageMethod();
                    }));
            }
            set { _openPreCompleteCancelCmd = value; }
        }


        #endregion


        #region 命令绑定方法

        /// <summary>
        /// 页面加载完成命令
        /// </summary>
        private void LoadedMethod()
        {
            // Skipping the default navigation keeps whatever page was chosen before the window
            // loaded; otherwise the window starts on PrePage.
            if (!IsJump)
            {
                OpenPrePageMethod();
            }
        }

        /// <summary>
        /// 页面销毁命令
        /// </summary>
        private void UnloadedMethod()
        {
            // Clearing the flag makes the next load open the default page again unless the flag is
            // set once more before then.
            IsJump = false;
        }


        /// <summary>
        /// 打开预授权页面
        /// </summary>
        public void OpenPrePageMethod()
        {
            // Selects the radio button before navigating so the highlighted option matches the
            // page shown; PreFailPageVM also calls this to restart a pre-authorization.
            PreCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PrePage");
        }

        /// <summary>
        /// 打开预授权完成页面
        /// </summary>
        public void OpenPreCompletePageMethod()
        {
            PreCompleteCheck = true;
            // The three follow-up operations share the QueryOrder page; the Init call below
            // switches it to this operation's status and clears its previous inputs.
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "QueryOrder");
            ViewModelLocator.Instance.PreQueryOrderPage.KeyTextVis = System.Windows.Visibility.Collapsed;
            // Init stores the status, which later decides the order-status check, the not-found
            // title and the page the lookup leads to.
            ViewModelLocator.Instance.PreQueryOrderPage.Init(PreauthStatus.Complete);
        }

        /// <summary>
        /// 打开预授权撤销页面
        /// </summary>
        public void OpenPreCancelPageMethod()
        {
            PreCancelCheck = true;
            // Same shared page as the complete flow, set to the cancel status so only orders whose
            // pay status code is "7" pass the lookup.
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "QueryOrder");
            ViewModelLocator.Instance.PreQueryOrderPage.KeyTextVis = System.Windows.Visibility.Collapsed;
            ViewModelLocator.Instance.PreQueryOrderPage.Init(PreauthStatus.Cancel);
        }

        /// <summary>
        /// 打开预授权完成撤销页面
        /// </summary>
        public void OpenPreCompleteCancelPageMethod()
        {
            PreCompleteCancelCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "QueryOrder");
            ViewModelLocator.Instance.PreQueryOrderPage.KeyTextVis = System.Windows.Visibility.Collapsed;
            // For a completed-order cancel, Init hides the attach input (AttachVis) and the lookup
            // accepts only orders whose pay status code is "1".
            ViewModelLocator.Instance.PreQueryOrderPage.Init(PreauthStatus.CompleteCancel);
        }
        #endregion
    }
}
