/*
 * Popup for choosing a payment type from up to three options, offered according to the cash and
 * bank records. "D" is offered when any record is a daily cash, "C" when any record is not, and
 * "H" when any record has type "B", in that order. When exactly one type is available, it is
 * picked on load without user input. Otherwise the list opens on a company default index, and
 * Return or a double-click stores the pick, sets SelecionadoComSucesso, raises SelecaoSucesso and
 * closes the window.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Interaction logic for SelecaoModalidadePagamento.xaml
    /// </summary>
    public partial class SelecaoModalidadePagamento : Window
    {
        /// <summary>
        /// Ocorre quando a seleção for confirmada
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public string TipoSelecionado = "";
        public ObservableCollection<string> Tipos;
        /// <summary>
        /// Lets the caller tell a confirmed choice apart from a close with Escape.
        /// </summary>
        public bool SelecionadoComSucesso = false;

        public SelecaoModalidadePagamento(Window owner)
        {

            // Each Any call runs its own query against the same set.
            var bancoCaixas = new CashEntidades(Login.ConexaoStringCash).cash_banco_caixa;

            Tipos = new ObservableCollection<string>();

            if (bancoCaixas.Any(p => p.stat_caixa_diario))
                Tipos.Add("D");

            if (bancoCaixas.Any(p => !p.stat_caixa_diario))
                Tipos.Add("C");

            if (bancoCaixas.Any(p => p.tipo_banco_caixa == "B"))
                Tipos.Add("H");

            InitializeComponent();
            Owner = owner;
            

            totalizadorListBox.ItemsSource = Tipos;

            // Sends two Tab key presses through the keyboard simulator while the window is being
            // built.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A single available type is selected and reported automatically; the window is not
            // closed here.
            if (Tipos.Count == 1)
            {
                TipoSelecionado = Tipos.First();
                SelecionadoComSucesso = true;

                try
                {
                    SelecaoSucesso.Invoke(null, null);
                }
                catch
                {
                }
            }
            else
            {
                totalizadorListBox.Focus();

                // The parameter is an index into Tipos; for example, "1" with D, C and H available
                // selects C, while an empty or out-of-range value falls back to index 0.
                string valorLocal = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_FORMA_PAGAMENTO_PADRAO_CONTAS_PAGAR);
                if (!string.IsNullOrEmpty(valorLocal) && Int32.Parse(valorLocal) >= 0 && Int32.Parse(valorLocal) < Tipos.Count)
                    totalizadorListBox.SelectedIndex = Int32.Parse(valorLocal);
                else totalizadorListBox.SelectedIndex = 0;
            }
            
        }
        private void SelecaoModalidade_OnActivated(object sender, EventArgs e)
        {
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

                // Focus moves only when a container exists for the selected item.
                var itemSelecionado = (ListBoxItem)totalizadorListBox.ItemContainerGenerator.ContainerFromIndex(totalizadorListBox.SelectedIndex);

                var tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                if (itemSelecionado != null)
                    itemSelecionado.MoveFocus(tRequest);
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;

                var itemSelecionado = (ListBoxItem)totalizadorListBox.ItemContainerGenerator.ContainerFromIndex(totalizadorListBox.SelectedIndex);

                var tRequest = new TraversalRequest(FocusNavigationDirection.Previous);
                if (itemSelecionado != null)
                    itemSelecionado.MoveFocus(tRequest);
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;

                // Close sits inside the try after the event, so a subscriber that throws leaves
                // the window open with the pick already stored.
                TipoSelecionado = totalizadorListBox.SelectedItem.ToString();
                SelecionadoComSucesso = true;

                try
                {
                    SelecaoSucesso.Invoke(null, null);
                    Close();
                }
                catch
                {
                }
                
            }
        }

        private void TotalizadorListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            TipoSelecionado = totalizadorListBox.SelectedItem.ToString();
            SelecionadoComSucesso = true;

            try
            {
                SelecaoSucesso.Invoke(null, null);
                Close();
            }
            catch
            {
            }
        }
    }
}
