/*
 * Code-behind for a window that lists installment trail items and shows currency totals read from
 * GridDetalheIxleTia; whenever it is activated it dims its owner to half opacity, and the cancel
 * button or Escape restores the owner and closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Cash.IxleTia
{
	public partial class RastreamentoFinanceiro
	{
		/// <summary>
		/// Totals come from static members of GridDetalheIxleTia, not from listaRastroParcela, so
		/// they must be set there before this dialog opens.
		/// </summary>
		public RastreamentoFinanceiro(IEnumerable<DetalheIxleTia.ItemRastroParcela> listaRastroParcela)
		{
			InitializeComponent();

			rastreamentoFinanceiroListView.ItemsSource    = listaRastroParcela;
			rastreamentoFinanceiroListView.SelectedIndex  = 0;
			rastreamentoFinanceiroListView.Focus();
			// The "c2" format writes each total as currency with two decimals in the current
			// culture.
			valorParcelasLabel.Content                    = GridDetalheIxleTia.ValorTotalParcelas.ToString("c2");
			valorAcrescimosLabel.Content                  = GridDetalheIxleTia.ValorTotalAcrescimos.ToString("c2");
			valorDeducoesLabel.Content                    = GridDetalheIxleTia.ValorTotalDeducoes.ToString("c2");
			valorRecebidoLabel.Content                    = GridDetalheIxleTia.ValorTotalRecebido.ToString("c2");
			valorReceberLabel.Content                     = GridDetalheIxleTia.ValorTotalReceber.ToString("c2");
			// A positive balance still to receive shows red, while zero or negative shows green.
			valorReceberLabel.Foreground                  = GridDetalheIxleTia.ValorTotalReceber > 0 ? System.Windows.Media.Brushes.Red : System.Windows.Media.Brushes.ForestGreen;
		}

		private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Restores the owner's full opacity just before closing.
			if (Owner != null)
				Owner.Opacity = 1;
			Close();
		}

		private void Window_Activated(object sender, EventArgs e)
		{
			// Activated fires each time the window regains focus, so the dimming is reapplied
			// every time.
			if (Owner != null)
				Owner.Opacity = 0.5;
		}

		private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				// Marking the key handled stops Escape from reaching other handlers; passing nulls
				// works because the click handler never reads its arguments.
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			}
		}
	}
}
