/*
 * Drives a WPF detail form that edits one current-account entry (cash_conta_corrente), taken from
 * the shared view's current item. On load it shows or hides buttons and panels based on the
 * entry's origin type, movement type, reversal links, sale links and a company parameter.
 * InicializaNovo adds a new entry with defaults, and AntesDeGravar validates it before the host
 * saves. Before saving, AntesDeGravar also runs the modal apportionment dialog and syncs the
 * rateio children and the employee payroll debit record. The remaining handlers switch the
 * favored-party panels, open search popups and print the CBC report, all reading the entry through
 * View.CurrentItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Data;
using System.Data.Entity;
using Cash.IxleTia;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Movimento.ContaCorrente.Relatorios;
using Cash.Utilitarios;


using Timer = System.Windows.Forms.Timer;

namespace Cash.Movimento.ContaCorrente
{
    public partial class GridDetalheContaCorrente : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContaCorrenteTL; }
        }
        /// <summary>
        /// Created empty in the constructor; no method shown here adds entries to it.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// The emission-date box; InicializaNovo hooks its visibility change to give it focus, and
        /// the date validation sends focus back to it.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return data_emissaoTextBox; }
        }
        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }
        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }
        /// <summary>
        /// Static, so every instance of this control shares one view; each constructor call
        /// reassigns it from DetalheContaCorrente.View, so the most recently built instance decides
        /// what all of them read.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// Context supplied by the host; used for lookups, for deleting rateio and payroll
        /// children, and for the immediate save in the rateio button handler.
        /// </summary>
        private CashEntidades Contexto;

        /// <summary>
        /// View must be assigned after InitializeComponent and before DataContext; the "as" cast
        /// leaves DataContext null when the view has no current cash_conta_corrente.
        /// </summary>
        public GridDetalheContaCorrente(CashEntidades contexto)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();
            InitializeComponent();
            View = DetalheContaCorrente.View;
            var item = View.CurrentItem as cash_conta_corrente;
            this.DataContext = item;
        }

        /// <summary>
        /// Returns early when there is no current entry or no origin type. In that case every panel
        /// keeps its XAML default and the LCDPR farm list is never loaded.
        /// </summary>
        private void GridDetalheContaCorrente_OnLoaded(object sender, RoutedEventArgs e)
        {
            cash_conta_corrente itemAtual = View.CurrentItem as cash_conta_corrente;
            if (itemAtual == null || itemAtual.tipo_conta_origem == null) return;
            bool manual = itemAtual.tipo_conta_origem.Equals("M");
            // String.Contains does a substring test, so any one of the letters T, O, A, H or D
            // hides the rateio button. Adjacent pairs such as "OA" also match, and so does an
            // empty origin string.
            if ("TOAHD".Contains(itemAtual.tipo_conta_origem))
                rateioButton.Visibility = Visibility.Hidden;
            // The reversed check runs first, so an entry with both codes set only gets "
            // (ESTORNADA)" appended. Only an entry that is itself a reversal has the label
            // replaced.
            if (itemAtual.codi_conta_corrente_estorno > 0)
                origemContaCorrenteLabel.Content += " (ESTORNADA)";
            else if (itemAtual.codi_conta_corrente_estornado > 0)
                origemContaCorrenteLabel.Content = "ESTORNO DE CONTA CORRENTE";
            // For manual entries the last favored-type option is dropped. The selection is saved
            // and then restored because replacing ItemsSource can clear the selected value.
            if (manual)
            {
                object tipoFavorecido = tipoFavorecidoComboBox.SelectedValue;
                var lista = new TipoFavorecidoContaCorrenteItem().ListaItens;
                lista.RemoveAt(lista.Count - 1);
                tipoFavorecidoComboBox.ItemsSource = lista;
                tipoFavorecidoComboBox.SelectedValue = tipoFavorecido;
            }
            // A payment-origin entry whose payable is flagged to debit the employee record shows
            // that payable's first payroll record, with its employee and date. The entry's own
            // debit flag is forced to true.
            if (itemAtual.tipo_conta_origem.Equals("P") &&
                itemAtual.cash_conta_pagar_pagamento != null)
            {
                cash_conta_pagar contaPagar = itemAtual.cash_conta_pagar_pagamento.cash_conta_pagar;
                if (contaPagar.stat_debita_ficha_funcionario &&
                    contaPagar.cash_folha_pagamento.Any())
                {
                    cash_folha_pagamento folhaPagamento = contaPagar.cash_folha_pagamento.FirstOrDefault();
                    if (folhaPagamento != null)
                    {
                        // The third argument is true whenever the UtilizaFuncionarioIxleTia_SN
                        // company parameter is anything other than "S"; the same expression is
                        // used in every place that loads employee lists.
                        funcionarioDebitoComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.UtilizaFuncionarioIxleTia_SN) != "S" ).ListaItens;
                        itemAtual.stat_debita_ficha_funcionario = true;
                        funcionarioDebitoComboBox.SelectedValue = folhaPagamento.codi_funcionario;
                        dataDebitoFuncionarioTextBox.Text = folhaPagamento.data_lancamento.Value.ToShortDateString();
                    }
                }
            }
            // Credit entries hide the whole debit-to-employee panel, and debit entries with the
            // box unchecked hide only the employee sub-panel. The handler call below then sets the
            // outer panel again from tipo_movimento, and its result is the one that stays.
            if (itemAtual.tipo_movimento.Equals("C"))
                debitoFuncionarioStackPanel.Visibility = Visibility.Hidden;
            else if (!debitaFuncionarioCheckBox.IsChecked.EhVerdadeiro())
                funcionarioDebitoStackPanel.Visibility = Visibility.Hidden;
            // A sale link is searched first directly by the entry code. If none is found, it is
            // searched through the entry's receipt, then the receipt's receivable, then a sale
            // installment on that receivable. visualizarVendaButtonOnClick follows the same chain.
            bool temVenda = Contexto.supra_venda_parcela.Any(p => p.codi_conta_corrente == itemAtual.codi_conta_corrente);
            if (!temVenda && !itemAtual.codi_conta_receber_recebimento.EstaNuloOuZero())
            {
                var recebimento =
                    Contexto.cash_conta_receber_recebimento.FirstOrDefault(
                        p => p.codi_conta_receber_recebimento == itemAtual.codi_conta_receber_recebimento);
                if (recebimento != null)
                    temVenda = Contexto.supra_venda_parcela.Any(p => p.codi_conta_receber == recebimento.codi_conta_receber);
            }
            if (! temVenda)
                visualizaVendaButton.Visibility = Visibility.Hidden;
            // Called with null arguments only to apply the label, debit-panel visibility and
            // launch-type list for the current movement type; the handler ignores its arguments.
            TipoOperacaoComboBox_OnSourceUpdated(null, null);
            // Hiding this panel also turns off the farm checks in AntesDeGravar, because they run
            // only while the panel is visible.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIVRO_CAIXA_DE_PRODUTOR_RURAL_LCDPR_SN) != "S")
            {
                dadosLCDPRStackPanel.Visibility = Visibility.Hidden;
            }
            else
            {
                List<ItemCaixaCombinacao> fazendas = new FazendaItem().ListaItens;
                // Key 0 labelled "Nenhuma" is placed first so that codi_fazenda = 0, the default
                // set in InicializaNovo, has a matching option.
                fazendas.Insert(0, new ItemCaixaCombinacao { chaveNumerica = (short)0, texto = "Nenhuma" });
                propriedadeRuralComboBox.ItemsSource = fazendas;

            }
        }

        /// <summary>
        /// Adds the row through the shared view and makes it current, since every other method
        /// reads View.CurrentItem. Defaults are a credit ("C"), manual origin ("M"), favored type
        /// "R" and amount 0; the 0 amount is rejected by AntesDeGravar until the user enters a
        /// positive value. The date is copied from the previous entry when one is passed, otherwise
        /// it is today.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            cash_conta_corrente item = (cash_conta_corrente)View.AddNew();
            this.DataContext = item;
            DetalheContaCorrente.View.MoveCurrentTo(item);
            var itemAntigo = (cash_conta_corrente)itemPrevio;
            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            item.codi_banco_caixa = SelecaoFiltroContaCorrente.BancoCaixaAtual;
            item.data_movimento = itemAntigo == null ? DateTime.Today : itemAntigo.data_movimento;
            item.tipo_movimento = "C";
            item.tipo_conta_origem = "M";
            item.valo_movimento = 0 ;
            item.codi_fazenda = 0;
            item.tipo_origem_favorecido = "R";

            codigoContaCorrenteLabel.Content = "NOVO";
            // Focuses the date box whenever its visibility changes, such as when the new-entry
            // form is shown.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Returns false to stop the save, after showing an alert and focusing the field at fault.
        /// The checks run in order: amount, date, farm consistency, modal apportionment, favored
        /// name, then payroll debit. Changes made by the earlier steps, such as rateio additions
        /// and deletions, stay on the entry even if a later step fails.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_conta_corrente;
            // Rejects zero and negative amounts; an amount of 0,00 from InicializaNovo fails here.
            if (itemAtual.valo_movimento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", O valor do lançamento deve ser MAIOR que 0,00. Por favor, corrija.");
                valorMovimentoTextBox.Focus();
                return false;
            }
            if (!validaDataLancamento())
            {
                return false;
            }

            // Applies only while the LCDPR panel is shown. Launch type "0", which the alert text
            // says is kept out of the book, must have no farm, and every other launch type must
            // have one. For example, type "0" with farm 3 is rejected, and type "1" with farm 0 or
            // null is rejected.
            if (dadosLCDPRStackPanel.Visibility == Visibility.Visible)
            {
                if (itemAtual.tipo_lancamento == "0" && (itemAtual.codi_fazenda) > 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", se não entra no Livro Caixa, não deve informar Propriedade Rural.");

                    propriedadeRuralComboBox.Focus();
                    return false;
                }
                if (itemAtual.tipo_lancamento != "0" && itemAtual.codi_fazenda.EstaNuloOuZero())
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ",se entra no Livro Caixa, deve informar Propriedade Rural.");
                    propriedadeRuralComboBox.Focus();
                    return false;
                }
            }
            // The dialog opens on every save. rateadoSucesso is set only inside the success
            // handler, so closing the dialog any other way leaves it false and blocks the save.
            var selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
            var rateadoSucesso = false;
            selecao.SelecaoSucesso += (c, e) =>
                                          {
                                              // Rateios with a positive value are attached to the
                                              // entry. Existing children whose code is missing
                                              // from the dialog's list are then deleted from the
                                              // context and detached.
                                              foreach (cash_conta_corrente_rateio item in selecao.Rateios.ToList().Where(p => p.valo_rateio > 0))
                                              {
                                                  itemAtual.cash_conta_corrente_rateio.Add(item);
                                              }
                                              foreach (cash_conta_corrente_rateio geralContacorrenteRateio in
                                                  itemAtual.cash_conta_corrente_rateio.ToList())
                                              {
                                                  if (!selecao.Rateios.ToList().Exists(p => p.codi_conta_corrente_rateio == geralContacorrenteRateio.codi_conta_corrente_rateio))
                                                  {
                                                      Contexto.cash_conta_corrente_rateio.DeleteObject(
                                                          geralContacorrenteRateio
                                                          );
                                                      itemAtual.cash_conta_corrente_rateio.Remove(geralContacorrenteRateio);
                                                  }
                                              }
                                              selecao.Close();
                                              // The sum of the dialog's rateios must equal the
                                              // entry amount exactly. For example, 60 + 40 passes
                                              // for an amount of 100, and 60 + 30 fails.
                                              rateadoSucesso = selecao.Rateios.Sum(p => p.valo_rateio) == itemAtual.valo_movimento;
                                          };
            selecao.ShowDialog();
            if (!rateadoSucesso)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", O rateio não foi concluído. É necessário concluir o rateio antes de salvar a conta corrente.");
                valorMovimentoTextBox.Focus();
                return false;
            }
            // Atualiza o campo com o nome para evitar ser necessário join
            if (itemAtual.tipo_origem_favorecido == "R" && itemAtual.codi_relacionamento.HasValue)
            {
                // The code is copied into a local before the query. The relationship name is cut
                // to 45 characters. First throws if no relationship with that code exists.
                var codigoRelacionamento = itemAtual.codi_relacionamento;
                itemAtual.nome_origem_favorecido = Contexto.geral_relacionamento.First(p => p.codi_relacionamento == codigoRelacionamento).nome_razao_social.Trunca(45);
            }
            if (itemAtual.tipo_origem_favorecido == "U" && itemAtual.codi_funcionario.HasValue)
            {
                // Same lookup for employees; unlike the relationship name, the employee name is
                // stored without truncation.
                var codigoFuncionario = itemAtual.codi_funcionario;
                itemAtual.nome_origem_favorecido = Contexto.geral_funcionario.First(p => p.codi_funcionario == codigoFuncionario).nome_funcionario;
            }
            // Trata débito em ficha de funcionário
            // Se não visível, não debita.
            if (debitoFuncionarioStackPanel.Visibility != Visibility.Visible)
                itemAtual.stat_debita_ficha_funcionario = false;
            // When TryParse fails, dataDebito stays DateTime.MinValue, and any movement date is
            // later than that. As a result, an empty or unreadable debit date is rejected by the
            // first check below.
            if (itemAtual.stat_debita_ficha_funcionario)
            {
                DateTime dataDebito;
                DateTime.TryParse(dataDebitoFuncionarioTextBox.Text, out dataDebito);
                if (itemAtual.data_movimento > dataDebito)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data do débito na Ficha do Funcionário não pode ser anterior ao lançamento na Conta Corrente, verifique.");
                    dataDebitoFuncionarioTextBox.Focus();
                    return false;
                }
                if (funcionarioDebitoComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione corretamente o Funcionário.");
                    funcionarioDebitoComboBox.Focus();
                    return false;
                }
                // The discount event is looked up by event number 10; when that event is missing,
                // codi_evento is stored as 0.
                var eventoDesconto = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 10);
                cash_folha_pagamento folhaPagamento = itemAtual.cash_folha_pagamento.FirstOrDefault();
                // For an entry from a payable payment whose payable already holds the payroll
                // record, no second one is created; the payable's record stays as it is.
                bool folhaNaContaPagar = folhaPagamento == null && itemAtual.tipo_conta_origem == "P" &&
                    itemAtual.cash_conta_pagar_pagamento != null &&
                    itemAtual.cash_conta_pagar_pagamento.cash_conta_pagar.cash_folha_pagamento.Any();
                // Marks a record built here so that only such a record is attached below; an
                // existing record is just updated in place.
                bool novaFolha = false;
                if (folhaPagamento == null)
                {
                    folhaPagamento = new cash_folha_pagamento();
                    novaFolha = true;
                }
                folhaPagamento.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
                // The selected value must print as a number within the short range, or short.Parse
                // throws.
                folhaPagamento.codi_funcionario = short.Parse(funcionarioDebitoComboBox.SelectedValue.ToString());
                folhaPagamento.data_lancamento = dataDebito;
                folhaPagamento.hist_lancamento = itemAtual.hist_movimento;
                folhaPagamento.tipo_provento_desconto = "D";
                folhaPagamento.valo_lancamento = itemAtual.valo_movimento.Value;
                folhaPagamento.data_documento = itemAtual.data_movimento;
                folhaPagamento.nume_documento = itemAtual.nume_documento;
                folhaPagamento.codi_evento = (short)(eventoDesconto != null ? eventoDesconto.codi_evento : 0);
                // When the payable already holds a payroll record, the newly filled object is
                // never attached, so no second record is saved for it.
                if (novaFolha && !folhaNaContaPagar)
                    itemAtual.cash_folha_pagamento.Add(folhaPagamento);
            }
            else
            {
                // With debit off, which also covers a hidden panel, the entry's first payroll
                // record is removed from the entry and deleted from the context.
                cash_folha_pagamento folhaPagamento = itemAtual.cash_folha_pagamento.FirstOrDefault();
                if (folhaPagamento != null)
                {
                    itemAtual.cash_folha_pagamento.Remove(folhaPagamento);
                    Contexto.cash_folha_pagamento.DeleteObject(folhaPagamento);
                }
            }
            // Runs last, so favored type "A" always stores the fixed name whatever the earlier
            // steps set.
            if (itemAtual.tipo_origem_favorecido == "A")
                itemAtual.nome_origem_favorecido = "AJUSTE";
            return true;
        }

        /// <summary>
        /// Host hook after saving; always lets the flow continue.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        /// <summary>
        /// Host hook on cancel; always lets the cancel proceed.
        /// </summary>
        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Host hook before edit or insert; always allows it.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        /// <summary>
        /// Apportionment outside the save flow. A writable document box is taken as edit mode and
        /// blocks the action. For an already saved entry, a writable amount box blocks it too.
        /// </summary>
        private void RateiosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var itemAtual = View.CurrentItem as cash_conta_corrente;
            if (!nume_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.AMARELO);
                return;
            }
            if (!valorMovimentoTextBox.IsReadOnly && itemAtual.codi_conta_corrente != 0)
            {
                MensagemAlerta.Exibe(
                    "Para efetuar rateios, é necessário sair do modo de alteração, gravando ou cancelando as alterações efetuadas.", CorFundo.AMARELO);
                valorMovimentoTextBox.Focus();
                return;
            }
            // Unlike AntesDeGravar, this path does not require the rateio total to match the
            // amount. Its SaveChanges call writes every pending change in the context, not only
            // the rateios.
            var selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
            selecao.SelecaoSucesso += (c, e) =>
                                          {
                                              foreach (cash_conta_corrente_rateio item in selecao.Rateios.ToList().Where(p => p.valo_rateio > 0))
                                              {
                                                  itemAtual.cash_conta_corrente_rateio.Add(item);
                                              }
                                              foreach (cash_conta_corrente_rateio geralContacorrenteRateio in
                                                  itemAtual.cash_conta_corrente_rateio.ToList())
                                              {
                                                  if (!selecao.Rateios.ToList().Exists(p => p.codi_conta_corrente_rateio == geralContacorrenteRateio.codi_conta_corrente_rateio))
                                                  {
                                                      Contexto.cash_conta_corrente_rateio.DeleteObject(
                                                          geralContacorrenteRateio
                                                          );
                                                      itemAtual.cash_conta_corrente_rateio.Remove(geralContacorrenteRateio);
                                                  }
                                              }
                                              Contexto.SaveChanges();
                                              selecao.Close();
                                          };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Looks the sale up through the same chain as OnLoaded: the direct entry link first, then
        /// receipt to receivable to sale installment. It does nothing when neither lookup finds a
        /// sale.
        /// </summary>
        private void visualizarVendaButtonOnClick(object sender, RoutedEventArgs e)
        {
            cash_conta_corrente itemAtual = View.CurrentItem as cash_conta_corrente;
            var venda = Contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_conta_corrente == itemAtual.codi_conta_corrente);
            if (venda == null)
            {
                if (itemAtual.codi_conta_receber_recebimento.EstaNuloOuZero())
                    return;
                var recebimento =
                    Contexto.cash_conta_receber_recebimento.FirstOrDefault(
                        p => p.codi_conta_receber_recebimento == itemAtual.codi_conta_receber_recebimento);
                if (recebimento != null)
                    venda =
                        Contexto.supra_venda_parcela.FirstOrDefault(
                            p => p.codi_conta_receber == recebimento.codi_conta_receber);
            }
            if (venda != null)
            {
                // Opens the sale's detail with the sale code cast to int, using the shared context
                // and this window as owner.
                GridDetalheIxleTia.CarregaExibeIxleTia((int)venda.codi_venda, Contexto, Window.GetWindow(this));
            }
        }

        /// <summary>
        /// Ignores events that only remove a selection. The name label is always shown.
        /// </summary>
        private void tipoFavorecidoComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;
            cash_conta_corrente item = View.CurrentItem as cash_conta_corrente;
            object valorAdicionado = e.AddedItems[0];
            this.nomeLabel.Visibility = Visibility.Visible;

            // Each favored type shows its own panel, hides the rest, and clears the selection of
            // the combos it hides. "A" shows no panel at all. "U" also reloads the employee list.
            switch ((valorAdicionado as ItemCaixaCombinacao).chaveCaractere)
            {
                case "R":
                    funcionarioComboBox.SelectedIndex = transferenciaComboBox.SelectedIndex = -1;
                    funcionarioStackPanel.Visibility
                        = transferenciaStackPanel.Visibility
                        = naoCadastradoStackPanel.Visibility = Visibility.Hidden;
                    relacionamentoStackPanel.Visibility = Visibility.Visible;
                    break;
                case "N":
                    relacionamentoComboBox.SelectedIndex = funcionarioComboBox.SelectedIndex =
                    transferenciaComboBox.SelectedIndex = -1;
                    relacionamentoStackPanel.Visibility
                        = funcionarioStackPanel.Visibility
                        = transferenciaStackPanel.Visibility = Visibility.Hidden;
                    naoCadastradoStackPanel.Visibility = Visibility.Visible;
                    break;
                case "A":
                    relacionamentoComboBox.SelectedIndex =
                    transferenciaComboBox.SelectedIndex = funcionarioComboBox.SelectedIndex = -1;
                    relacionamentoStackPanel.Visibility
                        = funcionarioStackPanel.Visibility
                        = transferenciaStackPanel.Visibility = naoCadastradoStackPanel.Visibility = Visibility.Hidden;
                    break;
                case "U":
                    relacionamentoComboBox.SelectedIndex
                        = transferenciaComboBox.SelectedIndex = -1;
                    relacionamentoStackPanel.Visibility
                        = transferenciaStackPanel.Visibility = naoCadastradoStackPanel.Visibility = Visibility.Hidden;
                    funcionarioStackPanel.Visibility = Visibility.Visible;
                    funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.UtilizaFuncionarioIxleTia_SN) != "S").ListaItens;
                    break;
                // Unlike the other cases, "T" hides only the relationship and employee combos and
                // their search buttons, not their panels, and then shows the transfer combo.
                case "T":
                    relacionamentoComboBox.SelectedIndex = -1;
                    relacionamentoComboBox.Visibility =relacionamentoPesquisaButton.Visibility = Visibility.Hidden;
                    funcionarioComboBox.Visibility = funcionariosPesquisaButton.Visibility = Visibility.Hidden;
                    // The transfer list is loaded only when the entry has a bank or cash account.
                    // Inside this check the account always has a value, so the list is built from
                    // that account's code.
                    if (item.codi_banco_caixa != null)
                        transferenciaComboBox.ItemsSource = new BancoCaixaItem(!item.codi_banco_caixa.HasValue ? default(short?) : item.codi_banco_caixa.Value).ListaItens;
                    transferenciaComboBox.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Opens the relationship list as a modal popup, which writes the chosen item back into
        /// relationshipComboBox as a RelacionamentosItem.
        /// </summary>
        private void RelacionamentoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            Popup popup = new Popup(new ListaRelacionamentos('T')
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = this.relacionamentoComboBox,
                    TipoComboBoxItem = typeof(RelacionamentosItem)
                }
            }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void FuncionariosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Same popup pattern for employees, returning into the favored-employee combo.
            var popup = new Popup(new ListaFuncionarios()
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = this.funcionarioComboBox,
                    TipoComboBoxItem = typeof(FuncionariosItem)
                }
            }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// The date must lie within the filter range currently selected in
        /// SelecaoFiltroContaCorrente, with both ends included, and must not be after today. For
        /// example, with a filter of 1 to 31 January, an entry dated 2 February fails the first
        /// test. A date of tomorrow that is still inside the range fails the second test.
        /// </summary>
        private bool validaDataLancamento()
        {
            var itemAtual = View.CurrentItem as cash_conta_corrente;
            if (itemAtual.data_movimento < SelecaoFiltroContaCorrente.DataInicialAtual || itemAtual.data_movimento > SelecaoFiltroContaCorrente.DataFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a data do Lançamento está FORA DO PERÍODO filtrado.", CorFundo.AMARELO);
                data_emissaoTextBox.Focus();
                return false;
            }

            // Only the date parts are compared, so a timestamp from later today still passes.
            if (itemAtual.data_movimento.Value.Date > DateTime.Today.Date)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é permitido Lançamento com Data Futura.", CorFundo.AMARELO);
                data_emissaoTextBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Entering the document number re-runs the date check; each failure shows the alert and
        /// returns focus to the date box.
        /// </summary>
        private void nume_documentoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (! validaDataLancamento())
                data_emissaoTextBox.Focus();
        }

        private void funcionarioDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Same popup pattern, returning into the payroll-debit employee combo.
            var popup = new Popup(new ListaFuncionarios()
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = this.funcionarioDebitoComboBox,
                    TipoComboBoxItem = typeof(FuncionariosItem)
                }
            }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// The null check guards against calls made before the panel field is assigned, such as
        /// while the XAML is still loading. The list is reloaded and the previous selection
        /// restored because replacing ItemsSource can clear it.
        /// </summary>
        private void debitaFuncionarioCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (funcionarioDebitoStackPanel != null)
            {
                funcionarioDebitoStackPanel.Visibility = Visibility.Visible;
                object funcionario = funcionarioDebitoComboBox.SelectedValue;
                funcionarioDebitoComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.UtilizaFuncionarioIxleTia_SN) != "S").ListaItens;
                funcionarioDebitoComboBox.SelectedValue = funcionario;
            }
        }

        /// <summary>
        /// Hides only the employee sub-panel; the debit flag itself is handled by AntesDeGravar.
        /// </summary>
        private void debitaFuncionarioCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (funcionarioDebitoStackPanel != null)
                funcionarioDebitoStackPanel.Visibility = Visibility.Hidden;
        }

        private void CBCButton_OnClick(object sender, RoutedEventArgs e)
        {
            ImprimeCBC(View.CurrentItem as cash_conta_corrente);
        }

        /// <summary>
        /// Builds one report row per rateio, or a single row with empty apportionment fields when
        /// there are none, so the header data always prints. For example, an entry with 3 rateios
        /// gives 3 rows that each repeat the bank, date, amount and history. Whether a printer name
        /// was given is passed to Report as its second argument.
        /// </summary>
        public static void ImprimeCBC(cash_conta_corrente lanctoBancoCaixa, string nomeImpressora = "")
        {
            var rateios = new List<DadosControleBancoCaixa>();
            int quantosRateios = lanctoBancoCaixa.cash_conta_corrente_rateio.Count;
            if (quantosRateios == 0) quantosRateios = 1;
            for (int i = 0; i < quantosRateios; i++)
            {
                string centroDeCustoss = ""; string contaOperacional = "";
                string contaContabil = "";
                decimal valorRateio = 0;
                if (lanctoBancoCaixa.cash_conta_corrente_rateio.Any())
                {
                    // The collection is copied to a list on each pass and indexed by i; the loop
                    // limit was taken from the same collection's Count.
                    cash_conta_corrente_rateio rateio = lanctoBancoCaixa.cash_conta_corrente_rateio.ToList()[i];
                    centroDeCustoss = rateio.cash_centro_custo.codi_centro_custo + "-" + rateio.cash_centro_custo.nome_centro_custo;
                    contaOperacional = rateio.cash_conta_operacional.nume_codigo_reduzido + "- " + rateio.cash_conta_operacional.nome_conta_operacional;
                    contaContabil = rateio.codi_conta_radar.ToString();
                    valorRateio = rateio.valo_rateio.GetValueOrDefault();
                }
                DadosControleBancoCaixa dados = new DadosControleBancoCaixa
                {
                    TituloCBC = "CBC-Controle de Banco ou Caixa nº " + lanctoBancoCaixa.codi_conta_corrente,
                    Relacionamento = lanctoBancoCaixa.nome_origem_favorecido,
                    NumeroDocumento = lanctoBancoCaixa.nume_documento,
                    OrigemLancto = (string)new ConversorOrigemContaCorrente().Convert(lanctoBancoCaixa.tipo_conta_origem, null, null, null),
                    DebitoCredito = lanctoBancoCaixa.tipo_movimento == "D" ? "DÉBITO" : "CRÉDITO",
                    NomeBancoCaixa = lanctoBancoCaixa.cash_banco_caixa.nume_codigo_reduzido + "-" + lanctoBancoCaixa.cash_banco_caixa.nome_banco_caixa,
                    DataLancamento = lanctoBancoCaixa.data_movimento.Value,
                    ValorOriginal = lanctoBancoCaixa.valo_movimento.GetValueOrDefault(),
                    Historico = lanctoBancoCaixa.hist_movimento,
                    CentroDeCustoss = centroDeCustoss,
                    ContaOperacional = contaOperacional,
                    ContaContabil = contaContabil,
                    ValorRateio = valorRateio,
                };
                rateios.Add(dados);
            }
            // The report reads the local list set as its data source, not a database query.
            RelatorioBase relatorioCBC = new RelatorioBase("CBC-Controle de Banco ou Caixa", "", new CBC_ControleBancoCaixa())
            {
                FonteDeDadosLocal = true
            };
            relatorioCBC.ClasseRelatorio.SetDataSource(rateios);
            new Report(relatorioCBC,
                 String.IsNullOrEmpty(nomeImpressora), false, nomeImpressora);
        }

        /// <summary>
        /// Movement type "D" labels the party as "Favorecido" and shows the employee-debit panel.
        /// Any other type labels it "Emissor" and collapses the panel, so AntesDeGravar then clears
        /// the debit flag.
        /// </summary>
        private void TipoOperacaoComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            cash_conta_corrente itemAtual = View.CurrentItem as cash_conta_corrente;
            string tipoContaCorrente = itemAtual.tipo_movimento;
            favorecidoEmitenteLabel.Content = tipoContaCorrente == "D" ? "Favorecido" : "Emissor";
            debitoFuncionarioStackPanel.Visibility = tipoContaCorrente == "D" ? Visibility.Visible : Visibility.Collapsed;
            // Troca os tipos de lançamento possíveis conforme a operação
            tipoLancamentoComboBox.ItemsSource = new TipoLancamentoLCDPRItem(tipoContaCorrente).ListaItens;
        }
    }
}
