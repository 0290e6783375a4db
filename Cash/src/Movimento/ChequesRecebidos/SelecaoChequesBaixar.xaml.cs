/*
 * A WPF window that writes off a list of received cheques. The user can drop cheques from the
 * grid, then picks a write-off date, a destination account and history text. On confirm, each
 * cheque whose split adds up gets either a cash-daily entry or a current-account entry, depending
 * on the chosen account's flag. The cheque is then stamped with the date and account, the linked
 * client's credit is adjusted, and the changes are saved before the next cheque. The window then
 * raises SelecaoSucesso and closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.Movimento.CaixaDiario;
using Cash.Movimento.ContaCorrente;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ChequesRecebidos
{
    public partial class SelecaoChequesBaixar
    {
        /// <summary>
        /// Holds the cheques shown in the grid; being observable, removals in RemoverButton_OnClick
        /// show up in the grid at once.
        /// </summary>
        public ObservableCollection<cash_cheque_recebido> ChequesBaixar { get; set; } 
        /// <summary>
        /// One context for the window's lifetime; all lookups, new entries and SaveChanges calls in
        /// confirmarButton_OnClick go through it.
        /// </summary>
        public CashEntidades Contexto;
        public DateTime DataBaixa { get; set; }
        public Int16 CodigoContaDestino { get; set; }
        public Int16 CodigoHistoricoPadrao { get; set; }
        /// <summary>
        /// Counts the cheques actually saved in the last confirm, so skipped or unprocessed cheques
        /// are not included.
        /// </summary>
        public Int16 Contador { get; set; }

        public event EventHandler SelecaoSucesso;
        
        public SelecaoChequesBaixar(List<cash_cheque_recebido> chequesBaixar)
        {
            // The context is built before InitializeComponent and DataContext, so it exists before
            // any handler can run.
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            ChequesBaixar = new ObservableCollection<cash_cheque_recebido>(chequesBaixar);
            DataBaixa = DateTime.Today.Date;
            
            InitializeComponent();

            codigoContaDestinoComboBox.ItemsSource = new Titanium.Utilitarios.BancoCaixaItem().ListaItens;
            // Sets account code 1 as the default only when the account list is not empty; it is a
            // code value, not a combo index.
            if (codigoContaDestinoComboBox.Items.Count > 0)
                CodigoContaDestino = 1;

            // Set last, so the bindings read the already-initialised properties.
            DataContext = this;
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Rejects an unset (minimum) date and any date later than today.
            if (GerenciadorObjetos.EstaNullOuMinValue(DataBaixa) || DataBaixa > DateTime.Today)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", a data selecionada não é válida.", CorFundo.VERMELHO);
                dataBaixaTextBox.Focus();
                return;
            }
            if (codigoContaDestinoComboBox.SelectedIndex == -1)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", a conta selecionada não é válida.", CorFundo.VERMELHO);
                codigoContaDestinoComboBox.Focus();
                return;
            }

            Contador = 0;
            foreach (var cheque in ChequesBaixar)
            {
                // Cheques whose split does not add up are warned about and skipped, e.g. a cheque
                // of 100.00 with splits of 60.00 and 30.00 sums to 90.00 and is not written off.
                if (cheque.valo_cheque != cheque.cash_cheque_recebido_rateio.Sum(p => p.valo_rateio))
                {
                    MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", O Cheque nº " + cheque.nume_cheque + " de " + string.Format("{0:c2}", cheque.valo_cheque) + " Está com o Rateio INCORRETO e NÃO será baixado.", CorFundo.AMARELO);
                    continue;
                }
                var contaSelecionada = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == CodigoContaDestino);
                // Re-reads the cheque through Contexto so the updates below are made on an entity
                // this context tracks and saves.
                var chequeBase = Contexto.cash_cheque_recebido.First(p => p.codi_cheque == cheque.codi_cheque);
                // Accounts flagged for the daily cash book get a caixa diário entry; all others
                // get a conta corrente entry.
                if (contaSelecionada.stat_caixa_diario)
                {
                    var codigoBancoCaixaCaixaDiario = contaSelecionada.codi_banco_caixa;
                    var caixaDiario = GerenciadorCaixaDiario.GeraCaixaDiario(cheque, Contexto, DataBaixa, codigoBancoCaixaCaixaDiario,
                                                              "BAIXA CHEQUE REC.Nº " + cheque.nume_cheque + " " +
                                                              (cheque.geral_relacionamento == null ? "" : cheque.geral_relacionamento.nome_razao_social) + " " +
                                                              historicoTextBox.Text);
                    // A null entry stops the whole loop; cheques saved before it stay saved, and
                    // the success event and Close still run.
                    if (caixaDiario == null)
                        break;
                    chequeBase.cash_caixa_diario.Add(caixaDiario);
                }
                else
                {
                    var contaCorrente = GerenciadorContaCorrente.GeraContaCorrente(cheque, Contexto, DataBaixa, CodigoContaDestino,
                                                                  CodigoHistoricoPadrao, historicoTextBox.Text);
                    if (contaCorrente == null)
                        break;
                    chequeBase.cash_conta_corrente.Add(contaCorrente);
                }
                
                chequeBase.data_baixa = DataBaixa;
                chequeBase.codi_banco_caixa_baixa = contaSelecionada.codi_banco_caixa;

                #region Atualiza LIMITE de Crédito

                var clie = chequeBase.geral_relacionamento;

                // Only clients whose reduced code is above 10 are adjusted; a null code counts as
                // 0 and is skipped.
                if (clie != null && (clie.nume_codigo_reduzido ?? 0) > 10)
                {
                    clie.limi_usado = clie.limi_usado - cheque.valo_cheque;
                    // Example: total 1000, used 400, cheque 150 gives used 250 and available 750.
                    clie.limi_disponivel = clie.limi_total_cliente - clie.limi_usado;
                }
                #endregion

                // Saving inside the loop commits each cheque on its own, so a later failure does
                // not undo earlier ones.
                Contexto.SaveChanges();
                Contador++;
            }

            SelecaoSucesso(null, null);
            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoChequesBaixar_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+H and Ctrl+X both remove the selection, but only while the remove button is
            // visible; the key is consumed either way.
            if (e.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);
                e.Handled = true;
            }
            if (e.Key == Key.X && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);
                e.Handled = true;
            }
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

        private void RemoverButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (chequesBaixarDataGrid.SelectedItems == null)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", nenhum cheque foi selecionado.", CorFundo.VERMELHO);
                return;
            }
            // Keeps the list from being emptied by refusing removal when a single cheque remains.
            if (chequesBaixarDataGrid.Items.Count == 1)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", existe apenas um item na lista. Não é possível excluí-lo.", CorFundo.VERMELHO);
                return;
            }
            // The selection is copied with ToList because removing from the bound collection
            // changes SelectedItems during the loop.
            foreach (var item in chequesBaixarDataGrid.SelectedItems.Cast<cash_cheque_recebido>().ToList())
            {
                // Matches by codi_cheque rather than by reference to find the item in the
                // collection.
                ChequesBaixar.Remove(ChequesBaixar.First(p => p.codi_cheque == item.codi_cheque));
            }
            MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Cheques removidos com sucesso.", CorFundo.VERDE);
            confirmarButton.Focus();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            codigoContaDestinoComboBox.Focus();
        }
    }
}
