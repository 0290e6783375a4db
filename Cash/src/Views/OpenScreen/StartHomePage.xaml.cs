using System.Windows;

namespace Cash.Views.OpenScreen
{
    /// <summary>
    /// The start screen: its view model (StartHomePageViewModel) prepares the local store and server addresses while the
    /// bar fills, then opens the main window and closes this one.
    /// </summary>
    public partial class StartHomePage : Window
    {
        public StartHomePage()
        {
            InitializeComponent();
        }
    }
}
