/*
 * Backs the paged list of pre-authorization orders found by a remark search. PreQueryOrderPageVM
 * sets PageParam and calls Init with the first page of results, then navigates here. Init hides
 * the minor window's close button, and unload shows it again. A page change from the pager reuses
 * PageParam with a new zero-based page id and reloads PreDataList on a background task. Choosing
 * an order runs PreQueryOrderPageVM.QueryOrder on a background task with the status given to Init.
 */
using Cash.CashControls;
using Cash.Common;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Data;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Cash.ViewModel.Pre
{
    /// <summary>
    /// 功能说明
    /// </summary>
    public class PreOrderListPageControlVM : ViewModelBase
    {

        /// <summary>
        /// 预授权状态
        /// </summary>
        private PreauthStatus preauthStatus;

        /// <summary>
        /// 查询参数
        /// </summary>
        private TradeInfoModel _pageParam;
        /// <summary>
        /// Query parameters of the search that produced the list, set by PreQueryOrderPageVM before
        /// Init; PageUpdated changes only its page id and reuses the rest, so it must be set before
        /// the pager is used.
        /// </summary>
        public TradeInfoModel PageParam
        {
            get
            {
                return _pageParam;
            }

            set
            {
                _pageParam = value;
            }
        }


        /// <summary>
        /// 查询结果
        /// </summary>
        private List<Model.PreModel.PreListDetail> preDataList;
        /// <summary>
        /// Rows of the page currently shown; replaced as a whole on each successful page load.
        /// </summary>
        public List<Model.PreModel.PreListDetail> PreDataList
        {
            get { return preDataList; }
            set
            {
                preDataList = value;
                RaisePropertyChanged(nameof(PreDataList));
            }
        }


        /// <summary>
        /// 标题
        /// </summary>
        private string _titleMsg;
        public string TitleMsg
        {
            get { return _titleMsg; }
            set
            {
                _titleMsg = value;
                RaisePropertyChanged(nameof(TitleMsg));
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private int maxPageCount;
        public int MaxPageCount
        {
            get { return maxPageCount; }
            set
            {
                maxPageCount = value;
                RaisePropertyChanged(nameof(MaxPageCount));
            }
        }

        /// <summary>
        /// 页数
        /// </summary>
        private int pageIndex;
        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                pageIndex = value;
                RaisePropertyChanged(nameof(PageIndex));
            }
        }



        #region gsmvvm命令绑定

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd
                    ?? (_unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    }));
            }
            set { _unloadedCmd = value; }
        }


        private RelayCommand<string> _queryDetailCmd;
        public RelayCommand<string> QueryDetailCmd
        {
            get
            {
                return _queryDetailCmd
                    ?? (_queryDetailCmd = new RelayCommand<string>((str) =>
                    {
                        QueryDetailMethod(str);
                    }));
            }
            set { _queryDetailCmd = value; }
        }

        private RelayCommand _backCmd;
        public RelayCommand BackCmd
        {
            get
            {
                return _backCmd
                    ?? (_backCmd = new RelayCommand(() =>
                    {
                        BackMethod();
                    }));
            }
            set { _backCmd = value; }
        }

        /// <summary>
        /// The getter builds a new Lazy and a new command on each read, each one wrapping
        /// PageUpdated.
        /// </summary>
        public RelayCommand<FunctionEventArgs<int>> PageUpdatedCmd => new Lazy<RelayCommand<FunctionEventArgs<int>>>(() =>
        {
            return new RelayCommand<FunctionEventArgs<int>>(PageUpdated);
        }).Value;


        #endregion

        #region 方法

        /// <summary>
        /// 差异初始化
        /// </summary>
        public void Init(PreauthStatus status , Model.PreModel.PreListModel data)
        {
            // Hidden while the list is shown; UnloadedMethod makes it visible again when the page
            // leaves.
            ViewModelLocator.Instance.MinorVM.BtnCloseVisual = Visibility.Collapsed;
            preauthStatus = status;

            TitleMsg = status.GetEnumDesc();
            // The GetEnumDesc description is kept only for statuses other than these three; for
            // them the title instead states which orders may be chosen.
            if (status == PreauthStatus.Complete || status == PreauthStatus.Cancel)
            {
                TitleMsg = "(只能选择预授权成功订单)";
            }
            else if (status == PreauthStatus.CompleteCancel)
            {
                TitleMsg = "(只能选择预授权完成订单)";
            }

            // Init receives the first page of results already fetched by the caller, so PageIndex
            // starts at 1.
            PreDataList = data.trade_pagelist;

            MaxPageCount = Convert.ToInt32(data.total_page);

            PageIndex = 1;
        }


        /// <summary>
        /// 页面销毁命令
        /// </summary>
        private void UnloadedMethod()
        {
            ViewModelLocator.Instance.MinorVM.BtnCloseVisual = Visibility.Visible;
        }

        /// <summary>
        /// 页码控件
        /// </summary>
        /// <param name="info"></param>
        private void PageUpdated(FunctionEventArgs<int> info)
        {
            PageIndex = info.Info;
            // The pager is 1-based and the query page id 0-based: choosing page 3 sends
            // current_pageid 2, matching the 0 that PreQueryOrderPageVM used for page 1.
            _pageParam.current_pageid = info.Info- 1;
            // The server call blocks, so it runs off the UI thread; on failure PreDataList keeps
            // the previous page's rows while PageIndex already shows the new number.
            TaskExHelper.Run(()=> 
            {
                string result = ViewModelLocator.Instance.Login.ServerInterface.PC_PreAuthdetailQuery_All(_pageParam);
                Model.PreModel.PreListModel outFormatData = result.ResponseCheck<Model.PreModel.PreListModel>();
                if (outFormatData.success)
                {
                    PreDataList = outFormatData.trade_pagelist;
                }
            },null);
            
        }

        /// <summary>
        /// 返回上一页面
        /// </summary>
        private void BackMethod()
        {
            ViewModelLocator.Instance.NavService.GoBack();
        }


        /// <summary>
        /// 查询详情操作方法
        /// </summary>
        private void QueryDetailMethod(string out_trade_no)
        {
            TaskExHelper.Run(()=> 
            {
                // Passes the status from Init; QueryOrder fetches the order on this background
                // thread and handles the outcome on the UI thread.
                ViewModelLocator.Instance.PreQueryOrderPage.QueryOrder(preauthStatus, out_trade_no);
            },null);
        }
        #endregion
    }
}
