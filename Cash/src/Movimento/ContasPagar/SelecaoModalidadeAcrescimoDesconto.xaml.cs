/*
 * Popup for choosing one of two modes from a list, where index 0 maps to "A" and any other index
 * maps to "D". Confirming with Return or a double-click stores the mode and raises SelecaoSucesso
 * but does not close the window. The window closes on Escape or as soon as it loses activation,
 * and it hands focus back to its owner when it closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Interaction logic for SelecaoModalidadeAcrescimoDesconto.xaml
    /// </summary>
    public partial class SelecaoModalidadeAcrescimoDesconto : Window
    {
        /// <summary>
        /// Ocorre quando a seleção for confirmada
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public string ModalidadeSelecionada = "";

        public SelecaoModalidadeAcrescimoDesconto(Window owner)
        {
            // The owner is set only when it is visible.
            if (owner.IsVisible)
                Owner = owner;

            InitializeComponent();

            // Any deactivation closes the popup, and exceptions thrown by Close are swallowed.
            Deactivated += (c, e) =>
            {
                try
                {
                    Close();
                }
                catch
                {
                }
            };

            Closing += (c, e) =>
            {
                Owner?.Focus();
            };
        }

        /// <summary>
        /// Selects the first item and focuses its container so that arrow keys start from it;
        /// because this also runs on every activation, reactivating the window resets the choice to
        /// index 0.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            totalizadorListBox.Focus();
            totalizadorListBox.SelectedIndex = 0;

            var itemSelecionado = totalizadorListBox.ItemContainerGenerator.ContainerFromItem(totalizadorListBox.SelectedValue) as ListBoxItem;
            itemSelecionado.Focus();

        }
        private void SelecaoModalidade_OnActivated(object sender, EventArgs e)
        {
            Window_Loaded(null, null);       
        }

        private void SelecaoModalidade_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.Key == Key.Down)
            {
                e.Handled = true;

                // Up and Down move keyboard focus between item containers rather than changing
                // SelectedIndex directly.
                var itemSelecionado = (ListBoxItem)totalizadorListBox.ItemContainerGenerator.ContainerFromIndex(totalizadorListBox.SelectedIndex);

                var tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                itemSelecionado.MoveFocus(tRequest);
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;

                var itemSelecionado = (ListBoxItem)totalizadorListBox.ItemContainerGenerator.ContainerFromIndex(totalizadorListBox.SelectedIndex);

                var tRequest = new TraversalRequest(FocusNavigationDirection.Previous);
                itemSelecionado.MoveFocus(tRequest);
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;

                // Exceptions from the subscriber, including the one raised when no handler is
                // attached, are swallowed, and the window stays open.
                ModalidadeSelecionada = totalizadorListBox.SelectedIndex == 0 ? "A" : "D";
                try
                {
                    SelecaoSucesso.Invoke(null, null);
                }
                catch
                {
                }
                
            }
        }

        private void TotalizadorListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            ModalidadeSelecionada = totalizadorListBox.SelectedIndex == 0 ? "A" : "D";
            try
            {
                SelecaoSucesso.Invoke(null, null);
            }
            catch
            {
            }
        }
    }
}
