/*
 * Describes the response to a single preauthorization query: the BaseModel status fields, one
 * detail record and a list of its cancellation records; every field in both record types is a
 * string.
 */
using System.Collections.Generic;

namespace Cash.Model.PreModel
{
    public class PreSinglePreQueryObject : BaseModel
    {
        /// <summary>
        /// Holds the preauthorization itself; its amounts, such as order_amount, final_amount,
        /// balance, poundage and un_refund_fee, are strings and need parsing before any arithmetic.
        /// </summary>
        public Singel_detail singel_detail{ get; set; }
        /// <summary>
        /// Defaults to null rather than an empty list when nothing assigns it, so check it before
        /// iterating.
        /// </summary>
        public List<PreCancelList> cancel_list { get; set; }
    }

    public class Singel_detail
    {
        public string channel_trade_no { get; set; }
        public string merchant_no { get; set; }
        public string merchant_name { get; set; }
        public string store_name { get; set; }
        public string terminal_no { get; set; }
        public string operator_name { get; set; }
        public string pay_type { get; set; }
        public string pay_type_msg { get; set; }
        public string pay_mode { get; set; }
        public string pay_status_code { get; set; }
        public string pay_status_msg { get; set; }
        public string order_body { get; set; }
        public string terminal_time { get; set; }
        public string settle_time { get; set; }
        public string terminal_trace { get; set; }
        public string final_no { get; set; }
        public string trade_no { get; set; }
        public string order_amount { get; set; }
        public string final_amount { get; set; }
        public string balance { get; set; }
        public string poundage { get; set; }
        public string terminal_type { get; set; }
        public string attach { get; set; }
        public string un_refund_fee { get; set; }
        public string end_time { get; set; }
        /// <summary>
        /// A string flag, not a bool, so compare its text value.
        /// </summary>
        public string is_refund_partial { get; set; }
    }

    /// <summary>
    /// One cancellation record; refund_fee and refund_time are strings, like the amounts in the
    /// detail record.
    /// </summary>
    public class PreCancelList
    {
        public string merchant_no { get; set; }
        public string merchant_name { get; set; }
        public string store_name { get; set; }
        public string refund_time { get; set; }
        public string refund_no { get; set; }
        public string terminal_trace { get; set; }
        public string pay_type { get; set; }
        public string pay_type_msg { get; set; }
        public string refund_fee { get; set; }
        public string pay_status_code { get; set; }
        public string pay_status_msg { get; set; }
    }
}
