namespace Cash.Model.Member
{
    /// <summary>
    /// Rule for paying with member points; all values are strings as received and must be parsed
    /// before comparing with an amount.
    /// </summary>
    public class MemberScordeEductrule : BaseModel
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_id { get; set; }
        /// <summary>
        /// 使用积分限制
        /// </summary>
        public string score_use_limit { get; set; }
        /// <summary>
        /// 使用门槛
        /// </summary>
        public string use_threshold { get; set; }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public string amt_value { get; set; }

    }
}
