/*
 * User control whose code-behind only registers dependency properties for its XAML to bind to: a
 * font size that defaults to 10 and four display strings for a shift detail row. There is no logic
 * beyond the registrations.
 */
using Cash.Model;
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls.ChangeShifts
{
    /// <summary>
    /// ShiftsMxUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftsMxUserControl : UserControl
    {
        #region 属性
        /// <summary>
        /// The default 10.0 must stay a double literal, because WPF rejects at registration a
        /// default value whose type differs from the property type.
        /// </summary>
        public static readonly DependencyProperty PFontSizeProperty =
            DependencyProperty.Register("PFontSize", typeof(double), typeof(ShiftsMxUserControl), new PropertyMetadata(10.0));
        /// <summary>
        /// This CLR wrapper only forwards to GetValue and SetValue. XAML bindings skip the wrapper,
        /// so any logic added here would not run for bound values.
        /// </summary>
        public double PFontSize
        {
            get
            {
                return (double)GetValue(PFontSizeProperty);
            }
            set
            {
                SetValue(PFontSizeProperty, value);
            }
        }
        /// <summary>
        /// The empty PropertyMetadata gives no default, so PType is null until it is bound or set.
        /// The same holds for the three string properties below.
        /// </summary>
        public static readonly DependencyProperty PTypeProperty =
            DependencyProperty.Register("PType", typeof(string), typeof(ShiftsMxUserControl), new PropertyMetadata());
        public string PType
        {
            get
            {
                return (string)GetValue(PTypeProperty);
            }
            set
            {
                SetValue(PTypeProperty, value);
            }
        }
        public static readonly DependencyProperty PTimeProperty =
            DependencyProperty.Register("PTime", typeof(string), typeof(ShiftsMxUserControl), new PropertyMetadata());
        public string PTime
        {
            get
            {
                return (string)GetValue(PTimeProperty);
            }
            set
            {
                SetValue(PTimeProperty, value);
            }
        }
        public static readonly DependencyProperty PMoneyProperty =
            DependencyProperty.Register("PMoney", typeof(string), typeof(ShiftsMxUserControl), new PropertyMetadata());
        public string PMoney
        {
            get
            {
                return (string)GetValue(PMoneyProperty);
            }
            set
            {
                SetValue(PMoneyProperty, value);
            }
        }
        public static readonly DependencyProperty PayTypeProperty =
            DependencyProperty.Register("PayType", typeof(string), typeof(ShiftsMxUserControl), new PropertyMetadata());
        public string PayType
        {
            get
            {
                return (string)GetValue(PayTypeProperty);
            }
            set
            {
                SetValue(PayTypeProperty, value);
            }
        }

        #endregion
        public ShiftsMxUserControl()
        {
            InitializeComponent();
        }
    }
}
