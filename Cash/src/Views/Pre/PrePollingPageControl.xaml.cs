/*
 * Code-behind for the pre polling page. A button wired to the Esc handler acts as the Cancel
 * button, answering the Escape key, only while it is visible and enabled, so a hidden or disabled
 * one never reacts to Escape.
 */
using Cash.Common.Global;
using Cash.Core;
using Cash.ViewModel;
using Cash.Win;
using HandyControl.Data;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PrePollingPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PrePollingPageControl : Page
    {
        public PrePollingPageControl()
        {
            InitializeComponent();
        }

        private void Button_IsVisibleChanged_Esc(object sender, DependencyPropertyChangedEventArgs e)
        {
            var sd = sender as Button;
            if (sd.Visibility == Visibility.Visible && sd.IsEnabled)
            {
                sd.IsCancel = true;
            }
            else
            {
                sd.IsCancel = false;
            }
        }
        private void CountdownButton_Click(object sender, RoutedEventArgs e)
        {
            
        }

    }
}
