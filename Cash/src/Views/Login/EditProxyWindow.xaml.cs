/*
 * Proxy-editing dialog that can be dragged and accepts only digits in its text box. It closes from
 * its button or when a bool message with the token CloseProxyWindow arrives over the MVVM Light
 * messenger. While loaded it is registered with DialogEx under GlobalData.ProxyToken.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace Cash.Views.Login
{
    public partial class EditProxyWindow : Window
    {
        public EditProxyWindow()
        {
            InitializeComponent();
            // The bool payload is ignored, so any message on this token closes the window.
            // Unregistering on Unloaded stops the messenger from calling back into a closed
            // window.
            Messenger.Default.Register<bool>(this, "CloseProxyWindow", CloseMethod);
            this.Unloaded += (sender, e) =>
            {
                Messenger.Default.Unregister(this);
            };
        }

        private void CloseMethod(bool obj)
        {
            Close();
        }

        private void Border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void TextBox_TextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Marking the input handled discards any typed text that ValidatorHelper does not
            // accept as a pure number.
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
           
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Paired with the Unregister in Window_Unloaded, so the token maps to this window only
            // while it is loaded.
            DialogEx.Register(GlobalData.ProxyToken, this);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            DialogEx.Unregister(GlobalData.ProxyToken, this);
        }
    }
}
