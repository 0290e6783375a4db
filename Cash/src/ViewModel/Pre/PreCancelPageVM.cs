/*
 * View model with a bindable NavElement string that raises a change notification on every set, and
 * an OpenPreCmd command that is built on first read, then cached, and calls OpenPrePageMethod when
 * executed.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.Pre
{
    public class PreCancelPageVM : ViewModelBase
    {
        public PreCancelPageVM()
        {

        }
        public string NavElement
        {
            get { return _navElement; }
            set
            {
                _navElement = value;
                RaisePropertyChanged(() => NavElement);
            }
        }
        private string _navElement;
        /// <summary>
        /// Assigning this property replaces the cached command; assigning null makes the next read
        /// build a fresh one.
        /// </summary>
        public RelayCommand OpenPreCmd
        {
            get
            {
                if (_openPreCmd == null)
                {
                    _openPreCmd = new RelayCommand(() =>
                    {
                        OpenPrePageMethod();

                    });
                }
                return _openPreCmd;
            }
            set
            {
                _openPreCmd = value;
            }
        }
        private RelayCommand _openPreCmd;
        private void OpenPrePageMethod() { }

    }
}
