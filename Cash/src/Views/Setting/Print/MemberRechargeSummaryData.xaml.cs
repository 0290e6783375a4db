/*
 * A member recharge summary control whose Title property gets and sets the title element's Text
 * directly, so the element itself holds the value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// MemberRechargeSummaryData.xaml 的交互逻辑
    /// </summary>
    public partial class MemberRechargeSummaryData : UserControl
    {
        public MemberRechargeSummaryData()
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
