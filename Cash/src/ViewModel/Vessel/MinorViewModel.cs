/*
 * View model shared by the secondary window; it holds the hosted navigation control, the title and
 * the visibility of the back, restore, maximize and close buttons. Loading the window stores it
 * and registers it with DialogEx under GlobalData.MinorToken, so dialogs shown with that token
 * have a host. Unloading reverses this, resets the buttons and the member-detail back flags, and
 * empties the window's content. The remaining methods resize and centre the window, navigate back,
 * return to the cashier page, or ask for the window to close through a messenger message.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.LogManager;
using Cash.Views.Vessel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Cash.ViewModel.Vessel
{
    /// <summary>
    /// 二级窗体公共模块VM
    /// </summary>
    public class MinorViewModel : ViewModelBase
    {
        #region property
        /// <summary>
        /// Set on load and cleared on unload; ShowNormal takes its window as a parameter instead of
        /// reading this.
        /// </summary>
        public MinorWindow CurrentWin { get; set; }

        private UserControl _navElement;
        public UserControl NavElement
        {
            get => _navElement;
            set
            {
                _navElement = value;
                RaisePropertyChanged(() => NavElement);
            }
        }

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private Visibility _btnBackVis = Visibility.Collapsed;
        public Visibility BtnBackVis
        {
            get => _btnBackVis;
            set
            {
                _btnBackVis = value;
                RaisePropertyChanged(() => BtnBackVis);
            }
        }

        private Visibility _btnNormalVisual = Visibility.Collapsed;
        public Visibility BtnNormalVisual
        {
            get => _btnNormalVisual;
            set
            {
                _btnNormalVisual = value;
                RaisePropertyChanged(() => BtnNormalVisual);
            }
        }

        private Visibility _btnMaxVisual;
        public Visibility BtnMaxVisual
        {
            get => _btnMaxVisual;
            set
            {
                _btnMaxVisual = value;
                RaisePropertyChanged(() => BtnMaxVisual);
            }
        }

        private Visibility _btnCloseVisual;
        public Visibility BtnCloseVisual
        {
            get => _btnCloseVisual;
            set
            {
                _btnCloseVisual = value;
                RaisePropertyChanged(() => BtnCloseVisual);
            }
        }

        private RelayCommand<MinorWindow> _loadedCmd;
        public RelayCommand<MinorWindow> LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand<MinorWindow>((p) =>
                {
                    LoadedMethod(p);
                }));
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                               {
                                   UnloadedMethod();
                               }));
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _goBackCmd;
        public RelayCommand GoBackCmd
        {
            get
            {
                return _goBackCmd ?? (_goBackCmd = new RelayCommand(() =>
                {
                    GoBackMethod();
                }));
            }
            set { _goBackCmd = value; }
        }

        private RelayCommand _backMainCmd;
        public RelayCommand BackMainCmd
        {
            get
            {
                return _backMainCmd ?? (_backMainCmd = new RelayCommand(() =>
                {
                    BackMainMethod();
                }));
            }
            set { _backMainCmd = value; }
        }
        #endregion

        #region Method

        private void LoadedMethod(MinorWindow win)
        {
            // Stored first because UnloadedMethod needs the same instance to unregister it.
            CurrentWin = win;
            DialogEx.Register(GlobalData.MinorToken, CurrentWin);
        }

        private void UnloadedMethod()
        {
            //解除弹窗容器
            DialogEx.Unregister(GlobalData.MinorToken, CurrentWin);
            BtnNormalVisual = Visibility.Collapsed;
            BtnBackVis = Visibility.Collapsed;//可返回详情
            BtnCloseVisual = Visibility.Visible;

            //清空会员明细返回状态
            GlobalData.DetailBackPage = false;
            GlobalData.MemberDetailBalanceBackPage = false;
            GlobalData.MemberDetailRechargeBackPage = false;
            CurrentWin.navControl.Content = null;//置空会导致顶部菜单关闭后打开二级窗体顶部Logo不显示
            // Nulled last, because both Unregister and the content reset above still need the
            // window.
            CurrentWin = null;
        }

        /// <summary>
        /// 窗体默认大小
        /// </summary>
        public void ShowNormal(MinorWindow minorWindow)
        {
            // A null window is logged and ignored rather than thrown.
            if (minorWindow == null)
            {
                Log4NetManager.WriteLog("二级窗体还原失败，窗体对象为空！");
                return;
            }
            var width = SystemParameters.PrimaryScreenWidth;
            var height = SystemParameters.PrimaryScreenHeight;
            // Screen size is in device-independent units. At 1280 or wider the window gets a fixed
            // 690 by 560; narrower screens only return the window to its normal state.
            if (width >= 1280)
            {
                minorWindow.Width = 690;
                minorWindow.Height = 560;
            }
            else
            {
                minorWindow.WindowState = WindowState.Normal;
            }
            // The offsets are half of 690 and 560, which centres that size on the primary screen.
            // For example, on 1920 by 1080 this gives Left 615 and Top 260.
            minorWindow.Left = width / 2 - 345;
            minorWindow.Top = height / 2 - 280;

            // The maximize button is hidden while the pre-authorization or member navigation is
            // hosted, and shown for any other content.
            if (NavElement is PreNavControl || NavElement is MemberNavControl)
            {
                BtnMaxVisual = Visibility.Collapsed;
            }
            else
            {
                BtnMaxVisual = Visibility.Visible;
            }
            BtnNormalVisual = Visibility.Collapsed;
            BtnBackVis = Visibility.Collapsed;
            BtnCloseVisual = Visibility.Visible;
        }

        /// <summary>
        /// 回到收款主页面
        /// </summary>
        public void BackMainMethod()
        {
            // Closes the secondary window first, then opens the cashier page on the main view
            // model.
            CloseMinorMethod();
            ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
        }

        /// <summary>
        /// 回到明细页面
        /// </summary>
        private void GoBackMethod()
        {
            //卸载订单查询成功页面--操作后不要清空二级界面会导致menu菜单消失
            ViewModelLocator.Instance.PreSuccessPage.UnloadedMethod();
            // History is kept by the shared NavService, so the back step lands on whichever page
            // was navigated from before.
            ViewModelLocator.Instance.NavService.GoBack();
        }

        /// <summary>
        /// 关闭二级窗体
        /// </summary>
        public void CloseMinorMethod()
        {
            // The main view model's reference is cleared before the message is sent. The actual
            // close is done by whoever listens for "CloseMinorWindow".
            ViewModelLocator.Instance.MainVM.CurrentMinorWin = null;
            //Window更新完成之后再关闭
            Messenger.Default.Send(true, "CloseMinorWindow");
        }
        #endregion
    }
}
