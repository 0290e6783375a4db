/*
 * Lists the current account's own cheques that are due and still lack a compensation date, and
 * lets the user pick some in a modal window. Ctrl+H or the button opens it. The account and end
 * date come from the static fields of SelecaoFiltroContaCorrente, so they reflect the last filter
 * selection. When the window closes, ListaChequesAtualizada is raised so the owner can reload.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Movimento.ChequesEmitidos;
using static Titanium.Login;

namespace Cash.Movimento.ContaCorrente
{
    public partial class SaldoContaStackPanel
    {
        public DateTime DataFinal { get; set; }

        public event EventHandler ListaChequesAtualizada;

        public SaldoContaStackPanel()
        {
            InitializeComponent();

            DataContext = this;
        }

        private void SaldoContaStackPanel_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+H only acts while the button is visible, so the shortcut cannot open the window
            // when the button is hidden.
            if (e.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (chequesBaixarButton.Visibility == Visibility.Visible)
                {
                    ChequesBaixarButton_OnClick(null, null);
                    e.Handled = true;
                }
            }
        }

        public void ChequesBaixarButton_OnClick(object sender, RoutedEventArgs e)
        {
            var bd = new CashEntidades(ConexaoStringCash);

            // A null date and a year-1 date both count as having no compensation date. Cheques due
            // on or before the filter's end date are included.
            var cashChequeProprios = bd.cash_cheque_proprio.Where(p => (p.data_compensacao == null || p.data_compensacao.Value.Year == 1) && p.codi_banco_caixa == SelecaoFiltroContaCorrente.BancoCaixaAtual && p.data_vencimento <= SelecaoFiltroContaCorrente.DataFinalAtual).ToList();

            // The same context that loaded the cheques is handed to the window.
            var selecaoChequesBaixar = new SelecaoChequesBaixar(cashChequeProprios, bd);

            selecaoChequesBaixar.Closed += (c, r) =>
            {
                try
                {
                    // Invoked without a null check; with no subscriber, or if a subscriber throws,
                    // the empty catch swallows the exception.
                    ListaChequesAtualizada(null, null);
                }
                catch
                {

                }
            };

            // Owner is set before ShowDialog, which blocks until the window closes; only then does
            // the Closed handler run.
            selecaoChequesBaixar.Owner = Window.GetWindow(this);
            selecaoChequesBaixar.ShowDialog();
        }

        private void SaldoContaStackPanel_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (chequesBaixarButton.Visibility == Visibility.Visible)
                {
                    ChequesBaixarButton_OnClick(null, null);
                    e.Handled = true;
                }
            }
        }
    }
}
