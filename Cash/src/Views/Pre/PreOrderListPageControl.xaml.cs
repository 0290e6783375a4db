/*
 * Code-behind for the pre-order list page, which holds no logic beyond loading the XAML.
 */
using Cash.Common.Global;
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreOrderListPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreOrderListPageControl : Page
    {
        public PreOrderListPageControl()
        {
            InitializeComponent();
        }
    }
}
