/*
 * Backs the page shown when the result of a member balance refund is unknown, offering a way to
 * open the member balance detail view. ReturnNoticeVis and PayErrorStr are bindable and raise
 * change notifications, but the code shown never sets them. LoadedMethod hides the minor window's
 * maximize and restore buttons, and UnloadedMethod does nothing.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Cash.ViewModel.Member.Refund
{
    /// <summary>
    /// 余额退款A：微交易退款（当面付/H5支付）
    /// 退款详情
    /// </summary>
    public class MemberBalanceRefundUnKnowPageControlViewModel : ViewModelBase
    {

        /// <summary>
        /// Backs ReturnNoticeVis, which the view binds to show the refund timeout notice.
        /// </summary>
        private bool returnNoticeVis;
        private string _payErrorStr;
        #region 属性
        /// <summary>
        /// 退款超时提示
        /// </summary>
        public bool ReturnNoticeVis
        {
            get { return returnNoticeVis; }
            set { returnNoticeVis = value; RaisePropertyChanged(() => ReturnNoticeVis); }
        }

        /// <summary>
        /// Error text for the view; this class only stores it and raises the change notification.
        /// </summary>
        public string PayErrorStr
        {
            get { return _payErrorStr; }
            set { _payErrorStr = value; RaisePropertyChanged(() => PayErrorStr); }
        }
        #endregion  

        /// <summary>
        /// 加载操作
        /// </summary>
        public RelayCommand LoadedCmd
        {
            // Creates the command on first read and reuses it; the setter can replace it.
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
        private RelayCommand _loadedCmd;

        /// <summary>
        /// 退款详情操作
        /// </summary>
        public RelayCommand ReturnDetailCmd
        {
            get
            {
                // Lazily built like the other commands, and it always routes to
                // ReturnDetailMethod.
                if (returnDetailCmd == null)
                {
                    returnDetailCmd = new RelayCommand(() =>
                    {
                        ReturnDetailMethod();
                    });
                }
                return returnDetailCmd;
            }
            set { returnDetailCmd = value; }
        }
        private RelayCommand returnDetailCmd;

        /// <summary>
        /// 卸载操作
        /// </summary>
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    });
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }
        private RelayCommand _unloadedCmd;

        #region 行为  

        public MemberBalanceRefundUnKnowPageControlViewModel()
        {

        }

        /// <summary>  
        /// 加载  
        /// </summary>  
        public void LoadedMethod()
        {
            // Hides the minor window's maximize and restore buttons while this page is shown, as
            // the success page does.
            ViewModelLocator.Instance.MinorVM.BtnMaxVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MinorVM.BtnNormalVisual = Visibility.Collapsed;
        }

        /// <summary>  
        /// 卸载  
        /// </summary>  
        public void UnloadedMethod()
        {
        }

        /// <summary>
        /// 退款详情
        /// </summary>
        private void ReturnDetailMethod()
        {
            // Opens the same balance detail menu the success page returns to, queued on the UI
            // dispatcher in case the command runs off the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(Model.Enum.MenuType.Vip_BalanceDetail);
            });
        }
        #endregion  
    }
}
