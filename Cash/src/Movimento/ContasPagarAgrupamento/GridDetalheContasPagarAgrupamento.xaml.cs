/*
 * Edits one grouping of payable accounts (a cash_conta_pagar_agrupamento) inside a DetalheBase
 * host, always working on the current item of the static View shared with
 * DetalheContasPagarAgrupamento. confirmarPeriodoButton_Click pulls a relacionamento's open
 * payables, filtered by emission and due date ranges, into agrupamento items and links each conta
 * to the group. AntesDeGravar spreads the group's acréscimo and dedução over the linked contas as
 * "S" and "U" dedu_acres entries, then recomputes each conta's totals and rateios.
 * AtualizaTotaisAgrupamento derives the group's totals and situação from its items and payments
 * and refreshes the labels. All reads and writes go through the Contexto passed to the
 * constructor, and the control must sit inside a DetalheBase, because many handlers dereference
 * TryFindParent<DetalheBase> without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Movimento.ContasPagar;
using Cash.Movimento.ContasPagar.Relatorios;
using Cash.Movimento.Reprocessamento;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.ContasPagarAgrupamento
{
using static Titanium.Login;
    public partial class GridDetalheContasPagarAgrupamento : UserControl, IDetalheGrid, INotifyPropertyChanged
    {
        /// <summary>
        /// Permission value exposed to the host through IDetalheGrid.
        /// </summary>
        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ContasAPagarTL; } }

        /// <summary>
        /// Starts as an empty list in the constructor, and nothing in this class adds to it.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Static, so every instance of this control shares one view. Every handler reads the
        /// record it works on from View.CurrentItem, so the grid acts on whatever item that view
        /// currently points at.
        /// </summary>
        private static BindingListCollectionView View;

        public System.Windows.Controls.Panel ContainerCampos => camposGrid;

        public BindingListCollectionView ViewAtual => View;
        /// <summary>
        /// Exposed to the host. InicializaNovo also hooks this field's IsVisibleChanged event to
        /// give it focus.
        /// </summary>
        public UIElement PrimeiroCampo => dataAgrupamentoTextBox;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Entity context supplied by the caller. Queries, DeleteObject calls and SaveChanges all
        /// go through it. Edits to contas, dedu_acres and rateios stay tracked here until this
        /// class or the host saves.
        /// </summary>
        public CashEntidades Contexto;

        /// <summary>
        /// Static flag set to true by InicializaNovo and read by confirmarPeriodoButton_Click.
        /// Nothing in this class sets it back to false.
        /// </summary>
        public static Boolean EstaInserindo { get; set; }

        /// <summary>
        /// Takes View from DetalheContasPagarAgrupamento at construction time. It binds the current
        /// item as DataContext and fills the carteira combo with a leading "TODAS" entry.
        /// </summary>
        public GridDetalheContasPagarAgrupamento(CashEntidades contexto)
        {
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = DetalheContasPagarAgrupamento.View;
            Contexto = contexto;
            // If the view has no current item, the cast yields null and the DataContext becomes
            // null.
            cash_conta_pagar_agrupamento usuarioAtual = (cash_conta_pagar_agrupamento)View.CurrentItem;
            this.DataContext = usuarioAtual;
            List<ItemCaixaCombinacao> dados = new CarteiraCobrancaItem().ListaItens;
            // Key 0 is put first as "TODAS". confirmarPeriodoButton_Click treats a carteira code
            // of 0 as "no carteira filter".
            dados.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));
            // The previous selection, or 0 when there is none, is read before ItemsSource is
            // replaced, and then restored.
            Object selecao = carteiraAgruparComboBox.SelectedValue ?? 0;
            carteiraAgruparComboBox.ItemsSource = dados;
            carteiraAgruparComboBox.SelectedValue = selecao;
        }

        /// <summary>
        /// Runs when the control loads. For an existing record it shows the stored totals, reruns
        /// the totals calculation and saves only if the situação changed. It then replaces both
        /// combo sources, whatever mode the view is in.
        /// </summary>
        private void GridDetalheVenda_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!View.IsAddingNew && View.CurrentItem != null)
            {
                cash_conta_pagar_agrupamento itemAtual =
                    (cash_conta_pagar_agrupamento)View.CurrentItem;
                valorBrutoLabel.Content = $"{itemAtual.valo_documento:###,###,##0.00}";
                valorLiquidoLabel.Content = $"{itemAtual.valo_liquido:###,###,##0.00}";
                // The paid amount is summed from the group's own payment rows, not taken from
                // valo_liquidado.
                Decimal valorPago = itemAtual.cash_conta_pagar_agrupamento_pagamento.Sum(p => p.valo_pagamento);
                valorPagoLabel.Content = $"{valorPago:###,###,##0.00}";
                // The label reads "Troco" when the paid amount reaches the liquid value. Example:
                // liquido 100 and pago 120 show "Troco" with 20. Liquido 100 and pago 70 show
                // "Valor a Pagar" with 30, because Math.Abs keeps the amount positive.
                tipoPagarTrocoLabel.Content = valorPago >= itemAtual.valo_liquido
                    ? @"Troco"
                    : @"Valor a Pagar";
                valorPagarTrocoLabel.Content = $"{Math.Abs(itemAtual.valo_liquido - valorPago):###,###,##0.00}";

                // Após exibição atualiza situação se necessário
                String situacaoAnterior = itemAtual.situ_conta;
                AtualizaTotaisAgrupamento();
                // Compares the status from before and after AtualizaTotaisAgrupamento, so opening
                // a record writes to the database only when its situação was recalculated to
                // something new.
                if (situacaoAnterior != itemAtual.situ_conta) Contexto.SaveChanges();
            }
            // Only active relacionamentos whose tipo_relacionamento contains "F" are offered here.
            // This replaces the list InicializaNovo builds whenever the control loads.
            relacionamentoComboBox.ItemsSource =
                new RelacionamentosItem(p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, "TODOS").ListaItens;
            // Replaces the list built in the constructor with carteiras whose code is above 0.
            carteiraAgruparComboBox.ItemsSource = new CarteiraCobrancaItem(p => p.codi_carteira_cobranca > 0, "TODAS").ListaItens;
        }

        /// <summary>
        /// Prepares a brand-new group. It adds it to the view, makes it current, fills defaults,
        /// loads the percentage parameters and builds the relacionamento list from payables that
        /// are not yet liquidated.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            cash_conta_pagar_agrupamento itemAtual =
                (cash_conta_pagar_agrupamento)View.AddNew();
            this.DataContext = itemAtual;
            // The current item is moved on DetalheContasPagarAgrupamento.View, the view the
            // constructor copied into View, so later View.CurrentItem calls return this new item.
            DetalheContasPagarAgrupamento.View.MoveCurrentTo(itemAtual);
            itemAtual.codi_empresa = EmpresaRegistrada.codi_empresa;
            itemAtual.data_vencimento = itemAtual.data_juros = itemAtual.data_agrupamento = DateTime.Today;
            itemAtual.valo_liquidado = itemAtual.valo_liquido = itemAtual.valo_documento = 0;
            // "NOVA" marks an unsaved group. relacionamentoComboBox_SourceUpdate acts only on this
            // state, and AntesDeGravar turns it into "A PAGAR".
            itemAtual.situ_conta = "NOVA";
            itemAtual.obse_documento = "";
            itemAtual.codi_carteira_cobranca_agrupar = (Int16)0;
            itemAtual.codi_carteira_cobranca = (Int16)0;
            // Copies codi_carteira_cobranca from the last agrupamento of the list. Every row is
            // loaded by ToList, and no ordering is applied before Last().
            if (Contexto.cash_conta_pagar_agrupamento.Any())
                itemAtual.codi_carteira_cobranca = Contexto.cash_conta_pagar_agrupamento.ToList().Last().codi_carteira_cobranca;
            Decimal valorParametroTX = 0;
            // Any "." in the parameter is turned into "," before parsing with the current culture.
            // Example: "2.5" becomes "2,5", which a comma-decimal culture reads as 2.5. If parsing
            // fails, TryParse leaves the out value at 0.
            Decimal.TryParse(GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".",","),
                out valorParametroTX);
            itemAtual.perc_multa = valorParametroTX;
            valorParametroTX = 0;
            Decimal.TryParse(GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".",","),
                out valorParametroTX);
            itemAtual.perc_juro_diario = valorParametroTX;
            // Builds a distinct, name-ordered, untracked list of the relacionamentos that own at
            // least one payable whose situ_conta is not "LIQUIDADA".
            List<geral_relacionamento> relacionamentos = Contexto.cash_conta_pagar.Where(p=>p.situ_conta != "LIQUIDADA").Select(p=>p.geral_relacionamento).Distinct().OrderBy(q=>q.nome_razao_social).AsNoTracking().ToList();
            List<ItemCaixaCombinacao> dados = new List<ItemCaixaCombinacao>();
            foreach (geral_relacionamento relacionamento in relacionamentos)
            {
                // The projected navigation can be null for a payable without a relacionamento, and
                // such entries are left out.
                if (relacionamento != null)
                {
                    // Builds the display text from the razão social. It appends " / " plus the
                    // fantasia name only when that name is non-blank and different, then a space
                    // and nume_ie when it is non-blank. Example: "RAZAO / FANTASIA 123".
                    dados.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = relacionamento.codi_relacionamento,
                        texto = relacionamento.nome_razao_social + 
                                (!String.IsNullOrWhiteSpace(relacionamento.nome_fantasia) && relacionamento.nome_razao_social != relacionamento.nome_fantasia
                        ? " / " + relacionamento.nome_fantasia : "") +
                        (!String.IsNullOrWhiteSpace(relacionamento.nume_ie) ? " " + relacionamento.nume_ie : "")
                    
                    });
                }
            }
            relacionamentoComboBox.ItemsSource = dados;
            relacionamentoComboBox.SelectedIndex = 0;
            EstaInserindo = true;
            // The combo is editable only during insertion. AoAlterarOuIncluir turns this off
            // again.
            relacionamentoComboBox.defineEditavel(true);
            // Each call adds another handler. It focuses the first field on every visibility
            // change, both when the field is shown and when it is hidden.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Validation gate run before the host saves. After the checks pass, it distributes the
        /// group's acréscimo and dedução over each linked conta and recomputes that conta's totals
        /// and rateios. It returns false to stop the save.
        /// </summary>
        public bool AntesDeGravar()
        {
            cash_conta_pagar_agrupamento agrupamentoAtual = (cash_conta_pagar_agrupamento)View.CurrentItem;
            // Refuses a date later than today or with a year before 2016. A null value goes
            // through Convert.ToDateTime as DateTime.MinValue, so it is refused as well.
            if (agrupamentoAtual.data_agrupamento > DateTime.Today || Convert.ToDateTime(agrupamentoAtual.data_agrupamento).Year < 2016)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", Data do Agrupamento Recusada. Verifique !",
                    CorFundo.VERMELHO);
                dataAgrupamentoTextBox.Focus();
                return false;
            }

            // A group whose liquid value is zero or negative cannot be saved.
            if (agrupamentoAtual.valo_liquido <= 0)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", O Agrupamento não pode ter valor igual ou menor que zero.",
                    CorFundo.VERMELHO);
                relacionamentoComboBox.Focus();
                // The simulated Tab moves focus on from the relacionamento combo after it has been
                // focused.
                KeyboardSimulator.KeyPress(Keys.Tab);
                return false;
            }
            // A relacionamento code that is null or 0 is rejected.
            if (GerenciadorObjetos.EstaNuloOuZero(agrupamentoAtual.codi_relacionamento))
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", Cliente inválido.",
                    CorFundo.VERMELHO);
                relacionamentoComboBox.Focus();
                return false;
            }
            // The first save moves the group from "NOVA" to "A PAGAR". Other states are left as
            // they are.
            if (agrupamentoAtual.situ_conta == "NOVA") agrupamentoAtual.situ_conta = "A PAGAR";
            // The item count identifies the last item, which receives the remainder instead of a
            // rounded share.
            Int32 qtdeItens = agrupamentoAtual.cash_conta_pagar_agrupamento_item.Count;
            // Running remainders. Each share assigned to an item is subtracted from these, so the
            // item shares add up to the group totals exactly.
            Decimal acrescimoAgrupamento = agrupamentoAtual.valo_acrescimo;
            Decimal deducaoAgrupamento = agrupamentoAtual.valo_deducao;
            Decimal deducaoAcrescimo = 0;
            // Calcula de/acrescimos nos itens
            Int32 contadorLancamentos = 1;
            // ToList takes a snapshot, so the item collection is not enumerated while dedu_acres
            // rows are added or deleted.
            foreach (cash_conta_pagar_agrupamento_item itemAtual in agrupamentoAtual.cash_conta_pagar_agrupamento_item.ToList())
            {
                    cash_conta_pagar contaPagar =
                    Contexto.cash_conta_pagar.FirstOrDefault( p => p.codi_conta_pagar == itemAtual.codi_conta_pagar);
                    // Items whose conta is not found in the context are skipped.
                    if (contaPagar == null) continue;
                    // The first pass handles the acréscimo with tipo "S". The second pass handles
                    // the dedução with tipo "U".
                    for (Int32 loopItem = 1; loopItem <= 2; loopItem++) // 1 é de acrescimo, 2 é decrescimo
                    {
                        deducaoAcrescimo = loopItem == 1
                        ? agrupamentoAtual.valo_acrescimo
                        : agrupamentoAtual.valo_deducao;
                        String tipoDeducaoAcrescimo = loopItem == 1 ? "S" : "U";
                        String nomeFormataText = loopItem == 1 ? "ACRÉSCIMO" : "DEDUÇÃO";
                        String descricaoDeducaoAcrescimo = nomeFormataText + " DO AGRUPAMENTO Nº " + 
                        agrupamentoAtual.codi_conta_pagar_agrupamento.ToString();
                        // When the group amount is zero or less, the conta's existing entry of
                        // this type, if any, is deleted and nothing new is added.
                        if (deducaoAcrescimo <= 0)
                        {
                            if (contaPagar.cash_conta_pagar_dedu_acres.Any(
                                p => p.tipo_dedu_acres == tipoDeducaoAcrescimo))
                            {
                                cash_conta_pagar_dedu_acres deducaoAcrescimoItem =
                                    contaPagar.cash_conta_pagar_dedu_acres.First(
                                        p => p.tipo_dedu_acres == tipoDeducaoAcrescimo);
                                Contexto.cash_conta_pagar_dedu_acres.DeleteObject(deducaoAcrescimoItem);
                            }
                            continue;
                        }
                        // By default the entry takes what is still left of the group amount. Only
                        // the last item keeps this default.
                        Decimal valorCalculaDeducaoAcrescimo = (loopItem == 1 ? acrescimoAgrupamento : deducaoAgrupamento);
                        if (contaPagar.cash_conta_pagar_dedu_acres.All(
                            p => p.tipo_dedu_acres != tipoDeducaoAcrescimo))
                        {
                            // Calcula proporcional TODOS EXCETO O ÚLTIMO
                            if (contadorLancamentos != qtdeItens)
                                valorCalculaDeducaoAcrescimo =
                                    Math.Round(((contaPagar.valo_aberto/agrupamentoAtual.valo_documento) * deducaoAcrescimo).Value, 2);
                            cash_conta_pagar_dedu_acres novoItem = new cash_conta_pagar_dedu_acres
                            {
                                tipo_dedu_acres = tipoDeducaoAcrescimo,
                                data_dedu_acres = agrupamentoAtual.data_agrupamento,
                                codi_conta_pagar = itemAtual.codi_conta_pagar,
                                desc_dedu_acres = descricaoDeducaoAcrescimo,
                                valo_dedu_acres = valorCalculaDeducaoAcrescimo
                            };
                            contaPagar.cash_conta_pagar_dedu_acres.Add(novoItem);
                        }
                        else // Já existe Acréscimo/Deducao de Agrupamento para este item, apenas atualiza
                        {
                            // Updating an existing entry: the conta's aberto already contains the
                            // old entry. The old value is taken off for "S" and added back for "U"
                            // to recover the base before taking the share. Example: aberto 630
                            // with an old S of 30 gives a base of 600.
                            cash_conta_pagar_dedu_acres itemDeducaoAcrescimo =
                                contaPagar.cash_conta_pagar_dedu_acres.First(p => p.tipo_dedu_acres == tipoDeducaoAcrescimo);
                            if (contadorLancamentos != qtdeItens)
                                valorCalculaDeducaoAcrescimo =
                                        Math.Round((((contaPagar.valo_aberto + (loopItem == 1 ? -itemDeducaoAcrescimo.valo_dedu_acres : itemDeducaoAcrescimo.valo_dedu_acres)) / agrupamentoAtual.valo_documento) * deducaoAcrescimo).Value, 2);
                            itemDeducaoAcrescimo.valo_dedu_acres = valorCalculaDeducaoAcrescimo;
                        }

                        // Abate os valores de inclusão de acréscimo/deducao
                        if (loopItem == 1) acrescimoAgrupamento -=
                            (Decimal)contaPagar.cash_conta_pagar_dedu_acres.ToList().First(
                                p => p.tipo_dedu_acres == "S").valo_dedu_acres;
                        if (loopItem == 2) deducaoAgrupamento -= (Decimal)
                            contaPagar.cash_conta_pagar_dedu_acres.ToList().First(
                                p => p.tipo_dedu_acres == "U").valo_dedu_acres;
                    }
                    // Atualiza Informações Financeiras do Lançamento
                    Decimal valorJurosMulta =
                        contaPagar.cash_conta_pagar_dedu_acres.Where(
                            p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S")
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    Decimal valorBonusDescontoRetCred =
                        contaPagar.cash_conta_pagar_dedu_acres.Where(p => (p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U"))
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    Decimal valorMulta =
                        contaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "M")
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    Decimal valorJuros =
                        contaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "J")
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    contaPagar.valo_liquido = contaPagar.valo_documento + valorMulta + valorJuros + valorJurosMulta - valorBonusDescontoRetCred;
                    contaPagar.valo_liquidado = contaPagar.cash_conta_pagar_pagamento.Sum(p => p.valo_pagamento);
                    // Aberto is liquido minus the conta's summed payments. With no payments, the
                    // example above stays at 634.
                    contaPagar.valo_aberto = contaPagar.valo_liquido - contaPagar.valo_liquidado;
                // Processa Rateios de Custos e Gerenciais
                Decimal? somaCusto = contaPagar.cash_conta_pagar_rateio.Sum(p => p.valo_rateio);
                if (contaPagar.valo_liquido != somaCusto)
                {
                    if (contaPagar.cash_conta_pagar_rateio.Count() != 0)
                    {
                        Decimal? custoRecalcularRatear = contaPagar.valo_liquido - somaCusto;
                        foreach (var rateio in contaPagar.cash_conta_pagar_rateio)
                        {
                            rateio.valo_rateio += rateio.valo_rateio*custoRecalcularRatear/
                                                  somaCusto;
                        }
                        Decimal? somaRateio =
                            contaPagar.cash_conta_pagar_rateio.Sum(p => p.valo_rateio);
                        Decimal? diferencaRateio = contaPagar.valo_liquido - somaRateio;
                        // The last rateio is the final element in the collection's enumeration
                        // order.
                        if (diferencaRateio != 0)
                        {
                            var ultimoRateio =
                                contaPagar.cash_conta_pagar_rateio.ElementAt(
                                    contaPagar.cash_conta_pagar_rateio.Count() - 1);
                            ultimoRateio.valo_rateio += diferencaRateio;
                        }
                    }
                }
                
                // The counter advances once per processed item, so it equals qtdeItens only on the
                // last one.
                contadorLancamentos++;
            }

            // Nothing is saved here. The added, updated and deleted rows stay in Contexto for the
            // host's save.
            return true;
        }

        /// <summary>
        /// After a save, reprocesses the credit limit of the group's relacionamento, unless its
        /// code is null or 0.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            Int16? codigoCliente = ((cash_conta_pagar_agrupamento)View.CurrentItem).codi_relacionamento;
            if (!GerenciadorObjetos.EstaNuloOuZero(codigoCliente))
                new GerenciadorLimiteClientes().ReprocessaLimiteClientes(
                    (Int16)codigoCliente, false);
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Locks the relacionamento combo when the host enters edit or insert mode.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            relacionamentoComboBox.defineEditavel(false);
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        /// <summary>
        /// Opens the relacionamento list, created with 'C', as a modal popup. The chosen entry goes
        /// back into relacionamentoComboBox.
        /// </summary>
        private void clienteButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaRelacionamentos('C');
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            Popup popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Insert is marked handled, so it goes no further, and it runs the include-item action.
        /// </summary>
        private void GridDetalheVenda_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert)
            {
                e.Handled = true;
                incluirItemButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Removes the selected item from the group. It unlinks the conta, deletes that conta's "S"
        /// and "U" entries, recomputes its totals and rateios, then recalculates the group totals,
        /// saves through the host and reprocesses the client limit.
        /// </summary>
        private void excluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The host's visible alterar button is taken to mean the record is not in edit mode,
            // so nothing is removed.
            if (TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario +
                    ", é necessário entrar em modo de edição para alterar dados da venda.",
                    CorFundo.AMARELO);
                return;
            }
            cash_conta_pagar_agrupamento itemAgrupamento = ((cash_conta_pagar_agrupamento)View.CurrentItem);
            // A group must keep at least one item, so its only item cannot be removed.
            if (itemAgrupamento.cash_conta_pagar_agrupamento_item.Count == 1)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario +
                    ", não é permitido o Agrupamento sem Lançamentos.",
                    CorFundo.AMARELO);
                return;
            }

            cash_conta_pagar_agrupamento_item
            contaPagar = itensVendaDataGrid.SelectedCells.First().Item as cash_conta_pagar_agrupamento_item;
            // Refused when the item's aberto is equal to or greater than the group's aberto.
            // Example: group aberto 500 and item aberto 500 is refused.
            if (contaPagar.valo_aberto >= itemAgrupamento.valo_aberto)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario +
                    ", O valor do Lançamento é MAIOR que o VALOR ABERTO.",
                    CorFundo.AMARELO);
                return;
            }
            // Once the group has any payment, items can no longer be removed.
            if (itemAgrupamento.cash_conta_pagar_agrupamento_pagamento.Any())
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario +
                    ", não é permitido excluir Lançamento quando já há baixa Parcial ou Total.",
                    CorFundo.AMARELO);
                return;
            }
            try
            {
                contaPagar.codi_conta_pagar_agrupamento = 0;
                var contaPagarBanco =
                    Contexto.cash_conta_pagar.FirstOrDefault(p => p.codi_conta_pagar == contaPagar.codi_conta_pagar);
                if (contaPagarBanco != null)
                {
                    // Clears the conta's link to the group before its group-derived entries are
                    // removed.
                    contaPagarBanco.codi_agrupamento = 0;
                    cash_conta_pagar_dedu_acres excluiAcrescimoAgrupamento =
                        contaPagarBanco.cash_conta_pagar_dedu_acres.FirstOrDefault(
                            p => p.tipo_dedu_acres == "S");
                    if (excluiAcrescimoAgrupamento != null)
                        Contexto.cash_conta_pagar_dedu_acres.DeleteObject(excluiAcrescimoAgrupamento);

                    cash_conta_pagar_dedu_acres excluiDeducaoAgrupamento =
                        contaPagarBanco.cash_conta_pagar_dedu_acres.FirstOrDefault(
                            p => p.tipo_dedu_acres == "U");
                    if (excluiDeducaoAgrupamento != null)
                        Contexto.cash_conta_pagar_dedu_acres.DeleteObject(excluiDeducaoAgrupamento);

                    Decimal valorJurosMulta =
                        contaPagarBanco.cash_conta_pagar_dedu_acres.Where(
                            p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S")
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    Decimal valorBonusDescontoRetCred =
                        contaPagarBanco.cash_conta_pagar_dedu_acres.Where(
                            p => (p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U"))
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    Decimal valorMulta =
                        contaPagarBanco.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "M")
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    Decimal valorJuros =
                        contaPagarBanco.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "J")
                            .Sum(p => p.valo_dedu_acres) ?? 0m;
                    // Uses the same liquid formula as AntesDeGravar, now without the removed "S"
                    // and "U" values.
                    contaPagarBanco.valo_liquido = contaPagarBanco.valo_documento + valorMulta + valorJuros + valorJurosMulta -
                                            valorBonusDescontoRetCred;
                    contaPagarBanco.valo_liquidado = contaPagarBanco.cash_conta_pagar_pagamento.Sum(p => p.valo_pagamento);
                    contaPagarBanco.valo_aberto = contaPagarBanco.valo_liquido - contaPagarBanco.valo_liquidado;

                    // Processa Rateios de Custos e Gerenciais
                    Decimal? somaCusto = contaPagarBanco.cash_conta_pagar_rateio.Sum(p => p.valo_rateio);
                    if (contaPagarBanco.valo_liquido != somaCusto)
                    {
                        if (contaPagarBanco.cash_conta_pagar_rateio.Count() != 0)
                        {
                            Decimal? custoRecalcularRatear = contaPagarBanco.valo_liquido - somaCusto;
                            foreach (var rateio in contaPagarBanco.cash_conta_pagar_rateio)
                            {
                                rateio.valo_rateio += rateio.valo_rateio * custoRecalcularRatear /
                                                      somaCusto;
                            }
                            Decimal? somaRateio =
                                contaPagarBanco.cash_conta_pagar_rateio.Sum(p => p.valo_rateio);
                            Decimal? diferencaRateio = contaPagarBanco.valo_liquido - somaRateio;
                            if (diferencaRateio != 0)
                            {
                                var ultimoRateio =
                                    contaPagarBanco.cash_conta_pagar_rateio.ElementAt(
                                        contaPagarBanco.cash_conta_pagar_rateio.Count() - 1);
                                ultimoRateio.valo_rateio += diferencaRateio;
                            }
                        }
                    }
                }
                // Removes the item from the group's collection and marks it deleted, so the totals
                // below no longer count it.
                itemAgrupamento.cash_conta_pagar_agrupamento_item.Remove(contaPagar);
                Contexto.cash_conta_pagar_agrupamento_item.DeleteObject(contaPagar);
                AtualizaTotaisAgrupamento();
                // Saves through the host before the client limit is reprocessed.
                TreeHelper.TryFindParent<DetalheBase>(this).GravaRegistro(true);
                Int16? codigoCliente = itemAgrupamento.codi_relacionamento;
                if (!GerenciadorObjetos.EstaNuloOuZero(codigoCliente))
                    new GerenciadorLimiteClientes().ReprocessaLimiteClientes(
                        (Int16) codigoCliente, false);
            }
            catch (Exception problema)
            {
                MessageBox.Show(@"Erro no TryFind<DetalheBase> exclusão do Lançamento Agrupado:" +
                                problema.Message);
            }
            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", exclusão efetuada com sucesso.",
                CorFundo.VERDE);
            // Moves focus to the confirm button, then simulates Tab to move it on from there.
            confirmarPeriodoButton.Focus();
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        /// <summary>
        /// Delete is always marked handled here. Item removal runs only when the grid's selected
        /// cell is not being edited.
        /// </summary>
        private void ItensVendaDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                e.Handled = true;
                if (!itensVendaDataGrid.CelulaSelecionada.IsEditing)
                {
                    excluirItemButton_OnClick(null, null);
                }
            }
        }

        private void RecebimentosDataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (pagamentosBaixaButton.IsEnabled) pagamentosBaixaButton_OnClick(null, null);
        }

        /// <summary>
        /// Opens a modal selector for one more conta. A "LIQUIDADA" group refuses this, except for
        /// the login "SUPORTE" after a Yes answer.
        /// </summary>
        private void incluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_agrupamento itemAtual = (cash_conta_pagar_agrupamento)View.CurrentItem;
            if (itemAtual.situ_conta == "LIQUIDADA")
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario +
                                     ", não é permitido incluir Lançamento em Agrupamento LIQUIDADO.",
                    CorFundo.AMARELO);
                if (UsuarioRegistrado.logi_usuario != "SUPORTE" ||
                    MensagemAlerta.Pergunta("Posso incluir assim mesmo ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) ==
                    BotaoSelecao.NAO)
                    return;
            }
            SelecaoItemAgrupamentoPagar selecaoLancamento = new SelecaoItemAgrupamentoPagar(itemAtual, this.Contexto);
            selecaoLancamento.Owner = Window.GetWindow(this);
            // On success, adds the chosen item and resets valo_documento to the sum of the items'
            // aberto. It saves through the host before AtualizaTotaisAgrupamento runs, so the
            // recalculated totals are written only by a later save.
            selecaoLancamento.SelecaoSucesso += (sender2, args2) =>
            {
                itemAtual.cash_conta_pagar_agrupamento_item.Add(selecaoLancamento.ItemAtual);
                itemAtual.valo_documento = itemAtual.cash_conta_pagar_agrupamento_item.Sum(q => q.valo_aberto);
                TreeHelper.TryFindParent<DetalheBase>(this).GravaRegistro(true);
                AtualizaTotaisAgrupamento();
            };
            // The SelecaoSucesso handler is attached before the modal dialog opens, so it runs
            // while ShowDialog is still blocking.
            selecaoLancamento.ShowDialog();
        }

        private void pagamentosBaixaButton_OnClick(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_agrupamento itemAtual = ((cash_conta_pagar_agrupamento)View.CurrentItem);
        }

        /// <summary>
        /// Shows a 1-based row number in each row header.
        /// </summary>
        private void PagamentossDataGrid_OnLoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// When a binding pushes an edited value into the source, the totals are recalculated first
        /// and then saved through the host.
        /// </summary>
        private void PagamentosDataGrid_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            AtualizaTotaisAgrupamento();
            TreeHelper.TryFindParent<DetalheBase>(this).GravaRegistro(true);
        }

        /// <summary>
        /// Scrolls to the last row only when the grid has 8 or more items.
        /// </summary>
        private void barraRolagemItemFinal()
        {
            if (itensVendaDataGrid.Items.Count < 8) return;
            itensVendaDataGrid.ScrollIntoView(itensVendaDataGrid.Items.GetItemAt(itensVendaDataGrid.Items.Count - 1));
            itensVendaDataGrid.UpdateLayout();
        }

        /// <summary>
        /// Highlights a focused cell. A white cell becomes black with yellow text and a
        /// green-yellow border; any other cell becomes light blue with black text. The comparison
        /// is by reference to the shared Brushes.White instance.
        /// </summary>
        private void ItensDataGridCell_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as DataGridCell).BorderThickness = new Thickness(1);
            (sender as DataGridCell).BorderBrush = Brushes.Red;
            if ((sender as DataGridCell).Background == Brushes.White)
            {
                (sender as DataGridCell).BorderBrush = Brushes.GreenYellow;
                (sender as DataGridCell).Background = Brushes.Black;
                (sender as DataGridCell).Foreground = Brushes.Yellow;
            }
            else
            {
                (sender as DataGridCell).Foreground = Brushes.Black;
                (sender as DataGridCell).Background = Brushes.LightBlue;
            }
        }

        /// <summary>
        /// Undoes the focus colours. Black goes back to white, and any other background becomes
        /// MediumSpringGreen, with blue text and a white border.
        /// </summary>
        private void ItensDataGridCell_LostFocus(object sender, RoutedEventArgs e)
        {
            (sender as DataGridCell).BorderThickness = new Thickness(1);
            (sender as DataGridCell).BorderBrush = Brushes.White;
            (sender as DataGridCell).Foreground = Brushes.Blue;
            if ((sender as DataGridCell).Background == Brushes.Black)
                (sender as DataGridCell).Background = Brushes.White;
            else
            {
                (sender as DataGridCell).Background = Brushes.MediumSpringGreen;
            }
        }

        /// <summary>
        /// Loads the open payables that match the filters into the group. It updates items already
        /// present, links each conta to the group, saves through the host, recalculates and then
        /// saves the context.
        /// </summary>
        private void confirmarPeriodoButton_Click(object sender, RoutedEventArgs e)
        {
            // The host validation runs first, then the same date rule as AntesDeGravar.
            if (!TreeHelper.TryFindParent<DetalheBase>(this).VerificaValidade())
            {
                relacionamentoComboBox.Focus();
                return;
            }
            cash_conta_pagar_agrupamento itemAtual = (cash_conta_pagar_agrupamento)View.CurrentItem;
            if (itemAtual.data_agrupamento > DateTime.Today || Convert.ToDateTime(itemAtual.data_agrupamento).Year < 2016)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", Data do Agrupamento Recusada. Verifique !",
                    CorFundo.VERMELHO);
                dataAgrupamentoTextBox.Focus();
                return;
            }
            Int16? codigoCarteiraCob = itemAtual.codi_carteira_cobranca_agrupar;
            Int16? codigoCliente = itemAtual.codi_relacionamento;
            // A box that does not parse leaves DateTime.MinValue. An empty start box therefore
            // sets no lower bound, and an empty end box excludes every payable.
            DateTime.TryParse(emissaoInicialTextBox.Text, out var emissaoInicial);
            DateTime.TryParse(emissaoFinalTextBox.Text, out var emissaoFinal);
            DateTime.TryParse(vctoInicialTextBox.Text, out var vctoInicial);
            DateTime.TryParse(vctoFinalTextBox.Text, out var vctoFinal);
            DateTime.TryParse(dataJurosTextBox.Text, out var jurosTax);
            // Selects the relacionamento's payables that are not liquidated, are inside both date
            // ranges and are not linked to any group (code 0 or null). The carteira filter applies
            // only when the chosen carteira is not 0.
            var pagamentos = Contexto.cash_conta_pagar.Where(p => p.codi_relacionamento == codigoCliente &&
                                                                  p.situ_conta != "LIQUIDADA" &&
                                                                  p.data_emissao >= emissaoInicial &&
                                                                  p.data_emissao <= emissaoFinal &&
                                                                  p.data_vencimento >= vctoInicial &&
                                                                  p.data_vencimento <= vctoFinal &&
                                                                  (p.codi_agrupamento == 0 || p.codi_agrupamento == null) &&
                                                                  (codigoCarteiraCob == 0 ||
                                                                   p.codi_carteira_cobranca == codigoCarteiraCob)).ToList();
            // Stops only when the query found nothing and no agrupamento item exists in the whole
            // table.
            if (!pagamentos.Any() && !Contexto.cash_conta_pagar_agrupamento_item.Any())
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", sem lançamentos para agrupar.",
                    CorFundo.AMARELO);
                relacionamentoComboBox.Focus();
                return;
            }
            // Caso usuário esteja retornando e já houverem conta pagar amarradas à agrupamento, retorna elas para lista novamente
            if (!pagamentos.Any())
            {
                foreach (cash_conta_pagar_agrupamento_item itemConta in
                    Contexto.cash_conta_pagar_agrupamento_item.Where(p =>
                        p.codi_conta_pagar_agrupamento == itemAtual.codi_conta_pagar_agrupamento).ToList())
                {
                    pagamentos.Add(itemConta.cash_conta_pagar);
                }
            }
            Decimal parametroTXMulta = 0;
            Decimal.TryParse(percMultaAtrasoTextBox.Text.Replace(".",""),
                out parametroTXMulta);
            Decimal parametroTXArredondamento = 0;
            Decimal.TryParse(percJurosAtrasoTextBox.Text.Replace(".", ""),
                out parametroTXArredondamento);
            foreach (cash_conta_pagar pagamento in pagamentos)
            {
                cash_conta_pagar_agrupamento_item novoItem = new cash_conta_pagar_agrupamento_item();
                novoItem.codi_conta_pagar = pagamento.codi_conta_pagar;
                // Links the conta to the group and gives it the group's carteira.
                pagamento.codi_agrupamento = itemAtual.codi_conta_pagar_agrupamento;
                pagamento.codi_carteira_cobranca = itemAtual.codi_carteira_cobranca;
                // The item's acréscimo sums the conta's "J", "A" and "M" entries, and its dedução
                // sums the "D" entries. Null values count as 0.
                novoItem.valo_acrescimo = pagamento.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M")
                    .Sum(q=>q.valo_dedu_acres ?? 0);
                novoItem.valo_deducao = pagamento.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "D")
                    .Sum(q=>q.valo_dedu_acres ?? 0);
                novoItem.valo_liquidado = pagamento.cash_conta_pagar_pagamento.Sum(q=>q.valo_pagamento ?? 0);

                Decimal acrescimoAgrupamento = pagamento.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "S")
                    .Sum(q => q.valo_dedu_acres ?? 0);
                Decimal deducaoAgrupamento = pagamento.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "U")
                    .Sum(q => q.valo_dedu_acres ?? 0);
                // Item aberto leaves out the group's own share: conta aberto − "S" + "U". Example:
                // aberto 634 with S 30 and U 6 gives 610.
                novoItem.valo_aberto = ((pagamento.valo_aberto - acrescimoAgrupamento) + deducaoAgrupamento).Value;
                // Contas are matched by codi_conta_pagar. An item already in the group is updated
                // in place instead of being added twice.
                if (!itemAtual.cash_conta_pagar_agrupamento_item.Any(p => p.codi_conta_pagar == novoItem.codi_conta_pagar))
                {
                    itemAtual.cash_conta_pagar_agrupamento_item.Add(novoItem);
                } 
                else
                {
                    var itemExistente = itemAtual.cash_conta_pagar_agrupamento_item.First(p =>
                        p.codi_conta_pagar == novoItem.codi_conta_pagar);
                    itemExistente.valo_acrescimo = novoItem.valo_acrescimo;
                    itemExistente.valo_deducao = novoItem.valo_deducao;
                    itemExistente.valo_aberto = novoItem.valo_aberto;
                    itemExistente.valo_liquidado= novoItem.valo_liquidado;
                }
            }
            TreeHelper.TryFindParent<DetalheBase>(this).GravaRegistro(true);
            // Reassigns codi_agrupamento on every linked conta, using codi_conta_pagar_agrupamento
            // as it stands after the host save.
            if (EstaInserindo)
            {
                foreach (cash_conta_pagar cashContaPagar in itemAtual.cash_conta_pagar_agrupamento_item.Select(p =>
                    Contexto.cash_conta_pagar.FirstOrDefault(q => q.codi_conta_pagar == p.codi_conta_pagar)).Where(r => r != null))
                {
                    cashContaPagar.codi_agrupamento = itemAtual.codi_conta_pagar_agrupamento;
                }
            }
            AtualizaTotaisAgrupamento();
            // Persists the recalculated totals and the conta links made after the host save.
            Contexto.SaveChanges();
            if (!GerenciadorObjetos.EstaNuloOuZero(codigoCliente))
                new GerenciadorLimiteClientes().ReprocessaLimiteClientes((Int16) codigoCliente, false);
        }

        /// <summary>
        /// Leaving the observação box for a TitaniumButton simulates an F9 key press.
        /// </summary>
        private void observacaoTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is TitaniumButton)
            {
                KeyboardSimulator.KeyPress(Keys.F9);
            }
        }

        /// <summary>
        /// Builds the espelho report from a single AgrupamentoPagar wrapping the current group.
        /// Table 0 receives the group and table 1 its item list. Any exception thrown by Report is
        /// swallowed, and the loading image is hidden afterwards.
        /// </summary>
        private void espelhoButton_OnClick(object sender, RoutedEventArgs e)
        {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
            // Geração do relatório total do agrupamento
            RelatorioBase relatorioAgrupamento = new RelatorioBase("Espelho de Agrupamento", "", new EspelhoAgrupamentoPagar())
            { FonteDeDadosLocal = true };
            List<AgrupamentoPagar> agrupamentos =
                new List<AgrupamentoPagar>() { new AgrupamentoPagar(((cash_conta_pagar_agrupamento)View.CurrentItem)) };
            relatorioAgrupamento.ClasseRelatorio.Database.Tables[0].SetDataSource(agrupamentos);
            relatorioAgrupamento.ClasseRelatorio.Database.Tables[1].SetDataSource(agrupamentos[0].AgrupamentoPagarItemLista);
            try
            {
                new Report(relatorioAgrupamento, true, false);
            } catch (Exception) { }
            carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Only for a "NOVA" group, fills the four date boxes with the minimum and maximum emission
        /// and due dates of the open payables. A code of 0 covers every relacionamento.
        /// </summary>
        private void relacionamentoComboBox_SourceUpdate(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_agrupamento itemAtual = ((cash_conta_pagar_agrupamento)View.CurrentItem);
            if (itemAtual.situ_conta != "NOVA") return;
            Int16? codigoRelacionamento = itemAtual.codi_relacionamento;
            var dadosPagamentosAbertos = Contexto.cash_conta_pagar.Where(p=>(codigoRelacionamento == 0 || p.codi_relacionamento == codigoRelacionamento) &&
                                                                            p.situ_conta != "LIQUIDADA");
            // When no open payable matches, the date boxes keep their current text.
            if (!dadosPagamentosAbertos.Any()) return;
            DateTime dataInicial = dadosPagamentosAbertos.Min(p=>p.data_emissao).Value;
            DateTime dataFinal = dadosPagamentosAbertos.Max(p=>p.data_emissao).Value;
            DateTime vctoInicial = dadosPagamentosAbertos.Min(p => p.data_vencimento).Value;
            DateTime vctoFinal = dadosPagamentosAbertos.Max(p => p.data_vencimento).Value;
            emissaoInicialTextBox.Text = dataInicial.ToShortDateString();
            emissaoFinalTextBox.Text = dataFinal.ToShortDateString();
            vctoInicialTextBox.Text = vctoInicial.ToShortDateString();
            vctoFinalTextBox.Text = vctoFinal.ToShortDateString();
        }

        /// <summary>
        /// Opens the carteira list as a modal popup. The chosen carteira goes back into
        /// carteiraAgruparComboBox.
        /// </summary>
        private void CarteiraAgruparPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaCarteiraCobranca lista = new ListaCarteiraCobranca();
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraAgruparComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);
            Popup popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Recomputes the group: documento = sum of item aberto, liquido = documento + acréscimo −
        /// dedução, liquidado = sum of payments, aberto = liquido − liquidado. Example: items 610
        /// and 400, acréscimo 50, dedução 10, paid 300 gives liquido 1050, aberto 750 and
        /// "PAGTO.PARCIAL".
        /// </summary>
        public void AtualizaTotaisAgrupamento()
        {
            cash_conta_pagar_agrupamento agrupamentoAtual = (cash_conta_pagar_agrupamento) View.CurrentItem;
            agrupamentoAtual.valo_documento = agrupamentoAtual.cash_conta_pagar_agrupamento_item.Sum(q=>q.valo_aberto);
            agrupamentoAtual.valo_liquido = agrupamentoAtual.valo_documento + agrupamentoAtual.valo_acrescimo -
                                            agrupamentoAtual.valo_deducao;
            agrupamentoAtual.valo_liquidado = agrupamentoAtual.cash_conta_pagar_agrupamento_pagamento.Sum(p => p.valo_pagamento);
            agrupamentoAtual.valo_aberto = agrupamentoAtual.valo_liquido - agrupamentoAtual.valo_liquidado;

            valorBrutoLabel.Content = $"{agrupamentoAtual.valo_documento:###,###,##0.00}";
            valorLiquidoLabel.Content = $"{agrupamentoAtual.valo_liquido:###,###,##0.00}";
            valorPagoLabel.Content = $"{agrupamentoAtual.valo_liquidado:###,###,##0.00}";
            tipoPagarTrocoLabel.Content = agrupamentoAtual.valo_liquidado >= agrupamentoAtual.valo_liquido
                ? @"Troco"
                : @"Valor a Pagar";
            valorPagarTrocoLabel.Content = $"{Math.Abs(agrupamentoAtual.valo_liquido - (Decimal)agrupamentoAtual.valo_liquidado):###,###,##0.00}";
            // The group becomes "LIQUIDADA" only when aberto is 0, no payment date is set yet and
            // payments exist. The date comes from the last payment in collection order.
            if (agrupamentoAtual.valo_aberto == 0 && GerenciadorObjetos.EstaNullOuMinValue(agrupamentoAtual.data_pagamento) &&
                agrupamentoAtual.cash_conta_pagar_agrupamento_pagamento.Any())
                {
                    agrupamentoAtual.data_pagamento =
                        agrupamentoAtual.cash_conta_pagar_agrupamento_pagamento.Last().data_pagamento;
                    agrupamentoAtual.situ_conta = "LIQUIDADA";
                }
            else if (agrupamentoAtual.valo_aberto > 0 &&
                agrupamentoAtual.valo_liquidado > 0)
            {
                        agrupamentoAtual.data_pagamento = DateTime.MinValue;
                        agrupamentoAtual.situ_conta = "PAGTO.PARCIAL";
            }
            else if (agrupamentoAtual.valo_liquidado == 0)
            {
                        agrupamentoAtual.data_pagamento = DateTime.MinValue;
                        agrupamentoAtual.situ_conta = "A PAGAR";
            }
            // Outside edit mode (gravar button hidden), the host's alterar button is shown only
            // for "A PAGAR" groups.
            if (TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility != Visibility.Visible) TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility =
                agrupamentoAtual.situ_conta == "A PAGAR"
                    ? Visibility.Visible
                    : Visibility.Collapsed;

            // Recomputes each linked conta found in the context. Its liquid value is documento +
            // ("A", "M", "J", "S") − ("D", "U"), and its aberto and status follow the same steps
            // as for the group.
            foreach (cash_conta_pagar cashContaPagar in agrupamentoAtual.cash_conta_pagar_agrupamento_item.Select(p =>
                Contexto.cash_conta_pagar.FirstOrDefault(q => q.codi_conta_pagar == p.codi_conta_pagar)).Where(r => r != null))
            {
                Decimal? valorJurosMulta =
                    cashContaPagar.cash_conta_pagar_dedu_acres.Where(
                            p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M" || p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "S")
                        .Sum(p => p.valo_dedu_acres);
                Decimal? valorBonusDescontoRetCred =
                    cashContaPagar.cash_conta_pagar_dedu_acres.Where(
                            p => (p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U"))
                        .Sum(p => p.valo_dedu_acres);
                cashContaPagar.valo_liquido = cashContaPagar.valo_documento + valorJurosMulta - valorBonusDescontoRetCred;
                cashContaPagar.valo_liquidado = cashContaPagar.cash_conta_pagar_pagamento.Sum(p => p.valo_pagamento);
                cashContaPagar.valo_aberto = cashContaPagar.valo_liquido - cashContaPagar.valo_liquidado;
                // The conta's date comes from the last payment in its collection. Its situação is
                // set to "LIQUIDADA", "REC.PARCIAL" or "A PAGAR" according to aberto and the
                // amount paid.
                if (cashContaPagar.valo_aberto == 0 && cashContaPagar.cash_conta_pagar_pagamento.Any())
                {
                        cashContaPagar.data_pagamento =
                            cashContaPagar.cash_conta_pagar_pagamento.Last().data_pagamento;
                        cashContaPagar.situ_conta = "LIQUIDADA";
                }
                else if (cashContaPagar.valo_aberto > 0 &&
                    cashContaPagar.valo_liquidado > 0)
                {
                            cashContaPagar.data_pagamento = DateTime.MinValue;
                            cashContaPagar.situ_conta = "REC.PARCIAL";
                }
                else if (cashContaPagar.valo_liquidado == 0)
                {
                            cashContaPagar.data_pagamento = DateTime.MinValue;
                            cashContaPagar.situ_conta = "A PAGAR";
                }
            }
        }
        // Atualiza Totais - Troca % ou R$ para acresc/decresc.
        private void percDeducaoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Turns the dedução percentage into a value: round(documento × pct / 100, 2). Example:
            // 1.5% of 1000 gives 15.
            cash_conta_pagar_agrupamento itemAtual = ((cash_conta_pagar_agrupamento)View.CurrentItem);
            Decimal acrescimo;
            if (Decimal.TryParse(percDeducaoTextBox.Text, out acrescimo))
            {
                itemAtual.valo_deducao = Math.Round(((itemAtual.valo_documento * acrescimo) / 100), 2);
                AtualizaTotaisAgrupamento();
            }
        }

        /// <summary>
        /// Accepts a dedução value no larger than documento and stores the matching percentage:
        /// round(value / documento × 100, 2). Example: 15 over 1000 gives 1.5. A documento of 0
        /// gives 0%.
        /// </summary>
        private void valorDeducaoTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_agrupamento itemAtual = ((cash_conta_pagar_agrupamento)View.CurrentItem);
            Decimal deducao;
            if (Decimal.TryParse(valorDeducaoTextBox.Text, out deducao))
            {
                // A value above documento is refused, and focus stays in the box.
                if (deducao > itemAtual.valo_documento)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario +
                                         ", O valor da Dedução NÃO PODE ser MAIOR que o Valor A PAGAR",
                        CorFundo.VERMELHO);
                    valorDeducaoTextBox.Focus();
                    return;
                }
                itemAtual.perc_deducao = itemAtual.valo_documento == 0
                    ? 0
                    : Math.Round(deducao / itemAtual.valo_documento * 100, 2);
                itemAtual.valo_deducao = deducao;
                AtualizaTotaisAgrupamento();
            }
        }

        /// <summary>
        /// Turns the acréscimo percentage into a value: round(documento × pct / 100, 2). Example:
        /// 5% of 1000 gives 50.
        /// </summary>
        private void percAcrescimoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_agrupamento itemAtual = ((cash_conta_pagar_agrupamento)View.CurrentItem);
            Decimal acrescimo;
            if (Decimal.TryParse(percAcrescimoTextBox.Text, out acrescimo))
            {
                itemAtual.valo_acrescimo = Math.Round(((itemAtual.valo_documento * acrescimo) / 100), 2);
                AtualizaTotaisAgrupamento();
            }
        }

        /// <summary>
        /// Stores the acréscimo value and the matching percentage. Unlike the dedução, it has no
        /// upper limit. A documento of 0 gives 0%.
        /// </summary>
        private void valorAcrescimoTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_agrupamento itemAtual = ((cash_conta_pagar_agrupamento)View.CurrentItem);
            Decimal acrescimo;
            if (Decimal.TryParse(valorAcrescimoTextBox.Text, out acrescimo))
            {
                itemAtual.perc_acrescimo = itemAtual.valo_documento == 0
                    ? 0
                    : Math.Round(acrescimo / itemAtual.valo_documento * 100, 2);
                itemAtual.valo_acrescimo = acrescimo;
                AtualizaTotaisAgrupamento();
            }
        }
    }
}
