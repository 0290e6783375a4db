/*
 * Edits one payment-method record in a detail grid that implements IDetalheGrid. The grid is bound
 * to the cash_forma_pagamento set of the given CashEntidades context through a
 * BindingListCollectionView, and every handler reads that view's current item. Which panels show
 * depends on the record's sale-mode code and installment count. For that reason the load handler,
 * AoAlterarOuIncluir and the mode combo's update and focus events all go through
 * meioDePagamentoComboBox_OnSourceUpdated, which in turn calls
 * NumeroParcelasTextBox_OnSourceUpdated and baixaAutomatica_OnSourceUpdated. AntesDeGravar checks
 * the current record against the context before saving, and the lookup buttons open popup lists
 * that write the chosen value back into a combo.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Cash.Cadastro.BancosCaixa;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Cadastro.Financeiro.StatusCheque;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;
using ComboBox = Titanium.Controles.ComboBox;
using TextBox = Titanium.Controles.TextBox;
using Popup = Titanium.Controles.Popup;

namespace Cash.Cadastro.FormaPagamento
{
    /// <summary>
    /// Lógica interna para GridDetalheFormaPagamento.xaml
    /// </summary>
    public partial class GridDetalheFormaPagamento : IDetalheGrid
    {
        /// <summary>
        /// Queried by AntesDeGravar to find other records with the same description, another
        /// default sales form, or the chosen client's relationship row.
        /// </summary>
        public CashEntidades Contexto;
        /// <summary>
        /// Built from the DataContext in the constructor, and the only source of the record being
        /// edited for every method here.
        /// </summary>
        private System.Windows.Data.BindingListCollectionView View;

        public System.Enum PermissaoTela
        {
            get { return Permissoes.Cash_Cadastro_FormaPagamentoTL; }
        }

        public System.Collections.Generic.List<string> ErrosValidacao { get; set; }

        public System.Windows.Data.BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public System.Windows.Controls.Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public System.Windows.UIElement PrimeiroCampo
        {
            get { return descricaoFormaPagamentoTextBox; }
        }

        public GridDetalheFormaPagamento(CashEntidades contexto)
        {
            DataContext = contexto.cash_forma_pagamento;
            Contexto = contexto;

            InitializeComponent();

            ErrosValidacao = new System.Collections.Generic.List<string>();

            // The default view of the entity set is cast directly, so this throws if that view is
            // not a BindingListCollectionView. DataContext is assigned before InitializeComponent,
            // so bindings see the set as soon as they are created.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }

        private void GridDetalheFormaPagamento_OnLoaded(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_forma_pagamento;

            // The current selection is saved before ItemsSource is replaced and restored
            // afterwards, so the bound value survives the list swap.
            var itemBancoSelecionado = contaBaixaAutomaticaComboBox.SelectedValue;
            System.Collections.Generic.List<ItemCaixaCombinacao> itensBancoCaixa
                = new BancoCaixaItem(p => p.stat_caixa_diario == false, null).ListaItens;
            if (itemAtual != null && itemAtual.codi_modalidade_venda != null)
                switch (itemAtual.codi_modalidade_venda)
                {
                    case 1:
                    itensBancoCaixa = new BancoCaixaItem(p => p.stat_caixa_diario, null).ListaItens;
                        break;
                    case 2:
                    case 3:
                    case 13:
                    case 15:
                    case 19:
                    case 20:
                    case 21:
                        itensBancoCaixa = new BancoCaixaItem(p => p.tipo_banco_caixa == "B", null).ListaItens;
                        break;
                }

            contaBaixaAutomaticaComboBox.ItemsSource = itensBancoCaixa;
            contaBaixaAutomaticaComboBox.SelectedValue = itemBancoSelecionado;

            var itemClienteSelecionado = clienteComboBox.SelectedValue;
            clienteComboBox.ItemsSource =
                new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "Nenhum").ListaItens;
            clienteComboBox.SelectedValue = itemClienteSelecionado;

            // The handlers are called directly with null arguments so that panel visibility
            // matches the loaded record before the user changes anything.
            meioDePagamentoComboBox_OnSourceUpdated(null, null);
            if (exigeChequeCheckBox.IsChecked == true) exigeChequeCheckBox_Checked(null, null);
            else exigeChequeCheckBox_Unchecked(null, null);

            NumeroParcelasTextBox_OnSourceUpdated(null, null);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew appends the record to the view and makes it the current item, so every
            // handler afterwards sees it. It starts in mode 1, which hides the entry and
            // collection-wallet panels once the layout is reapplied.
            var itemAtual = (cash_forma_pagamento)View.AddNew();
            itemAtual.codi_modalidade_venda = 1;
            itemAtual.nume_preco_base = 1;
            itemAtual.exig_entrada = false;
            itemAtual.exig_cliente_cadastrado = false;
            itemAtual.exig_cheques = false;
            itemAtual.codi_cliente_padrao = 0;

            // Selects the first client combo entry to match the client code 0 set above.
            clienteComboBox.SelectedIndex = 0;
        }

        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_forma_pagamento;

            var codigoFormaPagamentoAtual = itemAtual.codi_forma_pagamento;

            // Blocks a description already used by a different record code. For example, renaming
            // record 5 to a name held by record 8 shows an alert, focuses the description and
            // returns false.
            cash_forma_pagamento outraFormaRepetida = Contexto.cash_forma_pagamento.FirstOrDefault(p => p.desc_forma_pagamento == itemAtual.desc_forma_pagamento
                                                                                             && p.codi_forma_pagamento != codigoFormaPagamentoAtual);
            if (outraFormaRepetida != null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Uma Forma de Pagamento de mesmo nome já está cadastrada.", CorFundo.AMARELO);
                descricaoFormaPagamentoTextBox.Focus();
                return false;
            }

            if (itemAtual.stat_forma_pagamento_padrao_venda.EhVerdadeiro())
            {
                // For a new record (code 0) any existing default blocks the save. For an existing
                // record, only a default held by another code blocks it. If record 8 is already
                // the default and record 5 is marked default, the flag on 5 is turned back to
                // false and the save stops.
                var formaPagamentoPadrao = Contexto.cash_forma_pagamento.FirstOrDefault(p => p.stat_forma_pagamento_padrao_venda == true
                                                                         && (itemAtual.codi_forma_pagamento == 0
                                                                             || p.codi_forma_pagamento !=
                                                                             itemAtual.codi_forma_pagamento));
                if (formaPagamentoPadrao != null)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Forma de Pagamento " + formaPagamentoPadrao.desc_forma_pagamento + " já está definida como Forma de Pagamento padrão das vendas.", CorFundo.AZUL);
                    (View.CurrentItem as cash_forma_pagamento).stat_forma_pagamento_padrao_venda = false;
                    formaPagamentoPadraoCheckBox.Focus();
                    return false;
                }
            }

            if (itemAtual.exig_cliente_cadastrado.EhVerdadeiro())
            {
                var codiCliente = itemAtual.codi_cliente_padrao;
                // The chosen client is looked up by code. A match whose reduced code is below 11
                // is rejected, and the alert names these as the default clients. No match lets the
                // save continue.
                var item = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == (int?)codiCliente);
                if (item != null && item.nume_codigo_reduzido < 11)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", esta forma de pagamento exige cliente cadastrado. Não é possível selecionar um dos clientes padrão (A VISTA, CHEQUE, CARTÃO DE CRÉDITO e CARTÃO DE DÉBITO).", CorFundo.AZUL);
                    clienteComboBox.Focus();
                    return false;
                }
            }

            // Each interval is required once the installment count reaches it. For 3 installments
            // with the first-to-second interval filled and the second-to-third null, the second
            // check fails and focuses the other-installments box.
            if (itemAtual.nume_parcelas >= 2 && itemAtual.dias_intervalo_prim_segunda == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O intervalo informado entre a primeira e a segunda parcelas não é válido.", CorFundo.AZUL);
                diasPrimeiraSegundaTextBox.Focus();
                return false;
            }

            if (itemAtual.nume_parcelas >= 3 && itemAtual.dias_intervalo_seg_terceira == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O intervalo informado entre a segunda e a tarceira parcelas não é válido.", CorFundo.AZUL);
                diasDemaisParcelasTextBox.Focus();
                return false;
            }

            // When the settlement panel is Hidden or Collapsed for this mode, the flag is cleared,
            // so the saved record never keeps a setting the user could not see.
            if (statBaixaAutomaticaStackPanel.Visibility != Visibility.Visible) itemAtual.stat_baixa_automatica = false;

            // A positive admin fee needs an expense account. EstaNuloOuZero treats an empty
            // account code as missing.
            if (itemAtual.perc_taxa_adm > 0 && itemAtual.codi_conta_operacional_taxa_adm.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não foi informada a Conta de Despesa para Tx.Administrativa.", CorFundo.AZUL);
                contaOperacionalTaxaAdmComboBox.Focus();
                return false;
            }

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            // Reapplies the mode-dependent layout whenever editing or inserting starts; it always
            // returns true.
            meioDePagamentoComboBox_OnSourceUpdated(null, null);
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        private void clienteButton_Click(object sender, RoutedEventArgs e)
        {
            // After the relationship popup closes, the client combo is rebuilt with active
            // relationships whose type contains 'C', keeping the value the popup wrote back.
            var listaRelacionamentos = new ListaRelacionamentos('T');
            listaRelacionamentos.ListaBaseTela.AbertaComoPopup = true;
            listaRelacionamentos.ListaBaseTela.ComboBoxRetornoPesquisa = clienteComboBox;
            listaRelacionamentos.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            var janela = new Popup(listaRelacionamentos, Window.GetWindow(this));
            janela.ShowDialog();

            var itemSelecionado = clienteComboBox.SelectedValue;
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains('C') && p.stat_ativo, "Nenhum").ListaItens;
            clienteComboBox.SelectedValue = itemSelecionado;
        }

        private void meioDePagamentoComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_forma_pagamento;
            if (itemAtual == null) return;

            // Panels that only some modes show are reset to Hidden first; the switch then reveals
            // what the current mode needs. Modes not listed keep this reset state.
            taxaAdmStackPanel.Visibility = contaOperacionalTaxaAdmStackPanel.Visibility =
                statBaixaAutomaticaStackPanel.Visibility = Visibility.Hidden;

            exigeEntradaStackPanel.Visibility = Visibility.Visible;
            contaBaixaOuCreditoLabel.Content = "Conta Banco/Caixa para Baixa Automática";
            carteiraCobrancaStackPanel.Visibility = Visibility.Visible;

            switch (itemAtual.codi_modalidade_venda)
            {
                case 1:
                    taxaAdmStackPanel.Visibility = contaOperacionalTaxaAdmStackPanel.Visibility = Visibility.Visible;
                    // Mode 1 shows the admin fee fields but hides the collection wallet and the
                    // entry requirement.
                    carteiraCobrancaStackPanel.Visibility = exigeEntradaStackPanel.Visibility = Visibility.Hidden;
                    break;
                case 2:
                case 3:
                case 19:
                case 20:
                    taxaAdmStackPanel.Visibility = contaOperacionalTaxaAdmStackPanel.Visibility =
                        statBaixaAutomaticaStackPanel.Visibility = Visibility.Visible;

                    // The settlement flag for these card-style modes comes from a stored
                    // parameter: it is true unless the parameter reads "S". The checkbox is
                    // disabled, so the user cannot override it.
                    itemAtual.stat_baixa_automatica = GerenciadorParametros.ObterParametro(ClienteValrazo, Parametros.C_BLOQUEAR_BAIXA_AUTOMATICA_DE_CONTAS_RECEBER_CARTAO_DB_CR_SN) != "S";

                    baixaAutomaticaCheckBox.IsEnabled = false;

                    break;
                case 4:
                case 5:
                case 6:
                case 16:
                    // A missing installment count becomes 1 and a missing first interval becomes
                    // 30 before the installment and interval panels are shown.
                    if (itemAtual.nume_parcelas == null) itemAtual.nume_parcelas = 1;
                    diasPrimeiraParcelaStackPanel.Visibility = Visibility.Visible;
                    NumeroParcelasTextBox_OnSourceUpdated(null, null);
                    if (itemAtual.dias_intervalo_primeira == null) itemAtual.dias_intervalo_primeira = 30;
                    exigeEntradaStackPanel.Visibility = chequesStackPanel.Visibility =
                    numeroParcelasPadraoStackPanel.Visibility
                        = intervalosParcelasStackPanel.Visibility =
                            statBaixaAutomaticaStackPanel.Visibility = Visibility.Visible;

                    // The settlement checkbox can be edited only while the description box is
                    // editable, so it follows the grid's read-only state.
                    baixaAutomaticaCheckBox.IsEnabled = !descricaoFormaPagamentoTextBox.IsReadOnly;

                    break;
                case 7:
                case 8:
                case 10:
                case 11:
                case 13:
                case 14:
                    contaBaixaOuCreditoLabel.Content = "Conta Bancária para Crédito";
                    contaBaixaAutomaticaCreditoStackPanel.Visibility = Visibility.Visible;
                    break;
                case 15:
                case 21:
                    contaBaixaOuCreditoLabel.Content = "Conta Bancária para Crédito";
                    // Modes 15 and 21 force a single installment. The cheque, installment,
                    // interval and settlement panels are collapsed rather than hidden, so they
                    // take no space.
                    itemAtual.nume_parcelas = 1;
                    NumeroParcelasTextBox_OnSourceUpdated(null, null);
                    diasPrimeiraParcelaStackPanel.Visibility = Visibility.Hidden;
                    if (itemAtual.dias_intervalo_primeira == null) itemAtual.dias_intervalo_primeira = 30;
                    exigeEntradaStackPanel.Visibility = Visibility.Visible;

                    chequesStackPanel.Visibility = numeroParcelasPadraoStackPanel.Visibility
                        = intervalosParcelasStackPanel.Visibility =
                            statBaixaAutomaticaStackPanel.Visibility = Visibility.Collapsed;

                    carteiraCobrancaStackPanel.Visibility = Visibility.Hidden;
                    break;
            }

            // The credit account row first follows the settlement panel. Modes 13, 15 and 21 then
            // force it visible, and mode 13 also collapses the entry requirement.
            contaBaixaAutomaticaCreditoStackPanel.Visibility = statBaixaAutomaticaStackPanel.Visibility;

            if (itemAtual.codi_modalidade_venda == 13 || itemAtual.codi_modalidade_venda == 15
                                                      || itemAtual.codi_modalidade_venda == 21)
            {
                contaBaixaAutomaticaCreditoStackPanel.Visibility = Visibility.Visible;
                exigeEntradaStackPanel.Visibility = itemAtual.codi_modalidade_venda == 13
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }

            // Runs last so the settlement flag set above for codes 2, 3, 19 and 20 decides the
            // credit account row; with the flag false and a code other than 13, 15 or 21 the row
            // collapses again.
            baixaAutomatica_OnSourceUpdated(null, null);
        }

        /// <summary>
        /// Sets which interval boxes show from the installment count and clears the intervals that
        /// no longer apply. A null count matches no branch and leaves everything as it was.
        /// </summary>
        private void NumeroParcelasTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_forma_pagamento;
            if (itemAtual == null) return;

            var parcelas = itemAtual.nume_parcelas;

            // Two installments show only the first-to-second interval and clear the
            // second-to-third value.
            if (parcelas == 2)
            {
                diasPrimeiraSegundaParcelasStackPanel.Visibility = Visibility.Visible;
                diasDemaisParcelasStackPanel.Visibility = Visibility.Collapsed;
                itemAtual.dias_intervalo_seg_terceira = null;
            }

            // One installment or fewer collapses both interval boxes and clears the
            // first-to-second value.
            if (parcelas <= 1)
            {
                diasPrimeiraSegundaParcelasStackPanel.Visibility = diasDemaisParcelasStackPanel.Visibility = Visibility.Collapsed;
                itemAtual.dias_intervalo_prim_segunda = null;
            }

            // A count of 0 or below is stored as 1. The local copy keeps the old value, so the
            // three-or-more branch below still does not run.
            if (parcelas <= 0) itemAtual.nume_parcelas = 1;

            // Three or more installments show both interval boxes and clear nothing.
            if (parcelas >= 3)
            {
                diasDemaisParcelasStackPanel.Visibility = diasPrimeiraSegundaParcelasStackPanel.Visibility = Visibility.Visible;
            }
        }

        private void CarteiraPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the collection-wallet list as a modal popup that returns its selection into
            // carteiraComboBox.
            var listaCarteiraCobranca = new ListaCarteiraCobranca();
            listaCarteiraCobranca.ListaBaseTela.AbertaComoPopup = true;
            listaCarteiraCobranca.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraComboBox;
            listaCarteiraCobranca.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);
            var janela = new Popup(listaCarteiraCobranca, Window.GetWindow(this));
            janela.ShowDialog();
        }

        private void StatusChequePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the cheque-status list as a modal popup that returns its selection into
            // statusChequeComboBox.
            var listaStatusCheque = new ListaStatusCheque();
            listaStatusCheque.ListaBaseTela.AbertaComoPopup = true;
            listaStatusCheque.ListaBaseTela.ComboBoxRetornoPesquisa = statusChequeComboBox;
            listaStatusCheque.ListaBaseTela.TipoComboBoxItem = typeof(StatusChequeItem);
            var janela = new Popup(listaStatusCheque, Window.GetWindow(this));
            janela.ShowDialog();
        }

        /// <summary>
        /// The credit account row is visible when automatic settlement is on, or in modes 13, 15
        /// and 21 regardless of the flag; otherwise it collapses.
        /// </summary>
        private void baixaAutomatica_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (View.CurrentItem == null) return;

            var itemAtual = View.CurrentItem as cash_forma_pagamento;
            contaBaixaAutomaticaCreditoStackPanel.Visibility =
                itemAtual.stat_baixa_automatica || itemAtual.codi_modalidade_venda == 13
                                                || itemAtual.codi_modalidade_venda == 15
                                                || itemAtual.codi_modalidade_venda == 21
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        private void contaBaixaAutomaticaPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup lists only accounts whose daily-cash flag is false. AtualizaLista(false)
            // is called before the dialog opens.
            var listaBancosCaixa = new ListaBancosCaixa
                    { Filtro = p => (p as cash_banco_caixa).stat_caixa_diario == false };
            listaBancosCaixa.ListaBaseTela.AbertaComoPopup = true;
            listaBancosCaixa.ListaBaseTela.ComboBoxRetornoPesquisa = contaBaixaAutomaticaComboBox;
            listaBancosCaixa.ListaBaseTela.TipoComboBoxItem = typeof(BancoCaixaItem);
            listaBancosCaixa.ListaBaseTela.AtualizaLista(false);
            var janela = new Popup(listaBancosCaixa, Window.GetWindow(this));
            janela.ShowDialog();

            // After the popup closes, the combo is reloaded with non-daily-cash accounts and the
            // returned selection is restored.
            var itemSelecionado = contaBaixaAutomaticaComboBox.SelectedValue;
            contaBaixaAutomaticaComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario != true, null).ListaItens;
            contaBaixaAutomaticaComboBox.SelectedValue = itemSelecionado;
        }

        private void exigeChequeCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The null check keeps the handler from failing if it runs while the panel field is
            // still unassigned. Checking shows the cheque status panel and unchecking hides it.
            if (statusChequesStackPanel != null) statusChequesStackPanel.Visibility = Visibility.Visible;
        }

        private void exigeChequeCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (statusChequesStackPanel != null) statusChequesStackPanel.Visibility = Visibility.Hidden;
        }

        private void contaOperacionalTaxaAdmButton_Click(object sender, RoutedEventArgs e)
        {
            var contaOperacional = new Titanium.Cadastro.ContaOperacional.ListaContaOperacional(null);
            // The list shows accounts whose nature is "D". The combo filter further drops accounts
            // whose fourth-level number is 0.
            contaOperacional.Filtro = p => (p as cash_conta_operacional).tipo_natureza_conta == "D";

            contaOperacional.ListaBaseTela.AbertaComoPopup = true;
            contaOperacional.ListaBaseTela.ComboBoxRetornoPesquisa = contaOperacionalTaxaAdmComboBox;
            contaOperacional.ListaBaseTela.TipoComboBoxItem = typeof(ContaOperacionalItem);
            contaOperacional.ListaBaseTela.FiltroComboBoxItem
                = p => (p as cash_conta_operacional).tipo_natureza_conta == "D"
                       && (p as cash_conta_operacional).nume_nivel_quarto != 0;
            var janela = new Popup(contaOperacional, Window.GetWindow(this));
            janela.ShowDialog();
        }

        /// <summary>
        /// Reapplies the mode-dependent layout when the mode combo loses focus, as well as when its
        /// bound source updates.
        /// </summary>
        private void meioDePagamentoComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            meioDePagamentoComboBox_OnSourceUpdated(null, null);
        }
    }
}
