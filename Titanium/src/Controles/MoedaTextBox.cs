/*
 * A text box that lays out its text right to left, selects all its content whenever it gains focus
 * or gets a mouse-down, and moves focus to the next control when Enter is pressed.
 */
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Controles
{
    internal class MoedaTextBox : TextBox, IControleValrazo
    {
        public MoedaTextBox()
        {
            AutoWordSelection = true;
            FlowDirection = FlowDirection.RightToLeft;
            GotFocus += MoedaTextBox_GotFocus;
            PreviewKeyDown += tabularComTeclaEnter;
            Loaded += verificaValidade;
            LostFocus += ModificaBordas;
            MouseDown += MoedaTextBox_MouseDown;
        }

        void MoedaTextBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectAll();
        }

        public void MoedaTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        private void tabularComTeclaEnter(object sender, KeyEventArgs e)
        {
            var uiElementoOriginal = e.OriginalSource as UIElement;

            if (e.Key == Key.Return)
            {
                // Enter acts like Tab here, but the key event is not marked handled, so the box
                // still receives it.
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
