namespace Cash.Model.PCModel.ChangeShifts
{
    /// <summary>
    /// Member stored-value totals for a shift. The counts and amounts are strings and need parsing.
    /// </summary>
    public class MemberShiftsDataModel
    {
        /// <summary>
        /// 总计金额
        /// </summary>
        public string Total_balance_fee { get; set; }

        /// <summary>
        /// 总笔数
        /// </summary>
        public string Total_balance_num { get; set; }

        /// <summary>
        /// 总成功充值金额
        /// </summary>
        public string Total_balance_pay_fee { get; set; }

        /// <summary>
        /// 总成功充值笔数
        /// </summary>
        public string Total_balance_pay_num { get; set; }

        /// <summary>
        /// 总成功退款金额
        /// </summary>
        public string Total_balance_refund_fee { get; set; }

        /// <summary>
        /// 总成功退款笔数
        /// </summary>
        public string Total_balance_refund_num { get; set; }
    }
}
