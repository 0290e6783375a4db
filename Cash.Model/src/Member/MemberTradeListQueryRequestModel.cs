namespace Cash.Model.Member
{
    /**
     * 查询会员订单 请求model
     */
    public class MemberTradeListQueryRequestModel
    {
        /// <summary>
        /// 交易类型,00：会员充值 10：会员支付,使用逗号（,）分隔
        /// </summary>
        public string trade_type { get; set; }
        /// <summary>
        /// 查询卡号/昵称，会员卡或会员昵称
        /// </summary>
        public string member_filter { get; set; }
        /// <summary>
        /// 开始时间yyMMddHHmmss
        /// </summary>
        public string begin_time { get; set; }
        /// <summary>
        /// 结束时间yyMMddHHmmss
        /// </summary>
        public string end_time { get; set; }
        /// <summary>
        /// 会员中心订单号
        /// </summary>
        public string member_trade_no { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string store_id { get; set; }
        /// <summary>
        /// 终端ID
        /// </summary>
        public string terminal_id { get; set; }
        /// <summary>
        /// 交易状态 0--查全部
        /// </summary>
        public string pay_status_code { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 查询类型
        /// </summary>
        public string query_type { get; set; }
        /// <summary>
        /// 每页大小
        /// </summary>
        public int page_size { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int page_number { get; set; }

    }
}
