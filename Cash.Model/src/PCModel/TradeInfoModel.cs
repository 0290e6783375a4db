
/*
 * Request parameters for a paged trade query. The filters for time range, pay mode, type, status,
 * order number, user, terminal, store and attach are strings, while the page number and page size
 * are integers that default to zero.
 */
namespace Cash.Model.PCModel
{
    public class TradeInfoModel
    {
        public string begin_time { get; set; }

        public string end_time { get; set; }

        public string pay_mode { get; set; }

        public string pay_type { get; set; }

        public string pay_status_code { get; set; }

        public int current_pageid { get; set; }

        public int page_size { get; set; }

        public string out_trade_no { get; set; }

        public string user_id { get; set; }

        public string terminal_id { get; set; }

        public string store_id { get; set; }

        public string attach { get; set; }

        /// <summary>
        /// 查询单类型（ALL全部、SINGLE单笔、PRE预下单）
        /// </summary>
        public string query_type { get; set; }
    }
}
