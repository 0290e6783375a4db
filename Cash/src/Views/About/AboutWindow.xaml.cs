using System.Windows;

namespace Cash.Views.About
{
    /// <summary>The "about" window: version and update check (AboutViewModel).</summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
