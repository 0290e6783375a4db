/*
 * Swaps the back button's display between an icon and a text label: loading, unloading and mouse
 * leave show the icon and hide the text, and mouse enter shows the text instead.
 */
using System.Windows;
using System.Windows.Input;


namespace Cash.CashControls
{
    public partial class BackButton
    {

        public BackButton()
        {
            InitializeComponent();
        }

        private void Self_Loaded(object sender, RoutedEventArgs e)
        {
            icon.Visibility = Visibility.Visible;
            // Hidden, unlike Collapsed, keeps reserving the element's layout space while it is
            // invisible.
            txt.Visibility = Visibility.Hidden;
        }

        private void Self_Unloaded(object sender, RoutedEventArgs e)
        {
            icon.Visibility = Visibility.Visible;
            txt.Visibility = Visibility.Hidden;
        }

        private void SimplePanel_MouseEnter(object sender, MouseEventArgs e)
        {
            icon.Visibility = Visibility.Hidden;
            txt.Visibility = Visibility.Visible;
        }

        private void SimplePanel_MouseLeave(object sender, MouseEventArgs e)
        {
            txt.Visibility = Visibility.Hidden;
            icon.Visibility = Visibility.Visible;
        }
    }
}
