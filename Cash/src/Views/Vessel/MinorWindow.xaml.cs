using System.Windows;
using GalaSoft.MvvmLight.Messaging;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window (settings, details, member screens): pages are shown in navControl.</summary>
    public partial class MinorWindow : Window
    {
        public MinorWindow()
        {
            InitializeComponent();
            // MinorViewModel.CloseMinorMethod sends "CloseMinorWindow" (Close, Home, the end of a handover or a member payment).
            Messenger.Default.Register<bool>(this, "CloseMinorWindow", b => Close());
            Closed += (sender, e) => Messenger.Default.Unregister(this);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Cash.ViewModel.ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
        }
    }
}
