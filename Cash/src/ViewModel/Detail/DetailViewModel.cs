/*
 * View-model behind a detail screen with a back action and three query choices. Each choice sets
 * its own bound check flag and asks the shared navigation service, reached through
 * ViewModelLocator.Instance, to show a page in "MinorWindow". When the view loads, the pre-detail
 * and summary flags are cleared, the pre-detail option is shown or hidden from
 * GlobalData.IsPreOpen, and the plain detail query is opened as the default page. Commands are
 * built lazily and cached, so the view always binds to the same instances.
 */
using GalaSoft.MvvmLight.Command;
using System.Windows;
using Cash.Common.Global;

namespace Cash.ViewModel.Detail
{
    public class DetailViewModel: GalaSoft.MvvmLight.ViewModelBase
    {
        public DetailViewModel()
        {
                      
        }

        #region 属性
        /// <summary>
        /// Set to true by DetailMethod and not cleared anywhere in this class, not even on load.
        /// </summary>
        private bool _detailCheck = false;
        public bool DetailCheck
        {
            get { return _detailCheck; }
            set
            {
                _detailCheck = value;
                RaisePropertyChanged(() => this.DetailCheck);
            }
        }

        private bool _preDetailCheck = false;
        public bool PreDetailCheck
        {
            get { return _preDetailCheck; }
            set
            {
                _preDetailCheck = value;
                RaisePropertyChanged(() => this.PreDetailCheck);
            }
        }

        private bool _detailCollectCheck = false;
        public bool DetailCollectCheck
        {
            get { return _detailCollectCheck; }
            set
            {
                _detailCollectCheck = value;
                RaisePropertyChanged(() => this.DetailCollectCheck);
            }
        }

        /// <summary>
        /// Starts Collapsed and is not changed by any method here, so only a binding or outside
        /// caller can make it visible.
        /// </summary>
        private Visibility _detailMainBackVisual = Visibility.Collapsed;
        public Visibility DetailMainBackVisual
        {
            get
            {
                return _detailMainBackVisual;
            }
            set
            {
                _detailMainBackVisual = value;
                RaisePropertyChanged(() => this.DetailMainBackVisual);
            }
        }

        /// <summary>
        /// Has no initializer, so it holds Visibility's default value, Visible, until LoadedMethod
        /// assigns it.
        /// </summary>
        private Visibility _isPreVis;
        public Visibility IsPreVis
        {
            get { return _isPreVis; }
            set
            {
                _isPreVis = value;
                RaisePropertyChanged(() => this.IsPreVis);
            }
        }
        #endregion

        #region 绑定命令

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                // Created on first read and cached in the field; a value given to the setter
                // replaces the cached command, and a null one makes the next read build a new one.
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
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
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                {
                    UnloadedMethod();
                }));
            }
            set { _unloadedCmd = value; }
        }

        /// <summary>
        /// 返回
        /// </summary>
        private RelayCommand _backCmd;
        public RelayCommand BackCmd
        {
            get
            {
                return _backCmd ?? (_backCmd = new RelayCommand(() =>
                {
                    BackMethod();
                }));
            }
            set { _backCmd = value; }
        }


        /// <summary>
        /// 存取款明细
        /// </summary>
        private RelayCommand _detailCmd;
        public RelayCommand DetailCmd
        {
            get
            {
                return _detailCmd ?? (_detailCmd = new RelayCommand(() =>
                {
                    DetailMethod();
                }));
            }
            set { _detailCmd = value; }
        }

        private RelayCommand _preDetailCmd;
        public RelayCommand PreDetailCmd
        {
            get
            {
                return _preDetailCmd ?? (_preDetailCmd = new RelayCommand(() =>
                {
                    PreDetailMethod();
                }));
            }
            set { _preDetailCmd = value; }
        }

        /// <summary>
        /// 汇总查询
        /// </summary>
        private RelayCommand _summaryCmd;
        public RelayCommand SummaryCmd
        {
            get
            {
                return _summaryCmd ?? (_summaryCmd = new RelayCommand(() =>
                {
                    SummaryMethod();
                }));
            }
            set { _summaryCmd = value; }
        }
        #endregion

        #region 加载
        /// <summary>
        /// Runs on each load: it resets two flags, sets pre-detail visibility, then opens the
        /// default page.
        /// </summary>
        private void LoadedMethod()
        {
            PreDetailCheck = false;
            DetailCollectCheck = false;
            // For example, when GlobalData.IsPreOpen is false, IsPreVis becomes Collapsed and the
            // pre-detail choice is hidden.
            IsPreVis = GlobalData.IsPreOpen ? Visibility.Visible : Visibility.Collapsed;
            // Called last so that the detail page is shown, and DetailCheck is set to true, after
            // the other flags have been cleared.
            DetailMethod();
        }

        private void UnloadedMethod()
        {

        }
        #endregion

        private void BackMethod()
        {
            // Leaves this screen by going back through the shared navigation service.
            ViewModelLocator.Instance.NavService.GoBack();
        }

        private void DetailMethod()
        {
            DetailCheck = true;
            // Navigates "MinorWindow" to the "DetailQuery" page; PreDetailMethod and SummaryMethod
            // follow the same pattern with their own page keys.
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "DetailQuery");
        }

        /// <summary>
        /// Public, unlike the other handlers, so other code can open the pre-detail page directly
        /// as well as through PreDetailCmd.
        /// </summary>
        public void PreDetailMethod()
        {
            PreDetailCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreDetailQuery");
        }

        private void SummaryMethod()
        {
            // Sets only the summary flag; the other two flags keep whatever values they already
            // have.
            DetailCollectCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "DetailCollect");
        }

    }
}
