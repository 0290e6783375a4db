/*
 * Code-behind for the scan page that passes the Escape key between controls. While the countdown
 * button is visible, the control named cancel stops being the Cancel button, and it takes that
 * role back once the countdown button is hidden.
 */
using Cash.Common.Global;
using Cash.CashControls;
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreScanPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreScanPageControl : Page
    {
        public PreScanPageControl()
        {
            InitializeComponent();
        }

        private void CountdownButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var bt = sender as CountdownButton;
            if (bt.Visibility == Visibility.Visible)
            {
                cancel.IsCancel = false;
            }
            else
            {
                cancel.IsCancel = true;
            }
        }
    }
}
