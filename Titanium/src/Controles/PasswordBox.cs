/*
 * Extension method that gives a WPF PasswordBox a fixed look and keyboard behavior: height 30,
 * font size 16 and a blue-grey border, a green bold look with all text selected while focused that
 * is undone on losing focus, and Up, Down and Enter moving focus to the previous or next control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    public static class PasswordBox
    {
        public static void FormataPasswordBox(this System.Windows.Controls.PasswordBox passwordBox)
        {
            passwordBox.FlowDirection = FlowDirection.LeftToRight;
            passwordBox.VerticalContentAlignment = VerticalAlignment.Center;
            passwordBox.Height = 30;
            passwordBox.FontSize = 16;
            passwordBox.BorderBrush = (Brush)(new BrushConverter().ConvertFrom("#FF7F9DB9"));

            passwordBox.GotFocus += (o, args) =>
            {
                passwordBox.SelectAll();
                passwordBox.Background = (Brush)(new BrushConverter().ConvertFrom("#FF8DFF8D")); //Fundo verde
                passwordBox.FontWeight = FontWeights.Bold;
            };

            // Keys are caught in the preview phase and marked handled, so Up, Down and Enter move
            // focus instead of reaching the box.
            passwordBox.PreviewKeyDown += (o, args) =>
            {
                var uiElementoOriginal = args.OriginalSource as UIElement;

                if (args.Key == Key.Up)
                {
                    uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    args.Handled = true;
                }

                if (args.Key == Key.Down || args.Key == Key.Return)
                {
                    uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    args.Handled = true;
                }
            };

            // Undoes the focus styling and sets the border back to the value applied at setup.
            passwordBox.LostFocus += (o, args) =>
            {
                passwordBox.Background = Brushes.White;
                passwordBox.BorderBrush = (Brush)(new BrushConverter().ConvertFrom("#FF7F9DB9"));
                passwordBox.FontWeight = FontWeights.Normal;
            };
        }
    }
}
