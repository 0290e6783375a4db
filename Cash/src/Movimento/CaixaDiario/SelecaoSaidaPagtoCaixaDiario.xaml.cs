/*
 * Read-only dialog that lists the outflow and payment items of one cash movement, next to totals
 * read from static properties of SaldoCaixaDiarioStackPanel. The constructor sums four totals into
 * the grand total and shows three of them on their own labels. It also appends the movement number
 * to the title, binds the list and selects the first row. While the window is active its owner is
 * dimmed to half opacity. Cancel or Escape restores the owner and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Cash.Movimento.CaixaDiario;

namespace Cash.Movimento.CaixaDiario
{
    /// <summary>
    /// Lógica interna para SelecaoSaidaPagtoCaixaDiario.xaml
    /// </summary>
    public partial class SelecaoSaidaPagtoCaixaDiario
    {
        /// <summary>
        /// Row shape for the items passed to the constructor and shown in the list.
        /// </summary>
        public class ItemSaidaPagto
        {
            public short numeroModalidade { get; set; }
            public string modalidadeRecebimeto { get; set; }
            public DateTime dataVencimento { get; set; }
            public string historico { get; set; }
            public decimal valorMovimento { get; set; }
            public decimal saldoAReceber { get; set; }
        }

        public SelecaoSaidaPagtoCaixaDiario(IEnumerable<ItemSaidaPagto> listaSaidaPagto, int numeroMovimentoCaixa)
        {
            InitializeComponent();

            // The grand total adds four static totals, including TotalPrazoCartao, while the
            // labels below show only the other three.
            totalGeralLabel.Content = (SaldoCaixaDiarioStackPanel.TotalDinheiro
                  + SaldoCaixaDiarioStackPanel.TotalCheque
                  + SaldoCaixaDiarioStackPanel.TotalBancoCaixa
                  + SaldoCaixaDiarioStackPanel.TotalPrazoCartao).ToString("c2");                

            // Appends to the title already set in XAML, for example "... nº 42" for movement 42.
            tituloLabel.Content += " nº " + numeroMovimentoCaixa.ToString();
            saidaPagtoCaixaDiarioListView.ItemsSource = listaSaidaPagto;
            saidaPagtoCaixaDiarioListView.SelectedIndex = 0;
            saidaPagtoCaixaDiarioListView.Focus();

            totalDinheiroLabel.Content = SaldoCaixaDiarioStackPanel.TotalDinheiro.ToString("c2");
            totalChequeLabel.Content = SaldoCaixaDiarioStackPanel.TotalCheque.ToString("c2");
            totalCredContaLabel.Content = SaldoCaixaDiarioStackPanel.TotalBancoCaixa.ToString("c2");
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;

            Close();
        }

        /// <summary>
        /// Runs on each activation, so the owner is dimmed again whenever this window regains
        /// focus.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 0.5;
        }

        /// <summary>
        /// Escape is marked handled first, then it goes through the same path as the cancel button.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
        }
    }
}
