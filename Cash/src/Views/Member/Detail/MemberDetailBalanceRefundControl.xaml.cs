/*
 * Code-behind for a balance refund control that shows the shared MinorVM back button while the
 * control is loaded and collapses it on unload.
 */
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Member.Detail
{
    /// <summary>
    /// MemberDetailBalanceRefundControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberDetailBalanceRefundControl : UserControl
    {
        public MemberDetailBalanceRefundControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Visible;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Resetting on unload keeps the back button from staying visible after this control
            // leaves the tree.
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Collapsed;
        }
    }
}
