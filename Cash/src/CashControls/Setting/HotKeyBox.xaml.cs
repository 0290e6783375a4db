/*
 * User control whose two string properties read and write the Text of its Title and KeyBox
 * elements directly. They are plain CLR properties, so they cannot be targets of a data binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// HotKeyBox.xaml 的交互逻辑
    /// </summary>
    public partial class HotKeyBox : UserControl
    {
        public HotKeyBox()
        {
            InitializeComponent();
        }

        public string KeyName
        {
            get => Title.Text;
            set => Title.Text = value;
        }
        public string KeyValue
        {
            get => KeyBox.Text;
            set => KeyBox.Text = value;
        }
    }
}
