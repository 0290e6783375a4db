/*
 * Edits one cash-diary entry (cash_caixa_diario) in a WPF detail panel, bound to the current item
 * of a collection view that every instance shares through a static field. InicializaNovo adds and
 * defaults a new entry; AoAlterarOuIncluir locks fields when editing starts; AntesDeGravar
 * validates in a fixed order and builds or deletes the linked payroll and split records;
 * DepoisDeGravar can open the split dialog after an insert; AlteracaoEncerrada re-enables the
 * locked fields. The Loaded handler and the movement-type handler decide which panels, buttons and
 * origin options are shown. These choices depend on the ListaCaixaDiario.CaixaLancamentoManual
 * flag, company parameters read through GerenciadorParametros, and queries on the shared Contexto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MouseKeyboardLibrary;
using Cash.IxleTia;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    /// <summary>
    /// Interação lógica para CaixaDiario.xaml
    /// </summary>
    public partial class GridDetalheCaixaDiario : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static, so all instances of this control share one view; each constructor overwrites it
        /// with DetalheCaixaDiario.View, and every method reads the entry being edited from its
        /// CurrentItem.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// Entity context passed in by the creator; used for every lookup here, for deleting
        /// payroll and split rows, and for the SaveChanges calls in the split dialog handlers.
        /// </summary>
        private readonly CashEntidades Contexto;

        public Enum PermissaoTela { get { return (Permissoes.Cash_Movimento_CaixaDiarioTL); } }
        public List<String> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo { get { return (data_emissaoTextBox); } }
        /// <summary>
        /// Exposes the shared static view, so any instance returns the view set by the most
        /// recently constructed one.
        /// </summary>
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return (camposGrid); } }

        /// <summary>
        /// The view is assigned after InitializeComponent, and the data context becomes the view's
        /// current item, which is null when the view has no current item or it is not a
        /// cash_caixa_diario.
        /// </summary>
        public GridDetalheCaixaDiario(CashEntidades contexto)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();

            InitializeComponent();

            View = DetalheCaixaDiario.View;

            cash_caixa_diario itemAtual = View.CurrentItem as cash_caixa_diario;

            DataContext = itemAtual;
        }

        /// <summary>
        /// Sets initial panel and button visibility for an existing entry; for an entry being
        /// added, only the manual-cash swap at the end applies.
        /// </summary>
        private void GridDetalheCaixaDiario_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Both split buttons start collapsed and are revealed only by the checks below, so any
            // path that skips those checks leaves them hidden.
            rateioButton.Visibility = rateioCaixaManualButton.Visibility = Visibility.Collapsed;

            if (!View.IsAddingNew && View.CurrentItem != null)
            {
                cash_caixa_diario itemAtual = View.CurrentItem as cash_caixa_diario;
                // The origin code is padded to two digits and searched as a substring of the code
                // list; for example origin 5 becomes "05", is found, and the split button stays
                // hidden, while origin 3 becomes "03", is not found, and the button is shown.
                if (!"01_02_05_10_13_14_15_16".Contains(itemAtual.tipo_origem_movimento.ToString().PadLeft(2, '0')))
                    rateioButton.Visibility = Visibility.Visible;

                // A linked sale installment is looked for in two steps: first directly by this
                // entry's id, then, if none is found, through the receivable of the receipt this
                // entry points to.
                Boolean temPreRecebimento = Contexto.supra_venda_parcela.Any(p => p.codi_caixa_diario == itemAtual.codi_caixa_diario);
                if (!temPreRecebimento && !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_conta_receber_recebimento))
                {
                    cash_conta_receber_recebimento recebimento = Contexto.cash_conta_receber_recebimento.FirstOrDefault(p => p.codi_conta_receber_recebimento == itemAtual.codi_conta_receber_recebimento);
                    if (recebimento != null) temPreRecebimento = Contexto.supra_venda_parcela.Any(p => p.codi_conta_receber == recebimento.codi_conta_receber);
                }
                // The view-sale button is only collapsed here, never made visible, so when a link
                // exists it keeps its XAML visibility.
                if(!temPreRecebimento) visualizaVendaButton.Visibility = Visibility.Collapsed;

                // An exit entry ("S") that does not debit an employee ledger hides the employee
                // panel; every other case, in manual-cash mode, checks whether the entry's own
                // bank requires a manual split.
                if (itemAtual.tipo_movimento == "S" && itemAtual.stat_debita_ficha_funcionario == false)
                    funcionarioDebitoStackPanel.Visibility = Visibility.Collapsed;
                else if(ListaCaixaDiario.CaixaLancamentoManual)
                {
                    // Reaches the bank through the entry's control navigation; this throws if the
                    // entry has no control or the control has no bank.
                    cash_banco_caixa bancoCaixa = itemAtual.cash_caixa_diario_controle.cash_banco_caixa;
                    if (bancoCaixa.exig_rateio_entrada_caixa_manual)
                        rateioCaixaManualButton.Visibility = Visibility.Visible;
                }
            }
            // In manual-cash mode the manual origin panel replaces the normal one, and the general
            // split button is collapsed again even if the origin check above had shown it.
            origemLanctoCaixaManualStackPanel.Visibility = Visibility.Collapsed;
            if (ListaCaixaDiario.CaixaLancamentoManual)
            {
                origemLanctoStackPanel.Visibility = rateioButton.Visibility = Visibility.Collapsed;
                origemLanctoCaixaManualStackPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Starts a new entry on the shared view and fills defaults; the view stays in its adding
        /// state until the host commits or cancels it.
        /// </summary>
        public void InicializaNovo(Object itemPrevio)
        {
            cash_caixa_diario itemAtual = (cash_caixa_diario)View.AddNew();

            DataContext = itemAtual;

            // Makes the new item current, so CurrentItem, which the other methods read, points to
            // it.
            DetalheCaixaDiario.View.MoveCurrentTo(itemAtual);

            itemAtual.codi_caixa_diario_controle = SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual;
            itemAtual.data_movimento = DateTime.Today;
            // Default modality 1 makes AntesDeGravar set stat_nao_altera_saldo to false, since
            // that flag is true only for modality greater than 1.
            itemAtual.codi_modalidade = (Int16)1;
            itemAtual.tipo_movimento = "E";

            debitoFuncionarioStackPanel.Visibility = Visibility.Collapsed;

            // With the single-day parameter set to "S", the movement date comes from the selected
            // cash control record instead of today, and a simulated Tab key moves focus to the
            // next field.
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
                                                    Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
            {
               cash_caixa_diario_controle controleCaixa =  Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == itemAtual.codi_caixa_diario_controle);
               if (controleCaixa != null) itemAtual.data_movimento = controleCaixa.data_movimento;
               KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            }

            // Moves focus to the first field each time its visibility changes; every call of this
            // method subscribes another handler.
            PrimeiroCampo.IsVisibleChanged +=
                                              (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Validations run in order and the first failure shows a message, focuses the offending
        /// field and returns false; the payroll and split side effects happen only after all checks
        /// pass.
        /// </summary>
        public bool AntesDeGravar()
        {
            cash_caixa_diario itemAtual = View.CurrentItem as cash_caixa_diario;
            // Only one change/opening entry is allowed per cash control: another entry with the
            // same control, type "E" and that origin blocks the save, while the entry's own id is
            // excluded so it can be edited again.
            if (itemAtual.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoAbertura &&
                (Contexto.cash_caixa_diario.Any(p => p.codi_caixa_diario_controle == itemAtual.codi_caixa_diario_controle
                                                  && p.codi_caixa_diario != itemAtual.codi_caixa_diario
                                                  && p.tipo_movimento == "E"
                                                  && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoAbertura)))
            {
                MensagemAlerta.Exibe(
                    Titanium.Login.UsuarioRegistrado.nome_usuario +
                    ", este Caixa já Possui um Lançamento de Troco.",
                    CorFundo.AMARELO);
                return false;
            }

            // Negative values are always rejected; zero is rejected only outside manual-cash mode,
            // so a 0,00 manual entry passes this check.
            if (itemAtual.valo_movimento < 0 ||
                (itemAtual.valo_movimento == 0 && !ListaCaixaDiario.CaixaLancamentoManual))
            {
                MensagemAlerta.Exibe(
                    Titanium.Login.UsuarioRegistrado.nome_usuario +
                    ", O valor do lançamento deve ser MAIOR que 0,00. Por favor, corrija.",
                    CorFundo.AMARELO);
                valorMovimentoTextBox.Focus();
                return false;
            }

            // A null history counts as empty; in manual-cash mode a nine-character history fails
            // and a ten-character one passes.
            if (ListaCaixaDiario.CaixaLancamentoManual && (itemAtual.hist_movimento ?? "").Length < 10)
            {
                MensagemAlerta.Exibe(
                    Titanium.Login.UsuarioRegistrado.nome_usuario +
                    ", informe o Histórico/Observações Complementares (pelo menos 10 letras).",
                    CorFundo.AMARELO);
                historicoTextBox.Focus();
                return false;
            }

            // The payment method is required only for a manual entry that has a nonzero value, so
            // a zero-valued manual entry may have no modality.
            if (ListaCaixaDiario.CaixaLancamentoManual && GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_modalidade) &&
                !GerenciadorObjetos.EstaNuloOuZero(itemAtual.valo_movimento))
            {
                MensagemAlerta.Exibe(
                    Titanium.Login.UsuarioRegistrado.nome_usuario +
                    ", selecione a Forma de Pagamento.",
                    CorFundo.AMARELO);
                meioDePagamentoComboBox.Focus();
                return false;
            }

            // Without the single-day parameter, a date earlier than today asks for confirmation,
            // and any answer other than Yes stops the save; today's or future dates are not
            // prompted.
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
                                        Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) != "S" &&
                            itemAtual.data_movimento < DateTime.Today)
            {
                MessageBoxResult result = MessageBox.Show("ATENÇÃO: A data do lançamento é diferente da data atual. Confirma esse lançamento?", "Confirmação",
                            MessageBoxButton.YesNo);
                if (result != MessageBoxResult.Yes)
                {
                    data_emissaoTextBox.Focus();
                    return false;
                }
            }

            // When the employee-debit panel is hidden the flag is forced to false, so the else
            // branch below deletes any payroll entry still attached.
            if (debitoFuncionarioStackPanel.Visibility != Visibility.Visible)
                itemAtual.stat_debita_ficha_funcionario = false;

            if (itemAtual.stat_debita_ficha_funcionario)
            {
                if (funcionarioDebitoComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(
                            Titanium.Login.UsuarioRegistrado.nome_usuario +
                            ", selecione corretamente o Funcionário.",
                            CorFundo.AMARELO);
                    funcionarioDebitoComboBox.Focus();
                    return false;
                }

                // If the debit date text does not parse, TryParse leaves dataDebito at
                // DateTime.MinValue and any real movement date is later than it, so the save is
                // rejected; equal dates pass, and an earlier movement date passes.
                DateTime dataDebito = DateTime.MinValue;
                DateTime.TryParse(dataDebitoFuncionarioTextBox.Text, out dataDebito);
                if(itemAtual.data_movimento > dataDebito)
                {
                    MensagemAlerta.Exibe(
                           Titanium.Login.UsuarioRegistrado.nome_usuario +
                           ", a Data do débito na Ficha do Funcionário não pode ser anterior ao lançamento na Conta Corrente, verifique.",
                           CorFundo.AMARELO);
                    dataDebitoFuncionarioTextBox.Focus();
                    return false;
                }

                // The discount event is looked up by event number 10; if none exists, codi_evento
                // is set to 0 below.
                cash_evento_folha_pagamento eventoDescontoFuncionario =
                    Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 10);
                    
                // Only the first payroll entry of the movement is used: it is updated in place, or
                // a new one is created and attached below.
                cash_folha_pagamento itemFolha = itemAtual.cash_folha_pagamento.FirstOrDefault();
                Boolean itemNovo = false;
                if (itemFolha == null)
                {
                    itemFolha = new cash_folha_pagamento();
                    itemNovo = true;
                }
                itemFolha.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
                // The selected value must be a string that parses as Int16, otherwise Int16.Parse
                // throws.
                itemFolha.codi_funcionario = Int16.Parse(funcionarioDebitoComboBox.SelectedValue.ToString());
                itemFolha.data_lancamento = dataDebito;
                itemFolha.hist_lancamento = itemAtual.hist_movimento;
                itemFolha.tipo_provento_desconto = "D";
                itemFolha.valo_lancamento = itemAtual.valo_movimento;
                itemFolha.data_documento = itemAtual.data_movimento;
                itemFolha.nume_documento = itemAtual.nume_documento;
                itemFolha.codi_evento = (Int16)(eventoDescontoFuncionario != null
                                                    ? eventoDescontoFuncionario.codi_evento
                                                    : 0);
                // Only a newly created payroll entry is attached; an existing one is already in
                // the collection.
                if(itemNovo) itemAtual.cash_folha_pagamento.Add(itemFolha);
            }
            else
            {
                cash_folha_pagamento itemFolha = itemAtual.cash_folha_pagamento.FirstOrDefault();
                if (itemFolha != null)
                {
                    // The entry is removed from the navigation collection and also marked for
                    // deletion in the context, so the row is deleted when the context is saved.
                    itemAtual.cash_folha_pagamento.Remove(itemFolha);
                    Contexto.cash_folha_pagamento.DeleteObject(itemFolha);
                }
            }

            // Modalities greater than 1 mark the entry as not changing the balance; for example
            // modality 1 gives false and modality 2 gives true.
            itemAtual.stat_nao_altera_saldo = itemAtual.codi_modalidade > 1;

            // Manual-cash entries of type "E" whose bank requires a split open the split dialog,
            // and the save proceeds only if the dialog reports success.
            if(ListaCaixaDiario.CaixaLancamentoManual && itemAtual.tipo_movimento == "E")
            {
                // The bank is found by the code held in SelecaoFiltroCaixaDiario, not through the
                // entry's navigation as in the Loaded handler, and it is used without a null
                // check.
                cash_banco_caixa bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual);
                if (bancoCaixa.exig_rateio_entrada_caixa_manual)
                {
                    // Stays false unless SelecaoSucesso fires, so closing the dialog any other way
                    // returns false and stops the save.
                    bool rateioOk = false;
                    SelecaoRateioCaixaManual selecao = new SelecaoRateioCaixaManual(Window.GetWindow(this), Contexto,
                        itemAtual, bancoCaixa, bancoCaixa.desc_rateio_entrada_caixa_manual);
                    selecao.SelecaoSucesso += (c, e) =>
                    {
                        // Adds only splits with a positive value; the loop below then deletes
                        // attached splits whose id is absent from the dialog's list, iterating
                        // over a copy because it removes items.
                        foreach (cash_caixa_diario_manual_rateio itemCaixaDiarioRateio in
                            selecao.Rateios.Where(p => p.valo_rateio > 0))
                        {
                            itemAtual.cash_caixa_diario_manual_rateio.Add(itemCaixaDiarioRateio);
                        }

                        foreach (
                            cash_caixa_diario_manual_rateio itemCaixaDiarioRateio in
                                itemAtual.cash_caixa_diario_manual_rateio.ToList())
                        {
                            if (
                                !selecao.Rateios.ToList().Exists(
                                    p =>
                                        p.codi_caixa_diario_manual_rateio ==
                                        itemCaixaDiarioRateio.codi_caixa_diario_manual_rateio))
                            {
                                Contexto.cash_caixa_diario_manual_rateio.DeleteObject(itemCaixaDiarioRateio);
                                itemAtual.cash_caixa_diario_manual_rateio.Remove(itemCaixaDiarioRateio);
                            }
                        }

                        selecao.Close();
                        rateioOk = true;
                    };
                    // ShowDialog blocks until the dialog closes, so rateioOk holds its final value
                    // when it is returned; SaveChanges is not called here, unlike in the split
                    // button handler.
                    selecao.ShowDialog();
                    return rateioOk;
                }
            }
            return true;
        }

        /// <summary>
        /// After an insert, the general split dialog opens automatically unless the entry's origin
        /// is in the code list or manual-cash mode is on; the method always returns true.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (isInsercao)
            {
                cash_banco_caixa bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual); 
                // Same padded substring check as in the Loaded handler but with a shorter list:
                // origin 14 gives "14", which is not in this list, so the dialog opens after the
                // insert even though the Loaded handler's list keeps the split button hidden for
                // it.
                if (!"01_02_05_10_13_15".Contains((View.CurrentItem as cash_caixa_diario).tipo_origem_movimento.ToString().PadLeft(2, '0')) && !ListaCaixaDiario.CaixaLancamentoManual) RateiosButtonOnClick(null, null);
            }
                

            return true;
        }

        /// <summary>
        /// Re-enables the two type combo boxes that AoAlterarOuIncluir disables for change/opening
        /// entries.
        /// </summary>
        public void AlteracaoEncerrada()
        {
            tipoOrigemMovimentoComboBox.IsEnabled = tipoMovimentoComboBox.IsEnabled = true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Runs when editing starts: a change/opening entry gets its type and origin locked, and
        /// the single-day parameter makes the date read-only; it always returns true.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            if (View.CurrentItem is cash_caixa_diario && (View.CurrentItem as cash_caixa_diario).tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoAbertura)
            {
                tipoOrigemMovimentoComboBox.IsEnabled = tipoMovimentoComboBox.IsEnabled = false;
            }
            
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                data_emissaoTextBox.IsReadOnly = true;
            
            return true;
        }

        /// <summary>
        /// Edits the manual split of a saved manual entry; entries with a null or zero value are
        /// refused with a message.
        /// </summary>
        private void RateioCaixaManualButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            cash_caixa_diario itemAtual = View.CurrentItem as cash_caixa_diario;
            cash_banco_caixa bancoCaixa = itemAtual.cash_caixa_diario_controle.cash_banco_caixa;
            if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.valo_movimento))
            {
                MensagemAlerta.Exibe("Esse lançamento não possui Valor.", CorFundo.ROXO);
                return;
            }

            SelecaoRateioCaixaManual selecao = new SelecaoRateioCaixaManual(Window.GetWindow(this), Contexto,
                itemAtual, bancoCaixa, itemAtual.cash_caixa_diario_controle.cash_banco_caixa.desc_rateio_entrada_caixa_manual);
            // Reconciles the splits as in AntesDeGravar, then calls SaveChanges, which saves every
            // pending change in the shared context, not only the splits.
            selecao.SelecaoSucesso += (c, e) =>
            {
                foreach (cash_caixa_diario_manual_rateio itemCaixaDiarioRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                {
                    itemAtual.cash_caixa_diario_manual_rateio.Add(itemCaixaDiarioRateio);
                }
                       
                        foreach (
                            cash_caixa_diario_manual_rateio itemCaixaDiarioRateio in
                                itemAtual.cash_caixa_diario_manual_rateio.ToList())
                        {
                            if (
                                !selecao.Rateios.ToList().Exists(
                                    p =>
                                        p.codi_caixa_diario_manual_rateio ==
                                        itemCaixaDiarioRateio.codi_caixa_diario_manual_rateio))
                            {
                                Contexto.cash_caixa_diario_manual_rateio.DeleteObject(itemCaixaDiarioRateio);
                                itemAtual.cash_caixa_diario_manual_rateio.Remove(itemCaixaDiarioRateio);
                            }
                        }

                        Contexto.SaveChanges();
                        selecao.Close();
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Opens the general split dialog for the current entry; DepoisDeGravar also calls it
        /// directly with null arguments, which it does not read.
        /// </summary>
        private void RateiosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            cash_caixa_diario itemAtual = View.CurrentItem as cash_caixa_diario;
            SelecaoRateio selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
            // Keeps positive-value splits, deletes attached splits whose id is absent from the
            // dialog's list, then saves the whole context immediately.
            selecao.SelecaoSucesso += (c, e) =>
                {
                    foreach (cash_caixa_diario_rateio itemCaixaDiarioRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    {
                        itemAtual.cash_caixa_diario_rateio.Add(itemCaixaDiarioRateio);
                    }
                       
                        foreach (
                            cash_caixa_diario_rateio geralCaixaDiarioRateio in
                                itemAtual.cash_caixa_diario_rateio.ToList())
                        {
                            if (
                                !selecao.Rateios.ToList().Exists(
                                    p =>
                                        p.codi_caixa_diario_rateio ==
                                        geralCaixaDiarioRateio.codi_caixa_diario_rateio))
                            {
                                Contexto.cash_caixa_diario_rateio.DeleteObject(geralCaixaDiarioRateio);
                                itemAtual.cash_caixa_diario_rateio.Remove(geralCaixaDiarioRateio);
                            }
                        }

                        Contexto.SaveChanges();
                        selecao.Close();
                };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the employee-debit visibility and the origin options when the movement type
        /// changes; valorMovimentoTextBox_LostFocus also calls it with null arguments, which it
        /// does not read.
        /// </summary>
        private void tipoMovimentoComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early while tipoOrigemMovimentoComboBox is still null, which happens when
            // the event fires during InitializeComponent before the named elements are assigned.
            if (tipoOrigemMovimentoComboBox == null) return;

            // The debit panel shows only when an item after the first is selected in the type
            // combo and manual-cash mode is off; index 0 or no selection (-1) hides it.
            debitoFuncionarioStackPanel.Visibility = tipoMovimentoComboBox.SelectedIndex > 0 && !ListaCaixaDiario.CaixaLancamentoManual 
                                                    ? Visibility.Visible : Visibility.Collapsed;
            
            cash_caixa_diario item = View.CurrentItem as cash_caixa_diario;
            if(item == null) return;

            funcionarioDebitoStackPanel.Visibility = item.stat_debita_ficha_funcionario
                                                         ? Visibility.Visible
                                                         : Visibility.Collapsed;

            // Falls back to the stored type when the combo has no selection, so the options follow
            // the entry even before a selection exists.
            string tipoMov = tipoMovimentoComboBox.SelectedValue == null
                                                          ? item.tipo_movimento
                                                          : tipoMovimentoComboBox.SelectedValue.ToString();

            // The origin list is rebuilt only for an entry being added or for origins below 4 or
            // the manual-entry origin; other origins keep the options already bound.
            if (View.IsAddingNew || 
                item.tipo_origem_movimento < 4 || item.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual)
            {
                List<ItemCaixaCombinacao> GRID_TIPO_ORIGEM_MOVIMENTO =
                        new List<ItemCaixaCombinacao>();


                // Type "E" offers only the manual-entry origin in manual-cash mode; otherwise it
                // always offers change/opening and adds supply and manual entry when their company
                // parameters are "S".
                if (tipoMov == "E")
                {
                    if (ListaCaixaDiario.CaixaLancamentoManual)
                        GRID_TIPO_ORIGEM_MOVIMENTO.Add(new ItemCaixaCombinacao
                            {
                                chaveNumerica = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual,
                                texto = "Entrada/Lançto.Manual"
                            });
                    else
                    {
                        GRID_TIPO_ORIGEM_MOVIMENTO.Add(new ItemCaixaCombinacao
                            {
                                chaveNumerica = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoAbertura,
                                texto = "Troco/Abertura do Caixa"
                            });

                        if (
                            GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
                                                                 Parametros.
                                                                     E_PERMITE_SUPRIMENTO_E_SANGRIA_NO_CAIXA_DIARIO_SN) ==
                            "S")
                            GRID_TIPO_ORIGEM_MOVIMENTO.Add(new ItemCaixaCombinacao
                                {
                                    chaveNumerica = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.SuprimentoCaixa,
                                    texto = "Suprimento de Caixa"
                                });

                        if (
                            GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
                                                                 Parametros.
                                                                     E_PERMITE_OUTRAS_ENTRADAS_LANCTO_MANUAL_NO_CAIXA_DIARIO_SN) ==
                            "S")
                            GRID_TIPO_ORIGEM_MOVIMENTO.Add(new ItemCaixaCombinacao
                                {
                                    chaveNumerica = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual,
                                    texto = "Entrada/Lançto.Manual"
                                });
                    }
                }
                else
                {
                    // Any type other than "E" offers withdrawal only when the supply/withdrawal
                    // parameter is "S", and always offers payment without provision, so this list
                    // is never empty.
                    if (
                            GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
                                                                 Parametros.
                                                                     E_PERMITE_SUPRIMENTO_E_SANGRIA_NO_CAIXA_DIARIO_SN) ==
                            "S")
                        GRID_TIPO_ORIGEM_MOVIMENTO.Add(new ItemCaixaCombinacao
                            {
                                chaveNumerica = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Sangria,
                                texto = "Sangria/Remessa de Caixa"
                            });

                    GRID_TIPO_ORIGEM_MOVIMENTO.Add(new ItemCaixaCombinacao
                        {
                            chaveNumerica = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.PagtoSemProvisao,
                            texto = "Pagamento SEM PROVISÃO"
                        });
                }
                // The origin is read before the combo boxes are repopulated, so the lookup below
                // uses the value the entry had before the rebuild.
                var origemAtual = item.tipo_origem_movimento;
                tipoOrigemMovimentoComboBox.ItemsSource = tipoOrigemLanctoManualComboBox.ItemsSource = GRID_TIPO_ORIGEM_MOVIMENTO;
                // The selection writes back to tipo_origem_movimento through the binding. A rebuild
                // keeps the current origin when it is still offered, otherwise selects the first option.
                int indiceOrigem = GRID_TIPO_ORIGEM_MOVIMENTO.FindIndex(p => Convert.ToInt16(p.chaveNumerica) == origemAtual);
                // Both combo boxes share one list and one selected index; for example, if the
                // entry's origin is not offered, index 0 is selected and the first option is
                // written back.
                tipoOrigemLanctoManualComboBox.SelectedIndex = tipoOrigemMovimentoComboBox.SelectedIndex = indiceOrigem >= 0 ? indiceOrigem : 0;

                // The payment method can be edited only for type "E".
                meioDePagamentoComboBox.defineEditavel(tipoMov == "E");
            }
        }

        private void valorMovimentoTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the value field reruns the rebuild above. For new entries and origins 1–3 or
            // 23, the origin is kept when it is still offered.
            tipoMovimentoComboBox_SelectionChanged(null, null);
        }

        /// <summary>
        /// Finds the linked sale installment with the same two-step lookup as the Loaded handler
        /// and opens the sale; it does nothing when no link is found.
        /// </summary>
        private void visualizarVendaButtonOnClick(object sender, RoutedEventArgs e)
        {
            cash_caixa_diario itemAtual = View.CurrentItem as cash_caixa_diario;
            supra_venda_parcela preRecebimento = Contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_caixa_diario == itemAtual.codi_caixa_diario);
            if(preRecebimento == null)
            {
                if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_conta_receber_recebimento)) return;
                cash_conta_receber_recebimento recebimento = Contexto.cash_conta_receber_recebimento.FirstOrDefault(p => p.codi_conta_receber_recebimento == itemAtual.codi_conta_receber_recebimento);
                if (recebimento != null) preRecebimento = Contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_conta_receber == recebimento.codi_conta_receber);
            }

            if (preRecebimento == null) return;

            // The sale id is cast to Int32, so this throws if codi_venda holds no value.
            GridDetalheIxleTia.CarregaExibeIxleTia((Int32)preRecebimento.codi_venda, Contexto, Window.GetWindow(this));
        }

        /// <summary>
        /// Fills the employee list with employees whose stat_funcionario is not "D"; the third
        /// argument is true when the show-employee-code parameter is not "S".
        /// </summary>
        private void debitaFuncionarioCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if(funcionarioDebitoStackPanel != null)funcionarioDebitoStackPanel.Visibility = Visibility.Visible;
            funcionarioDebitoComboBox.ItemsSource = (new FuncionariosItem(
                    p => p.stat_funcionario != "D", "", GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Titanium.Parametros.E_EXIBE_CODIGO_FUNCIONARIO_NAS_LISTAGENS) != "S").ListaItens);

            // Copies the entry date into the debit date, so the default passes the AntesDeGravar
            // rule that the debit date may not be earlier than the movement date, since equal
            // dates pass.
            dataDebitoFuncionarioTextBox.Text = data_emissaoTextBox.Text;
        }

        private void debitaFuncionarioCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // The null check covers the event firing before the panel field is assigned.
            if (funcionarioDebitoStackPanel != null)funcionarioDebitoStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the employee list as a modal popup that writes the chosen employee back into
        /// funcionarioDebitoComboBox.
        /// </summary>
        private void funcionarioDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            Popup popup = new Popup(new ListaFuncionarios {ListaBaseTela = {AbertaComoPopup = true, ComboBoxRetornoPesquisa =
                    funcionarioDebitoComboBox, TipoComboBoxItem = typeof(FuncionariosItem)}}, Window.GetWindow(this));

            popup.ShowDialog();
        }
    }
}
