using System.Windows;
using System.Windows.Controls;

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for HeaderTela.xaml
    /// </summary>
    public partial class HeaderTela : UserControl
    {
        /// <summary>
        /// Empty placeholder; its XAML holds only a blank Grid.
        /// </summary>
        public HeaderTela()
        {
            InitializeComponent();
        }        
    }

    
}
