/*
 * Shows a shift's collection summary. Setting DataSouce to a MemberShiftsDataModel runs a change
 * callback that copies six figures (overall, collection and refund, each as an amount and a count)
 * into private dependency properties on the control. A figure that is null, empty or whitespace
 * becomes "0", and a null source resets all six to "0". The title has a default string and can be
 * set from outside.
 */
using Cash.Model.PCModel.ChangeShifts;
using System.Windows;
using System.Windows.Controls;



namespace Cash.CashControls
{
    /// <summary>
    /// TradeShifts.xaml 的交互逻辑
    /// </summary>
    public partial class TradeShifts :UserControl
    {
        public TradeShifts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default in the metadata means the control shows a heading even when no title is ever
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty TradeShiftsTitleProperty =
                     DependencyProperty.Register("TradeShiftsTitle", typeof(string), typeof(TradeShifts), new PropertyMetadata("收款汇总"));

        public string TradeShiftsTitle
        {
            get { return (string)GetValue(TradeShiftsTitleProperty); }
            set { SetValue(TradeShiftsTitleProperty, value); }
        }

        /// <summary>
        /// OnSouceChangeMethod runs whenever this value changes, including a change to null.
        /// Setting the same model instance again is not a change, so edits made inside an
        /// already-assigned model are not copied until a different object is set.
        /// </summary>
        public static readonly DependencyProperty DataSouceProperty =
            DependencyProperty.Register("DataSouce", typeof(MemberShiftsDataModel), typeof(TradeShifts), new PropertyMetadata(null, OnSouceChangeMethod));

        public MemberShiftsDataModel DataSouce
        {
            get { return (MemberShiftsDataModel)GetValue(DataSouceProperty); }
            set { SetValue(DataSouceProperty, value); }
        }

       

        /// <summary>
        /// Rebuilds all six display figures from the current source. Each string is copied as-is
        /// without parsing, and blank values fall back to "0". For example, a Total_balance_fee of
        /// "12.50" shows as "12.50", while " " or null shows as "0". Both branches write all six
        /// properties, so no figure is left over from an earlier source.
        /// </summary>
        private static void OnSouceChangeMethod(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with TradeShifts as owner, so d is this control or a type
            // derived from it.
            var user = d as TradeShifts;
            if (user.DataSouce != null)
            {
                user.TotalMoney = string.IsNullOrWhiteSpace(user.DataSouce.Total_balance_fee) ? "0" : user.DataSouce.Total_balance_fee;
                user.TotalCount = string.IsNullOrWhiteSpace(user.DataSouce.Total_balance_num) ? "0" : user.DataSouce.Total_balance_num;
                user.Collection_Money = string.IsNullOrWhiteSpace(user.DataSouce.Total_balance_pay_fee) ? "0" : user.DataSouce.Total_balance_pay_fee;
                user.Collection_Count = string.IsNullOrWhiteSpace(user.DataSouce.Total_balance_pay_num) ? "0" : user.DataSouce.Total_balance_pay_num;
                user.Refund_Money = string.IsNullOrWhiteSpace(user.DataSouce.Total_balance_refund_fee) ? "0" : user.DataSouce.Total_balance_refund_fee;
                user.Refund_Count = string.IsNullOrWhiteSpace(user.DataSouce.Total_balance_refund_num) ? "0" : user.DataSouce.Total_balance_refund_num;
            }
            else
            {
                //没有班结数据
                user.TotalMoney = "0";
                user.TotalCount = "0";
                user.Collection_Money = "0";
                user.Collection_Count = "0";
                user.Refund_Money = "0";
                user.Refund_Count = "0";
            }
        }

        /// <summary>
        /// The six figure properties below are private and start at "0", so every figure reads "0"
        /// before any source is set. In this code only OnSouceChangeMethod writes them.
        /// </summary>
        private static readonly DependencyProperty TotalMoneyProperty =
            DependencyProperty.Register("TotalMoney", typeof(string), typeof(TradeShifts), new PropertyMetadata("0"));

        private string TotalMoney
        {
            get { return (string)GetValue(TotalMoneyProperty); }
            set { SetValue(TotalMoneyProperty, value); }
        }


        /// <summary>
        /// Counts are kept as strings, like the amounts, so the source text is shown unchanged.
        /// </summary>
        private static readonly DependencyProperty TotalCountProperty =
            DependencyProperty.Register("TotalCount", typeof(string), typeof(TradeShifts), new PropertyMetadata("0"));

        private string TotalCount
        {
            get { return (string)GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }

        /// <summary>
        /// Collection figures come from the Total_balance_pay_* fields of the model.
        /// </summary>
        private static readonly DependencyProperty Collection_MoneyProperty =
          DependencyProperty.Register("Collection_Money", typeof(string), typeof(TradeShifts), new PropertyMetadata("0"));

        private string Collection_Money
        {
            get { return (string)GetValue(Collection_MoneyProperty); }
            set { SetValue(Collection_MoneyProperty, value); }
        }


        private static readonly DependencyProperty Collection_CountProperty =
            DependencyProperty.Register("Collection_Count", typeof(string), typeof(TradeShifts), new PropertyMetadata("0"));

        private string Collection_Count
        {
            get { return (string)GetValue(Collection_CountProperty); }
            set { SetValue(Collection_CountProperty, value); }
        }

        /// <summary>
        /// Refund figures come from the Total_balance_refund_* fields of the model.
        /// </summary>
        private static readonly DependencyProperty Refund_MoneyProperty =
                 DependencyProperty.Register("Refund_Money", typeof(string), typeof(TradeShifts), new PropertyMetadata("0"));

        private string Refund_Money
        {
            get { return (string)GetValue(Refund_MoneyProperty); }
            set { SetValue(Refund_MoneyProperty, value); }
        }


        private static readonly DependencyProperty Refund_CountProperty =
            DependencyProperty.Register("Refund_Count", typeof(string), typeof(TradeShifts), new PropertyMetadata("0"));

        private string Refund_Count
        {
            get { return (string)GetValue(Refund_CountProperty); }
            set { SetValue(Refund_CountProperty, value); }
        }
    }
}
