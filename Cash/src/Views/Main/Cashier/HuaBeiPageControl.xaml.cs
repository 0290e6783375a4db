/*
 * Code-behind for a page that shifts its key text and toggles a button's Cancel role as elements
 * appear and disappear.
 */
using Cash.Helper;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// HuaBeiPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class HuaBeiPageControl : Page
    {
        public HuaBeiPageControl()
        {
            InitializeComponent();
        }

        private void Border_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var border = sender as Border;
            if (border.Visibility == Visibility.Collapsed)
            {
                // A collapsed border gives a top margin of 15, while Visible or Hidden gives 40.
                this.KeyText.Margin = new Thickness(0, 15, 0, 0);
            }
            else
            {
                this.KeyText.Margin = new Thickness(0, 40, 0, 0);
            }
        }

        private void Button_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = (sender as Button);
            // Only a visible, enabled button is made the Cancel button, so Escape triggers it.
            if (button.Visibility == Visibility.Visible && button.IsEnabled)
                button.IsCancel = true;
            else
                button.IsCancel = false;
        }
    }
}
