/*
 * A user control for one row of a shift record, like the pre-shift row but without a payment type;
 * the constructor formats its inputs into three text elements.
 */
using System.Windows.Controls;

namespace Cash.Views.ChangeShifts
{
    /// <summary>
    /// Shiftsmx.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftsMx : UserControl
    {
        public ShiftsMx(string Type, string money, string time, double fontsize)
        {
            InitializeComponent();
            this.FontSize = fontsize;
            _Type = Type;
            // The amount is in hundredths: "300" shows as 3.
            _Money = (System.Convert.ToDouble(money)/100).ToString();
            // Needs at least 16 characters or Substring throws.
            _Time = time.Substring(5,11);
        }
        public string _Type
        {
            get { return this.Type.Text; }
            set { this.Type.Text = value;}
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
    }
}
