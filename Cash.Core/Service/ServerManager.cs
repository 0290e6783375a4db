using System;
using System.Collections.Generic;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Service.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cash.Service
{
    /// <summary>
    /// 支付平台的接口：每个方法把参数连同商户、终端、操作员、流水号与时间签名（MD5Helper.Md5String，
    /// 用登录所得的 access_token）后 POST 到 GlobalData.Api / Pay / Member 下的同名地址，返回应答 JSON
    /// （网络异常时为空串），由调用方用 RequestHelper.ResponseCheck 解析。
    /// </summary>
    public class ServerManager
    {
        public string Merchant_no => GlobalData.loginInfo?.merchant_no;
        public string Terminal_no => GlobalData.loginInfo?.terminal_no;
        public string User_id => GlobalData.loginInfo?.user_id;

        #region 登录与门店
        public string PC_FindUserList(string account, string password) => Api("PC_FindUserList", new { account, password });
        public string PC_Login(string account, string password, string userid) => Api("PC_Login", new { account, password, userid });
        public string PC_LoginOut() => Api("PC_LoginOut", null);
        public string FindStoreList(int current_page, string store_name) => Api("FindStoreList", new { current_page, store_name });
        public string CheckStore(string store_code) => Api("CheckStore", new { store_code });
        public string PC_StoreList(string store_name = null) => Api("PC_StoreList", new { store_name });
        public string PC_GetTradeterminalList(string storeid) => Api("PC_GetTradeterminalList", new { storeid });
        public string PC_GetuseralList(string storeid) => Api("PC_GetuseralList", new { storeid });
        public string PC_QueryUserList(string page_size) => Api("PC_QueryUserList", new { page_size });
        public string Pc_SendAuthCode(string account) => Api("Pc_SendAuthCode", new { account });
        public string PC_ForgetPassword3(string account, string auth_code, string new_password) => Api("PC_ForgetPassword3", new { account, auth_code, new_password });
        public string PC_UpdatePassword(string old_password, string new_password) => Api("PC_UpdatePassword", new { old_password, new_password });
        public string PC_VerSer(string server_password) => Api("PC_VerSer", new { server_password });
        public string PC_UpdateSer(string server_password, string auth_code) => Api("PC_UpdateSer", new { server_password, auth_code });
        public string PC_AuthCode(string send_type, string phone, string code_type) => Api("PC_AuthCode", new { send_type, phone, code_type });
        public string PC_RefundAuthPhone() => Api("PC_RefundAuthPhone", null);
        public string PC_CheckUpdate(string version) => Api("PC_CheckUpdate", new { version });
        public string GetOSSConfig() => Api("GetOSSConfig", null);
        public string GetOrderMatchRule() => Api("GetOrderMatchRule", null);
        #endregion

        #region 交易
        public string Pay_BarcodePay(string auth_no, string total_fee, string order_body, string hb_fq_num = null) => Pay("Pay_BarcodePay", new { auth_no, total_fee, order_body, hb_fq_num });
        public string Pay_Query(string out_trade_no) => Pay("Pay_Query", new { out_trade_no });
        public string Pay_Cancel(string out_trade_no) => Pay("Pay_Cancel", new { out_trade_no });
        public string Pay_Refund(string refund_fee, string out_trade_no, string auth_code) => Pay("Pay_Refund", new { refund_fee, out_trade_no, auth_code });
        public string Pay_FenqiRefund(string refund_fee, string out_trade_no, string auth_code) => Pay("Pay_FenqiRefund", new { refund_fee, out_trade_no, auth_code });
        public string Pay_HuabeiStagedActivities() => Pay("Pay_HuabeiStagedActivities", null);
        public string Pay_HuabeiRateList() => Pay("Pay_HuabeiRateList", null);
        public string Pre_Freeze(string auth_no, string total_fee, string order_body) => Pay("Pre_Freeze", new { auth_no, total_fee, order_body });
        public string Pre_Complete(string out_trade_no, string finish_amt) => Pay("Pre_Complete", new { out_trade_no, finish_amt });
        public string Pre_Cancel(string out_trade_no, string auth_code, string auth_id) => Pay("Pre_Cancel", new { out_trade_no, auth_code, auth_id });
        public string Pre_CompleteCancel(string out_trade_no, string refund_fee, string auth_code, string auth_id) => Pay("Pre_CompleteCancel", new { out_trade_no, refund_fee, auth_code, auth_id });
        public string Pre_Query(string out_trade_no) => Pay("Pre_Query", new { out_trade_no });
        public string PC_OrderDetails(string out_trade_no) => Api("PC_OrderDetails", new { out_trade_no });
        public string PC_DetailedQuery(object request) => Api("PC_DetailedQuery", request);
        public string PC_DetailedQuery_All(object request) => Api("PC_DetailedQuery_All", request);
        public string PC_AggregationQuery(object request) => Api("PC_AggregationQuery", request);
        public string PC_StatisticsHistory(object request) => Api("PC_StatisticsHistory", request);
        public string PC_ReportStatistics(object summary, object pre_summary, object member_summary) =>
            Api("PC_ReportStatistics", new { summary = JsonConvert.SerializeObject(summary), pre_summary = JsonConvert.SerializeObject(pre_summary), member_summary = JsonConvert.SerializeObject(member_summary) });
        public string PC_PreAuthdetailQuery_All(object request) => Api("PC_PreAuthdetailQuery_All", request);
        public string PC_PreAuthdetailQuery_One(string out_trade_no) => Api("PC_PreAuthdetailQuery_One", new { out_trade_no });
        public string PC_PreauthTradeStatisticsDetail(object request) => Api("PC_PreauthTradeStatisticsDetail", request);
        public string PC_GetPreauthStatistics(object request) => Api("PC_GetPreauthStatistics", request);
        #endregion

        #region 会员
        public string QueryMember(string member_info, string trace_no) => Member("QueryMember", new { member_info, trace_no });
        public string MemberRecharge(string auth_no, string total_fee, string member_no, string sence_no, string attach) => Member("MemberRecharge", new { auth_no, total_fee, member_no, sence_no, attach });
        public string MemberRechargeQuery(string out_trade_no) => Member("MemberRechargeQuery", new { out_trade_no });
        public string MemberBalancePay(BalancePayRequest request) => Member("MemberBalancePay", request);
        public string MemberTradeRefundSendCode(string phone, string code_type) => Member("MemberTradeRefundSendCode", new { phone, code_type });
        public string MemberTradeRefund(string refund_fee, string member_trade_no, string auth_code, string phone_id) => Member("MemberTradeRefund", new { refund_fee, member_trade_no, auth_code, phone_id });
        public string MemberTradeListDetailedQuery(object request) => Member("MemberTradeListDetailedQuery", request);
        public string MemberTradeDetailedQuery(string member_trade_no) => Member("MemberTradeDetailedQuery", new { member_trade_no });
        public string MemberAggregationQuery(object request) => Member("MemberAggregationQuery", request);
        public string QueryDiscoutActivity(string activity_type = null, string user_phone = null) => Member("QueryDiscoutActivity", new { activity_type, user_phone });
        public string QueryUserCoupons(MemberUserType user_type, string user_value, string order_money, int page_size, string coupon_no) => Member("QueryUserCoupons", new { user_type = (int)user_type, user_value, order_money, page_size, coupon_no });
        public string QueryScoredEductrule() => Member("QueryScoredEductrule", null);
        public string QueryRechargeActivity() => Member("QueryRechargeActivity", null);
        public string QueryMemberSwitch() => Member("QueryMemberSwitch", null);
        #endregion

        private string Api(string method, object request) => Post(GlobalData.Api, method, request);
        private string Pay(string method, object request) => Post(GlobalData.Pay ?? GlobalData.Api, method, request);
        private string Member(string method, object request) => Post(GlobalData.Member ?? GlobalData.Api, method, request);

        /// <summary>
        /// 组装公共参数、签名并发送
        /// </summary>
        private string Post(string server, string method, object request)
        {
            var dic = new Dictionary<string, string>();
            if (request != null)
            {
                foreach (var p in JObject.FromObject(request).Properties())
                {
                    if (p.Value.Type == JTokenType.Null) continue;
                    dic[p.Name] = p.Value.Type == JTokenType.Object || p.Value.Type == JTokenType.Array ? p.Value.ToString(Formatting.None) : p.Value.ToString();
                }
            }
            var login = GlobalData.loginInfo;
            if (login != null)
            {
                if (!dic.ContainsKey("merchant_no")) dic["merchant_no"] = login.merchant_no;
                if (!dic.ContainsKey("terminal_id")) dic["terminal_id"] = login.terminal_no;
                if (!dic.ContainsKey("user_id")) dic["user_id"] = login.user_id;
            }
            dic["terminal_trace"] = Guid.NewGuid().ToString("N");
            dic["terminal_time"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            dic["key_sign"] = MD5Helper.Md5String(dic, login?.access_token ?? "");
            return HttpHelper.HttpPost((server ?? Core.Setting.RequestAddress.DefaultServer).TrimEnd('/') + "/" + method, dic);
        }
    }

    public class ServerManagerFactory
    {
        public static ServerManagerFactory Instance { get; } = new ServerManagerFactory();

        public ServerManager CreateServerManager() => new ServerManager();
    }
}
