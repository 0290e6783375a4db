/*
 * Backs a paged detail view that lists PreCancelInfo entries. It holds two cancellation lists, the
 * page count, the current page and the header control shown above them. Assigning CancelList
 * recomputes RefundEnabled, so the refund action follows whether that list has entries. The
 * pager's page event reaches CurrentPage through PageUpdatedCmd. The Loaded and Unloaded commands
 * show and then collapse the back visual on the shared detail view model, so both must fire to
 * leave it hidden once the view is gone.
 */
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel.Detail.TradeDetail;
using Cash.Views.Detail;
using Cash.Views.Detail.PreDetail;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cash.ViewModel.Detail
{
    public class PreSingleDetailPageControlViewModel : ViewModelBase
    {
        //新头部对象
        private UserControl _currentElement = new PreDetailControl();
        /// <summary>
        /// Starts as a fresh PreDetailControl for each view model instance. The setter raises no
        /// change notification, so a replacement is seen only by bindings evaluated after the
        /// assignment.
        /// </summary>
        public UserControl CurrentElement
        {
            get { return _currentElement; }
            set
            {
                _currentElement = value;
            }
        }

        private List<PreCancelInfo> _totalCancelList;
        /// <summary>
        /// Stored as given, with a change notification. Unlike CancelList, it has no effect on
        /// RefundEnabled.
        /// </summary>
        public List<PreCancelInfo> TotalCancelList
        {
            get { return _totalCancelList; }
            set
            {
                _totalCancelList = value;
                RaisePropertyChanged(() => TotalCancelList);
            }
        }

        private bool _refundEnabled;
        public bool RefundEnabled
        {
            get { return _refundEnabled; }
            set
            {
                _refundEnabled = value;
                RaisePropertyChanged(() => RefundEnabled);
            }
        }

        private List<PreCancelInfo> _cancelList;
        /// <summary>
        /// 退差集合
        /// </summary>
        public List<PreCancelInfo> CancelList
        {
            get { return _cancelList; }
            set
            {
                _cancelList = value;
                RaisePropertyChanged(() => CancelList);
                // Null and empty both disable refunds, because null?.Count > 0 evaluates to false.
                // For example, a list of 2 entries sets RefundEnabled to true, and an empty list
                // sets it to false.
                if (_cancelList?.Count > 0)
                {
                    RefundEnabled = true;
                }
                else
                {
                    RefundEnabled = false;
                }
            }
        }

        private int _maxPage = 1;
        /// <summary>
        /// Defaults to 1, so the pager shows a single page before any count is assigned. Nothing
        /// here keeps CurrentPage within this bound.
        /// </summary>
        public int MaxPage
        {
            get { return _maxPage; }
            set
            {
                _maxPage = value;
                RaisePropertyChanged(() => MaxPage);
            }
        }

        /// <summary>
        /// 当前页面标识
        /// </summary>
        private int _currentPage = 1;
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                RaisePropertyChanged(() => CurrentPage);

            }
        }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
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
            set
            {
                _loadedCmd = value;
            }
        }

        private RelayCommand _unloadedCmd;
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
            set
            {
                _unloadedCmd = value;
            }
        }

        /// <summary>
        /// Each read builds a new Lazy and so a new command. Bindings that read it at different
        /// times therefore hold separate but equivalent command objects.
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd => new Lazy<RelayCommand<FunctionEventArgs<int>>>(() =>
            new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;


        /// <summary>
        /// 加载页面触发
        /// </summary>
        private void LoadedMethod()
        {
            // Shows the back visual on the shared detail view model while this view is loaded.
            // UnloadedMethod collapses it again.
            ViewModelLocator.Instance.DetailVM.DetailMainBackVisual = Visibility.Visible;
        }

        /// <summary>
        /// 卸载页面触发
        /// </summary>
        private void UnloadedMethod()
        {
            ViewModelLocator.Instance.DetailVM.DetailMainBackVisual = Visibility.Collapsed;
        }

        private void PageUpdated(FunctionEventArgs<int> info)
        {
            // info.Info carries the page picked in the pager, for example 3 after a click on page
            // three. It is copied without any range check against MaxPage.
            CurrentPage = info.Info;
        }
    }
}
