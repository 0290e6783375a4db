/*
 * Shared constants for the cashier app: string keys naming pages and windows, countdown lengths,
 * Chinese status messages for the payment screens, addresses of remote config, rule and agreement
 * files, and a regular expression for order numbers. The const values are copied into each
 * assembly that uses them when it is compiled, so changing one means rebuilding its callers. The
 * static URL strings and OrderMatchStr are read at run time instead.
 */
namespace Cash.Model.Const
{
    public class ConstModel
    {
        /// <summary>
        /// Page and view keys; each value matches its member name, with Pre the only exception.
        /// </summary>
        public const string Cashier = "Cashier";
        public const string Scan = "Scan";
        public const string ScanSuccess = "ScanSuccess";
        public const string ScanFail = "ScanFail";
        public const string ScanUnKnow = "ScanUnKnow";
        public const string ScanInPay = "ScanInPay";
        public const string Huabei = "Huabei";
        public const string Refund = "Refund";
        public const string AllApp = "AllApp";
        /// <summary>
        /// Pre's value is "PrePage", not "Pre", so anything matching on the literal text must use
        /// PrePage.
        /// </summary>
        public const string Pre = "PrePage";
        public const string PreScan = "PreScan";
        public const string PrePolling = "PrePolling";
        public const string PreSuccess = "PreSuccess";
        public const string PreFail = "PreFail";
        public const string PreTimeOut = "PreTimeOut";
        public const string QueryOrder = "QueryOrder";
        public const string PreReveal = "PreReveal";
        public const string PreOrderList = "PreOrderList";
        public const string PreKeyBoard = "PreKeyBoard";
        public const string ChangeShifts = "ChangeShifts";
        public const string PrintAgain = "PrintAgain";
        public const string PrintSingleAgain = "PrintSingleAgain";
        public const string MemberHome = "MemberHome";
        public const string MemberRechargeSelect = "MemberRechargeSelect";
        public const string BalanceRechargeSelect = "BalanceRechargeSelect";
        public const string MemberRechargeCustom = "MemberRechargeCustom";
        public const string MemberTimeOut = "MemberTimeOut";
        public const string MemberPolling = "MemberPolling";
        public const string MemberFaild = "MemberFaild";
        public const string MemberRechargeFaild = "MemberRechargeFaild";
        public const string MemberRechargeSuccess = "MemberRechargeSuccess";
        public const string MemberScan = "MemberScan";
        public const string MemberBalanceHome = "MemberBalanceHome";
        public const string MemberBalancePay = "MemberBalancePay";
        public const string MemberBalanceScan = "MemberBalanceScan";
        public const string MemberBalanceSuccess = "MemberBalanceSuccess";
        public const string BalanceLack = "BalanceLack";
        public const string DetailQuery = "DetailQuery";
        public const string PreDetailQuery = "PreDetailQuery";
        public const string SingleDetail = "SingleDetail";
        public const string PreSingleDetail = "PreSingleDetail";
        public const string DetailCollect = "DetailCollect";
        public const string MemberDetailBalanceQueryPageControl = "MemberDetailBalanceQueryPageControl";
        public const string MemberDetailBalancePageControl = "MemberDetailBalancePageControl";
        public const string MemberDetailBalanceControl = "MemberDetailBalanceControl";
        public const string MemberDetailBalanceRefundControl = "MemberDetailBalanceRefundControl";
        public const string MemberDetailRechargeQueryPageControl = "MemberDetailRechargeQueryPageControl";
        public const string MemberDetailRechargePageControl = "MemberDetailRechargePageControl";
        public const string MemberRechargeDetailCollect = "MemberRechargeDetailCollect";
        public const string MemberBalanceRefundFailPageControl = "MemberBalanceRefundFailPageControl";
        public const string MemberBalanceRefundSuccessPageControl = "MemberBalanceRefundSuccessPageControl";
        public const string MemberBalanceRefundUnKnowPageControl = "MemberBalanceRefundUnKnowPageControl";
        /// <summary>
        /// Names for the main window and the second window.
        /// </summary>
        public const string MainWindow = "MainWindow";
        public const string MinorWindow = "MinorWindow";
        public const string MEMBER_TYPE = "700";
        /// <summary>
        /// Countdowns written as seconds times 1000: 65000 for payment, 120000 for a verification
        /// code and 3000 after a successful receipt.
        /// </summary>
        public const int PAY_COUNT_DOWN = 65 * 1000;
        public const int VERIFICATION_CODE_COUNT_DOWN = 120 * 1000;
        public const int RECEIVE_SUCCESS_COUNT_DOWN = 3 * 1000;
        /// <summary>
        /// Chinese texts for the cashier: waiting for customer confirmation, waiting for payment,
        /// waiting for the payment notice, result unknown, two timeout prompts pointing to the
        /// transaction or pre-auth details, and member not found.
        /// </summary>
        public const string FIRST_PAY_MSG = "等待顾客确认,请稍后…";
        public const string WAIT_MSG = "等待用户支付...";
        public const string UNANSWER_MSG = "接收支付返回通知,请稍候...";
        public const string SERVICE_UNKNOWN = "收款结果未知";
        public const string TIMEOUT_MSG = "交易超时,请前往明细中查看订单状态";
        public const string PRE_TIMEOUT_MSG = "交易超时,请前往预授权明细中查看订单状态";
        public const string NOT_FIND_MEMBER = "会员信息不存在";

        /// <summary>
        /// 收银台应用地址
        /// </summary>
        public static readonly string Cash3ConfigUrl = "http://oss.cashier-vendor.example/pc/rules/Cash3Config.json";
        /// <summary>
        /// 订单规则url
        /// </summary>
        public static readonly string Cash3OrderCodeUrl = "http://oss.cashier-vendor.example/pc/rules/OrderRules.json";


        /// <summary>
        /// Order-number pattern with two alternatives: a 1 plus fourteen digits, or 1002 plus
        /// eleven digits. Each goes on with month, day, hour, minute and second fields, then five
        /// or seven more digits. It is a mutable static field, so code can replace it at run time.
        /// </summary>
        public static string OrderMatchStr = @"^(1\d{14}([0][1-9]|(1[0-2]))([1-9]|([012]\d)|(3[01]))(([0-1]{1}[0-9]{1})|([2]{1}[0-4]{1}))(([0-5]{1}[0-9]{1}|[6]{1}[0]{1}))((([0-5]{1}[0-9]{1}|[6]{1}[0]{1})))\d{5})|(1002\d{9}\d{2}([0][1-9]|(1[0-2]))([1-9]|([012]\d)|(3[01]))(([0-1]{1}[0-9]{1})|([2]{1}[0-4]{1}))(([0-5]{1}[0-9]{1}|[6]{1}[0]{1}))((([0-5]{1}[0-9]{1}|[6]{1}[0]{1})))\d{7})$";
        /// <summary>
        /// 服务协议
        /// </summary>
        public static readonly string ServiceAgreementUrl = "http://oss.cashier-vendor.example/pc/rules/UserAgreement.html";
        /// <summary>
        /// 隐私协议
        /// </summary>
        public static readonly string PrivacyAgreementUrl = "http://oss.cashier-vendor.example/pc/rules/PersonalPrivacyAgreement.html";
    }
}
