/*
 * Lets the user build the set of payments that settle one payable account, reverse saved payments
 * and record new ones. Each payment type has its own side effect in GravaPagamento: "C" adds a
 * current-account entry, "D" adds a daily-cash movement split across the account's apportionments,
 * and "H" issues an own cheque. Any type can also post a debit to the supplier account. After each
 * save or removal, AtualizaValorContaPagar recomputes the account's amounts and status, then the
 * shared Contexto is saved. Pagamentos mirrors the panel and drives the on-screen totals, while
 * ContaPagar.cash_conta_pagar_pagamento holds what gets persisted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Movimento.CaixaDiario;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Key = System.Windows.Input.Key;

namespace Cash.Movimento.ContasPagar
{
    public partial class SelecaoPagamento : Window
    {
        /// <summary>
        /// These are payments taken off the list in this window. Each deletion processes only the
        /// payment being deleted.
        /// </summary>
        public ObservableCollection<cash_conta_pagar_pagamento> PagamentosARemover;
        /// <summary>
        /// Static, so every instance shares it and it can be read from outside while the window is
        /// open; the constructor overwrites it, and the surcharge dialog's success handler in
        /// confirmarButton_Click can replace it.
        /// </summary>
        public static cash_conta_pagar ContaPagar;
        /// <summary>
        /// Set to true in the constructor and back to false by the Closed handler, so it reports
        /// whether a payment window is currently open.
        /// </summary>
        public static bool EstaPagando;
        /// <summary>
        /// Context supplied by the caller and shared with the account's entities. SaveChanges is
        /// called on it after each saved or removed payment, so anything else tracked in it is
        /// persisted at the same moment.
        /// </summary>
        public CashEntidades Contexto;

        /// <summary>
        /// Payments currently listed in the panel, saved or not. On-screen totals are summed from
        /// here rather than from the account, so an unsaved new line already counts as paid.
        /// </summary>
        public ObservableCollection<cash_conta_pagar_pagamento> Pagamentos { get; set; }

        /// <summary>
        /// Set in each construction from the company parameter; true only when the parameter reads
        /// "S".
        /// </summary>
        public static bool UsaContaCliente;

        /// <summary>
        /// Takes the owning window, the account to pay and the context its entities belong to. It
        /// sets the shared static state, copies existing payments into Pagamentos and fills the
        /// labels; the item controls are built later in the Loaded handler.
        /// </summary>
        public SelecaoPagamento(Window owner, cash_conta_pagar contaPagar, CashEntidades contexto)
        {
            Owner = owner;
            Contexto = contexto;
            EstaPagando = true;

            // Clears the open flag however the window closes: confirm, cancel, Escape or the
            // simulated Escape in novoPagamentoButton_Click.
            Closed += (c, e) => EstaPagando = false;

            ContaPagar = contaPagar;

            Pagamentos = new ObservableCollection<cash_conta_pagar_pagamento>();
            PagamentosARemover = new ObservableCollection<cash_conta_pagar_pagamento>();

            // The labels and buttons used below exist only after this call.
            InitializeComponent();

            UsaContaCliente = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CONTA_CORRENTE_DE_CLIENTE_FORNECEDOR_SN) == "S";

            // Existing payments are copied so the first totals include them; their item controls
            // are created in SelecaoPagamento_OnLoaded.
            if (ContaPagar.cash_conta_pagar_pagamento.Count > 0)
            {
                foreach (cash_conta_pagar_pagamento contaPaga in ContaPagar.cash_conta_pagar_pagamento)
                    Pagamentos.Add(contaPaga);
            }

            labelTitulo.Content = "Composição do Pagamento da Conta nº " + contaPagar.codi_conta_pagar.ToString();

            // Here the open label shows valo_liquido minus the sum of the loaded payments, e.g.
            // net 1000 with payments 300 and 200 shows 500.
            AtualizaTotais();

            // A settled account takes no new payment, so the add button is hidden;
            // Window_PreviewKeyDown checks this visibility before honouring Insert.
            if (ContaPagar.situ_conta.Equals("LIQUIDADA"))
                novoPagamentoButton.Visibility = Visibility.Collapsed;

            valorLiquidoLabel.Content = string.Format("{0:c}", contaPagar.valo_liquido);
            // Replaces the settled value that AtualizaTotais just wrote with the stored
            // valo_liquidado, until the next AtualizaTotais call.
            valorLiquidadoLabel.Content = string.Format("{0:c}", contaPagar.valo_liquidado);

            KeyDown += (sender, args) =>
                {
                    if (args.Key == Key.Insert)
                    {
                        // Marked handled so the key is not processed further up the tree.
                        args.Handled = true;
                        novoPagamentoButton_Click(sender, args);
                    }
                };
        }

        /// <summary>
        /// Builds one SelecaoPagamentoItem for each existing payment, flagged as saved (true) and
        /// numbered by its position. With no payments, it opens a blank new payment line at once.
        /// </summary>
        private void SelecaoPagamento_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ContaPagar.cash_conta_pagar_pagamento.Count > 0)
            {
                foreach (cash_conta_pagar_pagamento contaPaga in ContaPagar.cash_conta_pagar_pagamento)
                {
                    // IndexOf on a fresh list gives the zero-based position, e.g. the third
                    // payment gets 2.
                    var itemPagamento = new SelecaoPagamentoItem(contaPaga, true, ContaPagar.cash_conta_pagar_pagamento.ToList().IndexOf(contaPaga));
                    lancamentosPanel.Children.Add(itemPagamento);

                    // ExcluirItem and GravarItem do not use the sender; they find their target by
                    // the highlighted item in the panel.
                    itemPagamento.excluirButton.Click += (c, q) => { ExcluirItem(); };

                    itemPagamento.gravarButton.Click += (c, r) => { GravarItem(); };

                    // Totals are recomputed whenever focus leaves an item, so edits to its value
                    // show up in the labels.
                    itemPagamento.LostFocus += (c, s) => { AtualizaTotais(); };
                }

                AtualizaTotais();
            }
            else
                novoPagamentoButton_Click(null, null);
        }

        /// <summary>
        /// Dims the window while another window, such as a message box or the surcharge dialog, is
        /// active; Window_Activated restores it.
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            Opacity = 0.7;

            OpacityMask = Brushes.Black;
        }

        /// <summary>
        /// Shortcut keys: Escape cancels, F8 saves the highlighted item, F9 confirms, Delete
        /// removes the highlighted saved item and Insert adds a line only while the add button is
        /// visible. Because this is the tunnelling event and it sets Handled, these keys never
        /// reach the focused text box.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;

                cancelarButton_OnClick(null, null);
            }
            else if (e.Key == Key.F8)
            {
                e.Handled = true;

                GravarItem();
            }
            else if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
            else if (e.Key == Key.Delete)
            {
                e.Handled = true;
                ExcluirItem();
            }
            else if (e.Key == Key.Insert && novoPagamentoButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                novoPagamentoButton_Click(null, null);
            }
        }

        /// <summary>
        /// Removes the highlighted saved payment. It asks for confirmation, reverses the payment's
        /// side effects, detaches it from the account, recalculates the account and saves the
        /// context. If a reversal throws, it shows the error and returns before the account is
        /// changed or saved.
        /// </summary>
        private void ExcluirItem()
        {
            SelecaoPagamentoItem itemPagamento = null;
            foreach (SelecaoPagamentoItem child in lancamentosPanel.Children)
            {
                // The highlight is compared by reference to the shared Brushes.GreenYellow
                // instance. A visible delete button marks a saved item, and GravarItem shows it
                // after a successful save. When several items match, the last one in the panel
                // wins.
                if (child.Background == Brushes.GreenYellow && child.excluirButton.Visibility == Visibility.Visible)
                {
                    itemPagamento = child;
                }
            }

            // With no matching item nothing is removed, but the add button's visibility is still
            // refreshed at the end.
            if (itemPagamento != null)
            {
                if (!MensagemAlerta.ConfirmaExclusao("o pagamento selecionado "))
                    return;

                // Removed from the on-screen list first, so the AtualizaTotais call inside the try
                // already leaves out its value.
                Pagamentos.Remove(itemPagamento.Pagamento);

                // Recorded in the public PagamentosARemover list; this method only ever appends to
                // it.
                PagamentosARemover.Add(itemPagamento.Pagamento);

                var removidos = new List<cash_conta_pagar_pagamento> { itemPagamento.Pagamento };

                try
                {
                    // Only the item being deleted is processed, so payments removed earlier in
                    // this window are not reversed again.
                    foreach (cash_conta_pagar_pagamento pagamento in removidos.Where(p => p.tipo_pagamento == "C"))
                        if (pagamento.cash_conta_corrente.Any())
                            Movimento.ContaCorrente.GerenciadorContaCorrente.GeraEstorno(pagamento.cash_conta_corrente.First());

                    // Cash payments are reversed through GerenciadorCaixaDiario using the shared
                    // context, for the first linked daily-cash entry only.
                    if (removidos.Any(p => p.tipo_pagamento == "D"))
                    {
                        foreach (cash_conta_pagar_pagamento pagamento in removidos.Where(p => p.tipo_pagamento == "D"))
                            if (pagamento.cash_caixa_diario.Any())
                                GerenciadorCaixaDiario.GeraEstorno(Contexto, pagamento.cash_caixa_diario.First());
                    }

                    // Cheque payments are not deleted; their own cheque is only flagged as
                    // cancelled.
                    foreach (cash_conta_pagar_pagamento pagamento in removidos.Where(p => p.tipo_pagamento == "H" && p.cash_cheque_proprio != null))
                        pagamento.cash_cheque_proprio.stat_cancelado = true;

                    // Supplier-account entries are reversed by adding a copy with movement "C" and
                    // origin "E" that points back to the original entry.
                    if (removidos.Any(p => p.cash_conta_cliente.Any()))
                    {
                        foreach (cash_conta_pagar_pagamento pagamento in removidos.Where(p => p.cash_conta_cliente.Any()))
                        {
                            cash_conta_cliente clienteOriginal = pagamento.cash_conta_cliente.FirstOrDefault();

                            // The description is a fixed prefix plus the original entry's number
                            // and description, cut to 150 characters, the same limit
                            // GravaPagamento uses.
                            string descMovimento =
                                "ESTORNO DE REDUÇÃO/BAIXA DE CRÉDITO LANÇTO. No." + clienteOriginal.codi_conta_cliente.ToString() +
                                " " + clienteOriginal.desc_movimento;

                            if (descMovimento.Length > 150)
                                descMovimento = descMovimento.Substring(0, 150);

                            // The copy's links to the cash entry, the current account and the
                            // payment are set to 0 below, so the reversal is not tied to the
                            // payment being removed.
                            cash_conta_cliente clone = GerenciadorObjetos.ClonarEntidade(Contexto, clienteOriginal, false);

                            clone.codi_caixa_diario = 0;
                            clone.codi_conta_corrente = 0;
                            clone.codi_conta_pagar_pagamento = 0;
                            clone.tipo_movimento = "C";
                            clone.tipo_origem_movimento = "E";
                            clone.tipo_destino_movimento = clienteOriginal.tipo_destino_movimento;
                            clone.codi_banco_caixa_destino = clienteOriginal.codi_banco_caixa_destino;
                            // The reversal is dated today, not on the date of the original
                            // movement.
                            clone.data_movimento = DateTime.Today;
                            clone.desc_movimento = descMovimento;
                            clone.codi_conta_estornado = clienteOriginal.codi_conta_cliente;

                            // Only added to the context; the SaveChanges at the end of this method
                            // persists it.
                            Contexto.cash_conta_cliente.AddObject(clone);
                        }
                    }

                    AtualizaTotais();

                    // The panel item is dropped only after every reversal step has succeeded.
                    lancamentosPanel.Children.Remove(itemPagamento);
                }
                catch (Exception ex)
                {
                    // Returning here skips detaching the payment and saving, so none of the
                    // pending reversals are written by this method.
                    ExcecaoValrazo.mostrarMensagem("Não foi possível estornar o PAGAMENTO.", null, ex, false);

                    return;
                }

                // Detaching the payment makes AtualizaValorContaPagar leave it out. For example,
                // with payments 300 and 200 on a 500 account, removing the 200 gives
                // valo_liquidado 300, valo_aberto 200 and status PAGTO.PARCIAL.
                ContaPagar.cash_conta_pagar_pagamento.Remove(itemPagamento.Pagamento);

                AtualizaValorContaPagar();

                // One call persists the reversals, the cancelled cheque, the copied entries and
                // the recalculated account together.
                Contexto.SaveChanges();
            }

            // The add button shows again whenever the listed payments no longer cover the net
            // value.
            novoPagamentoButton.Visibility =
                Pagamentos.Sum(p => p.valo_pagamento) < ContaPagar.valo_liquido ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Saves the highlighted unsaved item, recognised by its visible save button. If the listed
        /// payments already reach the net value, it runs the whole confirmation instead. On success
        /// it swaps the save button for the delete button, which is how ExcluirItem later
        /// recognises the item as saved.
        /// </summary>
        private void GravarItem()
        {
            foreach (SelecaoPagamentoItem child in lancamentosPanel.Children)
            {
                if (child.Background == Brushes.GreenYellow && child.gravarButton.Visibility == Visibility.Visible)
                {
                    // The new line's value is already in Pagamentos, so a line that completes the
                    // account lands here. For example, net 500 with one 500 line goes to
                    // confirmarButton_Click, which saves it and closes the window.
                    if (Pagamentos.Sum(p => p.valo_pagamento) >= ContaPagar.valo_liquido)
                    {
                        confirmarButton_Click(null, null);
                        break;
                    }

                    // A failed validation returns early and leaves focus on the field
                    // VerificaValidade selected.
                    if (!VerificaValidade(child))
                        return;

                    if (GravaPagamento(child))
                    {
                        child.gravarButton.Visibility = Visibility.Collapsed;
                        child.excluirButton.Visibility = Visibility.Visible;
                    }

                    break;
                }
            }
            // Same visibility rule as in ExcluirItem. Focus then moves to adding another payment
            // or, when the account is covered, to confirming.
            novoPagamentoButton.Visibility =
                Pagamentos.Sum(p => p.valo_pagamento) < ContaPagar.valo_liquido ? Visibility.Visible : Visibility.Collapsed;

            if (novoPagamentoButton.Visibility == Visibility.Visible)
                novoPagamentoButton.Focus();
            else
                confirmarButton.Focus();
        }

        /// <summary>
        /// Validates every item, handles overpayment by offering a surcharge, saves the items not
        /// yet saved and closes. An invalid item, an overpayment, a failed save or an exception
        /// each keep the window open.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (SelecaoPagamentoItem itemPagamento in lancamentosPanel.Children)
                {
                    // One invalid item stops the whole confirmation before anything is saved here.
                    if (!VerificaValidade(itemPagamento))
                        return;
                }

                // With no listed payments, the else branch only clears the account's payment
                // collection in memory and the window closes without calling SaveChanges.
                if (Pagamentos.Any())
                {
                    // An overpayment is detected here. For example, net 500 with payments
                    // totalling 550 offers a surcharge of 50 so the net value can rise to match.
                    if (Pagamentos.Sum(p => p.valo_pagamento) > ContaPagar.valo_liquido)
                    {
                        MessageBoxResult result = MessageBox.Show(
                            "O total de pagamentos efetuados é maior que o valor líquido da conta. Pressione \"OK\" para efetuar um lançamento de acréscimo ou \"Cancelar\" para modificar os pagamentos.",
                            null,
                            MessageBoxButton.OKCancel);

                        if (result == MessageBoxResult.OK)
                        {
                            // Opens the surcharge/discount dialog in mode 'A' for the same
                            // account, owned by the window that hosts this one.
                            var acrescimo = new SelecaoAcrescimoDesconto(
                                Window.GetWindow(this),
                                ContaPagar, 'A');

                            // On success the dialog's account replaces the static ContaPagar, so
                            // later totals use its new net value.
                            acrescimo.SelecaoSucesso +=
                                (c, q) => { ContaPagar = acrescimo.ContaPagar; };

                            acrescimo.Loaded += (c, r) =>
                            {
                                // Once the dialog loads, it is prefilled with a surcharge of type
                                // "A" dated today for the excess, e.g. 550 - 500 = 50. Focus then
                                // moves to the description of the first item in the dialog.
                                var desconto =
                                    new cash_conta_pagar_dedu_acres
                                    {
                                        tipo_dedu_acres = "A",
                                        valo_dedu_acres = Pagamentos.Sum(p => p.valo_pagamento) - ContaPagar.valo_liquido,
                                        data_dedu_acres = DateTime.Today.Date,
                                        desc_dedu_acres = "PAGAMENTO EFETUADO A MAIOR NA LIQUIDAÇÃO DA CONTA."
                                    };

                                acrescimo.AcrescimoDescontos.Add(desconto);

                                (acrescimo.painelGeral.Children[0] as SelecaoAcrescimoDescontoItem)
                                    .desc_dedu_acresTextBox.Focus();
                            };

                            acrescimo.ShowDialog();
                        }

                        // Whether or not the surcharge was entered, the window stays open so the
                        // payments can be confirmed again against the new net value.
                        return;
                    }
                    foreach (SelecaoPagamentoItem itemPagamento in lancamentosPanel.Children)
                    {
                        // Items with a positive key are already saved and are skipped, so only new
                        // lines go through GravaPagamento.
                        if (itemPagamento.Pagamento.codi_conta_pagar_pagamento > 0)
                            continue;

                        // The first failed save stops the loop and keeps the window open; lines
                        // saved before it stay saved.
                        if (!GravaPagamento(itemPagamento))
                            return;
                    }
                }
                else
                    ContaPagar.cash_conta_pagar_pagamento.Clear();
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Falha ao PROSSEGUIR PAGAMENTO.", null, ex, false);

                return;
            }

            // After an exception in the try block the error message is shown and the window stays
            // open.
            Close();
        }

        /// <summary>
        /// Applies one payment's side effects according to its type, attaches the payment to the
        /// account, recalculates the account and saves the context. It returns false without saving
        /// when no daily cash is available or the cheque number is already used. Parse failures
        /// throw to the caller.
        /// </summary>
        private bool GravaPagamento(SelecaoPagamentoItem itemPagamento)
        {
            bool ret;

            // For cash and current-account payments, the account chosen in the combo box becomes
            // codi_banco_caixa.
            if ("DC".Contains(itemPagamento.Pagamento.tipo_pagamento))
                itemPagamento.Pagamento.codi_banco_caixa =
                    short.Parse(itemPagamento.contaCaixaBancoComboBox.SelectedValue.ToString());

            // This payment's amount feeds the history text, the cash movement, the apportionment
            // shares and the supplier debit.
            decimal? valo_resto = itemPagamento.Pagamento.valo_pagamento;

            // The history starts with PAGTO.TOTAL when this one payment equals the net value,
            // otherwise PAGTO.PARCIAL, then the instalment, e.g. "PAGTO.PARCIAL PARC.2/5 ".
            var histPagamento =
                (valo_resto == ContaPagar.valo_liquido ? "PAGTO.TOTAL" : "PAGTO.PARCIAL") +
                " PARC." + ContaPagar.nume_parcela_atual.ToString() + "/" + ContaPagar.nume_parcela_total.ToString() +
                " ";

            if (itemPagamento.Pagamento.tipo_pagamento == "C")
            {
                // The payment is linked to the account before the current-account entry is
                // generated from it.
                itemPagamento.Pagamento.cash_conta_pagar = ContaPagar;
                itemPagamento.Pagamento.cash_conta_corrente.Add(
                    Movimento.ContaCorrente.GerenciadorContaCorrente.GeraContaCorrente(
                        itemPagamento.Pagamento, Contexto));
            }
            else if (itemPagamento.Pagamento.tipo_pagamento == "D")
            {
                // Looks up or opens the daily cash for the chosen account on the payment date; a
                // result below 1 means no cash can take the movement.
                int codi_caixa_diario =
                    CaixaDiario.GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(
                        Contexto, itemPagamento.Pagamento.codi_banco_caixa.GetValueOrDefault(), itemPagamento.Pagamento.data_pagamento.Value);

                if (codi_caixa_diario < 1)
                {
                    // Only code -3 shows a message; any other result below 1 returns false
                    // silently.
                    if (codi_caixa_diario == -3)
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não há Movimento de Caixa ABERTO para vincular o Pagamento.", CorFundo.VERMELHO);
                    return false;
                }


                // For cash movements only, the history gets the partner's name, the employee's
                // name and the document note appended.
                if (ContaPagar.geral_relacionamento != null)
                    histPagamento += ContaPagar.geral_relacionamento.nome_razao_social + " ";

                if (ContaPagar.geral_funcionario != null)
                    histPagamento += ContaPagar.geral_funcionario.nome_funcionario + " ";

                histPagamento += ContaPagar.obse_documento;

                // An outgoing movement ("S") with origin 12 when the payment equals the net value
                // and 11 otherwise. The document number is "CP-" plus the account code, and the
                // history is truncated to 150 characters.
                var caixa =
                    new cash_caixa_diario
                    {
                        codi_caixa_diario_controle = codi_caixa_diario,
                        codi_conta_pagar_pagamento = itemPagamento.Pagamento.codi_conta_pagar_pagamento,
                        data_movimento = itemPagamento.Pagamento.data_pagamento,
                        tipo_movimento = "S",
                        tipo_origem_movimento = (short)(valo_resto == ContaPagar.valo_liquido ? 12 : 11),
                        valo_movimento = valo_resto,
                        nume_documento = "CP-" + ContaPagar.codi_conta_pagar.ToString(),
                        hist_movimento =
                            histPagamento.Trunca(150)
                    };

                // A missing or zero net value builds no apportionment, so no division happens in
                // that case.
                decimal valo_liquido = ContaPagar.valo_liquido.GetValueOrDefault();
                decimal? valo_percentual = null;
                if (valo_liquido > 0)
                {
                    // This is the share of the net value the payment covers, e.g. 250 of 1000
                    // gives 0.25.
                    valo_percentual = valo_resto / valo_liquido;

                    foreach (cash_conta_pagar_rateio rateio in ContaPagar.cash_conta_pagar_rateio)
                    {
                        // The link to the movement is also made by the Add to
                        // caixa.cash_caixa_diario_rateio below.
                        var cashCaixaDiarioRateio = new cash_caixa_diario_rateio
                            {
                                codi_caixa_diario = caixa.codi_caixa_diario
                            };

                        // Each account apportionment is scaled by the share, e.g. 600 and 400 at
                        // 0.25 give 150 and 100. Missing nullable codes become their default
                        // values.
                        cashCaixaDiarioRateio.valo_rateio = rateio.valo_rateio * valo_percentual;
                        cashCaixaDiarioRateio.codi_centro_custo = rateio.codi_centro_custo.GetValueOrDefault();
                        cashCaixaDiarioRateio.codi_conta_radar = rateio.codi_conta_radar;
                        cashCaixaDiarioRateio.codi_conta_contabil_credito = rateio.codi_conta_contabil_credito.GetValueOrDefault();
                        cashCaixaDiarioRateio.codi_conta_contabil_debito = rateio.codi_conta_contabil_debito.GetValueOrDefault();
                        cashCaixaDiarioRateio.codi_conta_operacional = rateio.codi_conta_operacional.GetValueOrDefault();
                        cashCaixaDiarioRateio.codi_veiculo_maquina = rateio.codi_veiculo_maquina.GetValueOrDefault();
                        cashCaixaDiarioRateio.codi_safra = rateio.codi_safra.GetValueOrDefault();

                        caixa.cash_caixa_diario_rateio.Add(cashCaixaDiarioRateio);
                    }
                }

                // Makes the parts add up exactly to the payment by taking the difference off the
                // first part. For example, three parts of 33.3333 for 100 sum to 99.9999, the
                // difference is -0.0001, and the first part becomes 33.3334.
                if (caixa.cash_caixa_diario_rateio.Any())
                {
                    decimal? valor_diferenca =
                        caixa.cash_caixa_diario_rateio.Sum(p => p.valo_rateio) - valo_resto;

                    decimal? saldo = caixa.cash_caixa_diario_rateio.First().valo_rateio;

                    caixa.cash_caixa_diario_rateio.First().valo_rateio =
                        saldo - valor_diferenca;
                }

                itemPagamento.Pagamento.cash_caixa_diario.Add(caixa);
            }
            else if (itemPagamento.Pagamento.tipo_pagamento == "H")
            {
                // Cheque account, number, due date and issuer are parsed from the item; Parse
                // throws on malformed text.
                short contaCheque = short.Parse(itemPagamento.contaCaixaBancoComboBox.SelectedValue.ToString());
                int numeroCheque = int.Parse(itemPagamento.numeroChequeTextBox.Text);
                DateTime vencimentoCheque = DateTime.Parse(itemPagamento.vencimentoChequeTextBox.Text);
                short codigoEmitente = short.Parse(itemPagamento.emitenteComboBox.SelectedValue.ToString());

                // Rejects a number already used for the same bank account by loading all own
                // cheques and searching them in memory.
                if (
                    Contexto.cash_cheque_proprio.ToList().Exists(
                        p =>
                        p.nume_cheque_proprio == numeroCheque &&
                        p.codi_banco_caixa == contaCheque))
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", Já existe um cheque de número " + numeroCheque.ToString() +
                        " para a conta bancária selecionada. É necessário selecionar outro número de cheque.",
                        CorFundo.VERMELHO);
                    itemPagamento.contaCaixaBancoComboBox.Focus();

                    return false;
                }

                var chequeProp = new cash_cheque_proprio();

                chequeProp.nume_cheque_proprio = numeroCheque;
                chequeProp.codi_banco_caixa = contaCheque;

                // A nominal cheque takes the account's payee; otherwise the payee type is "N" and
                // the name is empty.
                if (itemPagamento.nominalChequeCheckBox.IsChecked == true)
                {
                    chequeProp.tipo_favorecido = ContaPagar.tipo_favorecido;
                    chequeProp.nome_favorecido = ContaPagar.nome_favorecido;
                }
                else
                {
                    chequeProp.tipo_favorecido = "N";
                    chequeProp.nome_favorecido = "";
                }

                chequeProp.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
                chequeProp.stat_impresso = false;
                chequeProp.valo_cheque_proprio = itemPagamento.Pagamento.valo_pagamento;
                chequeProp.data_emissao = itemPagamento.Pagamento.data_pagamento.Value;
                chequeProp.data_vencimento = vencimentoCheque;
                chequeProp.codi_funcionario = ContaPagar.codi_funcionario;
                chequeProp.codi_relacionamento = ContaPagar.codi_relacionamento;
                chequeProp.codi_cheque_proprio_emitente = codigoEmitente;

                // The description says INTEGRAL when the cheque equals the net value and PARCIAL
                // otherwise.
                string parcela = chequeProp.valo_cheque_proprio == ContaPagar.valo_liquido ? "INTEGRAL" : "PARCIAL";

                chequeProp.desc_cheque_proprio = "PAGAMENTO " + parcela + " DE CONTA - " + ContaPagar.obse_documento;
                // A null net value makes the share null, and with it every apportioned value
                // below.
                decimal? valo_percentual = chequeProp.valo_cheque_proprio / ContaPagar.valo_liquido;
                chequeProp.cash_cheque_proprio_rateio = new EntityCollection<cash_cheque_proprio_rateio>();
                foreach (cash_conta_pagar_rateio rateio in ContaPagar.cash_conta_pagar_rateio)
                {
                    var rateioCheque = new cash_cheque_proprio_rateio();

                    // Cheque apportionments are scaled by the same share as in the cash branch,
                    // copying the nullable codes as they are.
                    rateioCheque.valo_rateio = rateio.valo_rateio * valo_percentual;
                    rateioCheque.codi_centro_custo = rateio.codi_centro_custo;
                    rateioCheque.codi_conta_radar = rateio.codi_conta_radar;
                    rateioCheque.codi_conta_contabil_credito = rateio.codi_conta_contabil_credito;
                    rateioCheque.codi_conta_contabil_debito = rateio.codi_conta_contabil_debito;
                    rateioCheque.codi_conta_operacional = rateio.codi_conta_operacional;
                    rateioCheque.codi_veiculo_maquina = rateio.codi_veiculo_maquina;

                    chequeProp.cash_cheque_proprio_rateio.Add(rateioCheque);
                }

                itemPagamento.Pagamento.cash_cheque_proprio = chequeProp;
            }

            // The optional supplier-account debit is posted for any payment type: a "D" movement
            // with origin "P" whose destination is "C" for current-account and cheque payments and
            // "D" for cash.
            if (itemPagamento.debitaContaFornecedorCheckBox.IsChecked.EhVerdadeiro())
            {
                decimal? valor = valo_resto;
                // The document note is appended to the history built so far, then the text is cut
                // to 150 characters.
                histPagamento += ContaPagar.obse_documento;

                if (histPagamento.Length > 150)
                    histPagamento = histPagamento.Substring(0, 150);

                var clienteFornecedor =
                    new cash_conta_cliente
                    {
                        codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                        codi_relacionamento = ContaPagar.codi_relacionamento,
                        data_movimento = itemPagamento.Pagamento.data_pagamento,
                        desc_movimento = histPagamento,
                        nume_documento = "CP-" + ContaPagar.codi_conta_pagar.ToString(),
                        tipo_movimento = "D",
                        tipo_origem_movimento = "P",
                        tipo_destino_movimento = "CH".Contains(itemPagamento.Pagamento.tipo_pagamento) ? "C" : "D",
                        codi_banco_caixa_destino = itemPagamento.Pagamento.codi_banco_caixa.Value,
                        valo_movimento = valor.Value,
                        codi_conta_pagar_pagamento = itemPagamento.Pagamento.codi_conta_pagar_pagamento
                    };

                itemPagamento.Pagamento.cash_conta_cliente.Add(
                    clienteFornecedor);
            }
            // Stamps the responsible user: code padded to three digits, a dash, the name cut to 15
            // characters and the current date-time; user code 7 gives the prefix "007-".
            itemPagamento.Pagamento.usua_responsavel = Login.UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0') + "-" + Login.UsuarioRegistrado.nome_usuario.Trunca(15) + " " + DateTime.Now.ToString();
            // Added to the account only after its side effects are attached, so the recalculation
            // counts it.
            ContaPagar.cash_conta_pagar_pagamento.Add(itemPagamento.Pagamento);

            AtualizaValorContaPagar();

            // Saves everything the context tracks, including the payment and every entry linked
            // above.
            Contexto.SaveChanges();

            ret = true;

            return ret;
        }

        /// <summary>
        /// Closes without saving anything further; payments saved with F8 or the item buttons, and
        /// removals, are already persisted.
        /// </summary>
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Undoes the dimming applied in Window_Deactivated.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            OpacityMask = null;
            Opacity = 1;
        }

        /// <summary>
        /// Checks one item's fields in a fixed order and stops at the first problem, focusing the
        /// offending field. Some checks ask for confirmation instead of rejecting outright. It
        /// writes to the payment only when the amount is zero or negative.
        /// </summary>
        private bool VerificaValidade(SelecaoPagamentoItem itemPagamento)
        {
            DateTime dataPagamento;
            if (!DateTime.TryParse(itemPagamento.data_pagamentoTextBox.Text, out dataPagamento))
            {
                itemPagamento.data_pagamentoTextBox.Focus();

                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", a data do pagamento não é válida.",
                    CorFundo.VERMELHO);

                return false;
            }

            // A payment dated before the issue date is allowed only after the user answers yes.
            if (dataPagamento.Date < ContaPagar.data_emissao.Value.Date)
            {
                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", você está efetuando um pagamento com data ANTERIOR à data da emissão ("
                    + ContaPagar.data_emissao.Value.ToString("dd/MM/yyyy") + ").\nPosso mesmo gravar o pagamento em "
                    + dataPagamento.ToShortDateString() + " ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO, 0) == BotaoSelecao.NAO)
                {
                    itemPagamento.data_pagamentoTextBox.Focus();
                    return false;
                }
            }

            // Text that does not parse leaves the value at 0, which the next check rejects.
            decimal valor = new decimal();
            decimal.TryParse(itemPagamento.valorTextBox.Text, out valor);

            if (valor <= 0)
            {
                // Resets the bound amount to 0 before warning; the message quotes the payment date
                // text.
                itemPagamento.Pagamento.valo_pagamento = new decimal();

                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", O valor do pagamento de " +
                    itemPagamento.data_pagamentoTextBox.Text +
                    " não pode ser menor ou igual a R$ 0,00.",
                    CorFundo.VERMELHO);
                itemPagamento.valorTextBox.Focus();

                return false;
            }

            // Among the non-cheque types, only the current-account type is required here to have
            // an account selected.
            if (itemPagamento.Pagamento.tipo_pagamento == "C" &&
                itemPagamento.contaCaixaBancoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar uma conta.",
                    CorFundo.VERMELHO);
                itemPagamento.contaCaixaBancoComboBox.Focus();

                return false;
            }

            if (itemPagamento.Pagamento.tipo_pagamento == "H")
            {
                DateTime dataVencimentoCheque;
                // A due date that does not parse stays at DateTime.MinValue, which then fails the
                // check against the payment date below.
                DateTime.TryParse(itemPagamento.vencimentoChequeTextBox.Text, out dataVencimentoCheque);

                if (itemPagamento.contaCaixaBancoComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar uma conta para emissão do cheque.",
                        CorFundo.VERMELHO);
                    itemPagamento.contaCaixaBancoComboBox.Focus();

                    return false;
                }

                if (string.IsNullOrWhiteSpace(itemPagamento.numeroChequeTextBox.Text))
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", é necessário indicar o número do cheque.",
                        CorFundo.VERMELHO);
                    itemPagamento.numeroChequeTextBox.Focus();
                    return false;
                }

                // A future due date needs confirmation only for a new payment, whose key is still
                // 0.
                if (itemPagamento.Pagamento.codi_conta_pagar_pagamento == 0 && dataVencimentoCheque.Date > DateTime.Today.Date)
                    if (MessageBox.Show("Confirma a Data de Vencimento do Cheque ?", "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        itemPagamento.vencimentoChequeTextBox.Focus();
                        return false;
                    }

                if (dataVencimentoCheque < dataPagamento)
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", a data do vencimento não pode ser anterior à data de Emissão.",
                        CorFundo.VERMELHO);
                    itemPagamento.vencimentoChequeTextBox.Focus();
                    return false;
                }

                if (string.IsNullOrWhiteSpace(itemPagamento.numeroChequeTextBox.Text))
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", é necessário indicar o número do cheque.",
                        CorFundo.VERMELHO);
                    itemPagamento.numeroChequeTextBox.Focus();
                    return false;
                }

                var numeroCheque = 0;
                // The number must parse as an int, since GravaPagamento reads it with int.Parse.
                if (!int.TryParse(itemPagamento.numeroChequeTextBox.Text, out numeroCheque))
                {
                    itemPagamento.numeroChequeTextBox.Focus();
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", O número do cheque indicado não é válido.",
                        CorFundo.VERMELHO);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Recomputes net as document value plus surcharges minus deductions, settled as the sum of
        /// the account's payments, and open as net minus settled, then sets the status. For
        /// example, document 1000, surcharge 50, deduction 30 and payments of 500 give net 1020,
        /// open 520 and PAGTO.PARCIAL.
        /// </summary>
        private void AtualizaValorContaPagar()
        {
            decimal? valo_acrescimo =
                   ContaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "A").
                       Sum(p => p.valo_dedu_acres);
            decimal? valo_deducao =
                ContaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "D").
                    Sum(p => p.valo_dedu_acres);

            ContaPagar.valo_liquido =
                ContaPagar.valo_documento + valo_acrescimo - valo_deducao;

            ContaPagar.valo_liquidado = ContaPagar.cash_conta_pagar_pagamento.Sum(p => p.valo_pagamento);

            ContaPagar.valo_aberto = ContaPagar.valo_liquido - ContaPagar.valo_liquidado;

            // When settled is above 0 and open is negative, or when both are 0, no branch matches
            // and the status and payment date keep their previous values.
            if (ContaPagar.valo_liquidado > 0 && ContaPagar.valo_aberto > 0)
            {
                ContaPagar.situ_conta = "PAGTO.PARCIAL";
                ContaPagar.data_pagamento = null;
            }
            else if (ContaPagar.valo_liquidado > 0 && ContaPagar.valo_aberto == 0)
            {
                ContaPagar.situ_conta = "LIQUIDADA";
                // A settled account takes the latest payment date among its payments.
                ContaPagar.data_pagamento = ContaPagar.cash_conta_pagar_pagamento.Max(p => p.data_pagamento);
            }
            else if (ContaPagar.valo_liquidado == 0 && ContaPagar.valo_aberto > 0)
            {
                ContaPagar.situ_conta = "A PAGAR";
                ContaPagar.data_pagamento = null;
            }
        }

        /// <summary>
        /// Updates only the labels, from Pagamentos rather than the account, so unsaved lines
        /// count; ContaPagar is not changed.
        /// </summary>
        private void AtualizaTotais()
        {
            decimal? valo_pago = Pagamentos.Sum(p => p.valo_pagamento);

            valorAbertoLabel.Content = string.Format("{0:c}", ContaPagar.valo_liquido - valo_pago);

            valorLiquidadoLabel.Content = string.Format("{0:c}", valo_pago);
        }

        /// <summary>
        /// Adds a new unsaved payment line that defaults to the open amount and type "C". With no
        /// bank or cash account registered, it warns and simulates Escape, which
        /// Window_PreviewKeyDown turns into closing the window.
        /// </summary>
        private void novoPagamentoButton_Click(object sender, RoutedEventArgs e)
        {
            AtualizaTotais();

            // A separate context is opened just to check whether any bank or cash account exists.
            bool incluirAgora =
                new CashEntidades(Login.ConexaoStringCash).cash_banco_caixa.Any();

            if (incluirAgora)
            {
                // The date is today, or the issue date when the account was issued in the future.
                var novoPagamento =
                    new cash_conta_pagar_pagamento
                    {
                        valo_pagamento = ContaPagar.valo_aberto,
                        tipo_pagamento = "C",
                        data_pagamento = ContaPagar.data_emissao > DateTime.Today.Date ? ContaPagar.data_emissao : DateTime.Today.Date
                    };

                // Hidden rather than collapsed, so it keeps its space in the layout while the line
                // is being edited; GravarItem and ExcluirItem set it again.
                novoPagamentoButton.Visibility = Visibility.Hidden;

                // Pagamentos.Count before the new payment is added equals its zero-based position.
                var itemPagamento = new SelecaoPagamentoItem(novoPagamento, false, Pagamentos.Count);
                itemPagamento.excluirButton.Click += (c, x) => { ExcluirItem(); };

                itemPagamento.gravarButton.Click += (c, y) => { GravarItem(); };

                // When focus leaves the item from its observation box for a control outside the
                // item, and this is the only or the last line, totals are refreshed and focus
                // jumps to confirm.
                itemPagamento.LostKeyboardFocus += (o, args) =>
                    {
                        if (
                            itemPagamento.FindChildren<UIElement>().Any(
                                p => Equals(p, args.NewFocus)))
                            return;

                        if (!Equals(args.OldFocus, itemPagamento.observacaoTextBox))
                            return;

                        if (Pagamentos.Count > 1 && !Equals(novoPagamento, Pagamentos.Last()))
                            return;

                        AtualizaTotais();

                        confirmarButton.Focus();
                    };

                // Runs when the value box pushes its text to the bound payment.
                itemPagamento.valorTextBox.SourceUpdated += (c, args) =>
                    {
                        AtualizaTotais();

                        // Compares against the account's stored valo_aberto, which is maintained
                        // by AtualizaValorContaPagar and not by AtualizaTotais.
                        if (ContaPagar.valo_aberto < 0)
                        {
                            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario + ", O valor do pagamento não pode ser superior ao valor aberto.",
                                CorFundo.VERMELHO);

                            itemPagamento.Pagamento.valo_pagamento = new decimal();

                            AtualizaTotais();

                            itemPagamento.valorTextBox.Focus();
                        }
                    };

                // Cash and current-account types preselect the first account in the combo box.
                if (itemPagamento.Pagamento.tipo_pagamento == "D")
                {
                    itemPagamento.contaCaixaBancoComboBox.SelectedIndex = 0;
                }
                else if (itemPagamento.Pagamento.tipo_pagamento == "C")
                {
                    itemPagamento.contaCaixaBancoComboBox.SelectedIndex = 0;
                }
                else if (itemPagamento.Pagamento.tipo_pagamento == "H")
                {
                    // The cheque type loads the banks, defaults the due date to today and suggests
                    // the next cheque number whenever the account changes.
                    List<cash_banco_caixa> bancos =
                        new CashEntidades(Login.ConexaoStringCash).cash_banco_caixa.ToList();

                    itemPagamento.vencimentoChequeTextBox.Text = DateTime.Today.ToString("dd/MM/yyyy");

                    itemPagamento.contaCaixaBancoComboBox.SelectionChanged += (c, by) =>
                        {
                            if (itemPagamento.contaCaixaBancoComboBox.SelectedValue == null)
                            {
                                return;
                            }

                            int codigoBanco =
                                int.Parse(itemPagamento.contaCaixaBancoComboBox.SelectedValue.ToString());

                            cash_banco_caixa banco =
                                bancos.First(p => p.codi_banco_caixa == codigoBanco);

                            // The suggestion is the bank's nume_cheque_proximo, but any other line
                            // on the same account with a number overrides it with that number plus
                            // one, the last such line winning. For example, a bank next of 100 and
                            // another line holding 105 gives 106. Without a stored next number it
                            // is "1".
                            if (banco.nume_cheque_proximo != null)
                            {
                                itemPagamento.numeroChequeTextBox.Text = banco.nume_cheque_proximo.ToString();

                                foreach (SelecaoPagamentoItem item in lancamentosPanel.Children)
                                {
                                    if (item == itemPagamento)
                                        continue;

                                    if (
                                        int.Parse(item.contaCaixaBancoComboBox.SelectedValue.ToString()) ==
                                        codigoBanco && !string.IsNullOrEmpty(item.numeroChequeTextBox.Text))
                                        itemPagamento.numeroChequeTextBox.Text =
                                            (int.Parse(item.numeroChequeTextBox.Text) + 1).ToString();
                                }
                            }
                            else
                                itemPagamento.numeroChequeTextBox.Text = "1";
                        };

                    if (itemPagamento.contaCaixaBancoComboBox.Items.Count > 1)
                    {
                        List<cash_cheque_proprio> cheques =
                            new CashEntidades(Login.ConexaoStringCash).cash_cheque_proprio.ToList();

                        // Preselects the account that has issued the most own cheques, or -1 when
                        // there are none, which falls back to the first entry.
                        short? contaCheqUtilizada = cheques.Count > 0 ? cheques.GroupBy(p => p.codi_banco_caixa).OrderByDescending(q => q.Count()).First().Key : (short)-1;

                        if ((contaCheqUtilizada.HasValue ? contaCheqUtilizada.GetValueOrDefault() : -1) > -1)
                            itemPagamento.contaCaixaBancoComboBox.SelectedValue =
                                contaCheqUtilizada;
                        else
                        {
                            itemPagamento.contaCaixaBancoComboBox.SelectedIndex = 0;
                        }

                        if (itemPagamento.contaCaixaBancoComboBox.SelectedValue == null)
                            return;

                        int codigoBanco =
                            int.Parse(itemPagamento.contaCaixaBancoComboBox.SelectedValue.ToString());

                        cash_banco_caixa bancoCai =
                            bancos.First(p => p.codi_banco_caixa == codigoBanco);

                        if (bancoCai.nume_cheque_proximo != null)
                        {
                            itemPagamento.numeroChequeTextBox.Text = bancoCai.nume_cheque_proximo.ToString();

                            foreach (SelecaoPagamentoItem item in lancamentosPanel.Children)
                            {
                                if (item == itemPagamento)
                                    continue;

                                if (
                                    int.Parse(item.contaCaixaBancoComboBox.SelectedValue.ToString()) ==
                                    codigoBanco && !string.IsNullOrEmpty(item.numeroChequeTextBox.Text))
                                    itemPagamento.numeroChequeTextBox.Text =
                                        (int.Parse(item.numeroChequeTextBox.Text) + 1).ToString();
                            }
                        }
                        else
                            itemPagamento.numeroChequeTextBox.Text = "1";
                    }
                }


                // Added to Pagamentos and the panel only at the end, so totals count the new line
                // from here on.
                Pagamentos.Add(novoPagamento);

                lancamentosPanel.Children.Add(itemPagamento);
            }
            else
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", ainda não temos Conta de Banco ou Caixa cadastrada p/ efetuar PAGAMENTOS.",
                    CorFundo.VERMELHO);

                // The simulated Escape reaches Window_PreviewKeyDown, which cancels and closes the
                // window.
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
            }
        }
    }
}
