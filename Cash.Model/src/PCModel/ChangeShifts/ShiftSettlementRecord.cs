/*
 * Defines a shift settlement record whose counts and amounts are all held as strings, and a print
 * bundle that gathers a nickname, cashier detail and summary models, their Pre-named counterparts,
 * a member transaction summary and four flags. ShiftQueryModel carries a ShiftSettlementRecord,
 * and HandoverHistoryModel carries a list of them.
 */
namespace Cash.Model.PCModel.ChangeShifts
{
    public class ShiftSettlementRecord
    {
        /// <summary>
        /// 交接班序列号
        /// </summary>
        public string onduty_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string nick_name { get; set; }
        /// <summary>
        /// 用户账号
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 班次开始时间
        /// </summary>
        public string start_time { get; set; }
        /// <summary>
        /// 班次结束时间
        /// </summary>
        public string end_time { get; set; }
        /// <summary>
        /// 总单数
        /// </summary>
        public string total_num { get; set; }
        /// <summary>
        /// 总成功笔数
        /// </summary>
        public string total_success_num { get; set; }
        /// <summary>
        /// 总成功金额
        /// </summary>
        public string total_success_fee { get; set; }
        /// <summary>
        /// 总退款笔数
        /// </summary>
        public string total_refund_num { get; set; }
        /// <summary>
        /// 总退款金额
        /// </summary>
        public string total_refund_fee { get; set; }
    }

    /// <summary>
    /// Uses plain public fields with no logic: each reference starts as null and each boolean as
    /// false until a caller sets it.
    /// </summary>
    public class HandOverPrint
    {
        public string NickName;
        public CashierTransactionDetailsModel CashierDetail;
        public CashierTransactionSummaryModel CashierSummary;
        /// <summary>
        /// Shares the CashierTransactionDetailsModel type with CashierDetail, while its summary
        /// uses the separate PreCashierTransactionSummaryModel type.
        /// </summary>
        public CashierTransactionDetailsModel CashierPreDetail;
        public PreCashierTransactionSummaryModel CashierPreSummary;

        public MemberTransactionSummaryModel MemberTransactionSummary;
        public bool isClear;
        public bool isSummary;
        public bool notPrint;
        public bool isPrintMember;
    }
}
