/*
 * Moves the dividing line's left margin from 10 to 16 once the control grows wider than 1306.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.ServiceMarket
{
    /// <summary>
    /// ProjectUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProjectUserControl : UserControl
    {
        public ProjectUserControl()
        {
            InitializeComponent();
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ActualWidth > 1306)
                DividingLine.Margin = new Thickness(16, 60, 0, 11);
            else DividingLine.Margin = new Thickness(10, 60, 0, 11);
        }
    }
}
