/*
 * Sets ComboxCashier's left margin from the control's width, using one 590 threshold both when the
 * control loads and on each size change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.ChangeShifts {
    /// <summary>
    /// PrintAgain.xaml 的交互逻辑
    /// </summary>
    public partial class PrintAgain : UserControl {
        public PrintAgain() {
            InitializeComponent();
        }

        #region Private Methods

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            // Above 590 the combo box gets an 8-unit left gap; at exactly 590 or less it sits
            // flush.
            if (this.ActualWidth > 590) {
                ComboxCashier.Margin = new Thickness(8, 0, 0, 0);
            } else {
                ComboxCashier.Margin = new Thickness(0);
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e) {
            // Repeats the load-time rule, so resizing across 590 switches the gap either way.
            if (this.ActualWidth > 590) {
                ComboxCashier.Margin = new Thickness(8, 0, 0, 0);
            } else {
                ComboxCashier.Margin = new Thickness(0);
            }
        }

        #endregion

    }
}
