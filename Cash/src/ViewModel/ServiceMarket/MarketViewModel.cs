/*
 * Drives the service market window as a set of tabs. When the window loads, LoadedMethod stores
 * it, replaces TabItemList with one fixed, non-closable tab holding a MarketUserControl, and
 * selects that tab; unloading clears both. SchemeClickCmd receives a scheme title. If a tab with
 * that header already exists in the window's tab control, it is simply selected. Otherwise a
 * closable tab is built around a ProjectUserControl, whose ProjectViewModel gets the title and
 * background flags, and the tab is added and selected. SchemeClickCmd relies on LoadedCmd having
 * run, because it reads CurrentWindow and appends to TabItemList.
 */
using Cash.Common.Global;
using Cash.Views;
using Cash.Views.ServiceMarket;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using TabItem = HandyControl.Controls.TabItem;

namespace Cash.ViewModel.ServiceMarket
{
    public class MarketViewModel : ViewModelBase
    {
        /// <summary>
        /// Visibility's default value is Visible, so the maximize and close button flags start
        /// visible while the normal-size flag starts collapsed.
        /// </summary>
        private Visibility _btnNormalVisual = Visibility.Collapsed;
        private Visibility _btnMaxVisual;
        private Visibility _btnCloseVisual;

        /// <summary>
        /// Set on load and cleared on unload; CheckTabItem reads this window's tab control to find
        /// tabs that are already open.
        /// </summary>
        private MarketWindow _currentWindow;
        public MarketWindow CurrentWindow
        {
            get => _currentWindow;
            set => _currentWindow = value;
        }

        public Visibility BtnNormalVisual
        {
            get => _btnNormalVisual;
            set
            {
                _btnNormalVisual = value;
                RaisePropertyChanged(() => BtnNormalVisual);
            }
        }
        public Visibility BtnMaxVisual
        {
            get => _btnMaxVisual;
            set
            {
                _btnMaxVisual = value;
                RaisePropertyChanged(() => BtnMaxVisual);
            }
        }
        public Visibility BtnCloseVisual
        {
            get => _btnCloseVisual;
            set
            {
                _btnCloseVisual = value;
                RaisePropertyChanged(() => BtnCloseVisual);
            }
        }
        /// <summary>
        /// Bound to the selected tab, so setting it switches tabs, as SchemeClickMethod does for
        /// both new and existing tabs.
        /// </summary>
        private TabItem _selectItem;
        public TabItem SelectItem
        {
            get => _selectItem;
            set
            {
                _selectItem = value;
                RaisePropertyChanged(() => SelectItem);
            }
        }

        private ObservableCollection<TabItem> _tabItemList;
        public ObservableCollection<TabItem> TabItemList
        {
            get => _tabItemList;
            set
            {
                _tabItemList = value;
                RaisePropertyChanged(() => TabItemList);
            }
        }

        private ObservableCollection<Model.MarketModel.ProductModel> _payProductList;
        public ObservableCollection<Model.MarketModel.ProductModel> PayProductList
        {
            get => _payProductList;
            set
            {
                _payProductList = value;
                RaisePropertyChanged(() => PayProductList);
            }
        }

        private ObservableCollection<Model.MarketModel.ProductModel> _marketingProductList;
        public ObservableCollection<Model.MarketModel.ProductModel> MarketingProductList
        {
            get => _marketingProductList;
            set
            {
                _marketingProductList = value;
                RaisePropertyChanged(() => MarketingProductList);
            }
        }

        private ObservableCollection<Model.MarketModel.ProductModel> _appreciationProductList;
        public ObservableCollection<Model.MarketModel.ProductModel> AppreciationProductList
        {
            get => _appreciationProductList;
            set
            {
                _appreciationProductList = value;
                RaisePropertyChanged(() => AppreciationProductList);
            }
        }

        private RelayCommand<MarketWindow> _loadedCmd;
        public RelayCommand<MarketWindow> LoadedCmd
        {
            // The command parameter is expected to be the MarketWindow itself, and the lambda
            // passes it on unchanged.
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand<MarketWindow>(p => LoadedMethod(p)));
            set => _loadedCmd = value;
        }
        private RelayCommand _UnloadedCmd;
        public RelayCommand UnLoadedCmd
        {
            get => _UnloadedCmd ?? (_UnloadedCmd = new RelayCommand(() => UnLoadedMethod()));
            set => _UnloadedCmd = value;
        }

        private RelayCommand<string> _schemeClickCmd;
        public RelayCommand<string> SchemeClickCmd
        {
            get => _schemeClickCmd ?? (_schemeClickCmd = new RelayCommand<string>(p => SchemeClickMethod(p)));
            set => _schemeClickCmd = value;
        }
        private RelayCommand _jumpProductDetailsCmd;
        public RelayCommand JumpProductDetailsCmd
        {
            get => _jumpProductDetailsCmd ?? (_jumpProductDetailsCmd = new RelayCommand(JumpProductDetailsMethod));
            set => _jumpProductDetailsCmd = value;
        }

        public MarketViewModel()
        {

        }

        private void LoadedMethod(MarketWindow marketWin)
        {
            CurrentWindow = marketWin;
            // A new collection is assigned on every load, so tabs opened earlier are discarded and
            // the binding receives a change notification.
            TabItemList = new ObservableCollection<TabItem>
            {
                new TabItem()
                {
                    Header = "服务市场",
                    Style=GetResource<Style>("MyTabItemStyle"),
                    IsSelected=true,
                    ShowCloseButton =false,
                    Tag= "/Cash;component/Resources/Images/应用页/service.png",
                    Content = new MarketUserControl()

                }
            };
            // Selects the market tab just built, which is the only item at this point.
            SelectItem = TabItemList.FirstOrDefault();
        }
        private void UnLoadedMethod()
        {
            CurrentWindow = null;
            TabItemList = null;
        }
        /// <summary>
        /// Compares each tab's header text with header and stops at the first match, returning
        /// false when nothing matches, so an already open title is reused rather than duplicated.
        /// </summary>
        private bool CheckTabItem(string header)
        {
            bool res = false;
            foreach (TabItem item in CurrentWindow?.CurrentTabcontrol.Items)
            {
                if (item.Header.ToString() == header)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }
        #region 方案点击事件
        private void SchemeClickMethod(string parameter)
        {
            if (CheckTabItem(parameter))
            {
                // Reuses the tab that is already open instead of building a second one.
                SelectItem = TabItemList.FirstOrDefault(p => p.Header.ToString() == parameter);
                return;
            }
            ProjectViewModel projectVM = new ProjectViewModel();
            TabItem tabItem = new TabItem()
            {
                Header = parameter,
                Style = GetResource<Style>("MyTabItemStyle"),
                ShowCloseButton = true,
                IsSelected = true,
                
            };
            // Only the three known titles set the icon and the background flags; any other title
            // leaves Tag unset and all three flags at their default, Visible.
            projectVM.ProjectTitle = parameter;
            switch (parameter)
            {
                case "入门方案":
                    tabItem.Tag = "/Cash;component/Resources/Images/应用页/entry_level.png";
                    projectVM.EntryBKVis = Visibility.Visible;
                    projectVM.PremiumBKVis = Visibility.Collapsed;
                    projectVM.HighBKVis = Visibility.Collapsed;
                    break;
                case "进阶方案":
                    tabItem.Tag = "/Cash;component/Resources/Images/应用页/premium_level.png";
                    projectVM.EntryBKVis = Visibility.Collapsed;
                    projectVM.PremiumBKVis = Visibility.Visible;
                    projectVM.HighBKVis = Visibility.Collapsed;
                    break;
                case "高级方案":
                    tabItem.Tag = "/Cash;component/Resources/Images/应用页/high_level.png";
                    projectVM.EntryBKVis = Visibility.Collapsed;
                    projectVM.PremiumBKVis = Visibility.Collapsed;
                    projectVM.HighBKVis = Visibility.Visible;
                    break;
            }
            // The margin insets the project control inside the tab: 60 left, 34 top, 40 right and
            // 0 bottom, following Thickness's left, top, right, bottom order.
            SimplePanel simplePanel = new SimplePanel()
            {
                Margin = new Thickness(60, 34, 40, 0)
            };
            // Each tab's control gets its own ProjectViewModel as DataContext, so every scheme tab
            // keeps separate state, and its LoadedCmd sees the flags set above.
            ProjectUserControl projectUser = new ProjectUserControl()
            {
                DataContext = projectVM
            };
            simplePanel.Children.Add(projectUser);
            tabItem.Content = simplePanel;
            // Adding the tab to the bound collection makes it appear, and selecting it afterwards
            // brings it to the front.
            TabItemList.Add(tabItem);
            SelectItem = tabItem;
        }
        #endregion
        private void JumpProductDetailsMethod()
        {

        }

        #region 获取全局资源代码
        /// <summary>
        /// Looks up the key through Application.Current's resources. A missing key, or a resource
        /// of another type, yields default(T); for a Style that is null, which leaves the tab
        /// unstyled.
        /// </summary>
        public T GetResource<T>(string key)
        {
            object temp = Application.Current.TryFindResource(key);
            if (temp is T tmp)
            {
                return tmp;
            }
            return default;
        }
        #endregion

    }
}
