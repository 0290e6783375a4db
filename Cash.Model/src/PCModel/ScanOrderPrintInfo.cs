/*
 * Holds the data for printing a scan-to-order ticket: shop, desk, bill and fee fields, plus a list
 * of ordered goods.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// 扫码点单打印信息
    /// </summary>
    public class ScanOrderPrintInfo
    {
        public string shop_name { get; set; }

        public string print_no { get; set; }

        public int print_times { get; set; }

        public int bill_type { get; set; }

        public string take_no { get; set; }

        public string desk_name { get; set; }

        public string desk_code { get; set; }

        public int people_count { get; set; }

        public string trace_no { get; set; }

        public string bill_time { get; set; }

        public string attach { get; set; }

        /// <summary>
        /// Unlike the string fees in the other models, the fee fields here are int, so they need no
        /// string parsing before arithmetic.
        /// </summary>
        public int total_fee { get; set; }

        public int discount { get; set; }

        public int balance { get; set; }

        public int pack_fee { get; set; }

        public int table_fee { get; set; }

        public string ticket_style { get; set; }

        public bool add_order { get; set; }

        /// <summary>
        /// Defaults to null when nothing assigns it, so check it before iterating.
        /// </summary>
        public List<OrderGoods> orderGoodsList { get; set; }
    }
}
