/*
 * Edits one bank-or-cash account record in a WPF detail form. The constructor binds the form to
 * the account entity set and takes the shared collection view, and every handler reads the record
 * through that view's CurrentItem. On load, the form shows or hides sections from login flags and
 * record state, restores the state combo from the stored municipality code, and replays the type
 * and PIX handlers so the layout matches the record. The host calls InicializaNovo to start a
 * record and AntesDeGravar before saving, which blocks the save on the first failed rule. A
 * municipality code of -1 marks an address abroad ("EXTERIOR") and is kept in step by the state
 * combo's lost-focus handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Cadastro.TabelasBase.Municipios;
using Cash.Utilitarios;

namespace Cash.Cadastro.BancosCaixa
{
    public partial class GridDetalheBancosCaixa : IDetalheGrid
    {
        /// <summary>
        /// Per instance. It is taken from DetalheBancosCaixa after InitializeComponent, and every
        /// handler reads the current record through it.
        /// </summary>
        private BindingListCollectionView View;
        /// <summary>
        /// Entity context supplied by the caller; used for the duplicate-code query and the
        /// municipality lookup on load.
        /// </summary>
        private readonly CashEntidades Contexto;

        public Enum PermissaoTela { get { return (Enum)Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL; } }
        public List<String> ErrosValidacao { get; set; }
        /// <summary>
        /// Focus target both for the host and for UfComboBox_OnLostFocus after the municipality
        /// list is reloaded.
        /// </summary>
        public UIElement PrimeiroCampo { get { return nume_codigo_reduzidoTextBox; } }
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return camposGrid; } }

        public GridDetalheBancosCaixa(CashEntidades contexto)
        {
            Contexto = contexto;
            DataContext = Contexto.cash_banco_caixa;//Indica que a janela deverá usar as entidades como fonte de dados
            ErrosValidacao = new List<String>();
            // DataContext is set before this call, so XAML bindings resolve against the entity set
            // as soon as they are built.
            InitializeComponent();
            View = DetalheBancosCaixa.View;
        }

        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            // Hidden when the login does not use accounting; nothing in this form shows it again.
            if (!Login.UtilizaContabilidade)
                contabilidadeStackPanel.Visibility = Visibility.Collapsed;

            // The pump-map and multi-date panels are mutually exclusive: fuel-station activity
            // shows pump map, any other activity shows multi-date.
            if (!Login.AtividadePostoCombustivel)
            {
                mapaDeBombaStackPanel.Visibility = Visibility.Collapsed;
                multiDataStackPanel.Visibility = Visibility.Visible;
            }
            else
            {
                mapaDeBombaStackPanel.Visibility = Visibility.Visible;
                multiDataStackPanel.Visibility = Visibility.Collapsed;
            }
            var itemAtual = View.CurrentItem as cash_banco_caixa;

            // Rebuilds the state combo from the stored municipality: -1 selects "EXTERIOR", any
            // other non-zero code looks up its state. The lost-focus handler then loads that
            // state's municipalities. A null or zero code skips all of this and leaves the state
            // empty.
            if (!itemAtual.codi_municipio_cedente.EstaNuloOuZero())
            {
                if (itemAtual.codi_municipio_cedente == -1)
                    ufComboBox.SelectedValue = "EXTERIOR";
                else
                {
                    var municipio = Contexto.sistema_municipio.FirstOrDefault(p => p.codi_municipio == itemAtual.codi_municipio_cedente);
                    if (municipio != null)
                        ufComboBox.SelectedValue = municipio.esta_municipio;
                }
                UfComboBox_OnLostFocus(null, null);
            }

            // Runs before the type handler replay below, which shows this panel again when the
            // type combo is on index 1. The result for a cash account is therefore decided there.
            if (!itemAtual.stat_caixa_manual)
                exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Collapsed;

            var instituicaoFinanceiraItem = new InstituicaoFinanceiraItem();
            var listaInstituicoes = instituicaoFinanceiraItem.ListaItens;
            // Key 0 at the top lets the user pick no institution.
            listaInstituicoes.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });            
            instituicaoFinanceiraComboBox.ItemsSource = listaInstituicoes;
            // Replayed with null arguments to set the type-dependent sections and labels for the
            // loaded record.
            tipo_banco_caixaComboBox_SourceUpdated(null, null);

            // Replayed so the PIX box gets its length and character rules, or is disabled, for the
            // stored key type.
            TipoChavePixComboBox_OnSelectionChanged(null, null);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew creates the record and makes it current in the view. Defaults are the login
            // company, type "B", and both report flags true.
            var item = (cash_banco_caixa)View.AddNew();
            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            item.tipo_banco_caixa = "B";
            item.impr_fluxo_caixa = item.impr_apuracao_resultado = true;
        }

        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_banco_caixa;

            // Another record with the same reduced code blocks the save. The record's own key is
            // excluded, so re-saving an unchanged record passes.
            if (Contexto.cash_banco_caixa.Any(p => p.nume_codigo_reduzido == itemAtual.nume_codigo_reduzido && p.codi_banco_caixa != itemAtual.codi_banco_caixa))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe uma Conta de Banco ou Caixa cadastrada com esse Código Reduzido.");
                nume_codigo_reduzidoTextBox.Focus();
                return false;
            }

            // For type "B", the cash-only flags are cleared. Their panels are hidden for this
            // type, so values left from an earlier cash selection are not saved.
            if (itemAtual.tipo_banco_caixa == "B")
            {
                itemAtual.stat_caixa_diario = false;
                itemAtual.exig_mapa_de_bomba = false;
                itemAtual.stat_caixa_manual = false;
                itemAtual.stat_caixa_diario_multi_data = false;
            }

            // Boleto rules apply only while that panel is visible, which the type handler ties to
            // the UtilizaAPIBoleto parameter being "S". Each failed rule shows a message, focuses
            // its field and returns false.
            if (itemAtual.tipo_banco_caixa == "B" && cobrancaBoletoStackPanel.Visibility == Visibility.Visible)
            {
               // The account number needs a hyphen before its check digit: "12345-6" passes,
               // "123456" or empty fails.
               if (string.IsNullOrEmpty(itemAtual.nume_banco_conta_corrente) || itemAtual.nume_banco_conta_corrente.Contains("-") == false)
               {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Nº da Conta deve conter o dígito verificador separado por hífen.");
                    nume_banco_conta_correnteTextBox.Focus();
                    return false;
                }

                // The agency needs at least 5 characters: "1234" fails, "12345" and "1234-5" pass.
                if (string.IsNullOrEmpty(itemAtual.nume_banco_agencia) || itemAtual.nume_banco_agencia.Length < 5)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Nº da Agência deve conter 4 posições + o dígito verificador.");
                    nume_banco_agenciaTextBox.Focus();
                    return false;
                }

                // Applies only when the chosen bank's display text starts with 748.
                if (bancoCompensacaoComboBox.Text.StartsWith("748") && string.IsNullOrEmpty(itemAtual.nume_banco_operacao))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informme o Nº do Posto de Serviço/Cooperativa do SICREDI");
                    nume_banco_operacaoTextBox.Focus();
                    return false;
                }

                // For the same bank, an empty variation is filled with "A" but the save still
                // stops. The user sees the value and must save again to accept it.
                if (bancoCompensacaoComboBox.Text.StartsWith("748") && string.IsNullOrEmpty(itemAtual.nume_variacao_carteira))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", confirme se a Variação da Carteira de Cobrança é 'A'.", CorFundo.AMARELO);
                    itemAtual.nume_variacao_carteira = "A";
                    variacaoCarteiraCobrancaTextBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(itemAtual.nume_carteira))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe a Carteira de Cobrança.");
                    carteiraCobrancaTextBox.Focus();
                    return false;
                }

                // A null agreement number is stored as an empty string.
                if (itemAtual.nume_convenio_cobranca == null)
                    itemAtual.nume_convenio_cobranca = "";
            }

            // Any positive key type needs a non-empty key box. Only CPF, CNPJ and e-mail are
            // checked further; phone and random keys pass on being non-empty.
            if (itemAtual.tipo_chave_pix > 0)
            {
                if (string.IsNullOrEmpty(chavePixTextBox.Text))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a chave PIX não foi preenchida!");
                    chavePixTextBox.Focus();
                    return false;
                }

                switch (itemAtual.tipo_chave_pix)
                {
                    case (sbyte)TipoChavePixEnum.Cpf:
                        var validaCpf = new ValidaCPF();
                        // CPF and CNPJ reuse the validation rules and compare against ValidResult.
                        // Any other result rejects the key.
                        if (validaCpf.Validate(itemAtual.chav_pix, System.Globalization.CultureInfo.CurrentCulture) != ValidationResult.ValidResult)
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o CPF informado é inválido!");
                            chavePixTextBox.Focus();
                            return false;
                        }
                        break;
                    case (sbyte)TipoChavePixEnum.Cnpj:
                        var validaCnpj = new ValidaCNPJ();
                        if (validaCnpj.Validate(itemAtual.chav_pix, System.Globalization.CultureInfo.CurrentCulture) != ValidationResult.ValidResult)
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o CNPJ informado é inválido!");
                            chavePixTextBox.Focus();
                            return false;
                        }
                        break;
                    case (sbyte)TipoChavePixEnum.Email:
                        if (!Preenchimento.ValidaEmail(itemAtual.chav_pix))
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o E-mail informado é inválido!");
                            chavePixTextBox.Focus();
                            return false;
                        }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// The remaining IDetalheGrid hooks do no work; each returns true, and AlteracaoEncerrada
        /// is empty.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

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

        private void tipo_banco_caixaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Also reached with null arguments from the Loaded handler; with no type selected, the
            // layout is left as it is.
            if (tipo_banco_caixaComboBox.SelectedValue == null) return;

            var itemAtual = View.CurrentItem as cash_banco_caixa;
            // The branch is chosen by position, not value. Index 1 is the entry that gets the
            // "Nome do Caixa" label, so reordering the combo items changes which type takes this
            // branch.
            if (tipo_banco_caixaComboBox.SelectedIndex == 1)
            {
                // A cash account has no agency or account, so both are set to "0" and the first
                // bank item is selected.
                nume_banco_agenciaTextBox.Text = "0";
                nume_banco_conta_correnteTextBox.Text = "0";
                bancoCompensacaoComboBox.SelectedValue = ((ItemCaixaCombinacao)bancoCompensacaoComboBox.Items[0]).chaveNumerica;
                usoExclusivoCaixaDiarioStackPanel.Visibility = Visibility.Visible;
                usoExclusivoLanctoManualStackPanel.Visibility = Visibility.Visible;
                exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Visible;
                exigeDebitoFuncionarioStackPanel.Visibility = Visibility.Visible;
                // Multi-date is only shown outside fuel-station activity, matching the rule in the
                // Loaded handler.
                if (!Login.AtividadePostoCombustivel) multiDataStackPanel.Visibility = Visibility.Visible;
                cobrancaBoletoStackPanel.Visibility = dadosPixStackPanel.Visibility = Visibility.Collapsed;
                tituloBancoCaixaLabel.Content = "Nome do Caixa";
            }
            else
            {
                usoExclusivoCaixaDiarioStackPanel.Visibility = Visibility.Collapsed;
                usoExclusivoLanctoManualStackPanel.Visibility = Visibility.Collapsed;
                exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Collapsed;
                exigeDebitoFuncionarioStackPanel.Visibility = Visibility.Collapsed;
                multiDataStackPanel.Visibility = Visibility.Collapsed;
                // The PIX panel only appears when the record already has a positive key type.
                dadosPixStackPanel.Visibility = itemAtual.tipo_chave_pix > 0 ? Visibility.Visible : Visibility.Collapsed;

                cobrancaBoletoStackPanel.Visibility = 
                    GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.UtilizaAPIBoleto) == "S" ? Visibility.Visible : Visibility.Collapsed;
                
                tituloBancoCaixaLabel.Content = "Nome da Conta";
            }
        }

        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_banco_caixa;

            // An empty CEP does nothing.
            if (string.IsNullOrEmpty(itemAtual.ende_cep_cedente)) return;

            // A lookup with no answer leaves state and municipality enabled for manual entry. A
            // found CEP disables both and fills the address from the answer.
            var resposta = PesquisaWeb.CEP(itemAtual.ende_cep_cedente);
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = resposta == null;
            if (resposta == null) return;

            itemAtual.ende_logradouro_cedente = resposta.Logradouro;
            itemAtual.ende_bairro_cedente = resposta.Bairro;
            ufComboBox.SelectedValue = resposta.Municipio.esta_municipio;
            // The state handler reloads the municipality list before the municipality is selected
            // below. That way the chosen code exists in the new list instead of being lost when
            // ItemsSource is replaced.
            UfComboBox_OnLostFocus(null, null);

            // The entity is written directly as well as through the combo, so the code is set even
            // if the combo binding does not push it.
            itemAtual.codi_municipio_cedente = resposta.Municipio.codi_municipio;
            municipioComboBox.SelectedValue = resposta.Municipio.codi_municipio;

        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var uf = ufComboBox.Text;
            // Without a state that matches one of the UF item texts, no popup opens, since the
            // search is filtered by state.
            if (uf == null || new UfItem().ListaItens.All(p => p.texto != uf)) return;

            var paginaLista = new ListaMunicipios(uf);
            paginaLista.ListaBaseTela.AbertaComoPopup = true;
            paginaLista.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
            paginaLista.ListaBaseTela.TipoComboBoxItem = typeof(MunicipiosItem);
            // Municipalities returned to the combo are limited to the same state as the search.
            paginaLista.ListaBaseTela.FiltroComboBoxItem = p => (p as sistema_municipio).esta_municipio == uf;
            var popup = new Popup(paginaLista, Window.GetWindow(this));
            // ShowDialog blocks until the popup closes, so the reload below sees anything the user
            // added there.
            popup.ShowDialog();

            //Atualiza a ComboBox com o que foi incluso na pesquisa
            var selecionado = municipioComboBox.SelectedValue;
            // The current selection is saved and put back after the list is rebuilt for the state.
            municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
            municipioComboBox.SelectedValue = selecionado;
        }

        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Also called directly with null arguments. The null checks cover controls not yet
            // built and a state not yet chosen.
            if (ufComboBox == null || ufComboBox.SelectedValue == null) return;

            if (municipioComboBox != null)
            {
                // The state is read from the combo's Text, which must match the state values used
                // by MunicipiosItem and the "EXTERIOR" entry.
                var uf = ufComboBox.Text;

                // Abroad stores the -1 marker that the Loaded handler maps back to "EXTERIOR",
                // hides the municipality controls and moves focus to CEP.
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as cash_banco_caixa).codi_municipio_cedente = -1;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                    municipioLabel.Visibility = Visibility.Collapsed;
                    cepTextBox.Focus();
                }
                else
                {
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = municipioLabel.Visibility = Visibility.Visible;
                    var selecionado = municipioComboBox.SelectedValue;

                    // The list is rebuilt for the new state and the earlier selection restored; a
                    // code from another state has no match in the new list.
                    municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                    municipioComboBox.SelectedValue = selecionado;

                    // Focus returns to the first field unless the user is already in the
                    // municipality combo.
                    if (!municipioComboBox.IsFocused) PrimeiroCampo.Focus();
                }
            }
            else
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The checkboxes form a chain: daily cash shows manual entry, manual entry shows rateio,
        /// and rateio shows the description. The null checks cover the event firing while the XAML
        /// is still being built.
        /// </summary>
        private void usoExclusivoCaixaDiarioCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (multiDataStackPanel != null && !Login.AtividadePostoCombustivel) multiDataStackPanel.Visibility = Visibility.Visible;

            if (usoExclusivoCaixaDiarioStackPanel != null && descricaoContaStackPanel != null)
            {
                usoExclusivoLanctoManualStackPanel.Visibility = Visibility.Visible;
                if (usoExclusivoLanctoManualCheckBox.IsChecked.EhVerdadeiro()) exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Visible;
            }
        }

        private void usoExclusivoCaixaDiarioCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking daily cash collapses every dependent panel in one step, whatever the
            // lower checkboxes hold.
            multiDataStackPanel.Visibility = usoExclusivoLanctoManualStackPanel.Visibility = exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Collapsed;
        }

        private void usoExclusivoLanctoManualCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (exigeRateioEntradaCaixaManualStackPanel != null) exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Visible;
        }

        private void usoExclusivoLanctoManualCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            exigeRateioEntradaCaixaManualStackPanel.Visibility = Visibility.Collapsed;
        }

        private void exigeRateioEntradaCaixaManualCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (descricaoContaStackPanel != null) descricaoContaStackPanel.Visibility = Visibility.Visible;
        }

        private void exigeRateioEntradaCaixaManualCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            descricaoContaStackPanel.Visibility = Visibility.Collapsed;
        }

        private void contaOperacionalDespesaCobrancaButton_Click(object sender, RoutedEventArgs e)
        {
            var paginaLista = new Titanium.Cadastro.ContaOperacional.ListaContaOperacional(null);
            // The list shows accounts of nature "D". Items offered back to the combo must also
            // have a non-zero nume_nivel_quarto.
            paginaLista.Filtro = p => (p as cash_conta_operacional).tipo_natureza_conta == "D";
            paginaLista.ListaBaseTela.AbertaComoPopup = true;
            paginaLista.ListaBaseTela.ComboBoxRetornoPesquisa = contaOperacionalDespCobrancaComboBox;
            paginaLista.ListaBaseTela.TipoComboBoxItem = typeof(ContaOperacionalItem);
            paginaLista.ListaBaseTela.FiltroComboBoxItem = p => (p as cash_conta_operacional).tipo_natureza_conta == "D" && (p as cash_conta_operacional).nume_nivel_quarto != 0;
            var popup = new Popup(paginaLista, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void TipoChavePixComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tipoChavePixComboBox == null || chavePixTextBox == null || tipoChavePixComboBox.SelectedItem == null) return;

            // Everything is re-enabled first, so moving away from "Nenhum" unlocks the fields that
            // its branch disables.
            chavePixTextBox.IsEnabled = oautClientIdTextBox.IsEnabled = oautClientSecretTextBox.IsEnabled = true;
            var tipo = ((ItemCaixaCombinacao)tipoChavePixComboBox.SelectedItem).chaveSbyte;
            switch (tipo)
            {
                case (sbyte)TipoChavePixEnum.Nenhum:
                    var itemAtual = View.CurrentItem as cash_banco_caixa;
                    // Choosing no key clears the key and both OAuth values on the record, not only
                    // in the boxes.
                    itemAtual.chav_pix = itemAtual.oaut_client_id = itemAtual.oaut_client_secret = "";
                    chavePixTextBox.IsEnabled = oautClientIdTextBox.IsEnabled = oautClientSecretTextBox.IsEnabled = false;
                    break;
                case (sbyte)TipoChavePixEnum.Cpf:
                    // CPF takes up to 11 digits and CNPJ up to 14, matching the validators used in
                    // AntesDeGravar.
                    chavePixTextBox.MaxLength = 11;
                    chavePixTextBox.RejeitaNaoNumeros = true;
                    break;
                case (sbyte)TipoChavePixEnum.Cnpj:
                    chavePixTextBox.MaxLength = 14;
                    chavePixTextBox.RejeitaNaoNumeros = true;
                    break;
                case (sbyte)TipoChavePixEnum.Telefone:
                    chavePixTextBox.RejeitaNaoNumeros = true;
                    chavePixTextBox.MaxLength = 11;
                    break;
                // E-mail allows any characters, up to 32, lowercased. Random keys switch casing
                // back to normal, since CharacterCasing stays as last set otherwise.
                case (sbyte)TipoChavePixEnum.Email:
                    chavePixTextBox.RejeitaNaoNumeros = false;
                    chavePixTextBox.MaxLength = 32;
                    chavePixTextBox.CharacterCasing = CharacterCasing.Lower;
                    break;
                case (sbyte)TipoChavePixEnum.Aleatoria:
                    chavePixTextBox.CharacterCasing = CharacterCasing.Normal;
                    chavePixTextBox.RejeitaNaoNumeros = false;
                    chavePixTextBox.MaxLength = 32;
                    break;
            }
        }

        private void InstituicaoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Unlike the municipality search, the institution combo is not reloaded after the
            // popup closes.
            var paginaLista = new Cash.Cadastro.InstituicaoFinanceira.ListaInstituicaoFinanceira();
            paginaLista.ListaBaseTela.AbertaComoPopup = true;
            paginaLista.ListaBaseTela.ComboBoxRetornoPesquisa = instituicaoFinanceiraComboBox;
            paginaLista.ListaBaseTela.TipoComboBoxItem = typeof(InstituicaoFinanceiraItem);
            var popup = new Popup(paginaLista, Window.GetWindow(this));
            popup.ShowDialog();
        }
    }
}
