/*
 * Detail control that shows the shared back button through the minor view model while it is loaded
 * and collapses the button on unload.
 */
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Detail.TradeDetail
{
    /// <summary>
    /// HuabeiDetailControl.xaml 的交互逻辑
    /// </summary>
    public partial class HuabeiDetailControl : UserControl
    {
        public HuabeiDetailControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Visible;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Collapsed, not Hidden, so the button gives up its layout space; this must stay
            // paired with Loaded.
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Collapsed;
        }
    }
}
