/*
 * Page for member entry whose code-behind manages only the member text box: it blocks the space
 * key, takes keyboard focus whenever the box becomes visible, and keeps the caret at the end after
 * every change.
 */
using Cash.Common.Global;
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberHomePageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberHomePageControl : Page
    {
        public MemberHomePageControl()
        {
            InitializeComponent();
        }

        private void MemberTextbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown fires before the box handles the key, so marking it handled keeps
            // spaces out of the member input.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void MemberTextbox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MemberTextbox.Visibility == Visibility.Visible)
            {
                MemberTextbox.Focus();
                System.Windows.Input.Keyboard.Focus(MemberTextbox);
            }
        }

        private void MemberTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            MemberTextbox.SelectionStart = MemberTextbox.Text.Length;
        }
    }
}
