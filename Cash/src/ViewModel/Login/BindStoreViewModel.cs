/*
 * Lets the user pick a store after a scan login. It shows the store list passed in through
 * FirstStoreList, appends further pages when the list is scrolled to the bottom, filters by name
 * using a cache keyed on the filter text, and asks the server to check the chosen store before
 * closing the window. LoadedMethod has to run first: it keeps the window, registers it under
 * BindStoreToken for messages, fills StoreListData and takes the server object that the other
 * handlers use. Server calls run through TaskExHelper.Run, and changes to StoreListData and
 * currentPage are posted back to the UI thread with DispatcherHelper.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Views.Login;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Cash.ViewModel.Login
{
    /// <summary>
    /// 扫码登陆成功--门店视图
    /// </summary>
    public class BindStoreViewModel : ViewModelBase
    {
        ServerManager server;
        BindStoreWindow currentWindow;
        /// <summary>
        /// Page index of the last request. Filtering sets it back to 0, and scrolling increments it
        /// before each request, so the first scroll asks for page 1.
        /// </summary>
        int currentPage = 0;
        /// <summary>
        /// True while a scroll page request is running, so further scroll events at the bottom do
        /// not start a second request.
        /// </summary>
        bool isReq = false;
        /// <summary>
        /// Filter text shared by filtering and scroll paging, so pages loaded by scrolling follow
        /// the name last typed.
        /// </summary>
        string storeName;
        bool isDropDownOpen;
        RelayCommand<BindStoreWindow> _loadedCmd;
        RelayCommand<ScrollChangedEventArgs> _scrollChangedCmd;
        RelayCommand _unloadedCmd;
        RelayCommand _btnReturnCmd;
        RelayCommand<HandyControl.Controls.ComboBox> _confirmCmd;
        RelayCommand _storeFilterCmd;
        public string StoreName
        {
            get { return storeName; }
            set
            {
                storeName = value;
                RaisePropertyChanged(() => StoreName);
            }
        }
        public bool IsDropDownOpen
        {
            get { return isDropDownOpen; }
            set
            {
                isDropDownOpen = value;
                RaisePropertyChanged(() => IsDropDownOpen);
            }
        }
        public RelayCommand<BindStoreWindow> LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<BindStoreWindow>(p => LoadedMethod(p));
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }
        public RelayCommand<ScrollChangedEventArgs> ScrollChangedCmd
        {
            get
            {
                if (_scrollChangedCmd == null)
                {
                    _scrollChangedCmd = new RelayCommand<ScrollChangedEventArgs>(p => ScrollChangedMethod(p));
                }
                return _scrollChangedCmd;
            }
            set
            {
                _scrollChangedCmd = value;
            }
        }
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
                }
                return _unloadedCmd;
            }
            set
            {
                _unloadedCmd = value;
            }
        }
        public RelayCommand BackCmd
        {
            get
            {
                if (_btnReturnCmd == null)
                {
                    _btnReturnCmd = new RelayCommand(() => BackCmdMethod());
                }
                return _btnReturnCmd;
            }
            set
            {
                _btnReturnCmd = value;
            }
        }
        public RelayCommand<HandyControl.Controls.ComboBox> ConfirmCmd
        {
            get
            {
                if (_confirmCmd == null)
                {
                    _confirmCmd = new RelayCommand<HandyControl.Controls.ComboBox>(p => ConfirmMethod(p));
                }
                return _confirmCmd;
            }
            set
            {
                _confirmCmd = value;
            }
        }
        public RelayCommand StoreFilterCmd
        {
            get
            {
                if (_storeFilterCmd == null)
                {
                    _storeFilterCmd = new RelayCommand(() => StoreFilterMethod());
                }
                return _storeFilterCmd;
            }
            set
            {
                _storeFilterCmd = value;
            }
        }
        /// <summary>
        /// Must be set before the window loads: LoadedMethod copies its store_list into
        /// StoreListData, and ScrollChangedMethod uses its total_size and total_page as paging
        /// limits.
        /// </summary>
        StoreList firstStoreList;
        public StoreList FirstStoreList
        {
            set
            {
                firstStoreList = value;
            }
        }
        /// <summary>
        /// Filtering replaces this collection as a whole, while scrolling appends to it in place.
        /// </summary>
        ObservableCollection<StoreDetailObject> _storeListData;
        public ObservableCollection<StoreDetailObject> StoreListData
        {
            get { return _storeListData; }
            set
            {
                _storeListData = value;
                RaisePropertyChanged(() => StoreListData);
            }
        }
        /// <summary>
        /// 门店过滤
        /// </summary>
        private void StoreFilterMethod()
        {
            // A cached result for exactly this text is shown at once, and the server is still
            // asked. For example, typing "A" a second time shows the stored list first and
            // replaces it if the server returns stores. A null name never hits the cache.
            var storeList = GetCache(StoreName);
            if (storeList != null)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    StoreListData = new ObservableCollection<StoreDetailObject>(storeList);
                    currentPage = 0;
                });
            }
            TaskExHelper.Run(() =>
            {
                // Filtering always requests the first page; scroll paging below continues with
                // the same name.
                var findStoreResult = server.FindStoreList(0, StoreName);
                StoreList storeAck = RequestHelper.ResponseCheck<StoreList>(findStoreResult);
                // On failure or an empty list, the list already shown stays and the cache is not
                // updated.
                if (!storeAck.success)
                {
                    return;
                }
                if (storeAck.store_list == null
                    || storeAck.store_list.Count == 0)
                {
                    return;
                }
                SetCache(StoreName, storeAck.store_list);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    StoreListData = new ObservableCollection<StoreDetailObject>(storeAck.store_list);
                    currentPage = 0;
                    // The drop-down opens only after a server result, not after a cache hit alone.
                    IsDropDownOpen = true;
                });
            });
        }
        /// <summary>
        /// 滚动更改事件
        /// </summary>
        public void ScrollChangedMethod(ScrollChangedEventArgs e)
        {
            // Missing or empty paging info turns scroll loading off.
            if (firstStoreList == null)
            {
                return;
            }
            if (firstStoreList.total_size == 0)
            {
                return;
            }
            if (firstStoreList.total_page <= 0)
            {
                return;
            }
            // Loading stops once currentPage passes total_page.
            if (currentPage > firstStoreList.total_page)
            {
                return;
            }
            if (isReq)
            {
                return;
            }
            // This counts as the bottom only when offset plus viewport equals the extent exactly,
            // for example offset 400 and viewport 200 with extent 600.
            if (e.VerticalOffset + e.ViewportHeight == e.ExtentHeight)
            {
                isReq = true;
                TaskExHelper.Run(() =>
                {
                    try
                    {
                        // The page number advances even if the request then fails or comes back
                        // empty, so that page is not asked for again.
                        currentPage++;
                        var findStoreResult = server.FindStoreList(currentPage, StoreName ?? "");
                        StoreList storeAck = RequestHelper.ResponseCheck<StoreList>(findStoreResult);
                        if (!storeAck.success)
                        {
                            return;
                        }
                        if (storeAck.store_list == null
                            || storeAck.store_list.Count == 0)
                        {
                            return;
                        }
                        // Appending happens on the UI thread because the collection is bound to
                        // the view.
                        DispatcherHelper.CheckBeginInvokeOnUI(()=> 
                        {
                            storeAck.store_list.ForEach(p => 
                            {
                                StoreListData.Add(p);
                            });
                        });
                    }
                    catch (Exception ex)
                    {
                        Log4NetManager.ErrorLog("获取门店数据异常", ex);
                        return;
                    }
                    finally
                    {
                        // Runs after success, early return or exception alike, so the next bottom
                        // scroll can load again.
                        isReq = false;
                    }
                });
            }
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void BackCmdMethod()
        {
            currentWindow?.Close();
        }
        /// <summary>
        /// 确认
        /// </summary>
        private void ConfirmMethod(HandyControl.Controls.ComboBox cb)
        {
            // SelectedIndex -1 means nothing is chosen, and the prompt goes to this window through
            // BindStoreToken.
            if (cb.SelectedIndex == -1)
            {
                MessageControlManager.Show("请选择门店", GlobalData.BindStoreToken);
                return;
            }
            if (cb.SelectedItem == null)
            {
                return;
            }
            string storeCode = (cb.SelectedItem as StoreDetailObject).store_code;
            // A store with no code closes the window without a server check.
            if (string.IsNullOrWhiteSpace(storeCode))
            {
                currentWindow?.Close();
                return;
            }
            TaskExHelper.Run(() =>
            {
                var storeResult = server.CheckStore(storeCode);
                BaseModel storeAck= RequestHelper.ResponseCheck<BaseModel>(storeResult);
                // On a failed check the server message is shown and the window stays open; only
                // success closes it, on the UI thread.
                if(!storeAck.success)
                {
                    MessageControlManager.Show(storeAck.return_msg, GlobalData.BindStoreToken);
                    return;
                }
                DispatcherHelper.CheckBeginInvokeOnUI(()=> 
                {
                    currentWindow?.Close();
                });
            });
        }
        /// <summary>
        /// Maps the exact filter text to the store list from its last successful first-page search,
        /// so "A" and "a" are separate entries. Nothing removes entries while the view model lives.
        /// </summary>
        Dictionary<string, List<StoreDetailObject>> keyValuePairsCache = new Dictionary<string, List<StoreDetailObject>>();
        /// <summary>
        /// 加载页面
        /// </summary>
        private void LoadedMethod(BindStoreWindow p)
        {
            currentWindow = p;
            // Registered so that messages shown with BindStoreToken appear in this window;
            // UnloadedMethod undoes it.
            DialogEx.Register(GlobalData.BindStoreToken, currentWindow);
            //门店列表
            StoreListData = new ObservableCollection<StoreDetailObject>(firstStoreList.store_list);
            // Filtering, scrolling and confirming all call server, so they rely on this having
            // run.
            server = ViewModelLocator.Instance.Login.ServerInterface;
        }
        /// <summary>
        /// 卸载页面
        /// </summary>
        private void UnloadedMethod()
        {
            DialogEx.Unregister(GlobalData.BindStoreToken, currentWindow);
        }
        /// <summary>
        /// 设置缓存
        /// </summary>
        private void SetCache(string key, List<StoreDetailObject> value)
        {
            // Null keys are skipped, since Dictionary does not accept them.
            if (key == null)
            {
                return;
            }
            // An existing entry is replaced, so the cache keeps the newest result for each text.
            if (keyValuePairsCache.ContainsKey(key))
            {
                keyValuePairsCache[key] = value;
                return;
            }
            keyValuePairsCache.Add(key, value);
        }
        /// <summary>
        /// 获取缓存
        /// </summary>
        private List<StoreDetailObject> GetCache(string key)
        {
            // A null return tells StoreFilterMethod there is nothing cached to show.
            if (key == null || !keyValuePairsCache.ContainsKey(key))
            {
                return null;
            }
            return keyValuePairsCache[key];
        }
    }
}
