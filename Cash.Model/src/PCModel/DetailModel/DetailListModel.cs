/*
 * Row model for a transaction detail list in which each property only stores and returns a private
 * field. The class raises no change notification, so a bound view shows only the values present
 * when it reads them. Two members carry WPF presentation types: a Brush for the pay status text
 * colour and a Visibility for the discount area. Most of its backing field names match those of
 * TradeDetail.
 */
using System.Windows;
using System.Windows.Media;

namespace Cash.Model.PCModel.DetailModel
{
    public class DetailListModel
    {
        /// <summary>
        /// 清算日期
        /// </summary>
        private string settle_time;
        public string Settle_time
        {
            get { return settle_time; }
            set { settle_time = value; }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        private string total_fee;
        public string Total_fee
        {
            get { return total_fee; }
            set { total_fee = value; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        private string out_trade_no;
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }
        /// <summary>
        /// 交易方式
        /// </summary>
        private string pay_type_msg;
        public string Pay_type_msg
        {
            get { return pay_type_msg; }
            set { pay_type_msg = value; }
        }
        /// <summary>
        /// 支付状态
        /// </summary>
        private string pay_status_code;
        public string Pay_status_code
        {
            get { return pay_status_code; }
            set { pay_status_code = value; }
        }
        private string pay_status_msg;

        public string Pay_status_msg
        {
            get { return pay_status_msg; }
            set { pay_status_msg = value; }
        }
        /// <summary>
        /// The grey default brush is parsed from a hex string each time a row is built; the cast is
        /// needed because ColorConverter.ConvertFromString returns object. Assigning a new brush
        /// changes only this row.
        /// </summary>
        private Brush _payStatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#666666"));
        public Brush PayStatusForeground
        {
            get { return _payStatusForeground; }
            set { _payStatusForeground = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        private string cashier;
        public string Cashier
        {
            get { return cashier; }
            set { cashier = value; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        private string store_name;
        public string Store_name
        {
            get { return store_name; }
            set { store_name = value; }
        }
        /// <summary>
        /// 优惠金额
        /// </summary>
        private string discount_status;

        public string Discount_status
        {
            get { return discount_status; }
            set { discount_status = value; }
        }
        /// <summary>
        /// 退款状态（0：没有退款，1：部分退款，2：全额退款）
        /// </summary>
        private string refund_status;
        public string Refund_status
        {
            get { return refund_status; }
            set { refund_status = value; }
        }
        /// <summary>
        /// 退款状态文字展示
        /// </summary>
        private string refund_status_msg;
        public string Refund_status_msg
        {
            get { return refund_status_msg; }
            set { refund_status_msg = value; }
        }
        /// <summary>
        /// Starts as Visibility.Visible, the enum's zero value, until a caller sets it.
        /// </summary>
        private Visibility discountvis;
        public Visibility Discountvis
        {
            get { return discountvis; }
            set { discountvis = value; }
        }

        /// <summary>
        /// 储值会员余额显示
        /// </summary>
        private string attach;

        public string Attach
        {
            get { return attach; }
            set { attach = value; }
        }
    }
}
