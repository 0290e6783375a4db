/*
 * Page that switches between a wide and a narrow layout whenever its size changes, using 590
 * pixels of actual width as the break point.
 */
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Detail
{
    /// <summary>
    /// DetailCollectPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class DetailCollectPageControl : Page
    {
        public DetailCollectPageControl()
        {
            InitializeComponent();
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Strictly greater: at exactly 590 the narrow layout applies, with a 520-wide panel
            // and no margin; at 600 the panel widens to 1080 and gets a 32-pixel top margin.
            if (this.ActualWidth > 590)
            {
                Combox.Margin = new Thickness(8, 0, 8, 0);
                UniformPanel.Width = 1080;
                UniformPanel.Margin = new Thickness(0, 32, 0, 0);
            }
            else
            {
                Combox.Margin = new Thickness(0, 0, 8, 0);
                UniformPanel.Width = 520;
                UniformPanel.Margin = new Thickness(0);
            }
        }
    }
}
