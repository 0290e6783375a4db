/*
 * Read-only dialog listing the sales and receipts of one cash movement with totals read from
 * SaldoCaixaDiarioStackPanel, and a way to open the sale linked to the selected row. When the
 * registered company's fantasy name, with accents removed, contains a fixed text, the grand total
 * leaves out TotalPrazoCartao and the card-term panel is faded. Otherwise all four totals are
 * summed. The V key or the button opens the sale through GridDetalheIxleTia.CarregaExibeIxleTia,
 * but only for a row with a nonzero codigoVenda. The owner is dimmed while this window is active
 * and restored on cancel or Escape.
 */
using System;
using System.Collections.Generic;
using Cash.IxleTia;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Titanium.Login;
using Titanium.Utilitarios;
using Titanium;
using Titanium.Controles;

namespace Cash.Movimento.CaixaDiario
{

    /// <summary>
    /// Lógica interna para SelecaoVendaRecebimentoCaixaDiario.xaml
    /// </summary>
    public partial class SelecaoVendaRecebimentoCaixaDiario
    {
        /// <summary>
        /// Row shape for the items passed to the constructor; codigoVenda decides whether the sale
        /// can be viewed.
        /// </summary>
        public class ItemVendaRecebimento
        {
            /// <summary>
            /// O Código da Venda Pode ser 0, quando não há associação com Venda (exemplo: Recebimento de Cheque não associado a Venda)
            /// </summary>
            public int codigoVenda { get; set; }
            public short numeroModalidade { get; set; }
            public string modalidadeRecebimeto { get; set; }
            public DateTime dataVencimento { get; set; }
            public string historico { get; set; }
            public decimal valorMovimento { get; set; }
            public decimal saldoAReceber { get; set; }
        }

        /// <summary>
        /// Kept only so it can be passed on to the sale detail view.
        /// </summary>
        public CashEntidades Contexto;

        public SelecaoVendaRecebimentoCaixaDiario(IEnumerable<ItemVendaRecebimento> listaVendaRecebimento, CashEntidades contexto, int numeroMovimentoCaixa)
        {
            InitializeComponent();

            Contexto = contexto;

            // PARA ESTA EMPRESA NÃO EXISTE VENDA PRAZO CARTÃO:
            if (TrataString.RemoveAcentos(EmpresaRegistrada.nome_fantasia).Contains("FENREVO"))
            {
                // Only fades the panel; the prazo cartão label below is still filled in this
                // branch.
                vendaPrazoCartaoStackPanel.Opacity = 0.5;

                totalGeralLabel.Content = (SaldoCaixaDiarioStackPanel.TotalDinheiro
                  + SaldoCaixaDiarioStackPanel.TotalCheque
                  + SaldoCaixaDiarioStackPanel.TotalBancoCaixa).ToString("c2");
            }
            else
            {
                totalGeralLabel.Content = (SaldoCaixaDiarioStackPanel.TotalDinheiro
              + SaldoCaixaDiarioStackPanel.TotalCheque
              + SaldoCaixaDiarioStackPanel.TotalBancoCaixa
              + SaldoCaixaDiarioStackPanel.TotalPrazoCartao).ToString("c2");
            }

            // Appends to the title already set in XAML, for example "... nº 42" for movement 42.
            tituloLabel.Content += " nº " + numeroMovimentoCaixa.ToString();
            vendaRecebimentoCaixaDiarioListView.ItemsSource = listaVendaRecebimento;
            vendaRecebimentoCaixaDiarioListView.SelectedIndex = 0;
            vendaRecebimentoCaixaDiarioListView.Focus();

            totalDinheiroLabel.Content = SaldoCaixaDiarioStackPanel.TotalDinheiro.ToString("c2");
            totalChequeLabel.Content = SaldoCaixaDiarioStackPanel.TotalCheque.ToString("c2");
            totalCredContaLabel.Content = SaldoCaixaDiarioStackPanel.TotalBancoCaixa.ToString("c2");
            // Set in both branches, so the faded panel still shows its value.
            totalPrazoCartaoLabel.Content = SaldoCaixaDiarioStackPanel.TotalPrazoCartao.ToString("c2");
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;

            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 0.5;
        }

        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            else if (e.Key == Key.V && visualizaVendaButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                visualizarVendaButtonOnClick(null, null);
            }
        }

        private void visualizarVendaButtonOnClick(object sender, RoutedEventArgs e)
        {
            var recebimento = vendaRecebimentoCaixaDiarioListView.SelectedItem as ItemVendaRecebimento;

            // Rows with no linked sale, or no selection at all, do nothing.
            if (recebimento == null || recebimento.codigoVenda == 0) return;

            // Passes the sale code, the shared context and the window that contains this dialog.
            GridDetalheIxleTia.CarregaExibeIxleTia(recebimento.codigoVenda, Contexto, GetWindow(this));
        }

        private void vendaRecebimentoCaixaDiarioListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var recebimento = vendaRecebimentoCaixaDiarioListView.SelectedItem as ItemVendaRecebimento;
            // Hidden rather than collapsed, so the button keeps its place in the layout; the V key
            // check depends on this visibility.
            visualizaVendaButton.Visibility = recebimento == null || recebimento.codigoVenda == 0 ? Visibility.Hidden : Visibility.Visible;
        }
    }

}
