using System.Windows;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window (settings, details, member screens): pages are shown in navControl.</summary>
    public partial class MinorWindow : Window
    {
        public MinorWindow()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Cash.ViewModel.ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
        }
    }
}
