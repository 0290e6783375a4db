/*
 * Only builds the control from its XAML; all layout and content live in the markup.
 */
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// Interaction logic for TicketTemplate.xaml
    /// </summary>
    public partial class TicketTemplate : UserControl
    {
        
        public TicketTemplate()
        {
            InitializeComponent();
        }


    }
}
