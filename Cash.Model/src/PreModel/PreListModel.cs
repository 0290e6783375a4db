using System.Collections.Generic;

namespace Cash.Model.PreModel
{
   /// <summary>
   /// One page of a pre-authorisation list reply. Counts and page numbers are strings and must be
   /// parsed before any arithmetic.
   /// </summary>
   public class PreListModel: BaseModel
    {
        /// <summary>
        /// 总金额
        /// </summary>
        public string trade_sum { get; set; }

        /// <summary>
        /// 总笔数（成功支付）
        /// </summary>
        public string trade_num { get; set; }

        /// <summary>
        /// 当前页码 页码,从 0 开始
        /// </summary>
        public string current_pageid { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public string total_page { get; set; }

        /// <summary>
        /// 总数据条数
        /// </summary>
        public string total_size { get; set; }

        /// <summary>
        /// 查询交易记录明细
        /// </summary>
        public List<PreListDetail> trade_pagelist { get; set; }

        /// <summary>
        /// 查询未完成预授权统计
        /// </summary>
        public UnFinishList trade_summary { get; set; }
    }

    /// <summary>
    /// One row of the pre-authorisation list.
    /// </summary>
    public class PreListDetail
    {

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 交易方式
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 支付类型描述
        /// </summary>
        public string pay_type_msg { get; set; }

        /// <summary>
        /// Merchant order number of the row. It is the key used to query or act on this single
        /// record.
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string settle_time { get; set; }

        /// <summary>
        /// Amount as text, in the units the server sends.
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// Status code; pay_status_msg is only its readable label.
        /// </summary>
        public string pay_status_code { get; set; }

        public string pay_status_msg { get; set; }

        /// <summary>
        /// 退款状态
        /// 0：无退款
        /// 1：部分退款
        /// 2：全额退款
        /// </summary>
        public string refund_status { get; set; }

        /// <summary>
        /// Free-form data echoed back from the original request.
        /// </summary>
        public string attach { get; set; }
    }

    /// <summary>
    /// Totals of pre-authorisations not yet completed. Both values are strings.
    /// </summary>
    public class UnFinishList
    {
        public string un_finish_num { get; set; }

        public string un_finish_fee { get; set; }
    }
}
