/*
 * A printable page that switches its inner panel between a wide and a narrow layout whenever its
 * own size changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.ChangeShifts
{
    /// <summary>
    /// PrintSingleAgainPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PrintSingleAgainPageControl : Page
    {
        public PrintSingleAgainPageControl()
        {
            InitializeComponent();
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Above 590 units of width, the panel widens to 1080 with a top margin; otherwise it
            // narrows to 520 with no margin.
            if (this.ActualWidth > 590)
            {
                UniformPanel.Width = 1080;
                UniformPanel.Margin = new Thickness(0, 32, 0, 0);
            }
            else
            {
                UniformPanel.Width = 520;
                UniformPanel.Margin = new Thickness(0);
            }
        }
    }
}
