/*
 * Builds the payment-composition dialog for one receivable grouping. Each saved payment of the
 * grouping becomes a SelecaoRecebimentoAgrupamentoItem row in a stack panel, and a new row is
 * added for any remaining balance. Totals for paid, open and change are recomputed from the saved
 * payments, written into static fields and labels, and then pushed to a detail grid found in the
 * owner window. Each row's RecebimentoGravado event refreshes the totals, moves focus and
 * re-raises this window's own RecebimentoGravado. Finishing saves every unsaved row in order and
 * closes only when all of those saves succeed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Movimento.ContasReceberAgrupamentoSemNfe;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamento
{
    /// <summary>
    /// Interface gráfica de seleção dos recebimentos de um contas a receber sem nfe comum.
    /// </summary>
    public partial class SelecaoRecebimentoAgrupamento
    {
        public cash_agrupamento_conta_receber AgrupamentoAtual;
        /// <summary>
        /// The context is passed to every row, so all rows share it with the caller.
        /// </summary>
        public CashEntidades Contexto;
        /// <summary>
        /// Static values computed in AtualizaTotalizadores and shared by all instances. ValorTroco
        /// is never negative; it holds the overpaid amount.
        /// </summary>
        public static decimal ValorTroco;
        public static decimal ValorAberto;
        /// <summary>
        /// Read once per construction from the company parameter and true only when it equals "S".
        /// </summary>
        public static bool UtilizaTrocoValeHaver;
        /// <summary>
        /// Raised with a null sender and null args each time a row reports a save.
        /// </summary>
        public event EventHandler RecebimentoGravado;

        public SelecaoRecebimentoAgrupamento(cash_agrupamento_conta_receber agrupamentoAtual, CashEntidades contexto)
        {
            Contexto = contexto;
            AgrupamentoAtual = agrupamentoAtual;
            InitializeComponent();
            tituloRecebimentoLabel.Content = "Composição da Baixa do Agrupamento nº " + agrupamentoAtual.codi_agrupamento_conta_receber+"\n"+
                                             agrupamentoAtual.geral_relacionamento.nome_razao_social;
            UtilizaTrocoValeHaver = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_TROCO_COM_VALE_HAVER_SN) == "S";
            // Worked example: with a net value of 500 and no payments, one row of 500 is added. If
            // 300 is already saved, the existing rows plus a row of 200 are shown. If 500 or more
            // is saved, focus goes to the close button instead.
            if (!agrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Any())
            {
                IncluirRecebimento(AgrupamentoAtual.valo_liquido);
            }
            else
            {
                foreach (cash_agrupamento_conta_receber_recebimento agrupamentoRecebimento in agrupamentoAtual.cash_agrupamento_conta_receber_recebimento)
                {
                    SelecaoRecebimentoAgrupamentoItem itemEditaParcela = new SelecaoRecebimentoAgrupamentoItem(agrupamentoRecebimento, Contexto, AgrupamentoAtual) { Background = Brushes.Transparent };
                    parcelasStackPanel.Children.Add(itemEditaParcela);       
                }
                decimal valorPendente = AgrupamentoAtual.valo_liquido - agrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Sum(p => p.valo_recebimento);
                if (valorPendente > 0)
                    IncluirRecebimento(valorPendente);
                else
                    fecharButton.Focus();
            }
            AtualizaTotalizadores();
        }

        public void AtualizaTotalizadores(decimal valorDigitado = 0)
        {
            valorVendaLabel.Content = AgrupamentoAtual.valo_liquido;
            // valorDigitado lets a caller count an amount that is not saved yet. Worked example:
            // net 100, saved 80 and typed 40 give paid 120 and open -20, so "to pay" shows 0 and
            // change shows 20.
            decimal valorPago = AgrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Sum(p => p.valo_recebimento) + valorDigitado;
            valorPagoLabel.Content = valorPago;
            ValorAberto = (AgrupamentoAtual.valo_liquido) - valorPago;
            valorPagarLabel.Content = ValorAberto > 0 ? ValorAberto : 0;
            ValorTroco = ValorAberto < 0 ? (ValorAberto*-1) : 0;
            valorTrocoLabel.Content = ValorTroco;
            if (Owner != null)
            {
                // Only the first matching grid inside the owner is refreshed.
                if (TreeHelper.FindChildren<GridDetalheContasReceberAgrupamentoSemNfe>(Owner).Any())
                    TreeHelper.FindChildren<GridDetalheContasReceberAgrupamentoSemNfe>(Owner).First().AtualizaTotaisAgrupamento();
            }
        }
        private void incluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The balance counts saved payments only, so amounts typed into unsaved rows do not
            // reduce it.
            decimal valorSaldo = AgrupamentoAtual.valo_liquido - AgrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Sum(p => p.valo_recebimento);
            if (valorSaldo <= 0)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, NÃO HÁ saldo a Receber.", CorFundo.VERMELHO);
                return;
            }
            // Any row whose save button is still visible counts as unsaved. It blocks adding a new
            // row and receives focus.
            foreach (SelecaoRecebimentoAgrupamentoItem item in parcelasStackPanel.Children)
            {
                if (item.gravarButton.Visibility == Visibility.Visible)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, é necessário gravar todas as parcelas antes de incluir uma nova.", CorFundo.AMARELO);
                    item.gravarButton.Focus();
                    return;
                }
            }
            IncluirRecebimento(valorSaldo > 0 ? valorSaldo : 0);
        }

        private void IncluirRecebimento(decimal valor = 0)
        {
            // The new payment starts with modality 1 and the given value, and saving it is left to
            // the row.
            cash_agrupamento_conta_receber_recebimento realPalletRecebimento = new cash_agrupamento_conta_receber_recebimento { nume_modalidade = 1, valo_recebimento = valor };
            var itemRecebimento = new SelecaoRecebimentoAgrupamentoItem(realPalletRecebimento,Contexto, AgrupamentoAtual);
            parcelasStackPanel.Children.Add(itemRecebimento);
            itemRecebimento.RecebimentoGravado += (c, e) =>
                                         {
                                             fecharButton.Focus();
                                             AtualizaTotalizadores();
                                             // When the saved row is not the last one, focus moves
                                             // to the next row's save button. For the last row,
                                             // focus stays on the close button set above.
                                             if (parcelasStackPanel.Children.IndexOf(itemRecebimento) == parcelasStackPanel.Children.Count - 1)
                                             {
                                                 decimal valorPendente = AgrupamentoAtual.valo_liquido;
                                                 foreach (SelecaoRecebimentoAgrupamentoItem item in parcelasStackPanel.Children)
                                                 {
                                                     decimal _valorRecebimento;
                                                     decimal.TryParse(item.valorRecebimentoTextBox.Text, out _valorRecebimento);
                                                     valorPendente -= _valorRecebimento;
                                                 }
                                             }
                                             else
                                             {
                                                 ((parcelasStackPanel.Children[parcelasStackPanel.Children.IndexOf(itemRecebimento) + 1] as SelecaoRecebimentoAgrupamentoItem).gravarButton).Focus();
                                             }


                                             RecebimentoGravado(null, null);
                                         };

            // Before the window has loaded, focusing and the simulated Return are deferred to
            // ContentRendered. Focus must come first because the simulated key goes to the focused
            // element.
            if (!IsLoaded)
            {
                ContentRendered += (s, a) =>
                                   {
                                       itemRecebimento.meioDePagamentoComboBox.Focus();
                                       KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                                   };
                return;
            }
            itemRecebimento.meioDePagamentoComboBox.Focus();
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
        }

        private void SelecaoRecebimentoAgrupamento_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;
            // Key names containing "Ctrl", such as LeftCtrl and RightCtrl, are ignored so that
            // modifier presses trigger nothing.
            if (e.Key.ToString().Contains("Ctrl"))
                return;
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                fecharButton_OnClick(null, null);
            }
            // Insert goes through the same checks as the include button.
            if (e.Key == Key.Insert)
            {
                e.Handled = true;
                incluirButton_OnClick(null, null);
            }
        }

        private void fecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            if (Owner == null) return;
            // The owner is hidden completely while this dialog is active. Window_Closed sets its
            // opacity back to 1.
            Owner.Opacity = 0;
            Owner.OpacityMask = Brushes.Black;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        private void finalizarButton_Click(object sender, RoutedEventArgs e)
        {
            // ToList captures the unsaved rows before any save runs. The first save that fails
            // focuses its row and leaves the window open.
            foreach (SelecaoRecebimentoAgrupamentoItem item in parcelasStackPanel.Children.Cast<SelecaoRecebimentoAgrupamentoItem>().Where(p => p.gravarButton.Visibility == Visibility.Visible).ToList())
            {
                if (!item.GravarRecebimento())
                {
                    item.Focus();
                    return;
                }
            }
            Close();
        }
    }
}
