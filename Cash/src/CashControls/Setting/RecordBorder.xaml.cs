/*
 * Displays a record number and a record text through two dependency properties, so both can be
 * bound from XAML or set in code; Clear resets them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// RecordBorder.xaml 的交互逻辑
    /// </summary>
    public partial class RecordBorder : UserControl
    {
        public RecordBorder()
        {
            InitializeComponent();
        }
        public static readonly DependencyProperty RecordNoProperty = DependencyProperty.Register(
            "RecordNo", typeof(string), typeof(RecordBorder), new PropertyMetadata(default(string)));
        public static readonly DependencyProperty RecordTextProperty = DependencyProperty.Register(
            "RecordText", typeof(string), typeof(RecordBorder), new PropertyMetadata(default(string)));

        public string RecordNo
        {
            get => (string)GetValue(RecordNoProperty);
            set => SetValue(RecordNoProperty, value);
        }

        public string RecordText
        {
            get => (string)GetValue(RecordTextProperty);
            set => SetValue(RecordTextProperty, value);
        }

        /// <summary>
        /// Sets both to the empty string rather than back to the registered default, which is null.
        /// </summary>
        internal void Clear()
        {
            RecordText = string.Empty;
            RecordNo = string.Empty;
        }
    }
}
