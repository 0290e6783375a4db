/*
 * Looks up a member from the entered or scanned code, checks the reply and hands the result to the
 * recharge selection page. A query shows a loading dialog and calls the server's member query and
 * then its recharge activity query inside TaskExHelper.Run. Every outcome is posted back to the UI
 * thread, and each branch closes the dialog. Failures go to the timeout page or the failure page,
 * both tagged as recharge. Success fills MemberScanVM, RechargeCustomVM and MemberRechargeSelectVM
 * and then clears the input. MemberRechargeFaildVM re-enters here by setting IsBalancePay and
 * MemberInfoTxt before it calls QueryMemberInfoMethod.
 */
using Cash.Common.Global;
using Cash.CashControls;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Service;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cash.Helper;
using Cash.Model.PCModel;
using Newtonsoft.Json;
using Cash.Win;

using Cash.Core.Scan;
namespace Cash.ViewModel.Member
{
    public class MemberHomeVM : ViewModelBase
    {
        public MemberHomeVM()
        {

        }

        // 是否优先会员余额支付
        private Boolean isBalancePay = false;
        /// <summary>
        /// Plain property with no change notification. Its value is copied to
        /// MemberRechargeSelectVM when a query succeeds and is then reset to false on that path, so
        /// a value set by a caller applies to one successful query.
        /// </summary>
        public Boolean IsBalancePay
        {
            get
            {
                return isBalancePay;
            }
            set
            {
                isBalancePay = value;
            }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        private String _memberInfoTxt = "";
        /// <summary>
        /// The member code as entered or scanned. It is read inside the TaskExHelper.Run lambda
        /// both for the server query and for ScanCode.Parse. It is cleared on load, on unload and
        /// after a successful query.
        /// </summary>
        public String MemberInfoTxt
        {
            get
            {
                return _memberInfoTxt;
            }

            set
            {
                _memberInfoTxt = value;
                RaisePropertyChanged(() => MemberInfoTxt);
            }
        }
        /// <summary>
        /// Set to the current query's trace number only when the input parses as a WeChat pay code;
        /// otherwise it keeps its earlier value until UnLoadedMethod resets it to empty.
        /// </summary>
        public String sence_no = "";


        #region 命令

        private RelayCommand _loadedCmd;
        /// <summary>
        /// 加载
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

        public RelayCommand UnLoadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() =>
                    {
                        UnLoadedMethod();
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
        /// 查询会员信息
        /// </summary>
        private RelayCommand _queryMemberInfoCmd;

        public RelayCommand QueryMemberInfoCmd
        {
            get
            {
                if (_queryMemberInfoCmd == null)
                {
                    _queryMemberInfoCmd = new RelayCommand(() => QueryMemberInfoMethod());
                }
                return _queryMemberInfoCmd;
            }
            set
            {
                _queryMemberInfoCmd = value;
            }
        }

        #endregion

        private void LoadedMethod()
        {
            // Sets the global scanner style to MemberPay when the page loads and drops any text
            // left from an earlier visit.
            GlobalData.ScanerStyle = ScanerStyle.MemberPay;
            MemberInfoTxt = "";
        }
        private void UnLoadedMethod()
        {
            MemberInfoTxt = "";
            // Clears sence_no together with the text, so a trace number recorded during an earlier
            // visit is not forwarded to the selection page.
            sence_no = "";
        }
        /// <summary>
        /// 查询会员信息
        /// </summary>
        public void QueryMemberInfoMethod()
        {      
            // Returns silently while LoadingVM reports a loading view as shown, so repeated
            // presses do nothing during that time.
            if (ViewModelLocator.Instance.LoadingVM.IsShow)
            {
                return;
            }
            // Empty or whitespace-only input is rejected with a message before any server call is
            // made.
            if (String.IsNullOrWhiteSpace(MemberInfoTxt))
            {
                MessageControlManager.Show("会员信息不能为空", GlobalData.MinorToken);
                return;
            }
            // 连接中
            ServerManager server = ViewModelLocator.Instance.Login.ServerInterface;
            // Every branch below captures this dialog reference and closes it through a
            // null-conditional call, so a null returned by Show does not throw there.
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);

            // A fresh GUID in format N (32 hex digits, no dashes) identifies this query. It is
            // sent with the member query and is reused as sence_no for WeChat pay codes.
            String trace_no = Guid.NewGuid().ToString("N");
            TaskExHelper.Run(() =>
            {
                #region 查询支付中心会员信息
                // Blocking call inside the TaskExHelper.Run lambda. An empty or whitespace reply
                // is treated as a network failure and leads to the timeout page.
                String response = server.QueryMember(MemberInfoTxt, trace_no);


                if (String.IsNullOrWhiteSpace(response))
                {
                    // UI work is posted through DispatcherHelper because this lambda is not
                    // assumed to run on the UI thread. Type is assigned before navigating, and
                    // TipMessage is assigned after.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                        ViewModelLocator.Instance.MemberTimeOutVM.Type = MemberOperationType.Recharge;
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberTimeOut");
                        ViewModelLocator.Instance.MemberTimeOutVM.TipMessage = "网络异常,请检查网络是否正常";
                    });
                    return;
                }
                // 解析返回内容
                QueryMemberInfo memberInfo = null;
                // A parse exception is logged and folded into the null case, so malformed JSON
                // shows the same network message as an empty reply.
                try
                {
                    memberInfo = JsonConvert.DeserializeObject<QueryMemberInfo>(response);
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("会员请求解析异常", ex);
                    memberInfo = null;
                }
                if (memberInfo == null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                        ViewModelLocator.Instance.MemberTimeOutVM.Type = MemberOperationType.Recharge;
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberTimeOut");
                        ViewModelLocator.Instance.MemberTimeOutVM.TipMessage = "网络异常,请检查网络是否正常";
                    });
                    return;
                }

                // Both codes must equal "01". Otherwise the server's return_msg is shown on the
                // failure page under a query-failed title.
                if (memberInfo.return_code != "01" || memberInfo.result_code != "01")
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员查询失败", memberInfo.return_msg, MemberOperationType.Recharge);
                    });
                    return;
                }
                #endregion


                #region 会员状态，判断是否有效，如果有效充值，如果无效提示，如果是正反扫
                // 会员已停止
                if (memberInfo.member_status == "2")
                {
                    // Status "2" gives a member-disabled title and "99" gives a member-not-found
                    // title. Any other value except "1" gives an abnormal-status title. Only "1"
                    // continues to the recharge step.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员已停用", memberInfo.return_msg, MemberOperationType.Recharge);
                    });
                    return;
                }
                else if (memberInfo.member_status == "99")
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员信息不存在", memberInfo.return_msg, MemberOperationType.Recharge);
                    });
                    return;
                }
                else if (memberInfo.member_status != "1")
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        dialog?.Close();
                        ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberFaild");
                        ViewModelLocator.Instance.MemberFaildVM.Init("会员状态异常", memberInfo.return_msg, MemberOperationType.Recharge);
                    });
                    return;
                }
                #endregion


                #region 获取充值活动
                // 校验码类型
                PayCodeModel validModel = ScanCode.Parse(MemberInfoTxt);
                // Only a successfully parsed pay code of WeChat type records the trace number as
                // sence_no; any other parse result leaves sence_no unchanged.
                if (validModel.isOk && validModel.codeType == CodeType.PayCode)
                {
                    if (validModel.paymentType == PaymentType.WeChat)
                    {
                        sence_no = trace_no;
                    }
                }
                // MemberScanVM receives the result of Clone(), while MemberRechargeSelectVM below
                // is given memberInfo itself.
                ViewModelLocator.Instance.MemberScanVM.MemberInfo = memberInfo.Clone();
                // Second blocking server call. Its empty-reply check and its parsing run inside
                // the UI callback, after the loading dialog has been closed.
                String rechargeActivityResponse = server.QueryRechargeActivity();

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog?.Close();
                    if (String.IsNullOrEmpty(rechargeActivityResponse))
                    {
                        MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.MinorToken);
                        return;
                    }
                    // The reply is parsed by ResponseCheck, and its success flag decides whether
                    // to continue. On failure, the reply's return_msg is shown as a message and no
                    // navigation happens.
                    QueryRechargeActivityInfo ActivityInfo = rechargeActivityResponse.ResponseCheck<QueryRechargeActivityInfo>();
                    if (!ActivityInfo.success)
                    {
                        MessageControlManager.Show(ActivityInfo.return_msg, GlobalData.MinorToken);
                        return;
                    }

                    // 处理一下活动
                    if (String.IsNullOrEmpty(ActivityInfo.fixed_rule))
                    {
                        // fixed_rule arrives as a JSON string inside the reply. An empty value and
                        // a parse error both yield an empty list, so each branch here leaves
                        // fixed_rule_list non-null.
                        ActivityInfo.fixed_rule_list = new List<fixed_rule>();
                    }
                    else
                    {
                        try
                        {
                            ActivityInfo.fixed_rule_list = JsonConvert.DeserializeObject<List<fixed_rule>>(ActivityInfo.fixed_rule);
                        }
                        catch (Exception ex)
                        {
                            Log4NetManager.ErrorLog("会员充值活动解析异常", ex);
                            ActivityInfo.fixed_rule_list = new List<fixed_rule>();
                        }
                    }
                    #region  跳转页面
                    // 跳转到充值列表
                    ViewModelLocator.Instance.MemberRechargeSelectVM.IsBalancePay = isBalancePay;
                    // Collapses RechargeCustomVM's MemberBalanceLack area for this recharge flow.
                    ViewModelLocator.Instance.RechargeCustomVM.MemberBalanceLack = System.Windows.Visibility.Collapsed;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.MemberInfo = memberInfo;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.ActivityInfo = ActivityInfo;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.MemberInfoTxt = MemberInfoTxt;
                    ViewModelLocator.Instance.MemberRechargeSelectVM.SenceNo = sence_no;
                    // Every target property is assigned before navigating. Afterwards the input
                    // text and isBalancePay are cleared, but only on this success path, so the
                    // failure branches leave MemberInfoTxt as entered.
                    ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberRechargeSelect");
                    // 清空数据
                    MemberInfoTxt = "";
                    isBalancePay = false;
                    #endregion
                });
                #endregion

            }, null);
        }
    }
}
