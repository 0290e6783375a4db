/*
 * Provides the cheque field grid that DetalheBase hosts through the IDetalheGrid hooks:
 * InicializaNovo, AntesDeGravar, DepoisDeGravar, AoCancelar and the rest. Every method works on
 * View.CurrentItem of the context's cheque collection, which DetalheChequesRecebidos positions on
 * the item being edited. On load, an existing cheque gets its emitter type restored, the sale
 * button hidden unless a sale parcel links to it, and the write-off destination shown. Saving
 * requires a positive amount, the tax id for the visible emitter type, and allocations that add up
 * to the amount. Choosing a relationship copies its bank and tax data into the cheque.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Cadastro.Financeiro.StatusCheque;
using Cash.Movimento.ContasReceber;
using Cash.Utilitarios;
using Cash.IxleTia;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ChequesRecebidos
{
    /// <summary>
    /// Interaction logic for DetalheChequesRecebidos.xaml
    /// </summary>
    public partial class GridDetalheChequesRecebidos : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static and reassigned by each constructor, so all instances share the view created last.
        /// </summary>
        private static BindingListCollectionView View;
        private readonly CashEntidades Contexto;
        /// <summary>
        /// Static across instances. It holds the codi_cheque of the current item after the most
        /// recent save.
        /// </summary>
        public static int CodiChequeGravado;
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ChequesTL; }
        }

        public List<string> ErrosValidacao
        {
            get;
            set;
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public UIElement PrimeiroCampo
        {
            get { return bancoComboBox; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public GridDetalheChequesRecebidos(CashEntidades contexto)
        {
            DataContext = contexto.cash_cheque_recebido;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // Same collection as DetalheChequesRecebidos uses, so this is the same default view
            // and the same current item.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
            // Offers only active relationships with a code above zero.
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p=>p.codi_relacionamento > 0 && p.stat_ativo,"").ListaItens;
            contaReceberButton.Visibility = Visibility.Collapsed;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only an existing record is examined; a record being added through AddNew skips all
            // of this.
            if (!View.IsAddingNew)
            {
                var cheque = View.CurrentItem as cash_cheque_recebido;
                // Order of precedence: a CNPJ with anything besides underscores wins, then such a
                // CPF, then the relationship's own type.
                if (!String.IsNullOrEmpty(cheque.cnpj_emitente.Replace("_", "")))
                    emitenteFisicaJuridicaComboBox.SelectedValue = "J";
                else if (!String.IsNullOrEmpty(cheque.ncpf_emitente.Replace("_", "")))
                    emitenteFisicaJuridicaComboBox.SelectedValue = "F";
                else emitenteFisicaJuridicaComboBox.SelectedValue = cheque.geral_relacionamento.tipo_fisica_juridica;
                // Called directly so the panels update even when SelectedValue did not change. For
                // the chosen type, the handler blanks the other tax id on the entity.
                EmitenteFisicaJuridicaComboBox_SelectionChanged(null, null);

                var itemAtual = (View.CurrentItem as cash_cheque_recebido);

                // A sale is found in two ways: a parcel pointing straight at this cheque, or a
                // parcel sharing the conta receber of the receipt this cheque belongs to.
                var chequeFoiLancadoVenda = Contexto.supra_venda_parcela.Any(p => p.codi_cheque_recebido == itemAtual.codi_cheque);

                if (!chequeFoiLancadoVenda && !(itemAtual.codi_conta_receber_recebimento.EstaNuloOuZero()))
                {
                    var recebimento = Contexto.cash_conta_receber_recebimento.FirstOrDefault(p=>p.codi_conta_receber_recebimento == itemAtual.codi_conta_receber_recebimento);

                    if(recebimento != null)
                        chequeFoiLancadoVenda = Contexto.supra_venda_parcela.Any(p => p.codi_conta_receber == recebimento.codi_conta_receber);
                }

                if(!chequeFoiLancadoVenda)
                    visualizaVendaButton.Visibility = Visibility.Collapsed;

                // The label shows only when data_baixa is set to something other than MinValue.
                destinoBaixaLabel.Visibility = (!(itemAtual.data_baixa.EstaNullOuMinValue())) ? Visibility.Visible : Visibility.Collapsed;

                // The destination is the bank/cash of the first current-account entry, or else of
                // the daily cash control record behind the first daily cash entry. For example,
                // code 12 named "Caixa" gives " p/ 12-Caixa".
                if (itemAtual.cash_conta_corrente.Any())
                {
                    destinoBaixaLabel.Content = " p/ " + itemAtual.cash_conta_corrente.First().cash_banco_caixa.nume_codigo_reduzido;
                    destinoBaixaLabel.Content += "-" + itemAtual.cash_conta_corrente.First().cash_banco_caixa.nome_banco_caixa;
                }
                else if (itemAtual.cash_caixa_diario.Any())
                {
                    var codigoCaixaDiarioControle = itemAtual.cash_caixa_diario.First().codi_caixa_diario_controle;
                    var caixaDiarioControle = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControle);

                    if (caixaDiarioControle != null)
                    {
                        destinoBaixaLabel.Content = " p/ " + caixaDiarioControle.cash_banco_caixa.nume_codigo_reduzido;
                        destinoBaixaLabel.Content += "-" + caixaDiarioControle.cash_banco_caixa.nome_banco_caixa;
                    }
                }
            }
        }

        /// <summary>
        /// AddNew leaves the view in adding mode until the host commits or cancels, so CurrentItem
        /// is the new cheque from here on.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var chequeRecebido = (cash_cheque_recebido)View.AddNew();
            chequeRecebido.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
            chequeRecebido.data_vencimento = chequeRecebido.data_emissao = DateTime.Today;
            chequeRecebido.valo_cheque = 0.0M;

            var chequeOrigem = itemPrevio as cash_cheque_recebido;

            // Amount and note are copied only from an unsaved previous item (code 0); a saved one
            // contributes nothing.
            if (chequeOrigem != null && chequeOrigem.codi_cheque == 0)
            {
                chequeRecebido.valo_cheque = chequeOrigem.valo_cheque;
                chequeRecebido.obse_cheque = chequeOrigem.obse_cheque;
            }

            // Status 0 is assigned only when the status combo has entries.
            if (statusChequeComboBox.Items.Count > 0)
                chequeRecebido.codi_cheque_status = 0;

            emitenteFisicaJuridicaComboBox.SelectedValue = "F";
            // Both tax ids start as empty strings, because the Replace calls in AntesDeGravar and
            // in the Loaded handler need non-null values.
            chequeRecebido.cnpj_emitente = chequeRecebido.ncpf_emitente = "";

            // Picks up the relationship from the filter screen's static value when it is positive.
            if (SelecaoFiltroChequesRecebidos.CodigoRelacionamentoAtual > 0)
                chequeRecebido.codi_relacionamento = SelecaoFiltroChequesRecebidos.CodigoRelacionamentoAtual;
        }

        /// <summary>
        /// Returning false stops the save. Each failure shows an alert and moves focus to the field
        /// at fault.
        /// </summary>
        public bool AntesDeGravar()
        {
            var chequeRecebido = View.CurrentItem as cash_cheque_recebido;

            // Rejects zero as well as negatives. Typed negatives are already flipped positive by
            // ValorChequeTextBox_OnTextChanged.
            if (chequeRecebido.valo_cheque <= 0)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", O valor do cheque não pode ser negativo ou 0,00. Por favor, verifique.", CorFundo.VERMELHO);
                valorChequeTextBox.Focus();
                return false;
            }

            // Only the visible tax id is checked. Mask punctuation is stripped so "___.___.___-__"
            // counts as empty.
            if (dadosEmitenteFisica.Visibility == Visibility.Visible && String.IsNullOrWhiteSpace(chequeRecebido.ncpf_emitente.Replace("_", "").Replace(".", "").Replace("-", "")))
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", O CPF deve ser preenchido.", CorFundo.VERMELHO);
                cpfTextBox.Focus();
                return false;
            }

            // The CNPJ mask also contains "/", so that is stripped too.
            if (dadosEmitenteJuridica.Visibility == Visibility.Visible && String.IsNullOrWhiteSpace(chequeRecebido.cnpj_emitente.Replace("_", "").Replace("/", "").Replace(".", "").Replace("-", "")))
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", O CNPJ deve ser preenchido.", CorFundo.VERMELHO);
                cnpjTextBox.Focus();
                return false;
            }

            // The allocation dialog opens whenever the allocations do not sum exactly to the
            // amount. Save goes ahead only if the dialog reports success.
            if(chequeRecebido.valo_cheque != chequeRecebido.cash_cheque_recebido_rateio.Sum(p=>p.valo_rateio))
            {
                var selecao = new SelecaoRateio(Window.GetWindow(this), chequeRecebido);
                var rateadoSucesso = false;
                // Runs only if the dialog reports success. It adds the positive selected
                // allocations, then deletes from the context, and detaches from the cheque, any
                // allocation whose key is not in the selection.
                selecao.SelecaoSucesso += delegate(object c, EventArgs e)
                {
                    foreach (var rateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    {
                        chequeRecebido.cash_cheque_recebido_rateio.Add(rateio);
                    }

                    foreach (var cashChequeRecebidoRateio in chequeRecebido.cash_cheque_recebido_rateio.ToList())
                    {
                        if (!selecao.Rateios.ToList().Exists(p => p.codi_cheque_recebido_rateio == cashChequeRecebidoRateio.codi_cheque_recebido_rateio))
                        {
                            Contexto.cash_cheque_recebido_rateio.DeleteObject(cashChequeRecebidoRateio);
                            chequeRecebido.cash_cheque_recebido_rateio.Remove(cashChequeRecebidoRateio);
                        }
                    }

                    selecao.Close();

                    // Zero rows add nothing to the sum. With an amount of 100.00, rows of 60 and
                    // 40 pass, while 60 and 30 leave this false and block the save.
                    rateadoSucesso = selecao.Rateios.Sum(p => p.valo_rateio) == chequeRecebido.valo_cheque;
                };

                // Blocks until the dialog closes. Closing it without SelecaoSucesso leaves
                // rateadoSucesso false.
                selecao.ShowDialog();

                if (!rateadoSucesso)
                {
                    MensagemAlerta.Exibe("O rateio não foi concluído. É necessário concluir o rateio antes de salvar a conta corrente.", CorFundo.VERMELHO);
                    bancoComboBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Records whatever codi_cheque the current item holds after the save, and never vetoes.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            var chequeRecebido = View.CurrentItem as cash_cheque_recebido;
            CodiChequeGravado = chequeRecebido.codi_cheque;
            return true;
        }

        /// <summary>
        /// Never blocks a cancel.
        /// </summary>
        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Never blocks starting an edit or insert.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        /// <summary>
        /// Opens the cheque's receivable read-only in a modal Popup, and refuses when this grid
        /// already sits inside a Popup.
        /// </summary>
        private void ContaReceberButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (TreeHelper.TryFindParent<Popup>(this) != null)
            {
                MensagemAlerta.Exibe("Essa consulta não pode ser efetuada através de uma janela popup. Utilize a janela principal do Supra Titanium.", CorFundo.AZUL);
                contaReceberButton.Focus();
                return;
            }

            // Reaches the receivable through the cheque's receipt,
            // cash_conta_receber_recebimento.cash_conta_receber.
            var detalheContaReceber = new DetalheContasReceber(Contexto, (View.CurrentItem as cash_cheque_recebido).cash_conta_receber_recebimento.cash_conta_receber) { ApenasVisualizacao = true };
            var _popup = new Popup(detalheContaReceber, Window.GetWindow(this));
            _popup.ShowDialog();
        }

        private void RelacionamentoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The search list writes the chosen relationship back into relacionamentoComboBox as a
            // RelacionamentosItem.
            var lista = new Titanium.Cadastro.Relacionamentos.ListaRelacionamentos('C');
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            var _popup = new Popup(lista, Window.GetWindow(this));
            _popup.ShowDialog();
        }

        /// <summary>
        /// A null selection is ignored, and values other than "F" and "J" change nothing. Each case
        /// blanks the other type's tax id on the entity, so switching type discards it.
        /// </summary>
        private void EmitenteFisicaJuridicaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (emitenteFisicaJuridicaComboBox.SelectedValue == null)
                return;

            var chequeRecebido = View.CurrentItem as cash_cheque_recebido;

            switch (emitenteFisicaJuridicaComboBox.SelectedValue.ToString())
            {
                case "F":
                    chequeRecebido.cnpj_emitente = "";
                    dadosEmitenteFisica.Visibility = Visibility.Visible;
                    dadosEmitenteJuridica.Visibility = Visibility.Collapsed;
                    break;

                case "J":
                    chequeRecebido.ncpf_emitente = "";
                    dadosEmitenteFisica.Visibility = Visibility.Collapsed;
                    dadosEmitenteJuridica.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Replaces a negative parsed value with its absolute value on the entity: "-50" becomes
        /// 50. Text that fails to parse, or a non-negative value, is left alone.
        /// </summary>
        private void ValorChequeTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            decimal valor;
            if(decimal.TryParse(valorChequeTextBox.Text, out valor))
            {
                if (valor < 0)
                    (View.CurrentItem as cash_cheque_recebido).valo_cheque = valor * -1;
            }
        }

        private void StatusPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaStatusCheque();
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = statusChequeComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(StatusChequeItem);
            var _popup = new Popup(lista, Window.GetWindow(this));
            _popup.ShowDialog();
        }

        /// <summary>
        /// Runs after the relationship binding writes to the cheque, then fills emitter data from
        /// that relationship. Returns quietly when no relationship matches the code.
        /// </summary>
        private void RelacionamentoComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var cheque = (View.CurrentItem as cash_cheque_recebido);
            var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == cheque.codi_relacionamento);

            if (relacionamento == null)
                return;

            // Bank, agency and account are overwritten only when the relationship has them, so
            // existing entries survive blanks.
            if (relacionamento.codi_banco1 != null && relacionamento.codi_banco1 != 0)
                bancoComboBox.SelectedValue = relacionamento.codi_banco1;

            if (!String.IsNullOrWhiteSpace(relacionamento.nume_agencia1))
                agenciaTextBox.Text = relacionamento.nume_agencia1;

            if (!String.IsNullOrWhiteSpace(relacionamento.nume_conta1))
                contaCorrenteTextBox.Text = relacionamento.nume_conta1;

            // The name is always replaced, even by an empty value.
            cheque.nome_emitente = relacionamento.nome_razao_social;
            emitenteFisicaJuridicaComboBox.SelectedValue = relacionamento.tipo_fisica_juridica;
            switch (relacionamento.tipo_fisica_juridica)
            {
                case "F":
                    cheque.ncpf_emitente = relacionamento.nume_cpf ?? "";
                    break;
                case "J":
                    cheque.cnpj_emitente = relacionamento.nume_cnpj ?? "";
                    break;
            }
            // Setting an unchanged SelectedValue raises no SelectionChanged, so the handler is
            // called here to toggle the panels and blank the other tax id in every case.
            EmitenteFisicaJuridicaComboBox_SelectionChanged(null, null);
        }

        /// <summary>
        /// Uses the same merge as AntesDeGravar but persists at once. SaveChanges writes every
        /// pending change in the shared context, not only the allocations.
        /// </summary>
        private void RateioButtonOnClick(object sender, RoutedEventArgs e)
        {
            var chequeRecebido = View.CurrentItem as cash_cheque_recebido;
            var selecao = new SelecaoRateio(Window.GetWindow(this), chequeRecebido);
            selecao.SelecaoSucesso += delegate(object c, EventArgs args)
            {
                foreach (var rateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                {
                    chequeRecebido.cash_cheque_recebido_rateio.Add(rateio);
                }

                foreach (var cashChequeRecebidoRateio in chequeRecebido.cash_cheque_recebido_rateio.ToList())
                {
                    if (!selecao.Rateios.ToList().Exists(p => p.codi_cheque_recebido_rateio == cashChequeRecebidoRateio.codi_cheque_recebido_rateio))
                    {
                        Contexto.cash_cheque_recebido_rateio.DeleteObject(cashChequeRecebidoRateio);
                        chequeRecebido.cash_cheque_recebido_rateio.Remove(cashChequeRecebidoRateio);
                    }
                }

                Contexto.SaveChanges();
                selecao.Close();
            };

            selecao.ShowDialog();
        }

        private void visualizarVendaButtonOnClick(object sender, RoutedEventArgs e)
        {
            var cashChequeRecebido = View.CurrentItem as cash_cheque_recebido;

            // Uses the same two-step lookup as the Loaded handler: a parcel for this cheque first,
            // then one via its receipt's conta receber. Finding none does nothing.
            var parcelaVenda = Contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_cheque_recebido == cashChequeRecebido.codi_cheque);

            if (parcelaVenda == null)
            {
                if (cashChequeRecebido.codi_conta_receber_recebimento.EstaNuloOuZero()) return;

                var recebimento = Contexto.cash_conta_receber_recebimento.FirstOrDefault(p => p.codi_conta_receber_recebimento == cashChequeRecebido.codi_conta_receber_recebimento);
                if (recebimento != null)
                    parcelaVenda = Contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_conta_receber == recebimento.codi_conta_receber);
            }

            if (parcelaVenda == null) return;

            // Opens the sale that owns the parcel found.
            GridDetalheIxleTia.CarregaExibeIxleTia(parcelaVenda.codi_venda.Value, Contexto, Window.GetWindow(this));
        }
    }
}
