/*
 * Code-behind for a page that keeps no state of its own; it only answers routed events wired in
 * its XAML. One handler marks command availability queries as handled. The other keeps a button
 * acting as the Enter-key default only while it is shown and enabled.
 */
using Cash.Common.Global;
using Cash.Discern;
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.ViewModel;
using HandyControl.Controls;
using HandyControl.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using FrameworkElement = System.Windows.FrameworkElement;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreQueryOrderPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreQueryOrderPageControl : System.Windows.Controls.Page
    {
        public PreQueryOrderPageControl()
        {
            InitializeComponent();
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Marking the query handled stops it from routing further up the element tree.
            e.Handled = true;
        }

        /// <summary>
        /// 按钮可见默认为确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
            // The enabled state is read only when visibility changes, so a visible button that is
            // disabled at that moment is not made the default.
            if (button.Visibility == Visibility.Visible && button.IsEnabled)
            {
                button.IsDefault = true;
            }
            else
            {
                button.IsDefault = false;
            }
        }
    }
}
