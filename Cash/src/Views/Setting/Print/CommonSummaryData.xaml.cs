/*
 * A print summary control whose Title property reads and writes the Text of its title element
 * directly, with no separate backing field.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// CommonSummaryData.xaml 的交互逻辑
    /// </summary>
    public partial class CommonSummaryData : UserControl
    {
        public CommonSummaryData()
        {
            InitializeComponent();
        }
        public string Title
        {
            get
            {
                return title.Text;
            }
            set
            {
                title.Text = value;
            }
        }
    }
}
