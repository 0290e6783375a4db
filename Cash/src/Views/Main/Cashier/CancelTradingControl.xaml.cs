/*
 * Dialog window that closes on its button and, when it has an owner, sets its horizontal position
 * from the owner's bounds on load.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// CancelTradingControl.xaml 的交互逻辑
    /// </summary>
    public partial class CancelTradingControl : Window
    {
        public CancelTradingControl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.Owner != null)
            {
                // Example: owner Left 100, owner Width 1000, own Width 400 gives 100 + (1000 - 400
                // + 90) / 2 = 445.
                this.Left = (this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2);
            }
        }
    }
}
