/*
 * Backs a member recharge detail page in the same way as the balance detail page: loading sets the
 * shared DetailVM.DetailMainBackVisual to Visible and unloading collapses it, so the back control
 * is shown only while this page is loaded. Both commands are created lazily on first read.
 */
using Cash.Common.Global;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;

namespace Cash.ViewModel.Member
{
    public class MemberDetailRechargePageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// No change notification is raised here, so bindings only pick up the value present when
        /// they first read it.
        /// </summary>
        private UserControl _currentElement;
        public UserControl CurrentElement
        {
            get
            {
                return _currentElement;
            }
            set
            {
                _currentElement = value;
            }
        }
        #region CMD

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
        #endregion

        /// <summary>
        /// 界面加载
        /// </summary>
        private void LoadedMethod()
        {
            ViewModelLocator.Instance.DetailVM.DetailMainBackVisual = Visibility.Visible;
        }

        private void UnloadedMethod()
        {
            // This must pair with the load step; skipping it leaves the shared back control
            // visible for whatever page is shown next.
            ViewModelLocator.Instance.DetailVM.DetailMainBackVisual = Visibility.Collapsed;
        }

    }
}
