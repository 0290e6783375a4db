/*
 * Scan-flow page that adjusts its layout and default keys when controls change visibility. When
 * the watched border collapses, the key text moves up and the view model shows its cancel button.
 * Two buttons claim Enter (IsDefault) or Esc (IsCancel) only while they are visible and enabled.
 */
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// 扫码业务流程界面
    /// </summary>
    public partial class ScanPageControl : Page
    {
        public ScanPageControl()
        {
            InitializeComponent();
        }

        private void Border_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var border = sender as Border;
            // Only Collapsed gives a top margin of 15 and a visible cancel button. Visible and
            // Hidden both give a margin of 40 and a collapsed cancel button.
            if (border.Visibility == Visibility.Collapsed)
            {
                KeyText.Margin = new Thickness(0,15,0,0);
                ViewModelLocator.Instance.ScanPageVM.CancelButtonVis = Visibility.Visible;
            }
            else
            {
                KeyText.Margin = new Thickness(0, 40, 0, 0);
                ViewModelLocator.Instance.ScanPageVM.CancelButtonVis = Visibility.Collapsed;
            }
        }

        private void Button_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = sender as Button;
            // IsDefault lets Enter click this button. Clearing it when the button is hidden or
            // disabled stops the button from catching Enter.
            if (button.Visibility == Visibility.Visible && button.IsEnabled == true)
            {
                button.IsDefault = true;
                return;
            }
            button.IsDefault = false;
        }

        private void Button_IsVisibleChanged_Esc(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = sender as Button;
            // This mirrors the Enter handler above, but sets IsCancel so the Esc key clicks the
            // button.
            if (button.Visibility == Visibility.Visible && button.IsEnabled == true)
            {
                button.IsCancel = true;
                return;
            }
            button.IsCancel = false;
        }
    }
}
