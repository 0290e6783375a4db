/*
 * A member balance summary control; Title passes straight through to the title element's Text, so
 * reading it returns whatever that element currently shows.
 */
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// MemberBalanceSummaryData.xaml 的交互逻辑
    /// </summary>
    public partial class MemberBalanceSummaryData : UserControl
    {
        public MemberBalanceSummaryData()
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
