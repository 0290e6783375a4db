/*
 * Dialog that splits one payroll entry into monthly instalments. The user picks an event, a due
 * day and an instalment count. Changing the count recomputes the value per instalment. On confirm,
 * the inputs are validated, the original entry is cloned once per instalment, and each clone is
 * dated one month further and added to the dialog's context. All clones are then saved together,
 * SelecaoSucesso is raised and the window closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Cash.Cadastro.EventosFolhaPagamento;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal
{
    public partial class SelecaoDescontoProgramado : Window
    {
        /// <summary>
        /// Invoked with no null check, so a handler must be attached before the user confirms.
        /// </summary>
        public event EventHandler SelecaoSucesso;
        public int DiaVencimento { get; set; }
        public int NumeroParcelas { get; set; }
        public Int16 CodigoEvento { get; set; }
        public decimal ValorParcela { get; set; }
        /// <summary>
        /// The source entry; it is read but never changed. Contexto receives every instalment until
        /// SaveChanges.
        /// </summary>
        private readonly cash_folha_pagamento Movimento;
        private readonly CashEntidades Contexto;

        public SelecaoDescontoProgramado(cash_folha_pagamento movimento)
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            InitializeComponent();
            this.Movimento = movimento;
            DataContext = this;
            // Defaults: one instalment on day 1, worth the full original amount (0 when the amount
            // is null).
            NumeroParcelas = 1;
            DiaVencimento = 1;
            valorOriginalLabel.Content = string.Format("{0:c}", this.Movimento.valo_lancamento);
            ValorParcela = this.Movimento.valo_lancamento.GetValueOrDefault();
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The event must both show text in the combo box and exist as codi_evento. ToList
            // loads every event row before the check.
            if (string.IsNullOrWhiteSpace(movimentoEventoComboBox.Text) || !Contexto.cash_evento_folha_pagamento.ToList().Exists(p => p.codi_evento == CodigoEvento))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O evento selecionado não é válido.", CorFundo.VERMELHO);
                movimentoEventoComboBox.Focus();
                return;
            }


            if (DiaVencimento < 1 || DiaVencimento > 31)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O dia de vencimento deve ser entre 1 e 31.", CorFundo.VERMELHO);
                diaVencimentoTextBox.Focus();
                return;
            }

            // The count is capped at 31, the same limit enforced when the count is edited.
            if (NumeroParcelas > 31 || NumeroParcelas < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O número de parcelas é inválido. Por favor, corrija.", CorFundo.VERMELHO);
                numeroParcelasTextBox.Focus();
                return;
            }


            // Instalments start one month after the original date: instalment 1 uses AddMonths(1),
            // instalment 3 uses AddMonths(3).
            for (var numeroParcela = 1; numeroParcela <= NumeroParcelas; ++numeroParcela)
            {
                var novoMovimento = GerenciadorObjetos.ClonarEntidade(new CashEntidades(Login.ConexaoStringCash), Movimento, false);

                // `.Value` throws if the original entry has no date.
                var vencimento = Movimento.data_lancamento.Value.AddMonths(numeroParcela);

                // Clamps the day to the month's length: a due day of 31 becomes 30 in a 30-day
                // month and 28 in a 28-day February.
                var diaVencimentoValido = DiaVencimento > DateTime.DaysInMonth(vencimento.Year, vencimento.Month) ? DateTime.DaysInMonth(vencimento.Year, vencimento.Month) : DiaVencimento;

                novoMovimento.data_lancamento = new DateTime(vencimento.Year, vencimento.Month, diaVencimentoValido);
                // Example for entry 15, instalment 2 of 3: "PARC 2/3 DESC AUTOM MOVIM 15 DE
                // dd/MM/yyyy", followed by ": " and the original history when that is not blank.
                novoMovimento.hist_lancamento = "PARC " + numeroParcela + "/" + NumeroParcelas + " DESC AUTOM MOVIM " + Movimento.codi_folha_pagamento + " DE " + Movimento.data_lancamento.Value.ToString("dd/MM/yyyy");

                if (!string.IsNullOrWhiteSpace(Movimento.hist_lancamento))
                    novoMovimento.hist_lancamento += ": " + Movimento.hist_lancamento;

                // Entry 15, instalment 2 gives "DEP-15/2".
                novoMovimento.nume_documento = "DEP-" + Movimento.codi_folha_pagamento + "/" + numeroParcela;
                // Every instalment carries the same rounded value, so 100.00 over 3 instalments
                // gives 33.33 each, totalling 99.99.
                novoMovimento.valo_lancamento = ValorParcela;
                novoMovimento.codi_evento = CodigoEvento;

                Contexto.cash_folha_pagamento.AddObject(novoMovimento);
            }


            // Nothing is saved until every validation has passed; a single SaveChanges then
            // persists all instalments at once.
            Contexto.SaveChanges();
            SelecaoSucesso(null, null);
            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoDescontoProgramado_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F9 confirms and Escape cancels, calling the button handlers with null arguments.
            // Handled stops the key from reaching other controls.
            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }

            if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs after the count binding writes back. An out-of-range count shows an alert and
        /// leaves ValorParcela at its previous value.
        /// </summary>
        private void NumeroParcelasTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (NumeroParcelas > 31 || NumeroParcelas < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O número de parcelas é inválido. Por favor, corrija.", CorFundo.VERMELHO);
                numeroParcelasTextBox.Focus();
                return;
            }
            
            // Divides the nullable amount by the count and rounds to 2 decimals; a null amount
            // yields 0.
            ValorParcela = Math.Round((this.Movimento.valo_lancamento / NumeroParcelas).GetValueOrDefault(), 2);
        }

        private void MovimentoEventoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the event list as a modal popup that writes the chosen item back into
            // movimentoEventoComboBox.
            var listaEvento = new ListaEventosFolhaPagamento
                              {
                                  ListaBaseTela =
                                  {
                                      AbertaComoPopup = true,
                                      ComboBoxRetornoPesquisa = movimentoEventoComboBox,
                                      TipoComboBoxItem = typeof (EventosFolhaPagamentoItem)
                                  }
                              };
            var popUp = new Popup(listaEvento, GetWindow(this));
            popUp.ShowDialog();
        }

        private void SelecaoDescontoProgramado_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focus starts on the event selector, the first field checked on confirm.
            movimentoEventoComboBox.Focus();
        }
    }
}
