using Cash.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Detail.PreDetail
{
    /// <summary>
    /// PreDetailControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreDetailControl : UserControl
    {
        public PreDetailControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the shared back button while this detail is on screen; Unloaded hides it again, so
        /// the two must stay paired. While shown, it answers "RestoreWidth" (sent before a
        /// pre-authorization button switches pages) by bringing its window out of the maximised state.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Visible;
            Messenger.Default.Register<bool>(this, "RestoreWidth", p =>
            {
                var win = Window.GetWindow(this);
                if (win != null) win.WindowState = WindowState.Normal;
            });
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Collapsed;
            Messenger.Default.Unregister(this);
        }
    }
}
