/*
 * A user control that shows one row of a shift record (type, amount, time and payment type), with
 * each property reading and writing its matching named text element directly.
 */
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using System.Windows.Controls;

namespace Cash.Views.ChangeShifts
{
    /// <summary>
    /// PreShiftsMx.xaml 的交互逻辑
    /// </summary>
    public partial class PreShiftsMx : UserControl
    {
        public PreShiftsMx(string Type, string money, string time, double fontsize, string paytype)
        {
            InitializeComponent();
            this.FontSize = fontsize;
            _Type = Type;
            // The amount arrives in hundredths and is shown divided by 100, so "1250" becomes
            // 12.5; a non-numeric string throws.
            _Money = (System.Convert.ToDouble(money) / 100).ToString();
            // Keeps 11 characters starting at index 5, so the input needs at least 16 characters
            // or Substring throws.
            _Time = time.Substring(5, 11);
            _PayType = paytype;
        }
        public string _Type
        {
            get { return this.Type.Text; }
            set { this.Type.Text = value; }
        }
        public string _Money
        {
            get { return this.Money.Text; }
            set { this.Money.Text = value; }
        }
        public string _Time
        {
            get { return this.Time.Text; }
            set { this.Time.Text = value; }
        }
        public string _PayType
        {
            get { return this.PayType.Text; }
            set { this.PayType.Text = value; }
        }
    }
}
