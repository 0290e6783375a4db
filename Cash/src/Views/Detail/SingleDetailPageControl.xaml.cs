/*
 * Code-behind for a detail page that has no logic beyond loading its markup.
 */
using System.Windows.Controls;

namespace Cash.Views.Detail
{
    /// <summary>
    /// SingleDetailPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class SingleDetailPageControl : Page
    {
        public SingleDetailPageControl()
        {
            InitializeComponent();
        }
    }
}
