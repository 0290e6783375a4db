/*
 * Backs the order lookup page for completing, cancelling, or cancelling a completed
 * pre-authorization. Init configures the page for one status. QueryPreOrderMethod validates the
 * input, shows a loading dialog, and on a background task either looks up one order by number
 * through QueryOrder or searches the last 30 days by remark and hands the results to the order
 * list page. Results are handled on the UI thread, which sends the user to the amount keyboard,
 * the cancel page, a not-found dialog or a message. The list page also calls QueryOrder when a row
 * is chosen.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.Service;
using Cash.Views.Pre;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
namespace Cash.ViewModel.Pre
{
    /// <summary>
    /// 功能说明：预授权查询订单页面
    /// </summary>
    public class PreQueryOrderPageVM : ViewModelBase
    {
        /// <summary>
        /// Remark text to search by; it may be blank when PreOrderId is given, and its spaces are
        /// removed before searching.
        /// </summary>
        private string _attachInfo;
        public string AttachInfo
        {
            get { return _attachInfo; }
            set
            {
                _attachInfo = value;
                RaisePropertyChanged(nameof(AttachInfo));
            }
        }

        /// <summary>
        /// Order number to look up; when non-blank it must be 16 to 32 characters long.
        /// </summary>
        private string _preOrderId;
        public string PreOrderId
        {
            get { return _preOrderId; }
            set
            {
                _preOrderId = value;
                RaisePropertyChanged(nameof(PreOrderId));
            }
        }

        private string _preStatus;
        public string PreStatus
        {
            get { return _preStatus; }
            set
            {
                _preStatus = value;
                RaisePropertyChanged(nameof(PreStatus));
            }
        }

        private string _noticeMsg;
        public string NoticeMsg
        {
            get { return _noticeMsg; }
            set
            {
                _noticeMsg = value;
                RaisePropertyChanged(nameof(NoticeMsg));
            }
        }

        private Visibility _keyTextVis;
        public Visibility KeyTextVis
        {
            get { return _keyTextVis; }
            set
            {
                _keyTextVis = value;
                RaisePropertyChanged(nameof(KeyTextVis));
            }
        }

        /// <summary>
        /// 预授权状态
        /// </summary>
        private PreauthStatus preauthStatus;
        /// <summary>
        /// 标题
        /// </summary>
        private string FineTitle;


        /// <summary>
        /// Loading dialog opened by QueryPreOrderMethod and closed on the UI thread by whichever
        /// branch handles the result.
        /// </summary>
        private CashControls.DialogEx dialog;

        private Visibility _attachVis;
        public Visibility AttachVis
        {
            get { return _attachVis; }
            set
            {
                _attachVis = value;
                RaisePropertyChanged(nameof(AttachVis));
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

        private RelayCommand _queryPreOrderCmd;
        public RelayCommand QueryPreOrderCmd
        {
            get
            {
                return _queryPreOrderCmd
                    ?? (_queryPreOrderCmd = new RelayCommand(() =>
                    {
                        QueryPreOrderMethod();
                    }));
            }
            set { _queryPreOrderCmd = value; }
        }


        #endregion

        #region 命令绑定方法

        /// <summary>
        /// 页面初始化命令
        /// </summary>
        public void Init(PreauthStatus status)
        {
            // Clears the previous query's inputs so each visit to the page starts empty.
            AttachInfo = null;
            PreOrderId = null;

            preauthStatus = status;
            KeyTextVis = Visibility.Visible;

            ///预授权完成撤销不显示备注输入
            if (status == PreauthStatus.CompleteCancel)
            {
                // Hidden keeps the input's layout space but stops entry; because Init has just
                // nulled AttachInfo, this status can only be searched by order number.
                AttachVis = Visibility.Hidden;
                NoticeMsg = "";
            }
            else
            {
                AttachVis = Visibility.Visible;
                NoticeMsg = "温馨提示：输入任一项都能查询订单";
            }
            PreStatus = status.GetEnumDesc();
            // Every status other than Complete and Cancel, including CompleteCancel, gets the
            // longer title; the title is shown only by the not-found dialog.
            FineTitle = preauthStatus == PreauthStatus.Complete || preauthStatus == PreauthStatus.Cancel ? "预授权完成" : "预授权完成成功";
        }

        /// <summary>
        /// 页面销毁命令
        /// </summary>
        private void UnloadedMethod()
        {
            AttachInfo = null;
            PreOrderId = null;
        }


        /// <summary>
        /// 查询订单
        /// </summary>
        public void QueryPreOrderMethod()
        {
            // At least one of the two inputs must be non-blank; whitespace-only input counts as
            // blank.
            if (string.IsNullOrWhiteSpace(PreOrderId) && string.IsNullOrWhiteSpace(AttachInfo))
            {
                MessageControlManager.Show("订单号或备注不能全部为空", GlobalData.MinorToken);
                return;
            }

            if (!string.IsNullOrWhiteSpace(PreOrderId))
            {
                // The check is on length only, in characters: a 15-character number is rejected
                // and the field cleared, while lengths 16 through 32 go on to the server.
                if (PreOrderId.Length < 16 || PreOrderId.Length > 32)
                {
                    MessageControlManager.Show("订单号错误！", GlobalData.MinorToken);
                    PreOrderId = "";
                    return;
                }
            }

            // Kept in a field because it is closed later from a UI-thread callback, not in this
            // method.
            dialog = LoadingControlManager.Show(GlobalData.MinorToken);

            // Read on the calling thread before the background task starts.
            ServerManager servicer = ViewModelLocator.Instance.Login.ServerInterface;

            TaskExHelper.Run(()=> {
                // A non-empty order number takes precedence, and the remark is then ignored.
                if (!string.IsNullOrEmpty(PreOrderId))
                {
                    QueryOrder(preauthStatus, PreOrderId);
                }
                else
                {
                    ///模拟可撤销订单请求参数
                    TradeInfoModel param = new TradeInfoModel();
                    // The remark search is limited to the 30 days before the current local time.
                    param.begin_time = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss");
                    param.end_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    param.pay_type = "0";//预授权只有聚合和微信，不适用支付方式支付方式
                    ///预授权完成撤销只展示预授权完成成功的订单
                    if(preauthStatus == PreauthStatus.CompleteCancel)
                    {
                        // Same codes that QueryOrder requires for each status, "1" for
                        // CompleteCancel and "7" otherwise, so any listed order passes that check
                        // when chosen.
                        param.pay_status_code = "1";
                    }
                    else
                    {
                        param.pay_status_code = "7";
                    }

                    // First page, zero-based, five rows; the list page later changes only
                    // current_pageid on this same object.
                    param.current_pageid = 0;
                    param.page_size = 5;
                    param.terminal_id = string.Empty;
                    param.store_id = string.Empty;
                    param.out_trade_no = string.Empty;
                    // Reached only when PreOrderId is empty, so the first check has ensured
                    // AttachInfo is not blank; spaces are stripped, so "ab c" searches "abc".
                    param.attach = AttachInfo.Replace(" ", "");
                    param.query_type = "0";
                    param.user_id = GlobalData.loginInfo.user_id;

                    // Blocking call on the background task; the result is parsed and shown only
                    // after switching to the UI thread.
                    string result = servicer.PC_PreAuthdetailQuery_All(param);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();

                        PreListModel outFormatData = result.ResponseCheck<PreListModel>();
                        // A failed response and a successful one with no rows both end in the
                        // not-found dialog.
                        if (!outFormatData.success || Convert.ToInt32(outFormatData.total_size)<=0)
                        {
                            PreNoFindResultControl noFindResult = new PreNoFindResultControl(FineTitle);
                            // Owned by the minor window so the modal dialog stays over it;
                            // ShowDialog blocks until the dialog is closed.
                            noFindResult.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                            noFindResult.ShowDialog();
                        }
                        else
                        {
                            // PageParam must be set before Init and navigation so the list page
                            // can request further pages with the same filters.
                            ViewModelLocator.Instance.PreOrderListPage.PageParam = param;
                            ViewModelLocator.Instance.PreOrderListPage.Init(preauthStatus , outFormatData);
                            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreOrderList");
                        }
                    });
                }
            } , null);
        }

        /// <summary>
        /// 查询指定订单操作方法
        /// </summary>
        /// <param name="status"></param>
        /// <param name="orderId"></param>
        public void QueryOrder(PreauthStatus status, string orderId)
        {
            // QueryPreOrderMethod and the order list page both call this from TaskExHelper.Run, so
            // this blocking server call stays off the UI thread; all handling of the result moves
            // to the UI thread.
            string result = ViewModelLocator.Instance.Login.ServerInterface.PC_PreAuthdetailQuery_One(orderId);

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Closes whatever dialog the field holds; on the number-search path that is the
                // loading dialog opened by QueryPreOrderMethod.
                dialog?.Close();

                PreSinglePreQueryObject outFormatData = result.ResponseCheck<PreSinglePreQueryObject>();
                if (!outFormatData.success)
                {
                    PreNoFindResultControl noFindResult = new PreNoFindResultControl(FineTitle);
                    noFindResult.Owner = (Window)ViewModelLocator.Instance.MinorVM.CurrentWin;
                    noFindResult.ShowDialog();
                }
                else
                {
                    // A successful response can still carry no detail; that case ends with a
                    // message and no navigation.
                    if (outFormatData.singel_detail == null)
                    {
                        MessageControlManager.Show("暂无数据", GlobalData.MinorToken);
                        return;
                    }

                    // This first switch only validates: the order's pay status code must be "7"
                    // for Complete and Cancel or "1" for CompleteCancel, otherwise the user gets a
                    // message and stays on this page.
                    switch (status)
                    {
                        ///预授权完成只能选择预授权成功的订单
                        case PreauthStatus.Complete:
                            if (outFormatData.singel_detail.pay_status_code != "7")
                            {
                                MessageControlManager.Show("请输入预授权成功订单号", GlobalData.MinorToken);
                                return;
                            }
                            break;

                        ///预授权撤销只能选择预授权成功的订单
                        case PreauthStatus.Cancel:
                            if (outFormatData.singel_detail.pay_status_code != "7")
                            {
                                MessageControlManager.Show("请输入预授权成功订单号" , GlobalData.MinorToken);
                                return;
                            }
                            break;

                        ///预授权完成撤销只能选择预授权完成成功的订单
                        case PreauthStatus.CompleteCancel:
                            if (outFormatData.singel_detail.pay_status_code != "1")
                            {
                                MessageControlManager.Show("请输入预授权完成成功订单号", GlobalData.MinorToken);
                                return;
                            }
                            break;
                        default:
                            break;
                    }

                    // This second switch routes the validated order: completion goes to the amount
                    // keyboard, and cancel goes to the full cancel page.
                    switch (status)
                    {
                        case PreauthStatus.Complete:
                            PreCompleteMethod(outFormatData.singel_detail);
                            break;
                        case PreauthStatus.Cancel:
                            PreAllCancel(outFormatData.singel_detail);
                            break;
                        case PreauthStatus.CompleteCancel:
                            // A completed-order cancel goes to the keyboard for a partial amount
                            // only when is_refund_partial is "1"; otherwise the whole completed
                            // amount is cancelled.
                            if (outFormatData.singel_detail.is_refund_partial == "1")
                            {
                                PreKeyBoardInputPageVM vm = ViewModelLocator.Instance.PreKeyBoardInputPage;
                                vm.Init(PreauthStatus.CompleteCancel , outFormatData.singel_detail);
                                vm.PreCompleteOrderId = outFormatData.singel_detail.final_no;
                                vm.Attach = outFormatData.singel_detail.attach;
                                // Amounts are divided by 100 into units with decimals, so an
                                // order_amount of 12345 becomes "123.45".
                                vm.Money= (Convert.ToDouble(outFormatData.singel_detail.order_amount) / 100).ToString();
                                vm.PreCompleteMoney = (Convert.ToDouble(outFormatData.singel_detail.final_amount) / 100).ToString();
                                vm.CancelMoney = (Convert.ToDouble(outFormatData.singel_detail.un_refund_fee) / 100).ToString();
                                ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreKeyBoard");
                            }
                            else
                            {
                                PreAllCancel(outFormatData.singel_detail);
                            }
                            break;
                        default:
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// 预授权完成
        /// </summary>
        /// <param name="singel_detail"></param>
        private void PreCompleteMethod(Singel_detail singel_detail)
        {
            PreKeyBoardInputPageVM vm = ViewModelLocator.Instance.PreKeyBoardInputPage;
            vm.Init(PreauthStatus.Complete , singel_detail);
            vm.PreOutTradeNo = singel_detail.trade_no;
            vm.Attach = singel_detail.attach;
            // An order that has a final_no starts the keyboard at "0" instead of the full
            // pre-authorized amount; without one, an order_amount of 5000 shows as "50".
            vm.Money = string.IsNullOrEmpty(singel_detail.final_no)?(Convert.ToDouble(singel_detail.order_amount) / 100).ToString():"0";
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreKeyBoard");
        }

        /// <summary>
        /// 全部撤销 （预授权撤销 ， 预授权完成撤销）
        /// </summary>
        /// <param name="singel_Detail"></param>
        private void PreAllCancel(Singel_detail singel_Detail)
        {
            // Uses the field preauthStatus rather than QueryOrder's status argument, so the two
            // must agree whenever QueryOrder reaches this method.
            ViewModelLocator.Instance.PreRevealOrderPage.Init(preauthStatus ,singel_Detail);
            if (preauthStatus == PreauthStatus.Cancel)
            {
                // Cancel offers the remaining balance and a completed-order cancel offers the
                // final_amount, each divided by 100; other statuses assign no Money here.
                ViewModelLocator.Instance.PreRevealOrderPage.Money = (Convert.ToDouble(singel_Detail?.balance)/100).ToString();
            }
            if (preauthStatus == PreauthStatus.CompleteCancel)
            {
                ViewModelLocator.Instance.PreRevealOrderPage.Money = (Convert.ToDouble(singel_Detail?.final_amount)/100).ToString();
            }
            ViewModelLocator.Instance.PreRevealOrderPage.OrderId = singel_Detail?.trade_no;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreReveal");
        }

        #endregion
    }
}
