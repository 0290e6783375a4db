/*
 * Runs the detail panel for one receivable account, a cash_conta_receber row that is always the
 * current item of a shared view. The panel keeps the account's net, paid and open amounts and its
 * situ_conta in step with its deductions, additions and receipts. It also opens the dialogs that
 * split the value into rateios, record receipts, print the duplicata and CCR, and generate, print
 * or cancel boletos. The IDetalheGrid members bracket editing and saving: InicializaNovo prepares
 * a new row, AntesDeGravar validates it, DepoisDeGravar runs the follow-up dialogs, and
 * AlteracaoEncerrada and AoCancelar reset the narrow edit modes. Most paths end in AtualizaTotais
 * followed by SaveChanges on the one static Contexto, so the figures shown and the figures stored
 * stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects.DataClasses;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Movimento.ContasReceber.Relatorios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    ///     Interaction logic for ContasReceber.xaml
    /// </summary>
    public partial class GridDetalheContasReceber : IDetalheGrid
    {
        /// <summary>
        /// Static, so all instances of this panel share it, and each constructor replaces it with
        /// DetalheContasReceber.View. CurrentItem on this view is the account that every handler
        /// below reads and writes, so moving the view's position changes which row they act on.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;
        /// <summary>
        /// Static entity context shared by all instances and replaced by each constructor. Each
        /// SaveChanges below commits every pending change on it, not only those of the current
        /// account.
        /// </summary>
        private static CashEntidades Contexto;

        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ContasAReceberTL; } }
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// InicializaNovo attaches a focus request to this box's visibility change, so a new row
        /// starts in the document number.
        /// </summary>
        public UIElement PrimeiroCampo { get { return nume_documentoTextBox; } }
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        /// <summary>
        /// carteiraButton_Click, BoletoButton_Click and DuplicataButtonOnClick blank the Atalho of
        /// every TitaniumButton found inside this container.
        /// </summary>
        public Panel ContainerCampos { get { return camposGrid; } }

        /// <summary>
        /// Sets the shared context and view, builds the XAML, then binds DataContext to the view's
        /// current row. The as-cast gives null when there is no current row or it is not a
        /// cash_conta_receber, and the bindings then start empty.
        /// </summary>
        public GridDetalheContasReceber(CashEntidades contexto)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();
            View = DetalheContasReceber.View;
            InitializeComponent();
            var itemAtual = View.CurrentItem as cash_conta_receber;
            DataContext = itemAtual;
        }

        /// <summary>
        /// Narrow edit modes. carteiraButton_Click and DuplicataButtonOnClick set the first flag
        /// and BoletoButton_Click sets the second. While either is true, AntesDeGravar and
        /// DepoisDeGravar return true at once, so those saves skip the value checks, the rateio
        /// dialog and the credit-limit work. AlteracaoEncerrada and AoCancelar clear both flags.
        /// </summary>
        public bool EstaAlterandoCarteiraCobranca = false;
        public bool EstaAlterandoBoletoCobranca = false;

        /// <summary>
        /// Fits buttons and panels to the row's state and to the company parameters, repairs two
        /// inconsistent stored states, and recalculates totals. It saves afterwards only when the
        /// recalculation moved the net, open or status values. Nothing happens when there is no
        /// current row.
        /// </summary>
        private void GridDetalheContasReceber_OnLoaded(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_conta_receber;

            if (itemAtual == null) return;
            
            // Botões
            if (View.IsAddingNew)
                baixaButton.Visibility = contaPerdidaStackPanel.Visibility = Visibility.Hidden;
            else
            {
                // New rows hide both the receipt button and the lost-account panel. Existing rows
                // hide only the lost-account panel, and only once the status is LIQUIDADA.
                if (itemAtual.situ_conta== "LIQUIDADA")
                    contaPerdidaStackPanel.Visibility = Visibility.Hidden;
            }

            // The sale viewer needs a codi_ixletia, so with a null or zero code its button is
            // hidden. This matches the early return in visualizarVendaButtonOnClick.
            if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_ixletia))
                visualizaVendaButton.Visibility = Visibility.Hidden;

            // Atualiza na memória o Relacionamento relacionado e na ItemSource do combobox
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => (p.tipo_relacionamento.Contains("C")
                                                                        && (p.stat_ativo || p.codi_relacionamento == itemAtual.codi_relacionamento)), null).ListaItens;

            // Both boleto panels are visible only when the company parameter reads exactly S; any
            // other value hides them and keeps their space.
            boletoStackPanel.Visibility = infoAdicBoletoStackPanel.Visibility =
                GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_COBRANCA_COM_BOLETO_BANCARIO_SN) == "S"
                    ? Visibility.Visible
                    : Visibility.Hidden;

            // With this parameter at S, boletos come from GerarBoletoButtonOnClick and the manual
            // number label is collapsed. Otherwise all three boleto buttons collapse and the label
            // shows. AoAlterarOuIncluir and BoletoButton_Click test that label's visibility to
            // decide whether the number box may be edited.
            if (GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Titanium.Parametros.Cash_C_E_FORNECE_BOLETO_VIA_CHAMADA_EDI) == "S")
            {
                gerarBoletoButton.Visibility = imprimirBoletoButton.Visibility = Visibility.Visible;
                cancelarBoletoButton.Visibility = !string.IsNullOrEmpty(itemAtual.nume_boleto) ? Visibility.Visible : Visibility.Collapsed;
                // Overrides the Visible given to gerarBoletoButton together with
                // imprimirBoletoButton just above. An account that already holds a boleto number
                // shows cancel instead of generate, never both.
                gerarBoletoButton.Visibility = !string.IsNullOrEmpty(itemAtual.nume_boleto) ? Visibility.Collapsed : Visibility.Visible;
                numeroBoletoLabel.Visibility = Visibility.Collapsed;
            }
            else
            {
                gerarBoletoButton.Visibility = imprimirBoletoButton.Visibility = cancelarBoletoButton.Visibility = Visibility.Collapsed;
                numeroBoletoLabel.Visibility = Visibility.Visible;
            }

            // Repair for rows created from a sale (codi_ixletia set) that have no document value.
            // The first supra_venda_parcela pointing at this account supplies the value, which is
            // copied into the document, net and open amounts and saved at once. Example: a zero
            // account whose parcel is 250.00 gets 250.00 in all three fields; when no parcel
            // points at it, nothing changes.
            if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_ixletia) && GerenciadorObjetos.EstaNuloOuZero(itemAtual.valo_documento))
            {
                // Atualiza o Valor do Documento de acordo com a parcela de venda!
                var item = Contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_conta_receber == itemAtual.codi_conta_receber);
                if (item != null)
                {
                    itemAtual.valo_documento = itemAtual.valo_liquido = itemAtual.valo_aberto = item.valo_parcela;
                    Contexto.SaveChanges();    
                }
            }

            // Repair for an account whose codi_agrupamento has no row in
            // cash_agrupamento_conta_receber. The user is warned, the link is cleared to 0, and
            // the change is saved.
            if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_agrupamento))
            {
                var itemAgrupamento = Contexto.cash_agrupamento_conta_receber.FirstOrDefault(p => p.codi_agrupamento_conta_receber == itemAtual.codi_agrupamento);
                if (itemAgrupamento == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este lançamento está vinculado ao Agrupamento nº " + itemAtual.codi_agrupamento + " que NÃO EXISTE." +
                                         "\n\nO Lançamento foi DESAGRUPADO.", CorFundo.VERDECLARO, 0);
                    itemAtual.codi_agrupamento = 0;
                    Contexto.SaveChanges();
                }
            }
            
            // Snapshot of the three stored fields that AtualizaTotais rewrites. AtualizaTotais
            // saves on its own only when it applies multa or juros, so the comparison afterwards
            // decides whether the remaining changes are stored.
            var valorLiquido = itemAtual.valo_liquido;
            var valorAberto = itemAtual.valo_aberto;
            var situacao = itemAtual.situ_conta;
            AtualizaTotais(null, null);

            if (valorLiquido != itemAtual.valo_liquido || valorAberto != itemAtual.valo_aberto || situacao != itemAtual.situ_conta)
                Contexto.SaveChanges();
        }

        /// <summary>
        /// Creates the row through the shared view and makes it current in
        /// DetalheContasReceber.View, so CurrentItem, which every other handler reads, points at
        /// it. The defaults are the logged-in company, a zero value and codi_ixletia, parcel 1 of
        /// 1, status EM DIGITAÇÃO, and today as both emission and due date. AntesDeGravar refuses
        /// the zero value, so a value must be typed before saving.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var itemAtual = (cash_conta_receber)View.AddNew();
            DataContext = itemAtual;
            DetalheContasReceber.View.MoveCurrentTo(itemAtual);
            
            // insere valores padrão para os campos
            itemAtual.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
            itemAtual.valo_documento = (decimal)0;
            itemAtual.codi_ixletia = 0;
            itemAtual.nume_parcela_total = itemAtual.nume_parcela_atual = 1;
            itemAtual.situ_conta = "EM DIGITAÇÃO";
            itemAtual.data_emissao = itemAtual.data_vencimento = DateTime.Today;
            // Uses the last carteira the query returns; with no carteira rows the field stays
            // unset.
            if (Contexto.cash_carteira_cobranca.ToList().Any())
                itemAtual.codi_carteira_cobranca = Contexto.cash_carteira_cobranca.ToList().Last().codi_carteira_cobranca;

            // AtualizaTotais has not run for the new row, so without this the labels would keep
            // the previous row's figures.
            valorAbertoLabel.Content = valorMultaLabel.Content = valorJurosLabel.Content = valorAcrescimosLabel.Content = 
                valorDeducoesLabel.Content = valorLiquidoLabel.Content = valorPagoLabel.Content = "R$0,00";
            // Focus is requested from the field's visibility change rather than directly. The
            // handler stays attached and also fires on every later visibility change.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Returns false to block a save. The whole check is skipped in the narrow edit modes. The
        /// document value must be above zero. For new rows, an emission date other than today needs
        /// a confirmation, and NAO blocks the save and focuses the date. On success the totals are
        /// recalculated, so net, open and status are stored consistent with the value just typed.
        /// </summary>
        public bool AntesDeGravar()
        {
            if (EstaAlterandoCarteiraCobranca || EstaAlterandoBoletoCobranca) 
                return true;

            var itemAtual = View.CurrentItem as cash_conta_receber;

            // Valida consistência de campos
            if (itemAtual.valo_documento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do documento não pode ser negativo ou 0,00. Por favor, verifique.", CorFundo.VERMELHO, 0);
                valo_documentoTextBox.Focus();
                return false;
            }
            if ((itemAtual.data_emissao != DateTime.Today) && View.IsAddingNew)
            {
                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", a Emissão da Conta está diferente de HOJE. Posso gravar assim mesmo ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    data_emissaoTextBox.Focus();
                    return false;
                }
            }
            AtualizaTotais(null, null);
            return true;
        }

        /// <summary>
        /// For inserts only, it opens the rateio dialog for the new account, optionally prints the
        /// CCR, and widens the list filter so the new row stays listed. For every save outside the
        /// narrow edit modes, the client's credit limit is reprocessed when the account has a
        /// client. The result is always true.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (EstaAlterandoCarteiraCobranca || EstaAlterandoBoletoCobranca) 
                return true;

            var itemAtual = View.CurrentItem as cash_conta_receber;
            
            if (isInsercao)
            {
                // Exibe tela de Rateio !
                var selecao = new SelecaoRateio(Window.GetWindow(this), View.CurrentItem as cash_conta_receber);
                // SelecaoSucesso fires while the dialog is still open. Dialog entries with a
                // positive value are attached to the account, then each attached rateio whose key
                // is not among the dialog's entries is deleted from the context and detached. The
                // context is then saved, totals recalculated and the dialog closed. Closing
                // without success attaches nothing.
                selecao.SelecaoSucesso += (o, args) =>
                {
                    // Adiciona os itens com valores na conta a receber gerada !
                    // ReSharper disable once AccessToForEachVariableInClosure
                    foreach (var novoItem in selecao.Rateios.Where(p => p.valo_rateio > 0))
                        // ReSharper disable once PossibleInvalidOperationException
                        itemAtual.cash_conta_receber_rateio.Add(novoItem);

                    // ToList copies the collection first because entries are removed from it
                    // inside the loop; removing while enumerating the live collection would throw.
                    foreach (var geralContareceberRateio in itemAtual.cash_conta_receber_rateio.ToList())
                    {
                        // Exclui os itens não informados no rateio ! !
                        if (selecao.Rateios.ToList().Exists(p => p.codi_conta_receber_rateio ==
                                                            // ReSharper disable once AccessToForEachVariableInClosure
                                                            geralContareceberRateio.codi_conta_receber_rateio)) continue;
                        Contexto.cash_conta_receber_rateio.DeleteObject(geralContareceberRateio);
                        // ReSharper disable once AccessToForEachVariableInClosure
                        itemAtual.cash_conta_receber_rateio.Remove(geralContareceberRateio);
                    }

                    Contexto.SaveChanges();

                    AtualizaTotais(null, null);
                    selecao.Close();
                };
                // ShowDialog blocks until the dialog closes, so the handler above has already run,
                // or not run, before the CCR question is asked.
                selecao.ShowDialog();


                // Two nested conditions: the question appears only when the company parameter is
                // S, and printing happens only on SIM.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIME_AP_CTF_CCR_E_CONTROLES_DE_LANCAMENTOS_FINANCEIROS_SN) == "S")
                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", quer imprimir o CCR dessa Conta agora ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                        CCRButton_OnClick(null, null);

                // Verifica se o filtro de pesquisa não ocultará o novo registro
                if (SelecaoFiltroContasReceber.SituacaoAtual != itemAtual.situ_conta)
                {
                    // When the filter's situation differs from the new row's, it is switched to
                    // TODAS and the date range is only ever widened to take in the due date.
                    // Example: a new row due after DataFinalAtual moves DataFinalAtual to its due
                    // date. When the situation already matches, the dates are left untouched.
                    SelecaoFiltroContasReceber.SituacaoAtual = "TODAS";
                    if (itemAtual.data_vencimento < SelecaoFiltroContasReceber.DataInicialAtual)
                        SelecaoFiltroContasReceber.DataInicialAtual = itemAtual.data_vencimento.Value;
                    if (itemAtual.data_vencimento > SelecaoFiltroContasReceber.DataFinalAtual)
                        SelecaoFiltroContasReceber.DataFinalAtual = itemAtual.data_vencimento.Value;
                }

            }

            // The client code is cast to short for the reprocessing call; in the default unchecked
            // context a code above 32767 wraps around.
            if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_relacionamento))
                new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes((short)itemAtual.codi_relacionamento, false);

            return true;
        }

        /// <summary>
        /// Ends a narrow edit mode by clearing both flags and restoring the three shortcut letters
        /// that the mode-entering handlers blanked. The other field-area buttons blanked by those
        /// handlers are not restored here.
        /// </summary>
        public void AlteracaoEncerrada()
        {
            EstaAlterandoCarteiraCobranca = EstaAlterandoBoletoCobranca = false;
            carteiraButton.Atalho = "T"; // T de carTeira
            duplicataButton.Atalho = "u"; // u de dUplicata
            boletoButton.Atalho = "o"; // B já usado para Baixa e R já usado para Retorno
        }

        /// <summary>
        /// Same reset as AlteracaoEncerrada, for a cancelled edit; it always returns true.
        /// </summary>
        public bool AoCancelar()
        {
            EstaAlterandoCarteiraCobranca = EstaAlterandoBoletoCobranca = false;
            carteiraButton.Atalho = "T"; // T de carTeira
            duplicataButton.Atalho = "u"; // U de dUplicata
            boletoButton.Atalho = "o"; // B já usado para Baixa e R já usado para Retorno
            return true;
        }

        /// <summary>
        /// Accounts linked to a sale (codi_ixletia) or to a grouped receipt
        /// (codi_agrupamento_conta_receber_recebimento) become mostly read-only. All Titanium text,
        /// masked, combo and check boxes are disabled and all search buttons hidden, then a few are
        /// turned back on. Accounts from a recurring contract also lock the client, emission date
        /// and value, and show a notice. Always returns true.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            // Se a Conta a Receber possuir entradas no ixletia, por padrão a mesma só pode ser Baixada pela tela de baixa e renegociação
            var itemAtual = View.CurrentItem as cash_conta_receber;
            if (itemAtual != null 
                && (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_ixletia)
                || !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_agrupamento_conta_receber_recebimento) ))
            {
                foreach (var control in TreeHelper.FindChildren<Titanium.Controles.TextBox>(this)) control.IsEnabled = false;
                foreach (var control in TreeHelper.FindChildren<TextBoxMascarada>(this)) control.IsEnabled = false;
                foreach (var control in TreeHelper.FindChildren<Titanium.Controles.ComboBox>(this)) control.IsEnabled = false;
                foreach (var control in TreeHelper.FindChildren<Titanium.Controles.CheckBox>(this)) control.IsEnabled = false;
                foreach (var control in TreeHelper.FindChildren<PesquisaButton>(this)) control.Visibility = Visibility.Hidden;

                // The boleto number stays editable only in the manual mode, which is when OnLoaded
                // shows numeroBoletoLabel.
                numeroBoletoTextBox.IsEnabled = numeroBoletoLabel.Visibility == Visibility.Visible;
                // Fields that stay editable on a linked account: the lost flag, due date, boleto
                // information and carteira, together with its search button.
                statPerdidaCheckBox.IsEnabled = data_vencimentoTextBox.IsEnabled = infAdicionaisBoletoTextBox.IsEnabled = carteiraComboBox.IsEnabled = true;
                carteiraPesquisaButton.Visibility = Visibility.Visible;

                // A grouped-receipt link also lets the client be changed; a sale link alone does
                // not.
                if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_agrupamento_conta_receber_recebimento))
                {
                    clienteComboBox.IsEnabled = true;
                    clientePesquisaButton.Visibility = Visibility.Visible;
                }

                // Para disparar o REVALIDATESOURCE !!!
                KeyboardSimulator.KeyPress(Keys.Tab);
                KeyboardSimulator.KeyPress(Keys.Tab);
            }

            // Checked independently of the block above, so a recurring account that is also linked
            // gets both sets of locks. Here the client search button is disabled rather than
            // hidden.
            if (itemAtual != null && !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_contrato_recorrencia))
            {
                clienteComboBox.IsEnabled = clientePesquisaButton.IsEnabled = data_emissaoTextBox.IsEnabled = valo_documentoTextBox.IsEnabled = false;
                MensagemAlerta.Exibe("Este Lançamento foi gerado por Recorrência. Alterações limitadas", CorFundo.LARANJA);
            }

            return true;
        }

        /// <summary>
        /// Opens the rateio dialog only outside edit mode; both the document-number and value boxes
        /// must be read-only, and each check has its own message. The success handler runs the same
        /// attach, delete and save sequence as DepoisDeGravar, but reads the account from
        /// View.CurrentItem each time. The deduction, addition, juros and multa handlers also call
        /// it with null arguments when there are no rateios to adjust.
        /// </summary>
        private void RateioButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.AMARELO);
                return;
            }
            if (!valo_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe("Para efetuar rateios, é necessário sair do modo de alteração, gravando ou cancelando as alterações efetuadas.", CorFundo.AMARELO);
                valo_documentoTextBox.Focus();
                return;
            }

            var selecao = new SelecaoRateio(Window.GetWindow(this), View.CurrentItem as cash_conta_receber);
            selecao.SelecaoSucesso += (o, args) =>
            {
                // Adiciona os itens com valores na conta a receber gerada !
                // ReSharper disable once AccessToForEachVariableInClosure
                foreach (var novoItem in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    // ReSharper disable once PossibleInvalidOperationException
                    (View.CurrentItem as cash_conta_receber).cash_conta_receber_rateio.Add(novoItem);

                // Removal happens over a copied list for the same reason as in DepoisDeGravar: the
                // live collection shrinks inside the loop.
                foreach (var geralContareceberRateio in (View.CurrentItem as cash_conta_receber).cash_conta_receber_rateio.ToList())
                {
                    // Exclui os itens não informados no rateio ! !
                    if (selecao.Rateios.ToList().Exists(p => p.codi_conta_receber_rateio ==
                                                             // ReSharper disable once AccessToForEachVariableInClosure
                                                             geralContareceberRateio.codi_conta_receber_rateio)) continue;
                    Contexto.cash_conta_receber_rateio.DeleteObject(geralContareceberRateio);
                    // ReSharper disable once AccessToForEachVariableInClosure
                    (View.CurrentItem as cash_conta_receber).cash_conta_receber_rateio.Remove(geralContareceberRateio);
                }

                Contexto.SaveChanges();
                AtualizaTotais(null, null);

                selecao.Close();
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Opens the receipt screen only after four checks: not in edit mode, a client present,
        /// rateios matching the net value, and any originating sale finalized. Everything that
        /// follows a recorded receipt runs in the RecebimentoGravado handler: totals, commissions,
        /// license renewals, boleto withdrawal and the credit limit.
        /// </summary>
        private void baixaButton_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de Alteração para BAIXAR.",
                                     CorFundo.AMARELO);
                return;
            }

            var itemAtual = View.CurrentItem as cash_conta_receber;
            // geral_relacionamento is the loaded client entity; a null here means the account has
            // no client.
            if (itemAtual.geral_relacionamento == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Cliente não consigo exibir a tela de Baixa e Recebtos.", CorFundo.AMARELO);
                return;
            }
            
            // Efetua o RATEIO Antes da exibição da tela de Recebimentos
            var rateadoComSucesso = true;
            // The rateio check applies only to ungrouped accounts that still have an open amount.
            // Example: net 1000.00 with rateios of 600.00 and 300.00 sums to 900.00, so the dialog
            // opens. A settled or grouped account skips the check.
            if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_agrupamento) && itemAtual.valo_aberto > 0 && itemAtual.cash_conta_receber_rateio.Sum(p => p.valo_rateio) != itemAtual.valo_liquido)
            {
                // Assumed failed until the dialog's success handler recomputes it. Because
                // ShowDialog is modal, that handler has already run when the flag is tested below.
                // Closing the dialog without success leaves it false, and the receipt screen does
                // not open.
                rateadoComSucesso = false;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Rateio inconsistente. Corrija antes de efetuar a Baixa.", CorFundo.AMARELO);
                baixaButton.Focus();
                var selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
                selecao.SelecaoSucesso += (o, args) =>
                {
                    // Adiciona os itens com valores na conta a receber gerada !
                    // ReSharper disable once AccessToForEachVariableInClosure
                    foreach (var novoItem in selecao.Rateios.Where(p => p.valo_rateio > 0)) itemAtual.cash_conta_receber_rateio.Add(novoItem);
                    foreach (var geralContareceberRateio in itemAtual.cash_conta_receber_rateio.ToList())
                    {
                        // Exclui os itens não informados no rateio ! !
                        if (selecao.Rateios.ToList().Exists(
                            p => p.codi_conta_receber_rateio ==
                                 // ReSharper disable once AccessToForEachVariableInClosure
                                 geralContareceberRateio.codi_conta_receber_rateio)) continue;
                        Contexto.cash_conta_receber_rateio.DeleteObject(geralContareceberRateio);
                        // ReSharper disable once AccessToForEachVariableInClosure
                        itemAtual.cash_conta_receber_rateio.Remove(geralContareceberRateio);
                    }

                    Contexto.SaveChanges();
                    AtualizaTotais(null, null);
                    // Success also needs all of the dialog's entries, including zero ones, to add
                    // up exactly to the recalculated net; otherwise the receipt is still refused.
                    var val = selecao.Rateios.Sum(p => p.valo_rateio) == itemAtual.valo_liquido;
                    rateadoComSucesso = val;
                    selecao.Close();
                };
                selecao.ShowDialog();
            }
            if (!rateadoComSucesso) return;
            
            // Verifica se a venda de origem desse título ainda está aberta !!
            var codigoIxleTia = itemAtual.codi_ixletia ?? 0;
            // A null codi_ixletia is looked up as 0. When no sale is found the check passes; a
            // sale that is found must have situ_venda F.
            var itemVendaRelacionada = Contexto.supra_venda.FirstOrDefault(p => p.codi_venda == codigoIxleTia);
            if (itemVendaRelacionada != null && itemVendaRelacionada.situ_venda != "F")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Venda nº " + itemVendaRelacionada.nume_venda_empresa + " de " + itemVendaRelacionada.data_venda.Value.ToShortDateString() + 
                    "\nque originou essa Conta a Receber NÃO ESTÁ FINALIZADA !", CorFundo.AMARELO);
                return;
            }

            // The receipt window receives the shared Contexto and is made modal to the panel's
            // window just before ShowDialog.
            var janelaDeBaixa = new SelecaoRecebimento(itemAtual, Contexto);
            janelaDeBaixa.RecebimentoGravado += (o, e) =>
            {
                // Totals are recalculated before saving so situ_conta reflects the new receipt;
                // the LIQUIDADA test right after depends on it.
                AtualizaTotais(null, null);
                Contexto.SaveChanges();

                // Se o título foi QUITADO, gera as comissões na Folha de Pagamento
                if (itemAtual.situ_conta == "LIQUIDADA")
                {
                    // Se a venda possuir comissões de pagamento, apura a liberação 
                    if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_contrato_recorrencia))
                    {
                        // Commissions are created only for accounts from a recurring contract
                        // whose contract names a funcionario. One cash_folha_pagamento entry, of
                        // type P and evento 21, is added per contract item with a positive
                        // percentage, and all of them are saved together afterwards.
                        var contratoRecorrencia = Contexto.supra_contrato_recorrencia.FirstOrDefault(p => p.codi_contrato_recorrencia == itemAtual.codi_contrato_recorrencia);
                        if (contratoRecorrencia != null && !GerenciadorObjetos.EstaNuloOuZero(contratoRecorrencia.codi_funcionario))
                        {
                            // Gerar Lançamento na Folha para o Vendedor do Contrato, quando configurado!!
                            foreach (var vend in Contexto.supra_contrato_recorrencia_item.Where(p => p.codi_contrato_recorrencia == itemAtual.codi_contrato_recorrencia).ToList())
                            {
                                if (vend.perc_comissao > 0)
                                {
                                    // The commission uses the item's recurring value, not the
                                    // amount received, rounded to two places. Example: 350.00 at
                                    // 7.5 gives 26.25, and 99.99 at 3 gives 2.9997, which becomes
                                    // 3.00. Math.Round defaults to banker's rounding, so an exact
                                    // half cent such as 0.125 becomes 0.12.
                                    var valor = Math.Round(vend.valo_recorrencia * vend.perc_comissao / 100, 2);
                                    var clienteNome = itemAtual.geral_relacionamento.nome_razao_social;
                                    // The client is named by razão social, with /nome_fantasia
                                    // appended only when the fantasia is filled and not already
                                    // contained in it. Example: razão social X SERVICOS with
                                    // fantasia X stays X SERVICOS, while fantasia Y gives X
                                    // SERVICOS/Y.
                                    if (!string.IsNullOrEmpty(itemAtual.geral_relacionamento.nome_fantasia) && !clienteNome.Contains(itemAtual.geral_relacionamento.nome_fantasia)) clienteNome += "/" + itemAtual.geral_relacionamento.nome_fantasia;
                                    // Both payroll dates take data_recebimento, which
                                    // AtualizaTotais has just set to the latest receipt's date for
                                    // a settled account. The history text goes through Trunca with
                                    // 150 and then with 50.
                                    var folhaPagamento = new cash_folha_pagamento
                                    {
                                        codi_empresa = itemAtual.codi_empresa,
                                        codi_conta_receber = itemAtual.codi_conta_receber,
                                        codi_funcionario = contratoRecorrencia.codi_funcionario,
                                        codi_evento = 21, // Comissão de Vendas!
                                        data_lancamento = itemAtual.data_recebimento,
                                        data_documento = itemAtual.data_recebimento,
                                        nume_documento = itemAtual.nume_documento,
                                        tipo_provento_desconto = "P",
                                        valo_lancamento = valor,
                                        hist_lancamento = (vend.perc_comissao + "% COMISSÃO S/ " + clienteNome).Trunca(150).Trunca(50),
                                    };
                                    Contexto.cash_folha_pagamento.AddObject(folhaPagamento);
                                }
                            }

                            Contexto.SaveChanges();
                        }
                    }

                    // Se necessário, libera o acesso ao site do cliente Valrazo
                    if (Login.BancoAdmValrazo)
                    {
                        // Under this Login flag, each software license tied to the client opens a
                        // license dialog, one after another, on a separate Titanium context. Each
                        // successful selection adds a sistema_licenca_liberacao stamped with the
                        // current user, the current time and the validity the dialog chose, saved
                        // on that context. The using block disposes the context after the last
                        // dialog.
                        using (var contextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium))
                        {
                            var listaSoftwares = contextoTitanium.sistema_licenca_software.Where(p => p.codi_relacionamento == itemAtual.codi_relacionamento).ToList();
                            foreach (var itemSoftware in listaSoftwares)
                            {
                                var itemSoftware1 = itemSoftware;
                                var selecaoLicenca = new Titanium.Cadastra.Relacionamentos.SelecaoLicencaSoftwareItem(contextoTitanium, itemAtual.codi_relacionamento.GetValueOrDefault(), itemSoftware, null, false, itemAtual.data_vencimento.Value, false);
                                selecaoLicenca.SelecaoSucesso += (s, q) =>
                                {
                                    var itemliberacaoSoftware = new Titanium.sistema_licenca_liberacao
                                                                {
                                                                    nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario,
                                                                    data_emissao_licenca = DateTime.Now,
                                                                    data_validade_licenca = selecaoLicenca.ValidadeLicenca
                                                                };
                                    itemSoftware1.sistema_licenca_liberacao.Add(itemliberacaoSoftware);
                                    contextoTitanium.SaveChanges();
                                };
                                selecaoLicenca.ShowDialog();
                            }
                        }
                    }

                    // Atualiza na área do cliente, se for o caso.
                    var boletoGerado = Contexto.cash_boleto_cobranca.FirstOrDefault(p => p.codi_conta_receber == itemAtual.codi_conta_receber && p.nume_boleto == itemAtual.nume_boleto);
                    // Withdraws the boleto found by account and number from the client area
                    // through GerenciadorBoletos, with DateTime.MinValue when there is no due
                    // date. The lookup yields null when nothing matches, and that null is passed
                    // on as is.
                    Cash.Movimento.ContasReceberBoleto.GerenciadorBoletos.ExcluirBoletoAreaDoClienteValrazo(boletoGerado, itemAtual.data_vencimento ?? DateTime.MinValue);

                    // A simulated Escape key is sent after settlement; it reaches whichever
                    // element has keyboard focus at that moment.
                    KeyboardSimulator.KeyPress(Keys.Escape);
                }
                else
                {
                    // Caso o mesmo tenha sido parcialmente pago, retira o lançamento da folha!
                    var folhasPagamentoComissao = Contexto.cash_folha_pagamento.Where(p => p.codi_conta_receber == itemAtual.codi_conta_receber).ToList();
                    // When the receipt leaves the account unsettled, every payroll entry linked to
                    // it is deleted, so commissions exist only while the account is LIQUIDADA. A
                    // later settlement creates them again.
                    if (folhasPagamentoComissao.Any())
                    {
                        foreach (var folhaPagamentoComissao in folhasPagamentoComissao) Contexto.cash_folha_pagamento.DeleteObject(folhaPagamentoComissao);
                        Contexto.SaveChanges();
                    }
                }

                // Atualiza o limite de Crédito do cliente
                if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_relacionamento))
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes((short)itemAtual.codi_relacionamento, false);
            };
            janelaDeBaixa.Owner = Window.GetWindow(this);
            janelaDeBaixa.ShowDialog();

        }

        /// <summary>
        /// Also wired as a routed handler; its arguments are ignored. For unsettled accounts it
        /// first applies automatic multa and juros from company parameters, saving after each one
        /// that changes the account. It then sums the deduction and addition entries, rewrites the
        /// net, paid and open amounts on the entity, updates the labels, and derives situ_conta and
        /// data_recebimento. These last changes are not saved here; callers save them.
        /// </summary>
        private void AtualizaTotais(object sender, RoutedEventArgs e)
        {
            //Obtem multa e juros conforme parâmetros, e atualiza os valores caso estejam negativos !
            var conta = View.CurrentItem as cash_conta_receber;
            if (conta.situ_conta != "LIQUIDADA")
            {
                decimal parametroMulta = 0;
                // Dots are replaced with commas before parsing, so under a culture with a comma
                // decimal separator both 2.5 and 2,5 read as two and a half. A blank or unparsable
                // value leaves 0, and that charge is skipped.
                decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".", ","), out parametroMulta);
                decimal parametroJuros = 0;
                decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ","), out parametroJuros);

                var dataHoje = DateTime.Today;
                // Each Atualiza...Individual call reports whether it changed the account, and only
                // then is the context saved. Multa is applied before juros.
                if (parametroMulta > 0 && GerenciadorContasReceber.AtualizaMultaIndividual(conta, parametroMulta, dataHoje)) Contexto.SaveChanges();
                if (parametroJuros > 0 && GerenciadorContasReceber.AtualizaJurosIndividual(conta, parametroJuros, dataHoje)) Contexto.SaveChanges();
            }

            // Calcula Acrescimos
            decimal acrescimos = 0;
            decimal deducoes = 0;
            decimal multa = 0;
            decimal juros = 0;
            foreach (var geralContareceberDedAcre in conta.cash_conta_receber_dedu_acres.ToList())
            {
                // Type codes: A and S count as additions, D and U as deductions, M as multa and J
                // as juros. Any other code is left out of every total.
                if (geralContareceberDedAcre.tipo_dedu_acres == "A" || geralContareceberDedAcre.tipo_dedu_acres == "S")
                    acrescimos += geralContareceberDedAcre.valo_dedu_acres;
                else if (geralContareceberDedAcre.tipo_dedu_acres == "D" || geralContareceberDedAcre.tipo_dedu_acres == "U")
                    deducoes += geralContareceberDedAcre.valo_dedu_acres;
                else if (geralContareceberDedAcre.tipo_dedu_acres == "M")
                    multa += geralContareceberDedAcre.valo_dedu_acres;
                else if (geralContareceberDedAcre.tipo_dedu_acres == "J")
                    juros += geralContareceberDedAcre.valo_dedu_acres;
            }

            valorAcrescimosLabel.Content = String.Format("{0:c}", acrescimos);
            valorDeducoesLabel.Content = String.Format("{0:c}", deducoes);
            valorMultaLabel.Content = String.Format("{0:c}", multa);
            valorJurosLabel.Content = String.Format("{0:c}", juros);

            // Example: document 1000.00 with multa 20.00, juros 5.00, additions 10.00 and
            // deductions 50.00 gives a net of 985.00.
            conta.valo_liquido = conta.valo_documento + multa + juros + acrescimos - deducoes;
            valorLiquidoLabel.Content = String.Format("{0:c}", conta.valo_liquido);

            // Recalcula Totais
            conta.valo_liquidado = conta.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);
            valorPagoLabel.Content = String.Format("{0:c}", conta.valo_liquidado);

            // Open amount = net minus the sum of payments received. Example: net 975 with 500
            // received leaves 475 open, which makes the account REC.PARCIAL. A net below what was
            // received (a deduction after a partial receipt) leaves 0 open and settles it.
            conta.valo_aberto = conta.valo_liquido - conta.valo_liquidado;
            if (conta.valo_aberto < 0) conta.valo_aberto = 0;
            valorAbertoLabel.Content = String.Format("{0:c}", conta.valo_aberto);

            // Atualiza situação do título !
            if (conta.valo_liquidado > 0 && conta.valo_aberto > 0)
            {
                // Partially received means something was paid and something is still open.
                // data_recebimento goes back to the DateTime default, because only settlement
                // records a receipt date.
                conta.situ_conta = "REC.PARCIAL";
                conta.data_recebimento = new DateTime();
            }
            else if (conta.valo_aberto == 0)
            {
                // Settled whenever nothing remains open. That includes payments above the net and
                // a zero net with no receipts at all. Settling clears stat_perdida, and the
                // receipt date becomes the latest receipt's date when receipts exist.
                conta.situ_conta = "LIQUIDADA";
                conta.stat_perdida = false;
                if (conta.cash_conta_receber_recebimento.Any())
                    conta.data_recebimento = conta.cash_conta_receber_recebimento.Max(p => p.data_recebimento).Value;
            }
            else if (conta.valo_liquidado == 0)
            {
                // With nothing received and something open, the status returns to A RECEBER with
                // the default date. This also undoes REC.PARCIAL or LIQUIDADA once the receipts
                // are removed.
                conta.situ_conta = "A RECEBER";
                conta.data_recebimento = new DateTime();
            }

            // Exibe o agrupamento, caso o lançamento atual esteja agrupado 
            if (conta.codi_agrupamento > 0)
            {
                // A grouped account shows its agrupamento number; any other account hides the
                // label.
                labelAgrupamento.Content = "Agrupamento Nº " + conta.codi_agrupamento;
                labelAgrupamento.Visibility = Visibility.Visible;
            }
            else labelAgrupamento.Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Opens the carteira list as a popup whose choice comes back into carteiraComboBox as a
        /// CarteiraCobrancaItem.
        /// </summary>
        private void CarteiraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var cc = new Cadastro.CarteiraCobranca.ListaCarteiraCobranca
            {
                ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = carteiraComboBox, TipoComboBoxItem = typeof(Utilitarios.CarteiraCobrancaItem) }
            };
            var popup = new Popup(cc, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Same popup pattern for the client list, restricted with 'C' and returning a
        /// RelacionamentosItem into clienteComboBox.
        /// </summary>
        private void ClientePesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var cc = new ListaRelacionamentos('C')
            {
                ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = clienteComboBox, TipoComboBoxItem = typeof(Titanium.Utilitarios.RelacionamentosItem) }
            };
            var popup = new Popup(cc, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Opens the deduction dialog, only outside edit mode. On success it recalculates totals
        /// and keeps the rateios summing to the new net. With no rateios, or rateios summing to
        /// zero, it opens the rateio dialog instead, which also avoids dividing by zero below.
        /// Otherwise the difference is spread proportionally. The credit limit is reprocessed at
        /// the end, except when the rateio-dialog path returns early.
        /// </summary>
        private void DescontosButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.AMARELO);
                return;
            }

            // ReSharper disable once ArrangeStaticMemberQualifier
            var selecao = new SelecaoAcrescimoDesconto(Contexto, Window.GetWindow(this), View.CurrentItem as cash_conta_receber,
                                                       TipoAcrescimoDeducao.DeducaoContaReceber);
            selecao.SelecaoSucesso += (o1, o2) =>
            {
                AtualizaTotais(null, null);
                selecao.Close();
                var itemConta = View.CurrentItem as cash_conta_receber;
                var rateios = itemConta.cash_conta_receber_rateio;
                decimal somaRateios = 0;
                // Null rateio values count as zero in this sum.
                foreach (var cash_conta_receber_rateio in rateios) somaRateios += cash_conta_receber_rateio.valo_rateio ?? 0;
                if (itemConta.valo_liquido != somaRateios)
                {
                    if (rateios.Count() == 0 || somaRateios == 0)
                    {
                        RateioButtonOnClick(null, null);
                        return;
                    }
                    var diferenca = itemConta.valo_liquido - somaRateios;
                    foreach (var cash_conta_receber_rateio in rateios)
                    {
                        // Each rateio moves by its share of the difference. Example: net 900.00
                        // with rateios 600.00 and 400.00 (sum 1000.00) gives a difference of
                        // -100.00, so they become 540.00 and 360.00.
                        cash_conta_receber_rateio.valo_rateio += ((diferenca * cash_conta_receber_rateio.valo_rateio) / somaRateios);
                    }
                    diferenca = rateios.Sum(p => p.valo_rateio) - itemConta.valo_liquido;
                    // Proportional decimal division can leave a tiny residue, so the new sum is
                    // compared with the net and the gap is taken off the last rateio. Example: net
                    // 100.00 over three rateios of 10.00 gives 33.333… each, and the last one
                    // absorbs the remainder so the three total exactly 100.00.
                    if (diferenca != 0) rateios.ElementAt(rateios.Count() - 1).valo_rateio -= diferenca;
                    Contexto.SaveChanges();
                }

                if (!GerenciadorObjetos.EstaNuloOuZero(itemConta.codi_relacionamento))
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes((short)itemConta.codi_relacionamento, false);
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Same flow as the deduction handler, for additions: recalculate, rebalance the rateios
        /// proportionally to the new net, then reprocess the credit limit. Here the rateio dialog
        /// opens only when there are no rateios at all.
        /// </summary>
        private void AcrescimosButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.AMARELO);
                return;
            }

            // ReSharper disable once ArrangeStaticMemberQualifier
            var selecao = new SelecaoAcrescimoDesconto(Contexto, Window.GetWindow(this), View.CurrentItem as cash_conta_receber,
                                                       TipoAcrescimoDeducao.AcrescimoContaReceber);
            selecao.SelecaoSucesso += (o1, o2) =>
            {
                AtualizaTotais(null, null);
                selecao.Close();
                var itemConta = View.CurrentItem as cash_conta_receber;
                var rateios = itemConta.cash_conta_receber_rateio;
                // Sum over the nullable valo_rateio skips null values, so a rateio without a value
                // adds nothing to the sum.
                var somaRateios = rateios.Sum(p => p.valo_rateio);
                if (itemConta.valo_liquido != somaRateios)
                {
                    if (rateios.Count() == 0)
                    {
                        RateioButtonOnClick(null, null);
                        return;
                    }
                    var diferenca = itemConta.valo_liquido - somaRateios;
                    foreach (var cash_conta_receber_rateio in rateios)
                    {
                        cash_conta_receber_rateio.valo_rateio += ((diferenca * cash_conta_receber_rateio.valo_rateio) / somaRateios);
                    }
                    somaRateios = rateios.Sum(p => p.valo_rateio);
                    diferenca = somaRateios - itemConta.valo_liquido;
                    if (diferenca != 0) rateios.ElementAt(rateios.Count() - 1).valo_rateio -= diferenca;
                    Contexto.SaveChanges();
                }

                if (!GerenciadorObjetos.EstaNuloOuZero(itemConta.codi_relacionamento))
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes((short)itemConta.codi_relacionamento, false);
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Same rebalancing flow as the additions handler, with the dialog opened for juros
        /// entries.
        /// </summary>
        private void juros_ButtonClick(object sender, RoutedEventArgs e)
        {
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.AMARELO);
                return;
            }

            // ReSharper disable once ArrangeStaticMemberQualifier
            var selecao = new SelecaoAcrescimoDesconto(Contexto, Window.GetWindow(this), View.CurrentItem as cash_conta_receber,
                                                       TipoAcrescimoDeducao.JurosContaReceber);

            selecao.SelecaoSucesso += (o1, o2) =>
            {
                AtualizaTotais(null, null);
                selecao.Close();
                var itemConta = View.CurrentItem as cash_conta_receber;
                var rateios = itemConta.cash_conta_receber_rateio;
                var somaRateios = rateios.Sum(p => p.valo_rateio);
                if (itemConta.valo_liquido != somaRateios)
                {
                    if (rateios.Count() == 0)
                    {
                        RateioButtonOnClick(null, null);
                        return;
                    }
                    var diferenca = itemConta.valo_liquido - somaRateios;
                    foreach (var cash_conta_receber_rateio in rateios)
                    {
                        cash_conta_receber_rateio.valo_rateio += ((diferenca * cash_conta_receber_rateio.valo_rateio) / somaRateios);
                    }
                    somaRateios = rateios.Sum(p => p.valo_rateio);
                    diferenca = somaRateios - itemConta.valo_liquido;
                    if (diferenca != 0) rateios.ElementAt(rateios.Count() - 1).valo_rateio -= diferenca;
                    Contexto.SaveChanges();
                }

                if (!GerenciadorObjetos.EstaNuloOuZero(itemConta.codi_relacionamento))
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes((short)itemConta.codi_relacionamento, false);
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Same rebalancing flow again, with the dialog opened for multa entries.
        /// </summary>
        private void multa_ButtonClick(object sender, RoutedEventArgs e)
        {
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.AMARELO);
                return;
            }

            // ReSharper disable once ArrangeStaticMemberQualifier
            var selecao = new SelecaoAcrescimoDesconto(Contexto, Window.GetWindow(this), View.CurrentItem as cash_conta_receber, TipoAcrescimoDeducao.MultaContaReceber);
            selecao.SelecaoSucesso += (o1, o2) =>
            {
                AtualizaTotais(null, null);
                selecao.Close();
                var itemConta = View.CurrentItem as cash_conta_receber;
                var rateios = itemConta.cash_conta_receber_rateio;
                var somaRateios = rateios.Sum(p => p.valo_rateio);
                if (itemConta.valo_liquido != somaRateios)
                {
                    if (rateios.Count() == 0)
                    {
                        RateioButtonOnClick(null, null);
                        return;
                    }
                    var diferenca = itemConta.valo_liquido - somaRateios;
                    foreach (var cash_conta_receber_rateio in rateios)
                    {
                        cash_conta_receber_rateio.valo_rateio += ((diferenca * cash_conta_receber_rateio.valo_rateio) / somaRateios);
                    }
                    somaRateios = rateios.Sum(p => p.valo_rateio);
                    diferenca = somaRateios - itemConta.valo_liquido;
                    if (diferenca != 0) rateios.ElementAt(rateios.Count() - 1).valo_rateio -= diferenca;
                    Contexto.SaveChanges();
                }

                if (!GerenciadorObjetos.EstaNuloOuZero(itemConta.codi_relacionamento))
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes((short)itemConta.codi_relacionamento, false);
            };

            selecao.ShowDialog();
        }

        /// <summary>
        /// Prints a duplicata mercantil for the current account. When there is no fatura value yet,
        /// it first fills the fatura and duplicata defaults, saves them, and takes the parent
        /// DetalheBase out of edit mode. It then fills the report data from the company and the
        /// client and shows the report with the configured number of copies per page.
        /// </summary>
        private void ImprimeDuplicataButtonOnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as cash_conta_receber;
            if (GerenciadorObjetos.EstaNuloOuZero(item.valo_fatura))
            {
                // Defaults: the fatura and duplicata values take the net. The fatura number, kept
                // if already filled, is the NF-e number when positive or else the document number.
                // The order number is fatura/total parcels, so NF-e 1523 with 3 parcels gives
                // fatura 1523 and order 1523/3. The payment place is the company's municipality
                // and state joined by a slash.
                item.valo_fatura = item.valo_duplicata = item.valo_liquido.GetValueOrDefault();
                if (string.IsNullOrEmpty(item.nume_fatura)) item.nume_fatura = item.nume_nfe > 0 ? item.nume_nfe.ToString() : item.nume_documento;
                item.nume_ordem_duplicata = item.nume_fatura + "/" + item.nume_parcela_total;
                item.prac_pagamento = Titanium.Login.EmpresaRegistrada.sistema_municipio.nome_municipio + "/" + Titanium.Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
                Contexto.SaveChanges();

                // The defaults are already stored, so the parent is switched to not editing:
                // record button hidden, alter button shown, and both edit flags cleared.
                TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).gravarButton.Visibility = Visibility.Collapsed;
                TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).alterarButton.Visibility = Visibility.Visible;
                TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaEditando = false;
                TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaInserindo = false;
            }

            // Criando a Duplicata pelo Relatorio
            var dadosDuplMercantil = new DadosDuplicataMercantil
                {
                    RazaoSocialEmitente = Titanium.Login.EmpresaRegistrada.nome_razao_social,
                    CnpjEmitente = TrataString.FormataCnpj(Titanium.Login.EmpresaRegistrada.nume_cnpj, false),
                    InscEstadualEmitente = TrataString.FormataIeMt(Titanium.Login.EmpresaRegistrada.nume_inscricao_estadual, false),
                    DataEmissao = item.data_emissao.Value,
                    DataVencimento = item.data_vencimento.Value,
                    ValorDuplicata = item.valo_duplicata,
                    ValorPorExtenso = "(" + ConverteValorPorExtenso.MoedaPorExtenso(item.valo_duplicata) + ")",
                    // Gera o valor por extenso com trechos de ***, para que não haja linhas em branco
                    NumeroFatura = item.nume_fatura,
                    ValorFatura = item.valo_fatura.GetValueOrDefault(),
                    NumeroOrdemDuplicata = item.nume_ordem_duplicata,
                    PracaPagamento = item.prac_pagamento
                };
            // Appends ' ***' until the text reaches at least 209 characters. The counter is
            // overwritten with the text length after each append and then incremented before the
            // test. Example: a 200-character text grows to 204, 208 and 212, then stops. Text
            // already that long still gets one ' ***', because the body runs before the first
            // test.
            for (var the = 0; the < 210; the++)
            {
                dadosDuplMercantil.ValorPorExtenso += " ***";
                the = dadosDuplMercantil.ValorPorExtenso.Length;
            }
            if (item.geral_relacionamento != null)
            {
                dadosDuplMercantil.NomeSacado = item.geral_relacionamento.nome_razao_social;
                dadosDuplMercantil.EnderecoSacado = item.geral_relacionamento.ende_logradouro + " " + item.geral_relacionamento.ende_nume + " - " + item.geral_relacionamento.ende_bairro;
                dadosDuplMercantil.CepSacado = TrataString.FormataCep(item.geral_relacionamento.ende_cep);
                if (item.geral_relacionamento.sistema_municipio != null)
                {
                    dadosDuplMercantil.MunicipioSacado = item.geral_relacionamento.sistema_municipio.nome_municipio;
                    dadosDuplMercantil.UfSacado = item.geral_relacionamento.sistema_municipio.esta_municipio;
                }
                // The phone falls back from primary to mobile to empty text. Only null triggers
                // the fallback, so an empty primary phone is used as is.
                dadosDuplMercantil.FoneSacado = item.geral_relacionamento.fone_primario ?? item.geral_relacionamento.fone_celular ?? "";
                // A filled CNPJ takes precedence; otherwise the CPF is formatted as the client's
                // document.
                if (!string.IsNullOrEmpty(item.geral_relacionamento.nume_cnpj)) dadosDuplMercantil.CnpjCpfSacado = TrataString.FormataCnpj(item.geral_relacionamento.nume_cnpj, false);
                else dadosDuplMercantil.CnpjCpfSacado = TrataString.FormataCpf(item.geral_relacionamento.nume_cpf, false);
                // The state registration goes through the MT formatter only for clients in MT;
                // clients in other states print the raw number.
                if ("MT".Equals(dadosDuplMercantil.UfSacado)) dadosDuplMercantil.InscEstadualSacado = TrataString.FormataIeMt(item.geral_relacionamento.nume_ie, false);
                else dadosDuplMercantil.InscEstadualSacado = item.geral_relacionamento.nume_ie;
            }
            
            
            // The report reads the single in-memory record bound to its first table. The parameter
            // list is cleared before numeroViasPorPagina is added from the company parameter.
            var relatorio = new Titanium.Controles.RelatorioBase("Duplicata", "", new DuplicataMercantil()) { FonteDeDadosLocal = true };
            var listaDados = new List<DadosDuplicataMercantil>() { dadosDuplMercantil };
            relatorio.ClasseRelatorio.Database.Tables[0].SetDataSource(listaDados);
            relatorio.Parametros.Clear();
            relatorio.DefineParametro("numeroViasPorPagina", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_NUMERO_DE_VIAS_DA_DUPLICATA_MERCANTIL_A_RECEBER_NA_MESMA_PAGINA));
            new Report(relatorio, true);
        }

        private void visualizarVendaButtonOnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as cash_conta_receber;
            // Does nothing for an account without codi_ixletia; otherwise it opens the originating
            // sale on the shared context.
            if (GerenciadorObjetos.EstaNuloOuZero(item.codi_ixletia)) return;
            IxleTia.GridDetalheIxleTia.CarregaExibeIxleTia(item.codi_ixletia.GetValueOrDefault(), Contexto, Window.GetWindow(this));
        }

        /// <summary>
        /// Enters the carteira-only edit mode. It sets the flag that makes the save hooks pass
        /// through, makes only the carteira combo and its search button editable, and switches the
        /// parent DetalheBase to editing (record shown, alter hidden). It also blanks the shortcut
        /// letters of every TitaniumButton in the field area; AlteracaoEncerrada and AoCancelar
        /// restore only the carteira, duplicata and boleto letters.
        /// </summary>
        private void carteiraButton_Click(object sender, RoutedEventArgs e)
        {
            EstaAlterandoCarteiraCobranca = true;

            carteiraComboBox.defineEditavel(true);
            carteiraPesquisaButton.defineEditavel(true);

            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).gravarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).alterarButton.Visibility = Visibility.Collapsed;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaEditando = true;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaInserindo = false;

            foreach (var control in TreeHelper.FindChildren<TitaniumButton>(ContainerCampos))
                control.Atalho = "";

            carteiraButton.Atalho = "";
            carteiraComboBox.Focus();
        }

        // Controle de Conta a Receber
        private void CCRButton_OnClick(object sender, RoutedEventArgs e)
        {
            ImprimeCCR(Contexto, View.CurrentItem as cash_conta_receber);
        }

        /// <summary>
        /// Static, so any context and account can be printed. It builds one report row per rateio,
        /// or a single row with empty rateio fields when there are none, repeating the account's
        /// header data in every row. Example: an account with three rateios prints three rows, each
        /// with its own centro de custo, conta operacional, conta radar and value. Whether the
        /// printer name is empty is passed to Report along with the name itself.
        /// </summary>
        public static void ImprimeCCR(CashEntidades contexto, cash_conta_receber contaReceber, string nomeImpressora = "")
        {
            var listaDadosControlesLancamentosFinanceiros = new List<DadosControleContaReceber>();
            // Cria um item para cada Rateio da Conta, ou 1 único item caso não haja rateio
            var totalMovimentos = contaReceber.cash_conta_receber_rateio.Count;
            // Forcing the count to 1 makes an account without rateios still print one row.
            if (totalMovimentos == 0) totalMovimentos = 1;
            for (var i = 0; i < totalMovimentos; i++)
            {
                var centroDeCustos = "";
                var contaOperacional = "";
                var contaRadar = "";
                decimal valorRateio = 0;
                if (contaReceber.cash_conta_receber_rateio.Any())
                {
                    // The collection is copied to a list on each pass and indexed by i, so the row
                    // order follows the collection's enumeration order.
                    var rateio = contaReceber.cash_conta_receber_rateio.ToList()[i];
                    centroDeCustos = rateio.cash_centro_custo.codi_centro_custo + "-" + rateio.cash_centro_custo.nome_centro_custo;
                    if (!GerenciadorObjetos.EstaNuloOuZero(rateio.codi_conta_operacional))
                    {
                        // The conta operacional name is looked up only for a non-zero code; when
                        // no row is found it stays blank.
                        var itemContaOperacional = contexto.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == rateio.codi_conta_operacional);
                        if (itemContaOperacional != null) contaOperacional = itemContaOperacional.nome_conta_operacional;
                    }
                    contaRadar = rateio.codi_conta_radar.ToString();
                    valorRateio = rateio.valo_rateio.GetValueOrDefault();
                }

                // In this report the juros/additions column sums types A and J, and the deductions
                // column sums type D only.
                listaDadosControlesLancamentosFinanceiros.Add(new DadosControleContaReceber
                {
                    TituloCCR = "CCR-Controle de Conta a Receber nº " + contaReceber.codi_conta_receber,
                    Cliente = contaReceber.codi_relacionamento + "-" + contaReceber.geral_relacionamento.nome_razao_social,
                    NumeroDocumento = contaReceber.nume_documento,
                    ParcelaDocumento = contaReceber.nume_parcela_atual + "/" + contaReceber.nume_parcela_total,
                    CarteiraCobranca = contaReceber.cash_carteira_cobranca == null ? "" : contaReceber.cash_carteira_cobranca.abre_carteira_cobranca + "-" + contaReceber.cash_carteira_cobranca.desc_carteira_cobranca,
                    DataEmissao = contaReceber.data_emissao.Value,
                    DataVencimento = contaReceber.data_vencimento.Value,
                    ValorOriginal = contaReceber.valo_documento.GetValueOrDefault(),
                    ValorJurosAcrescimos = contaReceber.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "A" || q.tipo_dedu_acres == "J").Sum(p => p.valo_dedu_acres),
                    ValorDeducoes = contaReceber.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "D").Sum(p => p.valo_dedu_acres),
                    ValorLiquido = contaReceber.valo_liquido.GetValueOrDefault(),
                    Historico = (contaReceber.nume_nfe > 0 ? " NF nº " + contaReceber.nume_nfe + " " : "") + contaReceber.obse_documento,
                    CentroDeCustoss = centroDeCustos,
                    ContaOperacional = contaOperacional,
                    ContaContabil = contaRadar,
                    ValorRateio = valorRateio
                });

            }

            var relatorio = new Titanium.Controles.RelatorioBase("CCR-Controle de Conta a Receber", "", new CCR_ControleContaReceber()) { FonteDeDadosLocal = true };
            relatorio.ClasseRelatorio.SetDataSource(listaDadosControlesLancamentosFinanceiros);
            new Report(relatorio, string.IsNullOrEmpty(nomeImpressora), false, nomeImpressora, false);
        }

        /// <summary>
        /// Enters the boleto edit mode. The information box is always editable; the number box is
        /// editable only in manual mode, when numeroBoletoLabel is visible. The parent switches to
        /// editing and the field-area shortcuts are blanked.
        /// </summary>
        private void BoletoButton_Click(object sender, RoutedEventArgs e)
        {
            EstaAlterandoBoletoCobranca = true;

            infAdicionaisBoletoTextBox.defineEditavel(true);
            numeroBoletoTextBox.defineEditavel(numeroBoletoLabel.Visibility == Visibility.Visible);

            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).gravarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).alterarButton.Visibility = Visibility.Collapsed;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaEditando = true;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaInserindo = false;

            foreach (var control in TreeHelper.FindChildren<TitaniumButton>(ContainerCampos))
                control.Atalho = "";

            // Only in EDI mode with an empty information box, the text is suggested from the
            // company's other account with a boleto number and the highest codi_conta_receber. All
            // matches are loaded before ordering.
            if (string.IsNullOrEmpty(infAdicionaisBoletoTextBox.Text) && numeroBoletoLabel.Visibility != Visibility.Visible)
            {
                // Sugere último informado
                var itemAtual = View.CurrentItem as cash_conta_receber;
                var boletoAnterior =
                    Contexto.cash_conta_receber.Where(p => p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa &&
                                                           !string.IsNullOrEmpty(p.nume_boleto) &&
                                                           p.codi_conta_receber != itemAtual.codi_conta_receber).ToList()
                                              .OrderByDescending(q => q.codi_conta_receber).FirstOrDefault();
                if (boletoAnterior != null)
                    infAdicionaisBoletoTextBox.Text = boletoAnterior.info_adicional_boleto;
            }

            infAdicionaisBoletoTextBox.Focus();
        }

        /// <summary>
        /// Checking the lost-account box turns its label red; clearing it turns the label black
        /// again.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            contaPerdidaLabel.Foreground = System.Windows.Media.Brushes.Red;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            contaPerdidaLabel.Foreground = System.Windows.Media.Brushes.Black;
        }

        /// <summary>
        /// Generates a boleto through GerenciadorBoletos, but first checks that the account has
        /// none yet and that the client's registration is filled in. On success, cancel replaces
        /// generate and the boleto edit mode ends.
        /// </summary>
        private void GerarBoletoButtonOnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_conta_receber;
            if (!string.IsNullOrEmpty(itemAtual.nume_boleto))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o boleto já foi gerado.\nPara gerar um novo Boleto\né necessário remover a o Nº atual.", CorFundo.VERMELHO, 0);
                return;
            }
            // Only length is checked: a CEP under 8 characters is refused, and for F clients a CPF
            // under 11, for J clients a CNPJ under 14. Other tipo_fisica_juridica values skip the
            // document check.
            if (string.IsNullOrEmpty(itemAtual.geral_relacionamento.ende_cep) || itemAtual.geral_relacionamento.ende_cep.Length < 8)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o CEP do endereço do Cliente não está preenchido corretamente no Cadastro.", CorFundo.VERMELHO, 0);
                return;
            }
            if (itemAtual.geral_relacionamento.tipo_fisica_juridica == "F" && (itemAtual.geral_relacionamento.nume_cpf ?? "").Length < 11)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o CPF do Cliente não está preenchido corretamente no Cadastro.", CorFundo.VERMELHO, 0);
                return;
            }
            if (itemAtual.geral_relacionamento.tipo_fisica_juridica == "J" && (itemAtual.geral_relacionamento.nume_cnpj ?? "").Length < 14)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o CNPJ do Cliente não está preenchido corretamente no Cadastro.", CorFundo.VERMELHO, 0);
                return;
            }

            // With one cobrança bank (tipo B) it is used directly. With several, the user chooses,
            // and a selected code of 0 means none was chosen, which aborts.
            var cobranca = Contexto.cash_banco_caixa.FirstOrDefault(p => p.tipo_banco_caixa == "B");
            if (Contexto.cash_banco_caixa.Count(p => p.tipo_banco_caixa == "B") > 1)
            {
                // Existem + de 1 banco para cobrança. Apresenta popup para selecionar qual será usado na cobrança
                var selecaoContaCobranca = new SelecaoContaCobrancaBoleto { Owner = Window.GetWindow(this) };
                selecaoContaCobranca.ShowDialog();
                if (selecaoContaCobranca.CodigoBancoCaixaSelecionado == 0)
                {
                    MensagemAlerta.Exibe("A Conta para Cobrança não foi informada.", CorFundo.VERMELHO, 0);
                    return;
                }
                cobranca = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == selecaoContaCobranca.CodigoBancoCaixaSelecionado);
            }


            // When GerarBoleto returns false, the handler stops here and the buttons and edit mode
            // stay as they were.
            if (!Cash.Movimento.ContasReceberBoleto.GerenciadorBoletos.GerarBoleto(Contexto, itemAtual, cobranca, null)) return;

            cancelarBoletoButton.Visibility = Visibility.Visible;
            gerarBoletoButton.Visibility = Visibility.Collapsed;
            EstaAlterandoBoletoCobranca = false;
            infAdicionaisBoletoTextBox.defineEditavel(false);
            numeroBoletoTextBox.defineEditavel(false);
            TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility = Visibility.Collapsed;
            TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaEditando = false;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaInserindo = false;
        }

        /// <summary>
        /// Leaves boleto edit mode and opens the boleto's saved PDF. The company needs a CNPJ or,
        /// failing that, a CPF, which becomes a folder name. The boleto must exist in
        /// cash_boleto_cobranca for this account and number.
        /// </summary>
        private void ImprimirBoletoButtonOnClick(object sender, RoutedEventArgs e)
        {
            EstaAlterandoBoletoCobranca = false;
            infAdicionaisBoletoTextBox.defineEditavel(false);
            numeroBoletoTextBox.defineEditavel(false);
            TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility = Visibility.Collapsed;
            TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaEditando = false;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaInserindo = false;
            var itemAtual = View.CurrentItem as cash_conta_receber;
            // Pasta onde são salvos os arquivos a serem enviados!

            string cnpj;
            if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj))
                cnpj = Login.EmpresaRegistrada.nume_cnpj;
            else if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cpf))
                cnpj = Login.EmpresaRegistrada.nume_cpf;
            else
            {
                MensagemAlerta.Exibe("Falta informar o CNPJ ou CPF no Cadastro da Empresa", CorFundo.LARANJA);
                return;
            }
            var boletoGerado = Contexto.cash_boleto_cobranca.FirstOrDefault(p => p.codi_conta_receber == itemAtual.codi_conta_receber && p.nume_boleto == itemAtual.nume_boleto);
            if (boletoGerado == null)
            {
                MensagemAlerta.Exibe("Não localizei o Boleto na lista de Boletos Gerados.", CorFundo.LARANJA);
                return;
            }

            var contaCobranca = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == boletoGerado.codi_banco_caixa);
            // File name: the client's razão social without accents and with slashes as spaces,
            // then Boleto and the number, then Vencto and the short due date with slashes as
            // hyphens, with all spaces then made underscores. Example: client A/B with boleto 77
            // gives A_B_Boleto_77_Vencto_ followed by the hyphenated date.
            var nome = TrataString.RemoveAcentos(itemAtual.geral_relacionamento.nome_razao_social.Replace("/", " "));
            nome += " Boleto " + itemAtual.nume_boleto;
            nome += " Vencto " + itemAtual.data_vencimento.Value.ToShortDateString().Replace("/", "-");
            nome = nome.Replace(" ", "_");
            // Under this Login flag, the uppercase nome_banco_atual of the client's first licensed
            // software is added to the name before .pdf.
            if (Login.BancoAdmValrazo)
            {
                var itemSoft = Login.ContextoTitanium.sistema_licenca_software.Where(p => p.codi_relacionamento == itemAtual.codi_relacionamento).ToList().FirstOrDefault();
                if (itemSoft != null) nome += "_" + itemSoft.nome_banco_atual.ToUpper();
            }
            nome += ".pdf";
            // Path.Combine with a single element returns that element, so this just takes the
            // shared folder from Login. A filled user parameter replaces it just below.
            var pasta = Path.Combine(new[] { Login.PastaArquivosComunsValrazo });

            var parametroEdi = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_DO_USUARIO_PARA_SALVAR_BOLETOS_E_REMESSAS_DE_COBRANCA);
            if (!string.IsNullOrEmpty(parametroEdi)) pasta = Path.Combine(new[] { parametroEdi });

            // The path is base folder, Cobranca, the company document, BoletosEmitidos, the bank
            // account's nume_codigo_reduzido, and then the file name.
            var caminhodoPDF = Path.Combine(new[] { pasta, "Cobranca", cnpj, "BoletosEmitidos", contaCobranca.nume_codigo_reduzido, nome });
            try
            {
                // Process.Start on a file path opens it with its associated program. Any
                // exception, such as a missing file, shows a not-found message with the full path.
                System.Diagnostics.Process.Start(caminhodoPDF);
            }
            catch (Exception)
            {
                MensagemAlerta.Exibe("Não localizei o Boleto\n" + caminhodoPDF, CorFundo.AMARELO);
            }

        }

        /// <summary>
        /// Enters a duplicata edit mode that reuses the carteira flag, so the save hooks skip
        /// validation here too. The six duplicata fields become editable, and empty fatura values
        /// are prefilled as in ImprimeDuplicataButtonOnClick. Nothing is saved until the user
        /// records.
        /// </summary>
        private void DuplicataButtonOnClick(object sender, RoutedEventArgs e)
        {
            EstaAlterandoCarteiraCobranca = true;

            numeroNFeTextBox.defineEditavel(true);
            numeroFaturaTextBox.defineEditavel(true);
            valorFaturaTextBox.defineEditavel(true);
            valorDuplicataTextBox.defineEditavel(true);
            numeroOrdemDuplicataTextBox.defineEditavel(true);
            pracaPagamentoTextBox.defineEditavel(true);

            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).gravarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).alterarButton.Visibility = Visibility.Collapsed;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaEditando = true;
            TreeHelper.TryFindParent<Titanium.Controles.DetalheBase>(this).EstaInserindo = false;

            foreach (var control in TreeHelper.FindChildren<TitaniumButton>(ContainerCampos))
                control.Atalho = "";

            var item = View.CurrentItem as cash_conta_receber;
            if (GerenciadorObjetos.EstaNuloOuZero(item.valo_fatura))
            {
                item.valo_fatura = item.valo_duplicata = item.valo_liquido.GetValueOrDefault();
                // Unlike the print path, nume_fatura is replaced here even when it is already
                // filled.
                item.nume_fatura = item.nume_nfe > 0 ? item.nume_nfe.ToString() : item.nume_documento;
                item.nume_ordem_duplicata = item.nume_fatura + "/" + item.nume_parcela_total;
                item.prac_pagamento = Titanium.Login.EmpresaRegistrada.sistema_municipio.nome_municipio + "/" + Titanium.Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
            }

            duplicataButton.Atalho = "";
            numeroNFeTextBox.Focus();
        }

        /// <summary>
        /// With no boleto number, only the buttons are swapped back. Otherwise, after confirmation,
        /// the matching boleto row (when one exists) gets situ_boleto C, the account's number is
        /// cleared and both are saved. The boleto is then withdrawn from the client area and the
        /// boleto edit mode ends.
        /// </summary>
        private void CancelarBoletoButtonOnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_conta_receber;
            if (string.IsNullOrEmpty(itemAtual.nume_boleto))
            {
                cancelarBoletoButton.Visibility = Visibility.Collapsed;
                gerarBoletoButton.Visibility = Visibility.Visible;
                return;
            }
            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso CANCELAR o Boleto nº " + itemAtual.nume_boleto + " ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;

            var boletoGerado = Contexto.cash_boleto_cobranca.FirstOrDefault(p => p.codi_conta_receber == itemAtual.codi_conta_receber && p.nume_boleto == itemAtual.nume_boleto);
            if (boletoGerado != null) boletoGerado.situ_boleto = "C";
            itemAtual.nume_boleto = "";
            Contexto.SaveChanges();

            // Atualiza situação do Boleto na área do cliente
            cash_boleto_cobranca boletoGerado1 = boletoGerado;
            Cash.Movimento.ContasReceberBoleto.GerenciadorBoletos.ExcluirBoletoAreaDoClienteValrazo(boletoGerado1, itemAtual.data_vencimento ?? DateTime.MinValue);

            cancelarBoletoButton.Visibility = Visibility.Collapsed;
            gerarBoletoButton.Visibility = Visibility.Visible;
            EstaAlterandoBoletoCobranca = false;
            infAdicionaisBoletoTextBox.defineEditavel(false);
            numeroBoletoTextBox.defineEditavel(false);
            TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility = Visibility.Collapsed;
            TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaEditando = false;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaInserindo = false;
        }

        /// <summary>
        /// Leaving the number box for any TitaniumButton sends focus to the parent's record button
        /// instead.
        /// </summary>
        private void numeroBoletoTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is TitaniumButton) TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Focus();
        }
    }
}
