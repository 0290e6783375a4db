/*
 * Row model for the member trade detail list in a WPF view. Every trade value is a string kept
 * exactly as assigned, with amounts in fen as the field notes say. Two display values sit beside
 * them: a Visibility for the discount line and a Brush for the pay-status text. Each property is a
 * plain get/set over a private field and raises no change notice, so a bound view picks up a new
 * value only when the row is bound again.
 */
using System.Windows;
using System.Windows.Media;

namespace Cash.Model.Member
{
    public class MemberDetailListModel
    {
        private string id;
        /// <summary>
        /// 交易订单号
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Text code; the member query model documents 00 for recharge and 10 for pay, and a string
        /// keeps the leading zero of 00 that an int would drop.
        /// </summary>
        private string trade_type;
        /// <summary>
        /// 交易类型
        /// </summary>
        public string Trade_type
        {
            get { return trade_type; }
            set { trade_type = value; }
        }

        /// <summary>
        /// Raw pay type code; Pay_type_msg holds its display text, and nothing here keeps the two
        /// consistent.
        /// </summary>
        private string pay_type;
        /// <summary>
        /// 支付类型
        /// </summary>
        public string Pay_type
        {
            get { return pay_type; }
            set { pay_type = value; }
        }
        private string pay_type_msg;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string Pay_type_msg
        {
            get { return pay_type_msg; }
            set { pay_type_msg = value; }
        }

        /// <summary>
        /// Amount in fen as text, so "1050" means 10.50 yuan once parsed and divided by 100; null
        /// or empty passes through untouched.
        /// </summary>
        private string total_fee;
        /// <summary>
        /// 实际支付金额（单位：分）
        /// </summary>
        public string Total_fee
        {
            get { return total_fee; }
            set { total_fee = value; }
        }

        private string discount_fee;
        /// <summary>
        /// 优惠的金额（单位：分）
        /// </summary>
        public string Discount_fee
        {
            get { return discount_fee; }
            set { discount_fee = value; }
        }

        private string refund_fee;
        /// <summary>
        /// 退款金额（单位：分）
        /// </summary>
        public string Refund_fee
        {
            get { return refund_fee; }
            set { refund_fee = value; }
        }

        /// <summary>
        /// Balance before this trade; Current_balance further down is a separate string, and
        /// nothing here checks one against the other.
        /// </summary>
        private string balance;
        /// <summary>
        /// 消费前余额 （单位：分）
        /// </summary>
        public string Balance
        {
            get { return balance; }
            set { balance = value; }
        }

        /// <summary>
        /// Times are free text with no format enforced; the query model writes its own time bounds
        /// as yyMMddHHmmss.
        /// </summary>
        private string settle_time;
        /// <summary>
        /// 清算时间
        /// </summary>
        public string Settle_time
        {
            get { return settle_time; }
            set { settle_time = value; }
        }

        private string createtime;
        /// <summary>
        /// 交易时间
        /// </summary>
        public string Createtime
        {
            get { return createtime; }
            set { createtime = value; }
        }

        private string update_time;
        /// <summary>
        /// 更新时间
        /// </summary>
        public string Update_time
        {
            get { return update_time; }
            set { update_time = value; }
        }

        /// <summary>
        /// One of three trade identifiers here, with Id and Out_trade_no; each is set on its own.
        /// </summary>
        private string member_trade_no;
        /// <summary>
        /// 会员中心订单号
        /// </summary>
        public string Member_trade_no
        {
            get { return member_trade_no; }
            set { member_trade_no = value; }
        }

        private string storename;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string Storename
        {
            get { return storename; }
            set { storename = value; }
        }

        /// <summary>
        /// Visible is Visibility's zero value, so an unset row shows the discount line; set
        /// Collapsed or Hidden to hide it.
        /// </summary>
        private Visibility isDiscount;
        /// <summary>
        /// 会员折扣
        /// </summary>
        public Visibility IsDiscount
        {
            get { return isDiscount; }
            set { isDiscount = value; }
        }

        private string phone;

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        private string nick_name;

        /// <summary>
        /// 会员昵称
        /// </summary>
        public string Nick_name
        {
            get { return nick_name; }
            set { nick_name = value; }
        }
        /// <summary>
        /// Text codes SUCCESS or FAIL, not the 1 and 2 of MemberRefundStatus, so neither converts
        /// straight to the other.
        /// </summary>
        private string refund_status_code;
        /// <summary>
        /// 退款状态；SUCCESS—退款成功；FAIL—退款失败
        /// </summary>
        public string Refund_status_code
        {
            get { return refund_status_code; }
            set { refund_status_code = value; }
        }
        private string refund_status_msg;
        /// <summary>
        /// 退款状态描述
        /// </summary>
        public string Refund_status_msg
        {
            get { return refund_status_msg; }
            set { refund_status_msg = value; }
        }
        /// <summary>
        /// Held as text. Codes 1, 2, 3, 5, 6 and 8 exist in MemberPayStatus, but 4, 7 and 9 from
        /// the note above have no member there, so casting them gives an unnamed enum value.
        /// </summary>
        private string pay_status_code;
        /// <summary>
        /// 支付状态 1-支付成功; 2-支付失败;3-受理成功;4-预授权成功 5-退款成功; 6-退款失败; 7-预授权成功; 8-退款中; 9-预授权部分完成
        /// </summary>
        public string Pay_status_code
        {
            get { return pay_status_code; }
            set { pay_status_code = value; }
        }
        private string pay_status_msg;
        /// <summary>
        /// 支付状态描述
        /// </summary>
        public string Pay_status_msg
        {
            get { return pay_status_msg; }
            set { pay_status_msg = value; }
        }
        /// <summary>
        /// Each row builds its own brush by parsing "#666666" with ColorConverter, whose object
        /// result must be cast to Color. The brush is not frozen, so it belongs to the thread that
        /// created the row.
        /// </summary>
        private Brush payStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#666666"));
        public System.Windows.Media.Brush PayStatusForeground
        {
            get { return payStatusForeground; }
            set { payStatusForeground = value; }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        public string Terminal_id{
            get { return terminal_id; }
            set { terminal_id = value; }
        }
        /// <summary>
        /// From here each backing field sits after its property; field position has no effect
        /// because none of them has an initializer.
        /// </summary>
        private string terminal_id;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string Member_card_no
        {
            get { return member_card_no; }
            set { member_card_no = value; }
        }
        private string member_card_no;

        /// <summary>
        /// 会员当前余额
        /// </summary>
        public string Current_balance
        {
            get { return current_balance; }
            set { current_balance = value; }
        }
        private string current_balance;

        /// <summary>
        /// 赠送金额
        /// </summary>
        public string Give_balance
        {
            get { return give_balance; }
            set { give_balance = value; }
        }
        private string give_balance;

        /// <summary>
        /// 增加积分
        /// </summary>
        public string Add_score
        {
            get { return add_score; }
            set { add_score = value; }
        }
        private string add_score;

        /// <summary>
        /// 扣减积分
        /// </summary>
        public string Deduct_score
        {
            get { return deduct_score; }
            set { deduct_score = value; }
        }
        /// <summary>
        /// Points deducted; Deduct_amt below holds the money they offset, and no rate linking the
        /// two is kept here.
        /// </summary>
        private string deduct_score;

        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        public string Deduct_amt
        {
            get { return deduct_amt; }
            set { deduct_amt = value; }
        }
        private string deduct_amt;

        /// <summary>
        /// 商户号
        /// </summary>
        public string Merchant_no
        {
            get { return merchant_no; }
            set { merchant_no = value; }
        }
        private string merchant_no;

        /// <summary>
        /// 商户名称
        /// </summary>
        public string Merchant_name
        {
            get { return merchant_name; }
            set { merchant_name = value; }
        }
        private string merchant_name;

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Order_body
        {
            get { return order_body; }
            set { order_body = value; }
        }
        private string order_body;

        /// <summary>
        /// 交易员号
        /// </summary>
        public string Operator_name
        {
            get { return operator_name; }
            set { operator_name = value; }
        }
        private string operator_name;

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }
        private string out_trade_no;

        /// <summary>
        /// 退款流水号
        /// </summary>
        public string Out_refund_no
        {
            get { return out_refund_no; }
            set { out_refund_no = value; }
        }
        private string out_refund_no;
    }

}
