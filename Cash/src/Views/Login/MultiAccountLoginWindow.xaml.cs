/*
 * Multi-account login window with no code-behind logic beyond loading its XAML.
 */
using HandyControl.Controls;
using System.Windows;

namespace Cash.Views.Login
{
    public partial class MultiAccountLoginWindow : System.Windows.Window
    {
        public MultiAccountLoginWindow()
        {
            InitializeComponent();
        }
    }
}
