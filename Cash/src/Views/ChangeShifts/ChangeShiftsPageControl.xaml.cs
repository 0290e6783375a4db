/*
 * Switches UniformPanel between a wide and a narrow layout, chosen by comparing the page's actual
 * width to 590 whenever its size changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.ChangeShifts {
    /// <summary>
    /// ChangeShiftsPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeShiftsPageControl : Page {
        public ChangeShiftsPageControl() {
            InitializeComponent();
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e) {
            // Wider than 590 gives 1080 wide with a 32 top margin; 590 or less gives 520 wide with
            // no margin.
            if (this.ActualWidth > 590) {
                UniformPanel.Width = 1080;
                UniformPanel.Margin = new Thickness(0, 32, 0, 0);
            } else {
                UniformPanel.Width = 520;
                UniformPanel.Margin = new Thickness(0, 0, 0, 0);
            }
        }
    }
}
