/*
 * Border-based message box that sizes itself to its text panel once it has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Cash.Views.Common
{
    /// <summary>
    /// MessageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MessageControl : Border
    {
        public MessageControl()
        {
            InitializeComponent();
        }

        private void Self_Loaded(object sender, RoutedEventArgs e)
        {
            // The panel is measured once, at load; a 100×20 panel gives a 110×35 border.
            this.Height = TextPanel.ActualHeight + 15;
            this.Width = TextPanel.ActualWidth + 10;
        }
    }
}
