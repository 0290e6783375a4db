/*
 * Backs the About window: it shows the running version and a new-version marker, and lets the user
 * check for updates, close the window or go back to the main window. The Loaded command hands in
 * the window, which is kept in currentWin and used by the close, back and update paths, so those
 * commands assume Loaded has run. Loading registers the window with DialogEx under
 * CheckUpdateToken, the same token the update-check failure message is sent with, and unloading
 * releases it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Setting;
using Cash.Helper;
using Cash.Model.PCModel;
using Cash.Views.About;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Interactivity;

namespace Cash.ViewModel.About
{
    public class AboutViewModel : ViewModelBase
    {
        // 上次手动检查更新的时间
        DateTime _startTime;
        Window currentWin;
        private Visibility _newVersionVis = Visibility.Collapsed;


        /// <summary>
        /// The marker is fixed from GlobalData.NewVersion when the view model is built; later
        /// changes to that flag are not picked up.
        /// </summary>
        public AboutViewModel()
        {
            if (Cash.Common.Global.GlobalData.NewVersion)
            {
                NewVersionVis = Visibility.Visible;
            }
            else
            {
                NewVersionVis = Visibility.Collapsed;
            }
        }

        public Visibility NewVersionVis
        {
            get
            {
                return _newVersionVis;
            }
            set
            {
                _newVersionVis = value;
                RaisePropertyChanged(()=>NewVersionVis);
            }
        }

        private RelayCommand<Window> _loadedCmd = null;

        public RelayCommand<Window> LoadedCmd
        {
            // Each command is created on its first get and reused after that.
            get { return _loadedCmd ?? (_loadedCmd = new RelayCommand<Window>((p) => { LoadedMethod(p); })); }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd = null;

        public RelayCommand UnloadedCmd
        {
            get { return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() => { UnloadedMethod(); })); }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _btnCloseCmd = null;

        public RelayCommand BtnCloseCmd
        {
            get { return _btnCloseCmd ?? (_btnCloseCmd = new RelayCommand(() => { BtnCloseMethod(); })); }
            set { _btnCloseCmd = value; }
        }

        private RelayCommand _backMainCmd = null;

        public RelayCommand BackMainCmd
        {
            get { return _backMainCmd ?? (_backMainCmd = new RelayCommand(() => { BackMainMethod(); })); }
            set { _backMainCmd = value; }
        }

        private RelayCommand _checkUpdateCmd = null;

        public RelayCommand CheckUpdateCmd
        {
            get { return _checkUpdateCmd ?? (_checkUpdateCmd = new RelayCommand(() => { CheckUpdateMethod(); })); }
            set { _checkUpdateCmd = value; }
        }

        private void UnloadedMethod()
        {
            DialogEx.Unregister(GlobalData.CheckUpdateToken, currentWin);
        }

        public string _version = "";

        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                RaisePropertyChanged(()=>Version);
            }
        }

        private void LoadedMethod(Window win)
        {
            currentWin = win;
            DialogEx.Register(GlobalData.CheckUpdateToken, currentWin);
            // A missing assembly version gives just "V".
            Version = "V"+Application.ResourceAssembly.GetName().Version?.ToString();
        }

        public void BtnCloseMethod()
        {
            // The main view model's reference is cleared before closing, so it no longer points at
            // a closed window.
            ViewModelLocator.Instance.MainVM.CurrentAboutWin = null;
            currentWin.Close();
        }

        private void BackMainMethod()
        {
            // The main window takes the About window's position before it is brought to the top,
            // so it appears where the About window was.
            ViewModelLocator.Instance.MainVM.CurrentWindow.Top = currentWin.Top;
            ViewModelLocator.Instance.MainVM.CurrentWindow.Left = currentWin.Left;
            ViewModelLocator.Instance.MainVM.CurrentAboutWin = null;
            ControlCommands.PushMainWindow2Top.Execute(null);
            currentWin?.Close();
        }
        
        private void CheckUpdateMethod()
        { 
            // Clicks less than one second after the last accepted click are ignored, and MinValue
            // means no check has run yet. For example, clicks at 0 ms and 600 ms run one check,
            // and a third click at 1200 ms runs another.
            if ((_startTime != DateTime.MinValue) && (DateTime.Now.Subtract(_startTime).TotalMilliseconds < 1000))
            {
                return;
            }
            _startTime = DateTime.Now;
            var server = ViewModelLocator.Instance.Login.ServerInterface;
            var tempversion =  Application.ResourceAssembly.GetName().Version.ToString().Replace(".", "");
            TaskExHelper.Run(() =>
            {

                var UpdateInfoStr = server.PC_CheckUpdate(tempversion); 
                UpdateInfoModel result = RequestHelper.ResponseCheck<UpdateInfoModel>(UpdateInfoStr);

                // A successful reply with an empty url means no update, and nothing is shown.
                if (result.success)
                {
                    if (!string.IsNullOrEmpty(result.url))
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            FindNewVersion findNewVersion = new FindNewVersion();
                            findNewVersion.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            findNewVersion.Owner = currentWin;
                            // UpdateInfo is set on the shared update view model before the dialog
                            // opens, because that dialog's Confirm command reads it.
                            ViewModelLocator.Instance.UpdateVM.UpdateInfo = result;
                            findNewVersion.ShowDialog();
                        });
                    }
                }
                else
                {
                    // Failures show the server's return_msg, or a prompt to check the network when
                    // that message is empty.
                    MessageControlManager.Show(
                      !string.IsNullOrEmpty(result.return_msg) ? result.return_msg : "网络异常,请检查网络是否正常",
                      GlobalData.CheckUpdateToken);
                }
            });
        }
    }
}
