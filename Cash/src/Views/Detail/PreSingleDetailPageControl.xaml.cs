/*
 * Page that empties its content host when it is unloaded, so the hosted element is dropped until
 * something sets it again.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Detail
{
    /// <summary>
    /// PreSingleDetailPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreSingleDetailPageControl : Page
    {
        public PreSingleDetailPageControl()
        {
            InitializeComponent();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            this.dataControl.Content = null;
        }
    }
}
