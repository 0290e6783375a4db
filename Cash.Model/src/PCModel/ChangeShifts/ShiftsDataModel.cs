namespace Cash.Model.PCModel.ChangeShifts
{
    /// <summary>
    /// Shift totals by payment channel. All values are strings.
    /// </summary>
    public class ShiftsDataModel
    {
        /// <summary>
        /// 总计笔数
        /// </summary>
        public string Total_Count { get; set; }
        /// <summary>
        /// 总计金额
        /// </summary>
        public string Total_Money { get; set; }
        /// <summary>
        /// 微信笔数
        /// </summary>
        public string Wx_Count { get; set; }
        /// <summary>
        /// 微信金额
        /// </summary>
        public string Wx_Money { get; set; }
        /// <summary>
        /// 云闪付笔数
        /// </summary>
        public string Ysf_Count { get; set; }
        /// <summary>
        /// 云闪付金额
        /// </summary>
        public string Ysf_Money { get; set; }
        /// <summary>
        /// 支付宝笔数
        /// </summary>
        public string Zfb_Count { get; set; }
        /// <summary>
        /// 支付宝金额
        /// </summary>
        public string Zfb_Money { get; set; }
        /// <summary>
        /// 其他笔数
        /// </summary>
        public string Other_Count { get; set; }
        /// <summary>
        /// 其他金额
        /// </summary>
        public string Other_Money { get; set; }
    }
}
