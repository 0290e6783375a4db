/*
 * Supplies the field panel for a card brand record to a surrounding detail frame through
 * IDetalheGrid: it exposes the default view of the context's cash_bandeira_cartao collection, its
 * fields container, first field and permission, and answers the frame's hooks, of which only the
 * pre-save check can refuse. The row being edited is the view's CurrentItem, which the handlers
 * read and write. Each of the credit and debit rates pairs with an operational account picker that
 * is shown only for a nonzero rate and whose value is cleared when the rate becomes zero. Address
 * fields can be filled from a CEP lookup, and choosing a state reloads its municipalities, from
 * which the IBGE code is then read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Cadastro.BandeiraCartao
{
    /// <summary>
    /// Lógica interna para BandeiraCartao.xaml
    /// </summary>
    public partial class GridDetalheBandeiraCartao : UserControl,
                                                     IDetalheGrid
    {
        private CashEntidades Contexto;
        /// <summary>
        /// Per instance; DetalheBandeiraCartao sets its own View on the same collection before
        /// building this control, and both resolve to the default view of that collection.
        /// </summary>
        private System.Windows.Data.BindingListCollectionView View;

        #region Implementação IDetalheGrid

        public Enum PermissaoTela
        {
            get
            {
                return Permissoes.Cash_Movimento_BandeiraCartaoTL;
            }
        }

        public List<string> ErrosValidacao
        {
            get;
            set;
        }

        public BindingListCollectionView ViewAtual
        {
            get
            {
                return View;
            }
        }

        public Panel ContainerCampos
        {
            get
            {
                return camposGrid;
            }
        }

        public UIElement PrimeiroCampo
        {
            get
            {
                return nomeBandeiraCartaoTextBox;
            }
        }

        #endregion Implementação IDetalheGrid

        public GridDetalheBandeiraCartao(CashEntidades contexto)
        {
            // DataContext is set before InitializeComponent so the XAML bindings pick up this
            // collection as their source when they are created.
            this.DataContext = contexto.cash_bandeira_cartao;

            Contexto = contexto;

            InitializeComponent();

            // Starts empty; nothing in this class adds entries to it.
            this.ErrosValidacao = new List<string>();

            //inicializa o DataSet de trabalho
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(this.DataContext);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each combo's selection is saved before its ItemsSource is replaced and restored
            // afterwards, so the value bound from the record survives the list swap. Bank pickers
            // list only entries with tipo_banco_caixa "B"; rate account pickers list only
            // operational accounts with tipo_natureza_conta "D".
            var contaBancariaSelecionada = contaBancariaCartaoDebitoComboBox.SelectedValue;
            contaBancariaCartaoDebitoComboBox.ItemsSource = new BancoCaixaItem(p => p.tipo_banco_caixa == "B", "Nenhuma").ListaItens;
            contaBancariaCartaoDebitoComboBox.SelectedValue = contaBancariaSelecionada;

            var contaBancariaSelecionadaCredito = contaBancariaCartaoCreditoComboBox.SelectedValue;
            contaBancariaCartaoCreditoComboBox.ItemsSource = new BancoCaixaItem(p => p.tipo_banco_caixa == "B", "Nenhuma").ListaItens;
            contaBancariaCartaoCreditoComboBox.SelectedValue = contaBancariaSelecionadaCredito;

            var contaContaOpTaxaDebito = contaOperacionalTaxaDebitoComboBox.SelectedValue;
            contaOperacionalTaxaDebitoComboBox.ItemsSource = new ContaOperacionalItem(p => p.tipo_natureza_conta == "D", "Nenhuma").ListaItens;
            contaOperacionalTaxaDebitoComboBox.SelectedValue = contaContaOpTaxaDebito;

            var contaContaOpTaxaCredito = contaOperacionalTaxaCreditoComboBox.SelectedValue;
            contaOperacionalTaxaCreditoComboBox.ItemsSource = new ContaOperacionalItem(p => p.tipo_natureza_conta == "D", "Nenhuma").ListaItens;
            contaOperacionalTaxaCreditoComboBox.SelectedValue = contaContaOpTaxaCredito;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew creates the row and makes it the view's current item, which AntesDeGravar and
            // the LostFocus handlers later read.
            var linhaSelecionada = (cash_bandeira_cartao)View.AddNew();

            codigoBandeiraCartaoLabel.Content = "NOVA";
            // Both rates start at zero and a zero rate needs no operational account, so both
            // account panels start hidden, as the LostFocus handlers would leave them for zero.
            linhaSelecionada.taxa_credito = 0;
            linhaSelecionada.taxa_debito = 0;
            contaOperacionalCreditoStackPanel.Visibility = contaOperacionalDebitoStackPanel.Visibility = Visibility.Hidden;
        }

        public bool AntesDeGravar()
        {
            // Each rate must lie from 0 up to but not including 100: 99.99 passes, while 100 and
            // -0.5 fail. Checks run credit first, then debit; the first failure shows a red alert
            // addressed to the logged-in user, focuses the offending field and blocks the save by
            // returning false.
            const int taxaMaxima = 100;
            var linhaSelecionada = (cash_bandeira_cartao)View.CurrentItem;

            if (linhaSelecionada.taxa_credito < 0 || linhaSelecionada.taxa_credito >= taxaMaxima)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a taxa de crédito informada não é válida.", CorFundo.VERMELHO);
                taxaCreditoTextBox.Focus();
                return false;
            }
            // SelectedIndex below zero means nothing is chosen in the combo, so a credit rate of
            // 2.5 with an empty account combo is refused, while a rate of 0 needs no account.
            if (linhaSelecionada.taxa_credito > 0 && contaOperacionalTaxaCreditoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", é necessário informar uma conta operacional para rateio da taxa de crédito.", CorFundo.VERMELHO);
                contaOperacionalTaxaCreditoComboBox.Focus();
                return false;
            }

            if (linhaSelecionada.taxa_debito < 0 || linhaSelecionada.taxa_debito >= taxaMaxima)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a taxa de débito informada não é válida", CorFundo.VERMELHO);
                taxaDebitoTextBox.Focus();
                return false;
            }
            if (linhaSelecionada.taxa_debito > 0 && contaOperacionalTaxaDebitoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", é necessário informar uma conta operacional para rateio da taxa de debito.", CorFundo.VERMELHO);
                contaOperacionalTaxaDebitoComboBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The remaining hooks do nothing and return true.
        /// </summary>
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
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        private void TaxaDebitoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            decimal valor;
            // Visibility changes only when the text parses; if it does not, TryParse leaves valor
            // at 0, so the account below is still cleared. For example, 0 hides the account panel
            // and nulls codi_conta_operacional_taxa_debito, while 1.5 shows the panel and keeps
            // the chosen account.
            if (decimal.TryParse(taxaDebitoTextBox.Text, out valor) && contaOperacionalDebitoStackPanel != null)
                contaOperacionalDebitoStackPanel.Visibility = valor == 0 ? Visibility.Hidden : Visibility.Visible;

            var linhaSelecionada = (cash_bandeira_cartao)View.CurrentItem;

            //apaga valor anteriomente selecionado
            if (valor == 0)
                linhaSelecionada.codi_conta_operacional_taxa_debito = null;
        }

        private void TaxaCreditoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            decimal valor;
            // Same rule as for the debit rate, applied to the credit rate, its panel and
            // codi_conta_operacional_taxa_credito.
            if (decimal.TryParse(taxaCreditoTextBox.Text, out valor) && contaOperacionalCreditoStackPanel != null)
                contaOperacionalCreditoStackPanel.Visibility = valor == 0 ? Visibility.Hidden : Visibility.Visible;

            var linhaSelecionada = (cash_bandeira_cartao)View.CurrentItem;

            //apaga valor anteriomente selecionado
            if (valor == 0)
                linhaSelecionada.codi_conta_operacional_taxa_credito = null;
        }

        //// PESQUISAS
        private void contaBancariaCartaoDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the bank and cash list as a modal popup whose return target is the debit bank
            // combo, with items built as BancoCaixaItem; ShowDialog blocks until the popup closes.
            var pesquisa = new Cash.Cadastro.BancosCaixa.ListaBancosCaixa
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = contaBancariaCartaoDebitoComboBox,
                    TipoComboBoxItem = typeof(BancoCaixaItem)
                }
            };
            new Popup(pesquisa, Window.GetWindow(this)).ShowDialog();
        }

        private void contaOperacionalTaxaCreditoButton_Click(object sender, RoutedEventArgs e)
        {

            // The list shows only accounts with tipo_natureza_conta "D", and entries returned to
            // the combo must also have a nonzero nume_nivel_quarto.
            var pesquisa = new ListaContaOperacional(null)
            {
                Filtro = p => ((cash_conta_operacional)p).tipo_natureza_conta == "D",
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = contaOperacionalTaxaCreditoComboBox,
                    TipoComboBoxItem = typeof(ContaOperacionalItem),
                    FiltroComboBoxItem = p => ((cash_conta_operacional)p).nume_nivel_quarto != 0 && ((cash_conta_operacional)p).tipo_natureza_conta == "D"
                }
            };
            new Popup(pesquisa, Window.GetWindow(this)).ShowDialog();
        }

        private void ContaOperacionalTaxaDebitoButtonClick(object sender, RoutedEventArgs e)
        {
            // Same setup as the credit rate search, with the debit rate combo as the return
            // target.
            var pesquisa = new ListaContaOperacional(null)
            {
                Filtro = p => ((cash_conta_operacional)p).tipo_natureza_conta == "D",
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = contaOperacionalTaxaDebitoComboBox,
                    TipoComboBoxItem = typeof(ContaOperacionalItem),
                    FiltroComboBoxItem = p => ((cash_conta_operacional)p).tipo_natureza_conta == "D" && ((cash_conta_operacional)p).nume_nivel_quarto != 0
                }
            };
            new Popup(pesquisa, Window.GetWindow(this)).ShowDialog();
        }

        private void contaBancariaCartaoCreditoButton_Click(object sender, RoutedEventArgs e)
        {
            // Same setup as the debit bank search, with the credit bank combo as the return
            // target.
            var pesquisa = new Cash.Cadastro.BancosCaixa.ListaBancosCaixa
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = contaBancariaCartaoCreditoComboBox,
                    TipoComboBoxItem = typeof(BancoCaixaItem)
                }
            };
            new Popup(pesquisa, Window.GetWindow(this)).ShowDialog();
        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var ufItens = new UfItem();
            // The search opens only when the state combo text equals the text of a known UfItem;
            // empty or free-typed text returns without a popup.
            if (ufComboBox.Text == null || ufItens.ListaItens.All(p => p.texto != ufComboBox.Text)) return;

            var municipiosPesquisa = new ListaMunicipios(ufComboBox.Text)
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = municipioComboBox,
                    TipoComboBoxItem = typeof(MunicipiosItem)
                }
            };
            new Popup(municipiosPesquisa, Window.GetWindow(this)).ShowDialog();
            // Run the municipality handler by hand after the dialog closes so the IBGE code
            // reflects whatever the popup left selected in the combo.
            municipioComboBox_SelectionChanged(null, null);
        }
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var bandeiraAtual = (cash_bandeira_cartao)View.CurrentItem;
            // Runs after the bound CEP reaches the record. A null lookup result enables the state
            // and municipality combos for manual entry; a result fills street and district and
            // disables those combos once they hold the looked-up values.
            var respostaWeb = PesquisaWeb.CEP(bandeiraAtual.ende_cep);

            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = respostaWeb == null;
            if (respostaWeb == null) return;

            bandeiraAtual.ende_logradouro = respostaWeb.Logradouro;
            bandeiraAtual.ende_bairro = respostaWeb.Bairro;
            ufComboBox.SelectedValue = respostaWeb.Municipio.esta_municipio;
            // The state handler reloads the municipality list for the new state before the
            // municipality is selected; otherwise that municipality code would not be among the
            // combo's items.
            ufComboBox_SelectionChanged(null, null);
            bandeiraAtual.codi_municipio = respostaWeb.Municipio.codi_municipio;
            municipioComboBox.SelectedValue = respostaWeb.Municipio.codi_municipio;
        }

        private void municipioComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early when the IBGE box does not exist yet or no municipality is selected,
            // leaving the code text unchanged.
            if (codigoIbgeTextBox == null || municipioComboBox.SelectedValue == null) return;

            // Searches sistema_municipio in memory for the selected code and takes the first IBGE
            // code found; when nothing matches, the text box keeps its previous value.
            var codigoIbge = from c in Contexto.sistema_municipio.AsEnumerable()
                             where c.codi_municipio.Equals(municipioComboBox.SelectedValue)
                             select c.codi_ibge;

            var valoresIbge = codigoIbge as string[] ?? codigoIbge.ToArray();

            if (valoresIbge.ToList().Any())
                codigoIbgeTextBox.Text = (valoresIbge.ToArray())[0];
        }

        private void ufComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null check on municipioComboBox skips all work when the handler runs before that
            // combo exists.
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                var valueSelected = ufComboBox.SelectedValue.ToString();
                // For the value EXTERIOR the record's municipality code is set to -1 and every
                // municipality control is hidden, with only the exterior label shown.
                if (valueSelected == "EXTERIOR")
                {
                    ((cash_bandeira_cartao)View.CurrentItem).codi_municipio = -1;
                    exteriorLabel.Visibility = Visibility.Visible;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                    municipioSemUfLabel.Visibility = Visibility.Hidden;
                    municipioLabel.Visibility = Visibility.Hidden;
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                    municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Hidden;
                    // Any other state shows the municipality controls and reloads the combo with
                    // that state's municipalities.
                    municipioComboBox.ItemsSource = new MunicipiosItem(valueSelected).ListaItens;
                }
            }
            else if (municipioComboBox != null)
            {
                // With no state selected the municipality controls and exterior label are hidden
                // and municipioSemUfLabel is shown instead.
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility = Visibility.Hidden;
            }
        }
    }
}
