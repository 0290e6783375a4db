/*
 * Backs a member balance detail page: its Loaded and Unloaded commands toggle the shared detail
 * view model's DetailMainBackVisual, reached through ViewModelLocator.Instance, so that back
 * control is visible only while this page is loaded. PayTitle notifies bindings when it changes,
 * while CurrentElement is a plain holder.
 */
using Cash.Common.Global;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;

namespace Cash.ViewModel.Member
{
    public class MemberDetailBalancePageControlViewModel : ViewModelBase
    {
        private string _payTitle;
        public string PayTitle
        {
            get { return _payTitle; }
            set
            {
                _payTitle = value;
                RaisePropertyChanged(() => PayTitle);
            }
        }
        /// <summary>
        /// The setter raises no PropertyChanged, so a binding reads this value once and won't see
        /// later assignments.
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
                    // The false argument is MvvmLight's keepTargetAlive flag; the command is built
                    // on first read and the same instance is returned afterwards.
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
            // Collapsing on unload undoes the Visible set on load; without it the shared back
            // control would remain visible after this page leaves.
            ViewModelLocator.Instance.DetailVM.DetailMainBackVisual = Visibility.Collapsed;
        }

    }
}
