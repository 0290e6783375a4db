/*
 * Code-behind for a member scan page that ties layout and keyboard shortcuts to visibility. A
 * border's visibility moves KeyText and toggles the shared PreScanPage cancel button. Two button
 * handlers make a button the Enter default or the Esc cancel target only while it is visible and
 * enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.Currency
{
    /// <summary>
    /// MemberScanPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberScanPageControl : System.Windows.Controls.Page
    {
        public MemberScanPageControl()
        {
            InitializeComponent();
        }

        private void Border_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var border = sender as Border;
            // Only Collapsed takes this branch, so a Hidden border behaves like a visible one and
            // the cancel button is shown only while the border is collapsed.
            if (border.Visibility == Visibility.Collapsed)
            {
                KeyText.Margin = new Thickness(0, 15, 0, 0);
                ViewModel.ViewModelLocator.Instance.PreScanPage.CancelButtonVis = Visibility.Visible;
            }
            else
            {
                KeyText.Margin = new Thickness(0, 40, 0, 0);
                ViewModel.ViewModelLocator.Instance.PreScanPage.CancelButtonVis = Visibility.Collapsed;
            }
        }

        private void Button_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = sender as Button;
            // IsDefault is recomputed only when visibility changes, so enabling or disabling the
            // button on its own leaves it as last set.
            if (button.Visibility == Visibility.Visible && button.IsEnabled)
            {
                button.IsDefault = true;
            }
            else
            {
                button.IsDefault = false;
            }
        }
        
        private void Button_IsVisibleChanged_Esc(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = sender as Button;
            // Same rule as above, but it drives IsCancel so that Esc presses this button.
            if (button.Visibility == Visibility.Visible && button.IsEnabled)
            {
                button.IsCancel = true;
            }
            else
            {
                button.IsCancel = false;
            }
        }
    }
}
