/*
 * Backs a paged detail view that lists RefundDetail entries. It holds the refund list, the page
 * count, the current page, a refund visibility flag and a header control. Assigning RefundList
 * recomputes RefundEnabled, while RefundVis is set independently by callers. Page changes from the
 * pager reach CurrentPage through PageUpdatedCmd. The Loaded and Unloaded commands show and then
 * collapse the back visual on the shared detail view model, so the pair keeps that visual tied to
 * this view's lifetime.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Cash.Model.Enum;
using Cash.Views.Detail.TradeDetail;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cash.Model.PCModel;
using Newtonsoft.Json.Linq;
using Cash.Helper;
using Cash.Common.Global;
using Newtonsoft.Json;
using Cash.Win;
using HandyControl.Data;
using Cash.ViewModel.Main.Refund;
using Cash.ViewModel.Setting.Print;

namespace Cash.ViewModel.Detail
{
    public class SingleDetailPageControlViewModel : ViewModelBase
    {
        //新头部对象
        private UserControl _currentElement;
        /// <summary>
        /// Has no initial value, so it stays null until a caller assigns a control. The setter
        /// raises no change notification, so only bindings evaluated after the assignment see the
        /// new control.
        /// </summary>
        public UserControl CurrentElement
        {
            get { return _currentElement; }
            set
            {
                _currentElement = value;
            }
        }
        private Visibility _refundVis;
        /// <summary>
        /// Raises a change notification but is not derived from RefundList, so it must be set
        /// separately from RefundEnabled.
        /// </summary>
        public Visibility RefundVis
        {
            get { return _refundVis; }
            set
            {
                _refundVis = value;
                RaisePropertyChanged(() => RefundVis);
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


        private List<RefundDetail> _refundList;
        /// <summary>
        /// 退差集合
        /// </summary>
        public List<RefundDetail> RefundList
        {
            get { return _refundList; }
            set
            {
                _refundList = value;
                RaisePropertyChanged(() => RefundList);
                // Null and empty both turn refunds off, because null?.Count > 0 is false. A list
                // with 1 or more entries turns them on.
                if (_refundList?.Count > 0)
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
        /// Defaults to 1 until a page count is assigned. CurrentPage is not clamped to it anywhere
        /// here.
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
        /// <summary>
        /// Created on first read and reused after that. Assigning through the setter replaces it,
        /// and assigning null makes the next read build a fresh command.
        /// </summary>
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
        /// Each read constructs a new Lazy and therefore a new command instance, so there is no
        /// shared cached command.
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd => new Lazy<RelayCommand<FunctionEventArgs<int>>>(() =>
            new RelayCommand<FunctionEventArgs<int>>(PageUpdated)).Value;


        /// <summary>
        /// 加载页面触发
        /// </summary>
        private void LoadedMethod()
        {
            // Makes the back visual on the shared detail view model visible while this view is
            // loaded. UnloadedMethod collapses it again.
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
            // Copies the page number chosen in the pager, for example 2, straight into CurrentPage
            // without range checks.
            CurrentPage = info.Info;
        }
    }
}
