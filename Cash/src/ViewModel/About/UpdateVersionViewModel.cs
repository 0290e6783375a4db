/*
 * Backs the new-version dialog. AboutViewModel puts the server's update info into UpdateInfo
 * before the dialog opens; Confirm hands that info to Upgrade and starts it, and Cancel closes the
 * window. Loading and unloading register and release the dialog window under the same update-check
 * token the About window uses.
 */
using System.Windows;
using System.Windows.Controls;
using Cash.CashControls;
using Cash.Core.Setting;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

namespace Cash.ViewModel.About
{
    public class UpdateVersionViewModel : ViewModelBase
    {
        Window currentWin;

        private UpdateInfoModel updateInfo;
        private RelayCommand<Window> _loadedCmd = null;

        public RelayCommand<Window> LoadedCmd
        {
            get { return _loadedCmd ?? (_loadedCmd = new RelayCommand<Window>( (p) => { LoadedMethod(p); })); }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd = null;

        public RelayCommand UnloadedCmd
        {
            get { return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() => { UnloadedMethod(); })); }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _cancelCmd = null;

        public RelayCommand CancelCmd
        {
            get { return _cancelCmd ?? (_cancelCmd = new RelayCommand(() => { CancelMethod(); })); }
            set { _cancelCmd = value; }
        }

        private RelayCommand _confirmCmd = null;

        public RelayCommand ConfirmCmd
        {
            get { return _confirmCmd ?? (_confirmCmd = new RelayCommand(() => { ConfirmMethod(); })); }
            set { _confirmCmd = value; }
        }

        private void ConfirmMethod()
        {
            // Uses whatever UpdateInfo holds at the moment of the click. The dialog is not closed
            // here after the upgrade starts.
            Upgrade upgrade = new Upgrade(updateInfo);
            upgrade.Start();
        }

        private void CancelMethod()
        {
            currentWin?.Close();
        }

        private void UnloadedMethod()
        {
            DialogEx.Unregister(Cash.Common.Global.GlobalData.CheckUpdateToken, currentWin);
        }

        public UpdateInfoModel UpdateInfo
        {
            get { return this.updateInfo; }
            set { this.updateInfo = value; }
        }

        private void LoadedMethod(Window win)
        {
            currentWin = win;
            DialogEx.Register(Cash.Common.Global.GlobalData.CheckUpdateToken, currentWin);
        }
    }
}
