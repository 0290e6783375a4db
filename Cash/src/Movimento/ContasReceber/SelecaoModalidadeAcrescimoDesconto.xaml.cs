/*
 * Small modal chooser holding a list box of two modalities, opened over its owner window. On load
 * and on every activation the first item is selected and focused. Up and Down move keyboard focus
 * between items and carry the selection along. Enter or a double-click stores "A" for the first
 * item, or "D" for any other, in ModalidadeSelecionada and raises SelecaoSucesso, while Escape
 * closes without setting a value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash;
using Titanium;
using Titanium.Utilitarios;
using Titanium.Controles;

namespace Cash.Movimento.ContasReceber
{
	/// <summary>
	/// Lógica interna para SelecaoModalidadeAcrescimoDesconto.xaml
	/// </summary>
	public partial class SelecaoModalidadeAcrescimoDesconto : Window
	{
        public event EventHandler SelecaoSucesso;
        /// <summary>
        /// Holds an empty string until Enter or a double-click confirms a choice.
        /// </summary>
        public string ModalidadeSelecionada = "";
        
        public SelecaoModalidadeAcrescimoDesconto(Window owner)
		{
            // Ownership is set only if the given window is visible; WPF throws when a window that
            // has never been shown is assigned as owner.
            if (owner.IsVisible)
                Owner = owner;
			this.InitializeComponent();
		}

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            totalizadorListBox.Focus();
            totalizadorListBox.SelectedIndex = 0;
            // The container is null if it has not been generated yet, and focusing is then
            // skipped.
            ListBoxItem item = totalizadorListBox.ItemContainerGenerator.ContainerFromItem(totalizadorListBox.SelectedValue) as ListBoxItem;
            if (item != null)
                item.Focus();
        }

        private void SelecaoModalidade_OnActivated(object sender, EventArgs e)
        {
            // Re-running the load logic on every activation resets the selection to the first item
            // each time the window regains focus.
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

                // Focus moves from the selected item's container to the next focusable element;
                // the selection follows only when that element is an item container of this list,
                // so stepping past the last item leaves the index unchanged.
                ListBoxItem uiContainer = (ListBoxItem)totalizadorListBox.ItemContainerGenerator.ContainerFromIndex(totalizadorListBox.SelectedIndex);
                uiContainer.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                DependencyObject focado = Keyboard.FocusedElement as DependencyObject;
                int novoIndice = focado == null ? -1 : totalizadorListBox.ItemContainerGenerator.IndexFromContainer(focado);
                if (novoIndice >= 0)
                    totalizadorListBox.SelectedIndex = novoIndice;
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;

                ListBoxItem uiContainer = (ListBoxItem)totalizadorListBox.ItemContainerGenerator.ContainerFromIndex(totalizadorListBox.SelectedIndex);
                uiContainer.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                DependencyObject focado = Keyboard.FocusedElement as DependencyObject;
                int novoIndice = focado == null ? -1 : totalizadorListBox.ItemContainerGenerator.IndexFromContainer(focado);
                if (novoIndice >= 0)
                    totalizadorListBox.SelectedIndex = novoIndice;
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;

                // Index 0 maps to "A"; every other index, including -1 when nothing is selected,
                // maps to "D".
                ModalidadeSelecionada = totalizadorListBox.SelectedIndex == 0 ? "A" : "D";
                // The empty catch absorbs the exception raised when no handler is subscribed, as
                // well as any exception thrown by a handler.
                try { SelecaoSucesso(null,null); }catch{}
            }

        }

        private void TotalizadorListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            ModalidadeSelecionada = totalizadorListBox.SelectedIndex == 0 ? "A" : "D";
            try { SelecaoSucesso(null, null); } catch { }
        }

    }
}
