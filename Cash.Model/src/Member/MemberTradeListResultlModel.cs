/*
 * Result shapes for member trade queries. The list result carries sum_balance, total and the whole
 * trade list as strings, and the detail result carries one trade as a string.
 * MemberTradeDetailModel lays out one trade's values as public fields rather than properties.
 */
namespace Cash.Model.Member
{
    public class MemberTradeListResultlModel : BaseModel
    {
        /// <summary>
        /// 会员查询开始时间 或 会员余额增量查询
        /// </summary>
        public string sum_balance { get; set; }

        /// <summary>
        /// Count as text; a value such as "25" must be parsed before working out pages.
        /// </summary>
        public string total { get; set; }

        public string trade_list{ get; set; }
    }

    public class MemberTradeDetailResultModel : BaseModel
    {
        public string trade_data { get; set; }
    }
    public class MemberTradeDetailModel
    {
        /// <summary>
        /// 这个黑色的id指的是会员查询订单，那个按钮显示详情的一个id号
        /// </summary>
        public string id;

        public string trade_type;

        public string pay_type;

        public string total_fee;

        public string refund_fee;

        public string balance;

        public string settle_time;

        public string createtime;

        public string update_time;

        public string member_trade_no;

        public string storename;

        public string phone;

        public string nickname;

        public string refund_status_code;

        public string pay_status_code;

        public string terminal_id;

        public string member_card_no;

        public string current_balance;

        public string give_balance;

        public string add_score;

        /// <summary>
        /// change_score has no counterpart in MemberDetailListModel, and nickname appears there as
        /// Nick_name.
        /// </summary>
        public string change_score;

        public string deduct_score;

        public string deduct_amt;

        public string merchant_no;

        public string merchant_name;

        public string order_body;

        public string operator_name;

        public string out_trade_no;

        public string out_refund_no;
    }
    
}
