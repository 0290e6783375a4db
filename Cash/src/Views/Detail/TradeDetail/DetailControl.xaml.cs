/*
 * User control that has no logic beyond loading its markup.
 */
using System.Windows.Controls;

namespace Cash.Views.Detail.TradeDetail
{
    /// <summary>
    /// DetailControl.xaml 的交互逻辑
    /// </summary>
    public partial class DetailControl : UserControl
    {
        public DetailControl()
        {
            InitializeComponent();
        }
    }
}
