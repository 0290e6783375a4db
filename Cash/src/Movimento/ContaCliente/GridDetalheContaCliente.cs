/*
 * Holds the fields for one customer account entry and serves DetalheBase through IDetalheGrid,
 * working on the current item of the view it receives. InicializaNovo adds a manual credit entry
 * with defaults. The destination choice decides which bank or cash accounts the combo offers.
 * AntesDeGravar checks the value and date and then attaches either a linked bank current-account
 * movement (destination "C") or a daily-cash movement (destination "D"), opening a daily cash
 * where the single-day parameter allows. AlteracaoEncerrada hides the edit button again when the
 * saved entry no longer meets the editable rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Movimento.CaixaDiario;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaCliente
{
    /// <summary>
    /// Interaction logic for ContaCliente.xaml
    /// </summary>
    public partial class GridDetalheContaCliente : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Assigned from the constructor argument; every member reads the record it works on from
        /// this view's CurrentItem.
        /// </summary>
        private static BindingListCollectionView View;
        private readonly CashEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContaClienteFornecedorTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return clienteComboBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public GridDetalheContaCliente(CashEntidades contexto, BindingListCollectionView view)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();
            InitializeComponent();

            View = view;

            DataContext = Contexto.cash_conta_cliente;
        }

        private void GridDetalheContaCliente_OnLoaded(object sender, RoutedEventArgs e)
        {
            // When no record is current (for example, before AddNew during an insertion), the load
            // does nothing and leaves the label and combo untouched.
            var registro = View.CurrentItem as cash_conta_cliente;

            if (registro == null)
                return;
            
            origemLabel.Content = new ConversorOrigemCreditoCliente().Convert(registro.tipo_origem_movimento, null, null, null);

            // Offers only active relationships whose type contains "C".
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, null).ListaItens;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new item current, which the other members then rely on; because
            // data_movimento is copied from itemPrevio, consecutive insertions keep the previous
            // entry's date instead of resetting to today.
            cash_conta_cliente item = (cash_conta_cliente)View.AddNew();

            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            item.codi_relacionamento = SelecaoFiltroContaCliente.CodigoRelacionamentoAtual;
            item.tipo_origem_movimento = "M";
            item.data_movimento = itemPrevio == null ? DateTime.Today : (itemPrevio as cash_conta_cliente).data_movimento;
            item.tipo_movimento = "C";
            item.valo_movimento = 0M;

            origemLabel.Content = "LANÇAMENTO MANUAL";

            clienteComboBox.IsEnabled = clientePesquisaButton.IsEnabled = true;

            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);

            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus(); 
        }

        /// <summary>
        /// Returning false cancels the save. The checks run in order (value, then date), and only
        /// then is a linked movement built, so a rejected entry never receives one.
        /// </summary>
        public bool AntesDeGravar()
        {
            cash_conta_cliente itemNovo = View.CurrentItem as cash_conta_cliente;

            // A zero value is rejected along with negative ones.
            if (itemNovo.valo_movimento <= 0)
            {
                MensagemAlerta.Exibe(string.Format("{0}, O valor do lançamento deve ser MAIOR que 0,00. Por favor, corrija.", Login.UsuarioRegistrado.nome_usuario), CorFundo.VERMELHO);
                valorMovimentoTextBox.Focus();

                return false;
            }

            if (!validaDataLancamento())
            {
                return false;
            }

            // "S" selects single-day daily cash mode: no daily cash is opened automatically, and
            // the open cash's date must equal the entry date.
            bool removendoMovimentoDoCaixaDiario = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN).Equals("S");

            // CONTA CORRENTE DE BANCO
            cash_conta_corrente cashContaCorrente = new cash_conta_corrente();

            // With tipo "D", combo text "C1" and description "ADIANT", this gives "REDUÇÃO / BAIXA
            // DE CRÉDITO DO CLIENTE C1 ADIANT"; any other type drops the prefix.
            string descricaoCaixaDiario = itemNovo.tipo_movimento.Equals("D") ? "REDUÇÃO / BAIXA DE ": "";
            descricaoCaixaDiario += "CRÉDITO DO CLIENTE " + clienteComboBox.Text + " " + itemNovo.desc_movimento;

            if (itemNovo.tipo_destino_movimento.Equals("C"))
            {
                cashContaCorrente.tipo_movimento = itemNovo.tipo_movimento;
                // Calling .Value is safe here because validaDataLancamento already rejected a
                // missing date.
                cashContaCorrente.data_movimento = itemNovo.data_movimento.Value;
                cashContaCorrente.codi_banco_caixa = itemNovo.codi_banco_caixa_destino;
                cashContaCorrente.tipo_origem_favorecido = "R";
                cashContaCorrente.tipo_conta_origem = "O";
                cashContaCorrente.codi_relacionamento = itemNovo.codi_relacionamento;
                cashContaCorrente.nome_origem_favorecido = clienteComboBox.Text.Trunca(45);
                cashContaCorrente.valo_movimento = itemNovo.valo_movimento;
                cashContaCorrente.codi_empresa = itemNovo.codi_empresa.Value;
                cashContaCorrente.nume_documento = itemNovo.nume_documento;
                cashContaCorrente.hist_movimento = descricaoCaixaDiario.Trunca(150);

                // The movement is linked through the navigation property and is not added to the
                // context directly in this method.
                itemNovo.cash_conta_corrente = cashContaCorrente;
            }
            else if (itemNovo.tipo_destino_movimento.Equals("D"))
            {
                var codigoBancoCaixa = itemNovo.codi_banco_caixa_destino;

                // CAIXA DIÁRIO
                int codigoCaixaDiarioControle = GerenciadorCaixaDiario.ObterCaixaAbertoAtual(codigoBancoCaixa);

                if (codigoCaixaDiarioControle == -1)
                {
                    MensagemAlerta.Exibe(string.Format("{0}, O Movimento de Caixa Diário aberto ainda NÃO FOI SELECIONADO.", Login.UsuarioRegistrado.nome_usuario), CorFundo.AMARELO);
                    bancoCaixaDestinoComboBox.Focus();

                    return false;
                }

                // Only outside single-day mode does it look for a cash to open; a failed opening
                // resets the code to 0, which then hits the error below.
                if (codigoCaixaDiarioControle == 0 && !removendoMovimentoDoCaixaDiario)
                {
                    codigoCaixaDiarioControle = GerenciadorCaixaDiario.ObterCaixaParaAbrir(Contexto, codigoBancoCaixa);
                    if (codigoCaixaDiarioControle != 0)
                        if (!GerenciadorCaixaDiario.AbrirCaixaDiario(Contexto, codigoCaixaDiarioControle, new DateTime(), new DateTime()))
                            codigoCaixaDiarioControle = 0;
                }

                if (codigoCaixaDiarioControle == 0)
                {
                    MensagemAlerta.Exibe("Opa! Não foi possível identificar Movimento aberto p/ o Caixa Diário para prosseguir com a Transferência.", CorFundo.VERMELHO);
                    return false;
                }

                if (removendoMovimentoDoCaixaDiario)
                {
                    // If the control record is missing, the save is refused without a message.
                    var caixaDiarioControle = Contexto.cash_caixa_diario_controle.
                                              FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControle);
                    if (caixaDiarioControle == null) return false;

                    if (caixaDiarioControle.data_movimento != itemNovo.data_movimento)
                    {
                        MensagemAlerta.Exibe("Hum... A data do Lançamento (" + itemNovo.data_movimento.Value.ToShortDateString() +
                            ") ESTÁ DIFERENTE da data do CAIXA DIÁRIO aberto (" + caixaDiarioControle.data_movimento.Value.ToShortDateString() + ").", CorFundo.VERMELHO);

                        data_emissaoTextBox.Focus();

                        return false;
                    }
                }

                cash_caixa_diario cashCaixaDiario = new cash_caixa_diario
                {
                    codi_caixa_diario_controle = codigoCaixaDiarioControle,
                    data_movimento = itemNovo.data_movimento,
                    tipo_movimento = itemNovo.tipo_movimento.Equals("D") ? "S" : "E",
                    tipo_origem_movimento = (short?)(itemNovo.tipo_movimento.Equals("D") ? 17 : 16),
                    valo_movimento = itemNovo.valo_movimento,
                    nume_documento = itemNovo.nume_documento,
                    hist_movimento = descricaoCaixaDiario.Trunca(150)
                };

                itemNovo.cash_caixa_diario = cashCaixaDiario;
            }

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
            var registro = View.CurrentItem as cash_conta_cliente;

            // Uses the same editable rule as the DetalheContaCliente constructor, but it can only
            // hide the button. It finds that button by walking up the element tree to the
            // enclosing DetalheBase.
            if (!(registro.tipo_origem_movimento.Equals("M") && registro.tipo_destino_movimento.Equals("N") &&
                registro.codi_conta_estornado == 0 && registro.codi_conta_estorno == 0))
            {
                TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility = Visibility.Collapsed;
            }
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        private void RecibosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            MensagemAlerta.Exibe(string.Format("{0}, a rotina de Impressão ainda não foi implementada.", Login.UsuarioRegistrado.nome_usuario), CorFundo.VERMELHO);
        }

        private void tipoDestinoComboBox_SourceUpdated(object sender, SelectionChangedEventArgs e)
        {
            if (View.CurrentItem == null)
                return;

            var registro = View.CurrentItem as cash_conta_cliente;
            // Ignores the change when there is no record or when the destination is outside "C",
            // "D" and "N".
            if (registro.tipo_destino_movimento == null || !"CDN".Contains(registro.tipo_destino_movimento)) return;

            bancoCaixaStackPanel.Visibility = Visibility.Visible;

            if (registro.tipo_destino_movimento.Equals("C"))
                bancoCaixaDestinoComboBox.ItemsSource = new BancoCaixaItem(p => !p.stat_caixa_diario, null).ListaItens;
            else if (registro.tipo_destino_movimento.Equals("D"))
                bancoCaixaDestinoComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario, null).ListaItens;

            if (registro.tipo_destino_movimento.Equals("N"))
            {
                bancoCaixaStackPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                // When the list has exactly one account, that account is selected and the combo is
                // locked; with several, the first is preselected and the combo stays editable.
                bancoCaixaDestinoComboBox.IsEnabled = bancoCaixaDestinoComboBox.Items.Count != 1;
                bancoCaixaDestinoComboBox.SelectedIndex = 0;
            }
        }

        private void BancoCaixaDestinoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the bank/cash list as a modal popup that returns the chosen item into
            // bancoCaixaDestinoComboBox as a BancoCaixaItem.
            Cadastro.BancosCaixa.ListaBancosCaixa tela = new Cadastro.BancosCaixa.ListaBancosCaixa();
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = bancoCaixaDestinoComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(BancoCaixaItem);

            Popup janela = new Popup(tela, Window.GetWindow(this));
            janela.ShowDialog();
        }

        /// <summary>
        /// Every failure focuses the date field and returns false. The checks run in order: the
        /// date must be present, lie inside the filter screen's period, and not be in the future.
        /// Any day other than today also needs a Yes to proceed.
        /// </summary>
        private bool validaDataLancamento()
        {
            var itemNovo = View.CurrentItem as cash_conta_cliente;

            if (!itemNovo.data_movimento.HasValue)
            {
                MensagemAlerta.Exibe(string.Format("{0}, a data do Movimento deve ser informada.", Login.UsuarioRegistrado.nome_usuario), CorFundo.AMARELO);
                data_emissaoTextBox.Focus();

                return false;
            }

            if (itemNovo.data_movimento < SelecaoFiltroContaCliente.DataInicialAtual || itemNovo.data_movimento > SelecaoFiltroContaCliente.DataFinalAtual)
            {
                MensagemAlerta.Exibe(string.Format("{0}, a data do Movimento está FORA DO PERÍODO filtrado.", Login.UsuarioRegistrado.nome_usuario), CorFundo.AMARELO);
                data_emissaoTextBox.Focus();

                return false;
            }

            if (itemNovo.data_movimento > DateTime.Today)
            {
                MensagemAlerta.Exibe(string.Format("{0}, a data do Movimento NÃO PODE ser posterior à data de hoje.", Login.UsuarioRegistrado.nome_usuario), CorFundo.AMARELO);
                data_emissaoTextBox.Focus();

                return false;
            }

            if (itemNovo.data_movimento.Value.Date != DateTime.Today)
            {
                var resultado = MensagemAlerta.Pergunta(string.Format("ATENÇÃO! A data do Movimento é diferente da data atual. Confirma esse lançamento?"), CorFundo.CINZA, BotoesVisiveis.SIM_NAO);

                if (resultado == BotaoSelecao.NAO)
                {
                    data_emissaoTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        private void ClientePesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Same popup pattern as the bank search, listing relationships of type 'C' and
            // returning the choice into clienteComboBox.
            ListaRelacionamentos tela = new ListaRelacionamentos('C');
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = clienteComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);

            Popup janela = new Popup(tela, Window.GetWindow(this));
            janela.ShowDialog();
        }
    }
}
