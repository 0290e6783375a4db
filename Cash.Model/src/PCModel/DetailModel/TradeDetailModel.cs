/*
 * Paged trade-list response made of BaseModel fields, trade totals, page position and one page of
 * TradeDetail rows. Every count and sum is a string, so callers parse it before doing arithmetic.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel.DetailModel
{
    public class TradeDetailModel : BaseModel
    {
        public string trade_sum { get; set; }

        public string trade_num { get; set; }

        public string current_pageid { get; set; }

        /// <summary>
        /// These page values are text, so comparing them as strings puts "10" before "9".
        /// </summary>
        public string total_page { get; set; }

        public string total_size { get; set; }

        public List<TradeDetail> trade_pagelist { get; set; }


    }

    /// <summary>
    /// One trade row. It adds pay_type, out_refund_no, refund_time and balance, which
    /// DetailListModel has no field for, and it lacks DetailListModel's cashier and
    /// refund_status_msg.
    /// </summary>
    public class TradeDetail
    {
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type_msg { get; set; }

        public string out_trade_no { get; set; }

        public string out_refund_no { get; set; }

        public string settle_time { get; set; }
        public string refund_time { get; set; }

        public string total_fee { get; set; }

        public string balance { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public string pay_status_code { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public string pay_status_msg { get; set; }

        /// <summary>
        /// 退款状态（0：没有退款，1：部分退款，2：全额退款）
        /// </summary>
        public string refund_status { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        public string discount_status { get; set; }

        /// <summary>
        /// 储值会员余额显示
        /// </summary>
        public string attach { get; set; }
    }
}
