/*
 * Selection dialog that registers itself with DialogEx under the selection token while loaded,
 * unregisters on unload, and closes on its button.
 */
using Cash.CashControls;
using Cash.Common.Global;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// HuabeiSelectControl.xaml 的交互逻辑
    /// </summary>
    public partial class HuabeiSelectControl : Window
    {
        public HuabeiSelectControl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DialogEx.Register(GlobalData.HuabeiSelectToken, this);
            // Positions relative to Owner, so the window must be shown with an owner set.
            this.Left = (this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            DialogEx.Unregister(GlobalData.HuabeiSelectToken, this);
        }
    }
}
