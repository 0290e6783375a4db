/*
 * User control for proxy settings. It exposes a proxy on/off flag, a combined address-and-port
 * string and four separate address parts as dependency properties for XAML binding. It also has a
 * text-input filter that accepts only what ValidatorHelper counts as a pure number. The
 * code-behind never joins the parts into IpPort or splits IpPort into parts, so the two stay
 * independent values.
 */
using Cash.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// NetWorkProxy.xaml 的交互逻辑
    /// </summary>
    public partial class NetWorkProxy : UserControl
    {
        #region 属性
        public NetWorkProxy()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The field is named ProxyProperty but the registered name is IsProxy, and bindings use
        /// the registered name.
        /// </summary>
        public static readonly DependencyProperty ProxyProperty =
            DependencyProperty.Register("IsProxy", typeof(bool), typeof(NetWorkProxy), new PropertyMetadata(false));
        public bool IsProxy
        {
            get { return (bool)GetValue(ProxyProperty); }
            set { SetValue(ProxyProperty, value); }
        }
        /// <summary>
        /// Defaults to an empty string rather than null, as the four address parts below also do.
        /// </summary>
        public static readonly DependencyProperty IpPortProperty =
           DependencyProperty.Register("IpPort", typeof(string), typeof(NetWorkProxy), new PropertyMetadata(""));
        public string IpPort
        {
            get { return (string)GetValue(IpPortProperty); }
            set { SetValue(IpPortProperty, value); }
        }
        /// <summary>
        /// Marks input that IsPureNumber rejects as handled, which stops that input from reaching
        /// the text box.
        /// </summary>
        private void Part1_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }
        #endregion
        #region 代理
        /// <summary>
        /// The fields are named AddressPartN while the registered names are PartN, and XAML binds
        /// through the PartN names.
        /// </summary>
        public static readonly DependencyProperty AddressPart1Property =
            DependencyProperty.Register("Part1", typeof(string), typeof(NetWorkProxy), new PropertyMetadata(""));
        public string Part1
        {
            get
            {
                return (string)GetValue(AddressPart1Property);
            }
            set
            {
                SetValue(AddressPart1Property, value);
            }
        }
        public static readonly DependencyProperty AddressPart2Property =
            DependencyProperty.Register("Part2", typeof(string), typeof(NetWorkProxy), new PropertyMetadata(""));
        public string Part2
        {
            get
            {
                return (string)GetValue(AddressPart2Property);
            }
            set
            {
                SetValue(AddressPart2Property, value);
            }
        }
        public static readonly DependencyProperty AddressPart3Property =
            DependencyProperty.Register("Part3", typeof(string), typeof(NetWorkProxy), new PropertyMetadata(""));
        public string Part3
        {
            get
            {
                return (string)GetValue(AddressPart3Property);
            }
            set
            {
                SetValue(AddressPart3Property, value);
            }
        }
        public static readonly DependencyProperty AddressPart4Property =
            DependencyProperty.Register("Part4", typeof(string), typeof(NetWorkProxy), new PropertyMetadata(""));
        public string Part4
        {
            get
            {
                return (string)GetValue(AddressPart4Property);
            }
            set
            {
                SetValue(AddressPart4Property, value);
            }
        }

        #endregion
    }
}
