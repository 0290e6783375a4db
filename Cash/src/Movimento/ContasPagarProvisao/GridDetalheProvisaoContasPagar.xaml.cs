/*
 * Edits one payables provision (cash_conta_pagar_provisao) taken from the shared View and splits
 * its total into installment rows (cash_conta_pagar), which are shown in gridListaParcelaProvisao.
 * It keeps the installments' payee, totals and optional payroll debit in step with the provision
 * header. The host screen drives it through IDetalheGrid in this order: InicializaNovo adds a
 * record, the Loaded handler sets control states, AntesDeGravar validates the record, normalizes
 * the installments, syncs payroll entries and requires the allocation (rateio) dialog to succeed,
 * and DepoisDeGravar may print. Generating, inserting, deleting and editing installments all
 * change the same entity graph tracked by Contexto, and each of them refreshes the footer through
 * AtualizaRodape.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;
using Cash.Movimento.ContasPagar;
using MouseKeyboardLibrary;
using Key = System.Windows.Input.Key;

namespace Cash.Movimento.ContasPagarProvisao
{
    public partial class GridDetalheProvisaoContasPagar : UserControl, IDetalheGrid
    {
        #region IGridDetalhe Members

        /// <summary>
        /// Static, so every instance of this panel shares one view. The constructor overwrites it
        /// with DetalheProvisaoContasPagar.View, and every handler reads the record being edited
        /// from its CurrentItem.
        /// </summary>
        private static BindingListCollectionView View;

        /// <summary>
        /// Object context supplied by the host. DeleteObject calls and the SaveChanges in
        /// RateioButtonOnClick go through it, so it has to be the context that tracks the entities
        /// in View.
        /// </summary>
        private CashEntidades Contexto;

        /// <summary>
        /// Permission key that the host checks before it opens this screen.
        /// </summary>
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ProvisaoDeContasAPagarTL; }
        }

        /// <summary>
        /// The host reads this list; this class only creates it empty and never adds messages to
        /// it.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Field that receives focus first. InicializaNovo hooks its visibility to focus it.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return nume_documentoTextBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        #endregion

        /// <summary>
        /// DataContext is set before InitializeComponent, so the bindings built from the XAML find
        /// the entity set at once. View is read from DetalheProvisaoContasPagar.View at
        /// construction and then holds whatever that view is at that moment.
        /// </summary>
        public GridDetalheProvisaoContasPagar(CashEntidades contexto)
        {
            Contexto = contexto;
            DataContext = Contexto.cash_conta_pagar_provisao;
            ErrosValidacao = new List<string>();

            InitializeComponent();
            View = DetalheProvisaoContasPagar.View;
        }

        /// <summary>
        /// Brings the controls into line with the current record each time the panel loads. It
        /// calls the checkbox, party and footer handlers directly with null arguments instead of
        /// waiting for their events.
        /// </summary>
        private void GridDetalheProvisaoContasPagar_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Seta Fornecedores para ComboBox de localização
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => (p.tipo_relacionamento.Contains("F")) && (p.stat_ativo), "").ListaItens;

            // A null payee type is defaulted to "R", the same value InicializaNovo sets, so that
            // tipoFavorecidoComboBox_SelectionChanged finds a matching case.
            var itemAtual = View.CurrentItem as cash_conta_pagar_provisao;
            if (itemAtual.tipo_favorecido == null)
                itemAtual.tipo_favorecido = "R";

            // The checkbox handlers are called directly so the debit panel matches the stored
            // flag. When the flag is set, the debit employee is preselected from the payroll entry
            // of the first installment, because AntesDeGravar writes the same employee to every
            // installment's entry.
            if (itemAtual.stat_debita_ficha_funcionario)
            {
                debitaFuncionarioCheckBox_Checked(null, null);
                var cash_conta_pagar = itemAtual.cash_conta_pagar.FirstOrDefault();
                if (cash_conta_pagar != null)
                {
                    var cashFolhaPagamento = cash_conta_pagar.cash_folha_pagamento.FirstOrDefault();
                    if (cashFolhaPagamento != null)
                        funcionarioDebitoComboBox.SelectedValue = cashFolhaPagamento.codi_funcionario;
                }

            }
            else
            {
                debitaFuncionarioCheckBox_Unchecked(null, null);
            }

            // A missing frequency falls back to 0 (monthly) so that the int.Parse below has a
            // value. The day-interval box is enabled only for frequency 2 (every x days).
            if (frequenciaParcelaComboBox.SelectedValue == null)
                frequenciaParcelaComboBox.SelectedValue = 0;

            diasIntervaloTextBox.IsEnabled = int.Parse(frequenciaParcelaComboBox.SelectedValue.ToString()) == 2;

            // VisivelAoAlterar is set only when the provision has no installments yet; otherwise
            // the button keeps its value from the XAML.
            if (!itemAtual.cash_conta_pagar.Any())
                gerarParcelas_Button.VisivelAoAlterar = true;

            // Once any installment has a paid amount, the header fields that drive generation are
            // locked: emission date, payee, count, first due date, frequency and interval.
            // Otherwise the payee handler runs so the matching combo is shown.
            if (itemAtual.cash_conta_pagar.Any(p => p.valo_liquidado > 0))
            {
                dataEmissaoTextBox.IsEnabled = tipoFavorecidoComboBox.IsEnabled = nome_favorecidoTextBox.IsEnabled =
                numeroParcelasTextBox.IsEnabled = primeiroVencimentoTextBox.IsEnabled = frequenciaParcelaComboBox.IsEnabled = diasIntervaloTextBox.IsEnabled = false;
            }
            else tipoFavorecidoComboBox_SelectionChanged(null, null);


            AtualizaRodape();

            // The 'expense on due date' option is shown only while a new record is being added,
            // because it is used only when rows are generated.
            despesaNoVencimentoStackPanel.Visibility = View.IsAddingNew ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// View.AddNew makes the new provision CurrentItem. It is then given defaults: the logged
        /// company, a zero total, payee type "R", today as emission date, one installment and
        /// monthly frequency.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var item = (cash_conta_pagar_provisao)View.AddNew();
            item.codi_empresa = EmpresaRegistrada.codi_empresa;
            item.valo_total = 0m;
            item.tipo_favorecido = "R";
            item.data_emissao = DateTime.Today;
            item.qtde_parcela = 1;
            item.tipo_frequencia_parcela = 0;

            // Focus waits until the first field becomes visible. The lambda is never detached, so
            // it also fires on later visibility changes, and each call of this method attaches one
            // more.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Pre-save hook; returning false stops the host's save. The checks run in a fixed order
        /// and stop at the first failure, focusing the field involved. Only after all of them pass
        /// are the installments normalized, the payroll entries synced and the allocation dialog
        /// shown, and that dialog must succeed.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_conta_pagar_provisao;

            // valo_totalTextBox_OnTextChanged already turns a typed negative into a positive, so
            // this check mainly catches a total of zero.
            if (itemAtual.valo_total <= 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O valor do documento não pode ser negativo ou 0,00.\nPor favor, corrija.", CorFundo.VERMELHO);
                valoTotalTextBox.Focus();
                return false;
            }

            // A future emission date only triggers a warning. Answering SIM lets the save continue
            // to the next checks.
            if (itemAtual.data_emissao > DateTime.Today)
            {
                if (
                    MensagemAlerta.Pergunta(
                        UsuarioRegistrado.nome_usuario + ", você informou a emissão em uma data FUTURA (" +
                        itemAtual.data_emissao.Value.ToShortDateString() + ").\nPosso gravar assim mesmo ?", CorFundo.LARANJA,
                        BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    dataEmissaoTextBox.Focus();
                    return false;
                }
            }

            // If either date is null, the lifted comparison is false and this check passes.
            if (itemAtual.data_emissao > itemAtual.data_primeiro_vencimento)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O 1º Vencimento NÃO PODE SER ANTES DA EMISSÃO.", CorFundo.VERMELHO);
                primeiroVencimentoTextBox.Focus();
                return false;
            }

            // Frequency 2 counts days between installments, so the interval must be at least 1.
            if ((itemAtual.tipo_frequencia_parcela == 2) && (itemAtual.dias_intervalo < 1))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Para a Freqüência de 'x' dias, o INTERVALO EM DIAS deve ser superior a 0.", CorFundo.VERMELHO);
                diasIntervaloTextBox.Focus();
                return false;
            }

            // The grid rows are the installments. An empty grid means generation was never run or
            // every row was deleted.
            if (gridListaParcelaProvisao.Items.Count < 1)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", as parcelas não foram geradas.", CorFundo.VERMELHO);
                gerarParcelas_Button.Focus();
                return false;
            }

            // This is an exact decimal comparison. Generation gives the rounding remainder to the
            // last row, so a generated set matches (100.00 over 3 gives 33.33, 33.33, 33.34), but
            // manual edits in the grid must also keep the sum exact.
            if (itemAtual.valo_total != itemAtual.cash_conta_pagar.Sum(p => p.valo_documento))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O Valor TOTAL da Provisão está diferente da SOMA DAS PARCELAS.", CorFundo.VERMELHO);
                valoTotalTextBox.Focus();
                return false;
            }

            // The first due date and the installment count are recomputed from the actual rows,
            // because rows may have been inserted, deleted or re-dated in the grid after
            // generation.
            itemAtual.data_primeiro_vencimento = itemAtual.cash_conta_pagar.Min(p => p.data_vencimento);
            itemAtual.qtde_parcela = (short)itemAtual.cash_conta_pagar.Count;
            short count = 1;
            // Rows are walked by due date so that count numbers them in date order. Notes, billing
            // portfolio and total count are copied to every row. Payee and debit fields are copied
            // only to unpaid rows, so paid rows keep the party they were paid to.
            foreach (var parcelaprovisao in itemAtual.cash_conta_pagar.OrderBy(p => p.data_vencimento).ToList())
            {
                parcelaprovisao.obse_documento = itemAtual.obse_documento;
                parcelaprovisao.codi_carteira_cobranca = itemAtual.codi_carteira_cobranca;
                parcelaprovisao.nume_parcela_total = itemAtual.qtde_parcela;

                if (parcelaprovisao.valo_liquidado.EstaNuloOuZero())
                {
                    parcelaprovisao.codi_relacionamento = itemAtual.codi_relacionamento;
                    parcelaprovisao.tipo_favorecido = itemAtual.tipo_favorecido;
                    parcelaprovisao.nome_favorecido = itemAtual.nome_favorecido;
                    parcelaprovisao.stat_debita_ficha_funcionario = itemAtual.stat_debita_ficha_funcionario;
                    parcelaprovisao.codi_funcionario = itemAtual.codi_funcionario;

                }
                // Only blank labels are filled, so labels set during generation or typed in the
                // grid are kept. The counter is zero-padded to the width of the total: with 12
                // rows the third becomes "PARC 03/12", and with 5 rows it is "PARC 3/5".
                if (String.IsNullOrEmpty(parcelaprovisao.iden_parcela))
                    parcelaprovisao.iden_parcela = "PARC " + count.ToString().PadLeft((itemAtual.qtde_parcela < 10) ? 1 : ((itemAtual.qtde_parcela < 100) ? 2 : 3), '0') + "/" + itemAtual.qtde_parcela;
                
                count++;
            }
            // With the debit flag set, each installment gets one payroll entry, reused when
            // present and created otherwise. The entry is a discount ("D") of the installment's
            // net value, dated on its due date and charged to the chosen employee.
            if (itemAtual.stat_debita_ficha_funcionario)
            {
                // The employee is read from the debit combo rather than from the record, so the
                // combo must hold a value.
                if (funcionarioDebitoComboBox.SelectedValue == null)
                {
                    Titanium.Controles.MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", selecione corretamente o Funcionário.", CorFundo.VERMELHO);
                    funcionarioDebitoComboBox.Focus();
                    return false;
                }
                // Event number 10 is looked up once for all entries. When it is absent,
                // codi_evento is written as 0.
                var eventoFolha = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 10);

                // History text: for an "R" payee it starts with the payee name and " - ", followed
                // by the provision notes, and the whole is cut to 150 characters.
                var hist = "";
                if ((itemAtual.tipo_favorecido == "R"))
                {
                    hist = hist + itemAtual.nome_favorecido + " - ";
                }
                hist = hist + itemAtual.obse_documento;
                hist = Titanium.Utilitarios.TrataString.Trunca(hist, 150);
                foreach (var parcela in itemAtual.cash_conta_pagar)
                {
                    var cashFolhaPagamento = parcela.cash_folha_pagamento.FirstOrDefault();
                    bool add = false;
                    if (cashFolhaPagamento == null)
                    {
                        cashFolhaPagamento = new cash_folha_pagamento();
                        add = true;
                    }
                    cashFolhaPagamento.codi_empresa = EmpresaRegistrada.codi_empresa;
                    // The combo value is parsed as short on every pass. The null check above
                    // guarantees a value, not that it parses.
                    cashFolhaPagamento.codi_funcionario =  short.Parse(funcionarioDebitoComboBox.SelectedValue.ToString());
                    cashFolhaPagamento.data_lancamento = parcela.data_vencimento;
                    cashFolhaPagamento.hist_lancamento = hist;
                    cashFolhaPagamento.codi_evento = (short)(eventoFolha != null ? eventoFolha.codi_evento : 0);
                    cashFolhaPagamento.tipo_provento_desconto = "D";
                    cashFolhaPagamento.valo_lancamento = parcela.valo_liquido;
                    cashFolhaPagamento.data_documento = itemAtual.data_emissao;
                    cashFolhaPagamento.nume_documento = itemAtual.nume_documento;
                    // A new entry is attached to the installment only after all its fields are
                    // set.
                    if (add)
                        parcela.cash_folha_pagamento.Add(cashFolhaPagamento);
                }
            }
            else
            {
                // Without the debit flag, the first payroll entry of each installment is detached
                // and deleted from the context, so clearing the checkbox removes the debit when
                // the record is saved.
                foreach (var parcela in itemAtual.cash_conta_pagar)
                {
                    var cashFolhaPagamento = parcela.cash_folha_pagamento.FirstOrDefault();
                    if (cashFolhaPagamento != null)
                    {
                        parcela.cash_folha_pagamento.Remove(cashFolhaPagamento);
                        Contexto.cash_folha_pagamento.DeleteObject(cashFolhaPagamento);
                    }
                }
            }

            // The allocation dialog is modal. rateioOk is set only at the end of the success
            // handler, so closing the dialog any other way, or an early return from the handler,
            // leaves it false and the save is refused.
            SelecaoRateio selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
            Boolean rateioOk = false;

            selecao.SelecaoSucesso += (c, e) =>
            {
                // Preenche rateio, apenas com os rateios válidos
                foreach (var contaPagarProvisaoRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    itemAtual.cash_conta_pagar_provisao_rateio.Add(contaPagarProvisaoRateio);

                // Verifica os que foram removidos na edição do rateio
                foreach (var geralContaPagarRateio in itemAtual.cash_conta_pagar_provisao_rateio.ToList())
                {
                    // Any provision allocation whose key is not in the dialog's list is deleted
                    // from the context and detached from the provision.
                    if (!selecao.Rateios.ToList().Exists(p => p.codi_conta_pagar_provisao_rateio == geralContaPagarRateio.codi_conta_pagar_provisao_rateio))
                    {
                        Contexto.cash_conta_pagar_provisao_rateio.DeleteObject(geralContaPagarRateio);
                        itemAtual.cash_conta_pagar_provisao_rateio.Remove(geralContaPagarRateio);
                    }
                }

                // Atualiza os ContasPagar com os novos rateios
                foreach (var contaPagar in itemAtual.cash_conta_pagar)
                {
                    // peso is this installment's share of the provision total. Each allocation
                    // line is scaled by it and rounded to 2 places. Example: total 300 and
                    // installment 100 give peso 1/3, and lines of 200 and 100 give 66.67 and then
                    // 33.33 from the remainder rule below.
                    var peso = contaPagar.valo_documento / itemAtual.valo_total;
                    // The old lines are captured before new ones are added, so the delete loop
                    // removes only the lines that existed before.
                    var visaoRateio = contaPagar.cash_conta_pagar_rateio.ToList();

                    decimal soma = 0;
                    foreach (var rateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    {
                        // adiciona rateio
                        var novoContaPagarRateio = new cash_conta_pagar_rateio
                        {
                            valo_rateio = Math.Round((decimal)(rateio.valo_rateio * peso), 2),
                            codi_centro_custo = rateio.codi_centro_custo,
                            codi_conta_radar = rateio.codi_conta_radar,
                            codi_conta_operacional = rateio.codi_conta_operacional,
                            codi_veiculo_maquina = rateio.codi_veiculo_maquina,
                            codi_safra = rateio.codi_safra
                        };
                        // The item that is last in the full Rateios list takes the installment
                        // value minus what was already given out, so the lines add up exactly. If
                        // that item's value is 0, the filter skips it and no remainder adjustment
                        // is made.
                        if (rateio == selecao.Rateios.Last())
                            novoContaPagarRateio.valo_rateio = contaPagar.valo_documento - soma;
                        soma += novoContaPagarRateio.valo_rateio.GetValueOrDefault();
                        contaPagar.cash_conta_pagar_rateio.Add(novoContaPagarRateio);
                    }

                    // remove rateio antigo
                    foreach (var contaPagarRateio in visaoRateio)
                        Contexto.cash_conta_pagar_rateio.DeleteObject(contaPagarRateio);

                    // Payments already made are re-split too. For current-account payments ("C"),
                    // the linked movement's allocation lines are rebuilt. For cheque payments
                    // ("H"), the handler stops with a message.
                    var pagamentos = contaPagar.cash_conta_pagar_pagamento;
                    if (pagamentos.Count > 0)
                    {
                        foreach (var pagamento in pagamentos)
                        {
                            var codigoContaPagarPagamento = pagamento.codi_conta_pagar_pagamento;
                            if (pagamento.tipo_pagamento == "C")
                            {
                                var contaCorrente = Contexto.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_pagar_pagamento == codigoContaPagarPagamento);
                                var codigoContaCorrente = contaCorrente.codi_conta_corrente;
                                // Share of the installment's net value carried by this movement.
                                // For example, a movement of 50 on a net value of 100 gives 0.5,
                                // so an allocation line of 200 becomes 100.00.
                                decimal? proporcao = (contaCorrente.valo_movimento / contaPagar.valo_liquido);

                                // Deferred query, enumerated only by the delete loop below.
                                var visaoRateioConta = Contexto.cash_conta_corrente_rateio.Where(p => p.codi_conta_corrente == codigoContaCorrente);

                                // adiciona rateio
                                foreach (var rateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                                {
                                    var novoContaPagarRateio = new cash_conta_corrente_rateio
                                    {
                                        codi_conta_corrente = codigoContaCorrente,
                                        valo_rateio = Math.Round((decimal)(rateio.valo_rateio * proporcao), 2),
                                        codi_centro_custo = rateio.codi_centro_custo,
                                        codi_conta_radar = rateio.codi_conta_radar,
                                        codi_conta_operacional = rateio.codi_conta_operacional,
                                        codi_veiculo_maquina = rateio.codi_veiculo_maquina,
                                        codi_safra = rateio.codi_safra
                                    };
                                    contaCorrente.cash_conta_corrente_rateio.Add(novoContaPagarRateio);
                                }
                                foreach (var contaPagarRateio in visaoRateioConta)
                                    Contexto.cash_conta_corrente_rateio.DeleteObject(contaPagarRateio);
                            }
                            else if (pagamento.tipo_pagamento == "H")
                            {
                                // This return skips rateioOk = true and selecao.Close(). The
                                // dialog stays open, and once the user closes it AntesDeGravar
                                // refuses the save. Changes already made by the loop stay in the
                                // context.
                                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", aLTERAÇÃO DE RATEIO DE PAGAMENTOS EFETUADOS COM CHEQUE NÃO ESTÁ DISPONÍVEL.", CorFundo.VERMELHO);
                                return;
                            }
                        }
                    }
                }

                rateioOk = true;
                selecao.Close();
            };
            // Blocks until the dialog closes; the success handler runs while it is open.
            selecao.ShowDialog();

            // rateioOk is still false here if the dialog was cancelled or the cheque case stopped
            // the handler.
            if (!rateioOk)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ",Antes de gravar é NECESSÁRIO lançar o Rateio da Provisão corretamente.", CorFundo.VERMELHO);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs after the save. If the company parameter is "S", it offers to print the AP of every
        /// installment. A print failure is reported, and the hook still returns true.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_IMPRIME_AP_CTF_CCR_E_CONTROLES_DE_LANCAMENTOS_FINANCEIROS_SN) == "S")
            {
                if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", quer imprimir TODAS as AP dessa Provisão agora ?",
                                             CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                {
                    try
                    {
                        APTodasButton_OnClick(null, null);
                    }
                    catch (Exception ex)
                    {
                        ExcecaoValrazo.mostrarMensagem("Falha ao imprimir todas as APs imediatamente após a inclusão da Provisão", null, ex, false);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The remaining IDetalheGrid hooks do nothing and always allow the action.
        /// </summary>
        public void AlteracaoEncerrada()
        {

        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        #region Rateio

        private void RateioButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var itemAtual = View.CurrentItem as cash_conta_pagar_provisao;
            SelecaoRateio selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);

            selecao.SelecaoSucesso += (c, e) =>
            {
                // Preenche rateio, apenas com os rateios válidos
                foreach (var contaPagarProvisaoRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    itemAtual.cash_conta_pagar_provisao_rateio.Add(contaPagarProvisaoRateio);


                // Verifica os que foram removidos na edição do rateio
                foreach (var geralContaPagarRateio in itemAtual.cash_conta_pagar_provisao_rateio.ToList())
                {
                    if (!selecao.Rateios.ToList().Exists(p => p.codi_conta_pagar_provisao_rateio == geralContaPagarRateio.codi_conta_pagar_provisao_rateio))
                    {
                        Contexto.cash_conta_pagar_provisao_rateio.DeleteObject(geralContaPagarRateio);
                        itemAtual.cash_conta_pagar_provisao_rateio.Remove(geralContaPagarRateio);
                    }
                }


                // Atualiza os ContasPagar com os novos rateios
                foreach (var contaPagar in itemAtual.cash_conta_pagar)
                {
                    var peso = contaPagar.valo_documento / itemAtual.valo_total;
                    var visaoRateio = contaPagar.cash_conta_pagar_rateio.ToList();
                    
                    // adiciona rateio
                    foreach (var rateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    {
                        var novoContaPagarRateio = new cash_conta_pagar_rateio
                        {
                            valo_rateio = Math.Round((decimal)(rateio.valo_rateio * peso), 2),
                            codi_centro_custo = rateio.codi_centro_custo,
                            codi_conta_radar = rateio.codi_conta_radar,
                            codi_conta_operacional = rateio.codi_conta_operacional,
                            codi_veiculo_maquina = rateio.codi_veiculo_maquina,
                            codi_safra = rateio.codi_safra
                        };
                        contaPagar.cash_conta_pagar_rateio.Add(novoContaPagarRateio);
                    }
                    // remove rateio antigo
                    foreach (var contaPagarRateio in visaoRateio)
                        Contexto.cash_conta_pagar_rateio.DeleteObject(contaPagarRateio);
                    

                    var pagamentos = contaPagar.cash_conta_pagar_pagamento;
                    if (pagamentos.Count > 0)
                    {
                        foreach (var pagamento in pagamentos)
                        {
                            var codigoContaPagarPagamento = pagamento.codi_conta_pagar_pagamento;
                            if (pagamento.tipo_pagamento == "C")
                            {
                                var contaCorrente = Contexto.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_pagar_pagamento == codigoContaPagarPagamento);
                                var codigoContaCorrente = contaCorrente.codi_conta_corrente;
                                decimal? proporcao = (contaCorrente.valo_movimento / contaPagar.valo_liquido);

                                var visaoRateioConta = Contexto.cash_conta_corrente_rateio.Where(p => p.codi_conta_corrente == codigoContaCorrente);

                                // adiciona rateio
                                foreach (var rateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                                {
                                    var novoContaPagarRateio = new cash_conta_corrente_rateio
                                    {
                                        codi_conta_corrente = codigoContaCorrente,
                                        valo_rateio = Math.Round((decimal)(rateio.valo_rateio * proporcao), 2),
                                        codi_centro_custo = rateio.codi_centro_custo,
                                        codi_conta_radar = rateio.codi_conta_radar,
                                        codi_conta_operacional = rateio.codi_conta_operacional,
                                        codi_veiculo_maquina = rateio.codi_veiculo_maquina,
                                        codi_safra = rateio.codi_safra
                                    };
                                    contaCorrente.cash_conta_corrente_rateio.Add(novoContaPagarRateio);
                                }
                                foreach (var contaPagarRateio in visaoRateioConta)
                                    Contexto.cash_conta_corrente_rateio.DeleteObject(contaPagarRateio);
                            }
                            else if (pagamento.tipo_pagamento == "H")
                            {
                                MensagemAlerta.Exibe("ALTERAÇÃO DE RATEIO DE PAGAMENTOS EFETUADOS COM CHEQUE NÃO ESTÁ DISPONÍVEL.");
                                // Returns before SaveChanges and Close. Nothing is saved, but
                                // entities already changed earlier in the loop stay modified in
                                // the context.
                                return;
                            }
                        }
                        // Shown once for each installment that has payments.
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Rateio dos Pagamentos também foram atualizados.", CorFundo.VERDE);
                    }


                }


                // SaveChanges commits everything pending in the shared context, including unsaved
                // header or installment edits, not only the allocation.
                try
                {
                    Contexto.SaveChanges();
                }
                catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha ao gravar o Rateio.", null, ex, false);
                }
                // The dialog is closed even when the save failed.
                selecao.Close();
            };
            selecao.ShowDialog();
        }

        #endregion

        #region Pesquisa de Relacionamento

        /// <summary>
        /// Opens the relationship list as a modal popup that writes the chosen key back into
        /// relacionamentoComboBox. The combo's items are then rebuilt with the same filter as on
        /// load (active, type containing "F"), and the selected key is restored on the new list.
        /// </summary>
        private void RelacionamentosPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaRelacionamentos('T');

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);

            var popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();

            // Seta Fornecedores para ComboBox de localização
            var id = relacionamentoComboBox.SelectedValue;
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => (p.tipo_relacionamento.Contains("F")) && (p.stat_ativo), "").ListaItens;
            relacionamentoComboBox.SelectedValue = id;
        }

        #endregion

        /// <summary>
        /// Same popup pattern for the payee employee. Unlike the relationship search, it does not
        /// rebuild the combo's list afterwards.
        /// </summary>
        private void codiFuncionarioPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaFuncionarios();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = funcionarioComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(FuncionariosItem);

            var popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();
        }

        #region Pesquisa de Carteira Cobrança

        /// <summary>
        /// Same popup pattern, returning a billing portfolio into carteiraComboBox.
        /// </summary>
        private void carteiraCobrancaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaCarteiraCobranca();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);

            var popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();
        }

        #endregion

        /// <summary>
        /// A text that parses as negative is stored as its absolute value; for example, -150
        /// becomes 150. Other texts are left to the binding.
        /// </summary>
        private void valo_totalTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            decimal tempDecimal;
            if (decimal.TryParse(valoTotalTextBox.Text, out tempDecimal) && tempDecimal < 0)
                (View.CurrentItem as cash_conta_pagar_provisao).valo_total = tempDecimal * -1;
        }

        /// <summary>
        /// Delete and Insert on the grid become delete-installment and insert-installment. Both
        /// keys are always marked handled, so the grid's own row handling never runs. They are
        /// ignored while a cell is being edited or when no cell is selected.
        /// </summary>
        private void gridListaParcelaProvisao_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                e.Handled = true;
                if (gridListaParcelaProvisao.CelulaSelecionada == null || gridListaParcelaProvisao.CelulaSelecionada.IsEditing)
                    return;

                excluirParcelaButton_OnClick(null, null);
            }
            else if (e.Key == Key.Insert)
            {
                e.Handled = true;
                if (gridListaParcelaProvisao.CelulaSelecionada == null || gridListaParcelaProvisao.CelulaSelecionada.IsEditing)
                    return;

                incluirParcelaButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Builds installments from the header. Saved rows (codi_conta_pagar not 0) are kept and
        /// refreshed, unsaved rows are dropped, and new rows are appended from count+1 up to
        /// qtde_parcela. incluirParcelaButton_OnClick also calls this method after raising
        /// qtde_parcela by one.
        /// </summary>
        private void gerarParcelasButton_Click(object sender, RoutedEventArgs e)
        {
            var detalheTela = TreeHelper.TryFindParent<DetalheBase>(this);
            // Host-level field validation must pass before anything is generated.
            if (!(detalheTela.VerificaValidade()))
            {
                tipoFavorecidoComboBox.Focus();
                return;
            }

            var item = View.CurrentItem as cash_conta_pagar_provisao;

            // With the debit flag set, generation needs a debit employee.
            if (item.stat_debita_ficha_funcionario && funcionarioDebitoComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", selecione o Funcionário para lançar o Débito na Folha de Pagamento.",CorFundo.LARANJA);
                funcionarioDebitoComboBox.Focus();
                return;
            }
            // Rows with key 0 have never been saved, so regenerating discards and recreates them.
            // Saved rows stay and count toward the numbering and the sum.
            var parcelasS = (item.cash_conta_pagar.Where(p => p.codi_conta_pagar == 0)).ToList();
            foreach (var p in parcelasS)
                item.cash_conta_pagar.Remove(p);

            var valorAGerar = item.valo_total;
            var qtdeParcela = item.qtde_parcela;
            var frequenciaParcela = item.tipo_frequencia_parcela;
            var freqInt = item.dias_intervalo;
            // With no rows kept, the first due date starts the series. A null first due date
            // becomes DateTime.MinValue.
            var dataProximoVencimento = item.data_primeiro_vencimento ?? DateTime.MinValue;

            // Kept rows receive the current header values. Payee and debit fields change only on
            // rows with nothing paid.
            foreach (var parcelaExistente in item.cash_conta_pagar.ToList())
            {
                parcelaExistente.obse_documento = item.obse_documento;
                parcelaExistente.codi_carteira_cobranca = item.codi_carteira_cobranca;
                parcelaExistente.data_emissao = item.data_emissao;
                parcelaExistente.nume_parcela_total = item.qtde_parcela;
                if (parcelaExistente.valo_liquidado == 0)
                {
                    parcelaExistente.codi_relacionamento = item.codi_relacionamento;
                    parcelaExistente.nome_favorecido = item.nome_favorecido;
                    parcelaExistente.stat_debita_ficha_funcionario = item.stat_debita_ficha_funcionario;
                    parcelaExistente.codi_funcionario = item.codi_funcionario;
                }
            }
            // When rows were kept, the next due date is one step after the latest one: +1 month,
            // +1 year, or +interval days, with a null interval counted as 0.
            if (item.cash_conta_pagar.Any())
            {
                dataProximoVencimento = item.cash_conta_pagar.Max(p => p.data_vencimento) ?? DateTime.MinValue;
                switch (frequenciaParcela)
                {
                    case 0:
                        dataProximoVencimento = dataProximoVencimento.AddMonths(1);
                        break;
                    case 1:
                        dataProximoVencimento = dataProximoVencimento.AddYears(1);
                        break;
                    default:
                        dataProximoVencimento = dataProximoVencimento.AddDays(freqInt ?? 0);
                        break;
                }
            }


            // soma starts at the value already held by the kept rows, so the last new row absorbs
            // what they leave over.
            var soma = item.cash_conta_pagar.Sum(p => p.valo_documento) ?? 0;
            var valor = new Decimal();
            int i;


            // Example with total 100.00, 3 installments and none kept: i=1 and i=2 get
            // round(100/3, 2) = 33.33, and i=3 gets 100 − 66.66 = 33.34. The loop does not run
            // when qtde_parcela is not above the kept count.
            for (i = item.cash_conta_pagar.Count + 1; i <= qtdeParcela; i++)
            {
                // The expense (DRE) date is the due date when the checkbox is ticked, otherwise
                // the emission date.
                var data = TrataBooleano.EhVerdadeiro(despesaNoVencimentoCheckBox.IsChecked) ? dataProximoVencimento : item.data_emissao;

                // The last row takes the remainder; earlier rows take total/qtde rounded.
                if (i >= qtdeParcela)
                    valor = (valorAGerar ?? 0) - soma;
                else
                    valor = Math.Round((decimal)(valorAGerar / qtdeParcela), 2);
                soma = soma + valor;

                // A new row starts open ("A PAGAR"), with document, open and net values all equal
                // to its share and nothing paid.
                item.cash_conta_pagar.Add(new cash_conta_pagar
                {
                    tipo_favorecido = item.tipo_favorecido,
                    codi_relacionamento = item.codi_relacionamento,
                    codi_funcionario = item.codi_funcionario,
                    codi_provisao = item.codi_conta_pagar_provisao,
                    stat_debita_ficha_funcionario = item.stat_debita_ficha_funcionario,
                    codi_carteira_cobranca = item.codi_carteira_cobranca,
                    codi_empresa = item.codi_empresa,
                    data_emissao = item.data_emissao,
                    data_despesa_dre = data,
                    data_vencimento = dataProximoVencimento,
                    nume_parcela_atual = (short)i,
                    iden_parcela = "PARC " + i.ToString() + "/" + qtdeParcela,
                    nume_documento = item.nume_documento,
                    nome_favorecido = item.nome_favorecido,
                    valo_documento = valor,
                    valo_aberto = valor,
                    valo_liquido = valor,
                    valo_liquidado = 0,
                    situ_conta = "A PAGAR",
                    obse_documento = item.obse_documento,
                    nume_parcela_total = qtdeParcela
                });

                // Monthly dates are recomputed as first due date plus i months rather than
                // chained. A series starting on day 31 therefore goes to the last day of a shorter
                // month and back to 31 afterwards, instead of staying on the shorter day. Yearly
                // and day intervals are chained from the previous date.
                switch (frequenciaParcela)
                {
                    case 0:
                        dataProximoVencimento = (item.data_primeiro_vencimento ?? DateTime.MinValue).AddMonths(i);
                        break;
                    case 1:
                        dataProximoVencimento = dataProximoVencimento.AddYears(1);
                        break;
                    default:
                        dataProximoVencimento = dataProximoVencimento.AddDays(freqInt ?? 0);
                        break;
                }
            }
            // Footer is refreshed from the new grid rows.
            AtualizaRodape();

            // Foca gravar
            TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Focus();

        }

        /// <summary>
        /// Keeps the first due date from falling before the emission date. Text that does not parse
        /// leaves DateTime's default, the earliest value. So an empty first due date is replaced by
        /// the emission text, while an unparsable emission date leaves the first due date as it is.
        /// </summary>
        private void dataEmissao_Lostfocus(object sender, RoutedEventArgs e)
        {
            DateTime primeiroVencimento = new DateTime();
            DateTime dataEmissao = new DateTime();
            DateTime.TryParse(dataEmissaoTextBox.Text, out dataEmissao);
            DateTime.TryParse(primeiroVencimentoTextBox.Text, out primeiroVencimento);
            if (primeiroVencimento < dataEmissao)
            {
                primeiroVencimentoTextBox.Text = dataEmissaoTextBox.Text;
                // The box text changes only after focus leaves, so the value is parsed again from
                // the emission text instead of being read back from the box.
                DateTime.TryParse(dataEmissaoTextBox.Text, out primeiroVencimento);
            }

            (View.CurrentItem as cash_conta_pagar_provisao).data_primeiro_vencimento = primeiroVencimento;
        }

        #region Excluir Parcela

        /// <summary>
        /// Deletes the selected installment after these checks in order: the form is in edit mode
        /// (a visible alterarButton means it is not), a cell is selected, the row has nothing paid,
        /// and the user confirms.
        /// </summary>
        private void excluirParcelaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (gridListaParcelaProvisao.Items.Count == 0)
                return;

            if (TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", é necessário entrar em modo de edição para EXCLUIR parcelas da Provisão.", CorFundo.CINZA);
                return;
            }
            if (!gridListaParcelaProvisao.SelectedCells.Any())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Para EXCLUIR é necessário SELECIONAR uma parcela.", CorFundo.CINZA);
                return;
            }


            // The row is taken from the first selected cell.
            var contaPagar = gridListaParcelaProvisao.SelectedCells.First().Item as cash_conta_pagar;

            if (contaPagar.valo_liquidado > 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", PARCELA PAGA TOTAL ou PARCIALMENTE. É necessário estornar seus pagamentos antes de excluí-la.", CorFundo.CINZA);
                return;
            }

            if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", Confirma a exclusão da Parcela Selecionada ?", CorFundo.LARANJA,
                                        BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;

            var item = View.CurrentItem as cash_conta_pagar_provisao;
            // Only the first payroll entry of the row is deleted, matching the single entry that
            // AntesDeGravar keeps per installment.
            if(contaPagar.cash_folha_pagamento.Any())
            {
                var cash_folha_pagamento = contaPagar.cash_folha_pagamento.First();
                Contexto.cash_folha_pagamento.DeleteObject(cash_folha_pagamento);
            }
            item.cash_conta_pagar.Remove(contaPagar);
            // Se o item ainda não foi gravado, nao precisa dar o DeleteObject !!! Primeiro da ERRO !
            if (contaPagar.codi_conta_pagar != 0)
                Contexto.cash_conta_pagar.DeleteObject(contaPagar);

            if (gridListaParcelaProvisao.Items.Count == 0)
                gerarParcelas_Button.Focus();
            else
            {
                // Two simulated Tab presses move keyboard focus onward from the grid after the row
                // is gone.
                gridListaParcelaProvisao.Focus();
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            }

            AtualizaRodape();
        }

        #endregion

        #region Incluir Parcela

        /// <summary>
        /// Adds one installment for the undistributed value. Raising qtde_parcela to count+1 makes
        /// gerarParcelasButton_Click append one row that, being last, gets total minus sum: with a
        /// total of 100 and saved rows of 40 and 30, the new row is 30. Any unsaved rows are
        /// dropped and regenerated by that method as well.
        /// </summary>
        private void incluirParcelaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as cash_conta_pagar_provisao;

            // Verifica se já foi distribuido todo o Valor Pendente entre o parcelas
            var valorPendente = item.valo_total - item.cash_conta_pagar.Sum(p => p.valo_documento);

            // Nothing is left to distribute when the rows already cover the total or more.
            if (valorPendente <= 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O valor da Provisão já foi TOTALMENTE distribuído nas Parcelas", CorFundo.VERMELHO);
                return;
            }

            // Verifica se está em modo de inclusão
            if (TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", é necessário entrar em modo de edição para alterar Incluir parcelas na Provisão.", CorFundo.CINZA);
                return;
            }

            // Alimenta novamente, já levando em conta o número de parcelas adicionado
            item.qtde_parcela = (short)(item.cash_conta_pagar.Count + 1);
            // Counts on gerarParcelasButton_Click's validation and on its debit-employee check,
            // which may stop without adding a row.
            gerarParcelasButton_Click(null, null);



            // Foca na próxima celula inserida
            gridListaParcelaProvisao.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
        #endregion

        #region Alterar Parcela

        /// <summary>
        /// Validates a grid cell edit before it is committed. Setting e.Cancel keeps the edit from
        /// committing, and the simulated Escape then abandons the cell. On a paid row, only
        /// emission date, label and document number may change.
        /// </summary>
        private void gridListaParcelaProvisao_OnFinalizandoEdicao(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The row is taken from the first selected cell rather than from the event's row.
            var contaPagar = gridListaParcelaProvisao.SelectedCells.First().Item as cash_conta_pagar;

            if (contaPagar == null)
            {
                e.Cancel = true;
                return;
            }

            var column = e.Column.SortMemberPath;
            // The editing element is used as a TextBox; its raw text is parsed below for each
            // column.
            var textBoxNovoConteudo = (e.EditingElement as System.Windows.Controls.TextBox).Text;

            if (contaPagar.valo_liquidado > 0 &&
                column != "data_emissao" &&
                column != "iden_parcela" &&
                column != "nume_documento")
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", PARCELA PAGA TOTAL ou PARCIALMENTE. É necessário estornar seus pagamentos antes de alterá-la.", CorFundo.CINZA);
                e.Cancel = true;
                KeyboardSimulator.KeyPress(
                    System.Windows.Forms.Keys.Escape);
                return;
            }


            // DATA EMISSÃO
            if (column == "data_emissao")
            {
                DateTime dataEmissao;
                if (!DateTime.TryParse(textBoxNovoConteudo, out dataEmissao))
                {
                    e.Cancel = true;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data de Emissão deve ser preenchida no formato DD/MM/AAAA.", CorFundo.LARANJA);
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                    return;
                }

                // Data de Emissão anterior à da Provisão
                if (dataEmissao < (View.CurrentItem as cash_conta_pagar_provisao).data_emissao)
                {
                    e.Cancel = true;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data de Emissão da PARCELA NÃO pode ser ANTERIOR à data de Emissão da PROVISÃO.", CorFundo.LARANJA);
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                }
                // Data de Emissão posterior ao Vencimento
                if (dataEmissao > (contaPagar.data_vencimento))
                {
                    e.Cancel = true;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data de Emissão NÃO pode ser POSTERIOR ao VENCIMENTO.", CorFundo.LARANJA);
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                    return;
                }
            }
            else if (column == "data_vencimento")
            {
                DateTime dataVencimento;
                if (!DateTime.TryParse(textBoxNovoConteudo, out dataVencimento))
                {
                    e.Cancel = true;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data de Vencimento deve ser preenchida no formato DD/MM/AAAA.", CorFundo.LARANJA);
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                    return;
                }
                // Vencimento anterior à emissão
                if (dataVencimento < contaPagar.data_emissao)
                {
                    e.Cancel = true;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data de Vencimento NÃO pode ser ANTERIOR à data de Emissão.", CorFundo.LARANJA);
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                    return;
                }
            }
            else if (column == "valo_documento")
            {
                decimal newValue;
                // Unparsable or zero values are refused; negative values pass this check.
                if (!decimal.TryParse(textBoxNovoConteudo, out newValue) || newValue == 0)
                {
                    e.Cancel = true;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O Valor da Parcela deve ser MAIOR que ZERO.", CorFundo.LARANJA);
                }
                else
                {
                    // The binding has not written the new value yet, so the footer gets the
                    // difference. For example, rows 50 + 50 with one edited from 50 to 60 give a
                    // difference of −10 and a footer total of 110.
                    decimal diferenca = (contaPagar.valo_documento ?? 0) - newValue;

                    // Atualiza o rodapé
                    AtualizaRodape(diferenca);

                    // Net and open values follow the new document value right away.
                    contaPagar.valo_liquido =
                        contaPagar.valo_aberto =
                        newValue;
                }
            }
            else if (column == "iden_parcela" && String.IsNullOrEmpty(textBoxNovoConteudo))
            {
                e.Cancel = true;
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Identificação da Parcela deve ser preenchida.", CorFundo.LARANJA);
            }
        }

        #endregion

        #region Rodapé

        /// <summary>
        /// Sums the document value of every grid row, skipping nulls, and subtracts a pending edit
        /// difference. It shows that total and what is still missing to reach the provision total.
        /// </summary>
        private void AtualizaRodape(decimal diferenca = 0m)
        {
            var item = View.CurrentItem as cash_conta_pagar_provisao;
            decimal totalParcelas = gridListaParcelaProvisao.Items.Cast<cash_conta_pagar>().Sum(p => (decimal?)p.valo_documento) ?? 0m;
            totalParcelas -= diferenca;

            valorTotalParcelasLabel.Content = String.Format("{0:n2}", totalParcelas);
            valorFaltaLabel.Content = String.Format("{0:n2}", item.valo_total - totalParcelas);
        }

        #endregion

        #region Botões de impressão de AP

        /// <summary>
        /// Prints an AP for every installment of the provision on the default printer, whose name
        /// comes from a new PrinterSettings.
        /// </summary>
        private void APTodasButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_conta_pagar_provisao;
            foreach(var conta_pagar in itemAtual.cash_conta_pagar)
            {
                GridDetalheContasPagar.ImprimeAP(conta_pagar, new PrinterSettings().PrinterName);
            }
        }

        /// <summary>
        /// Prints the AP of the first selected row, passing an empty printer name.
        /// </summary>
        private void APSelecionadaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!gridListaParcelaProvisao.SelectedCells.Any())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Para EXCLUIR é necessário SELECIONAR uma parcela.", CorFundo.CINZA);
                return;
            }
            var contaPagar = gridListaParcelaProvisao.SelectedCells.First().Item as cash_conta_pagar;
            GridDetalheContasPagar.ImprimeAP(contaPagar, "");
        }

        #endregion

        /// <summary>
        /// After an "R" payee is chosen, its company name is copied into nome_favorecido, cut to 50
        /// characters.
        /// </summary>
        private void relacionamentoComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var item = View.CurrentItem as cash_conta_pagar_provisao;

            if (item.tipo_favorecido == "R" && item.codi_relacionamento > 0)
            {
                // ReSharper disable once PossibleInvalidOperationException
                var codigoRelacionamento = item.codi_relacionamento;
                var infoRelacionamento = Contexto.geral_relacionamento.First(p => p.codi_relacionamento == codigoRelacionamento);
                item.nome_favorecido = TrataString.Trunca(infoRelacionamento.nome_razao_social, 50);
            }
            
        }
        /// <summary>
        /// Same as above for a "U" payee, using the employee's name.
        /// </summary>
        private void funcionarioComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {

            var item = View.CurrentItem as cash_conta_pagar_provisao;

            if (item.tipo_favorecido == "U" && item.codi_funcionario > 0)
            {
                // ReSharper disable once PossibleInvalidOperationException
                var codigoFuncionario = item.codi_funcionario;
                var infoFuncionario = Contexto.geral_funcionario.First(p => p.codi_funcionario == codigoFuncionario);
                item.nome_favorecido = TrataString.Trunca(infoFuncionario.nome_funcionario, 50);
            }
        }
        /// <summary>
        /// Switches between payee types "R" and "U". Setting the other type's code to 0 leaves only
        /// one payee key on the record. The early return covers calls made before the view or
        /// controls exist.
        /// </summary>
        private void tipoFavorecidoComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (View == null || tipoFavorecidoComboBox == null || tipoFavorecidoComboBox.SelectedValue == null || relacionamentoComboBox == null)
                return;

            switch (tipoFavorecidoComboBox.SelectedValue.ToString())
            {
                case "R":
                    if (View.CurrentItem != null)
                        (View.CurrentItem as cash_conta_pagar_provisao).codi_funcionario = 0;
                    relacionamentoPesquisaButton.Visibility = relacionamentoComboBox.Visibility = Visibility.Visible;
                    funcionarioPesquisaButton.Visibility = funcionarioComboBox.Visibility = Visibility.Collapsed;
                    nome_favorecidoTextBox.Visibility = Visibility.Collapsed;
                    favorecidoLabel.Content = "Fornecedor";
                    break;
                case "U":
                    if (View.CurrentItem != null)
                        (View.CurrentItem as cash_conta_pagar_provisao).codi_relacionamento = 0;
                    var funcionarioSelecionado = funcionarioComboBox.SelectedValue;
                    // The list is rebuilt on each switch with employees whose key is above 0. The
                    // third argument is true unless parameter
                    // V_EXIBIR_APENAS_FUNCIONARIOS_ATIVOS_SN is "S". The previous selection is
                    // restored on the new list.
                    funcionarioComboBox.ItemsSource = new FuncionariosItem(p => (p.codi_funcionario > 0), "", (GerenciadorParametros.ObterParametro(EmpresaRegistrada, Titanium.Parametros.V_EXIBIR_APENAS_FUNCIONARIOS_ATIVOS_SN) != "S")).ListaItens;
                    funcionarioComboBox.SelectedValue = funcionarioSelecionado;
                    funcionarioPesquisaButton.Visibility = funcionarioComboBox.Visibility = Visibility.Visible;
                    relacionamentoPesquisaButton.Visibility = relacionamentoComboBox.Visibility = Visibility.Collapsed;
                    nome_favorecidoTextBox.Visibility = Visibility.Collapsed;
                    favorecidoLabel.Content = "Funcionário";
                    break;
            }
        }
        /// <summary>
        /// Same popup pattern, returning into the debit employee combo.
        /// </summary>
        private void funcionarioDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaFuncionarios();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = funcionarioDebitoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(FuncionariosItem);

            var popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();
        }
        /// <summary>
        /// Shows the debit panel and rebuilds its employee list, keeping the selection. For a "U"
        /// payee, the debit employee mirrors the payee employee and the combo is disabled; only an
        /// "R" payee lets the user pick one. Focus moves only when the checkbox itself has focus.
        /// </summary>
        private void debitaFuncionarioCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The null check covers calls made before the XAML has created the panel.
            if (funcionarioDebitoStackPanel != null)
            {
                funcionarioDebitoStackPanel.Visibility = Visibility.Visible;
                var funcionarioSelecionado = funcionarioDebitoComboBox.SelectedValue;
                funcionarioDebitoComboBox.ItemsSource = new FuncionariosItem(p => (p.codi_funcionario > 0), "", (GerenciadorParametros.ObterParametro(EmpresaRegistrada, Titanium.Parametros.V_EXIBIR_APENAS_FUNCIONARIOS_ATIVOS_SN) != "S")).ListaItens;
                funcionarioDebitoComboBox.SelectedValue = funcionarioSelecionado;
                if (tipoFavorecidoComboBox.SelectedValue.ToString() == "U")
                    funcionarioDebitoComboBox.SelectedValue = funcionarioComboBox.SelectedValue;
                funcionarioDebitoComboBox.IsEnabled = funcionarioDebitoPesquisaButton.IsEnabled =
                    tipoFavorecidoComboBox.SelectedValue.ToString() == "R";
                if (debitaFuncionarioCheckBox.IsFocused && funcionarioDebitoComboBox.IsEnabled)
                    funcionarioDebitoComboBox.Focus();
            }
        }
        private void debitaFuncionarioCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (funcionarioDebitoStackPanel != null)
                funcionarioDebitoStackPanel.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Monthly and yearly disable the interval box and set dias_intervalo to 0. "x days" only
        /// enables the box and leaves the value for the user.
        /// </summary>
        private void frequencia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;

            var item = e.AddedItems[0];

            if (View == null || frequenciaParcelaComboBox == null)
                return;

            switch ((item as ItemCaixaCombinacao).chaveNumerica)
            {
                case 0: // mensal
                    if (View.CurrentItem != null)
                    {
                        if (diasIntervaloTextBox != null) diasIntervaloTextBox.IsEnabled = false;
                        (View.CurrentItem as cash_conta_pagar_provisao).dias_intervalo = 0;
                    }
                    break;
                case 1: // anual
                    if (View.CurrentItem != null)
                    {
                        if (diasIntervaloTextBox != null) diasIntervaloTextBox.IsEnabled = false;
                        (View.CurrentItem as cash_conta_pagar_provisao).dias_intervalo = 0;
                    }
                    break;
                case 2: // x dias
                    if (View.CurrentItem != null)
                        if (diasIntervaloTextBox != null) diasIntervaloTextBox.IsEnabled = true;
                    break;
            }
        }
    }
}
