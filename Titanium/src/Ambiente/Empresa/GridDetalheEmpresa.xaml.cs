/*
 * Detail form for creating and editing a company record, bound to the current item of a collection
 * view that it shares with the company list screen. The host screen drives it through the
 * IDetalheGrid hooks: InicializaNovo when inserting, AoAlterarOuIncluir when editing starts,
 * AntesDeGravar before saving and DepoisDeGravar after. Event handlers fill address and
 * registration data from web lookups by CNPJ and CEP, and keep the state (UF) combo and
 * municipality combo in step. Other handlers enforce the limit on active companies, record who
 * deactivated a company and when, and apply a predefined SMTP account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;
using KeyboardSimulator = MouseKeyboardLibrary.KeyboardSimulator;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;

namespace Titanium.Ambiente.Empresa
{
    public partial class GridDetalheEmpresa : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Ambiente_EmpresasTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return cnpjTextBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return GridDetalheEmpresa.View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        /// <summary>
        /// Static, so every instance of this form reads the same view, and each constructor call
        /// replaces it with DetalheEmpresa.View.
        /// </summary>
        static private BindingListCollectionView View;
        private TitaniumEntidades Contexto;

        public GridDetalheEmpresa(TitaniumEntidades contexto)
        {
            InitializeComponent();
            View = DetalheEmpresa.View;
            Contexto = contexto;

            // The DataContext is taken from the view's current item at construction, so the host
            // must position the view before creating the form.
            var empresaAtual = View.CurrentItem as sistema_empresa;
            DataContext = empresaAtual;
            ErrosValidacao = new List<string>();
        }

        private void GridDetalheEmpresa_Loaded(object sender, RoutedEventArgs e)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;
            if (empresaAtual != null)
            {
                var empresaCorrente = View.CurrentItem as sistema_empresa;

                // A municipality code of -1 marks a company abroad and selects the "EXTERIOR"
                // entry; any other code selects the UF of the linked municipality. The lost-focus
                // handler is then called directly to fill the municipality list for that UF.
                if (!empresaCorrente.codi_municipio.EstaNuloOuZero())
                {
                    if (empresaCorrente.codi_municipio == -1)
                        ufComboBox.SelectedValue = "EXTERIOR";
                    else if ((empresaCorrente).sistema_municipio != null)
                        ufComboBox.SelectedValue = (empresaCorrente).sistema_municipio.esta_municipio;

                    UfComboBox_OnLostFocus(null, null);
                }

                // PasswordBox.Password is not a bindable property, so the stored password is
                // copied in here by hand and copied back in AntesDeGravar.
                senhaSmtpPasswordBox.Password = empresaCorrente.mail_senha_usuario;

                // Setting IsChecked raises the Checked handler, which reapplies the predefined
                // mail account settings and locks those fields.
                if (!string.IsNullOrEmpty(empresaAtual.mail_login_usuario) && empresaAtual.mail_login_usuario.Contains("nfe@fornecedor.example"))
                    utilizaEmailValrazoCheckBox.IsChecked = true;
            }
            // The SIMP panel is shown only when the company parameter is "S"; the CNAE name label
            // is narrowed to 645 to leave room for it.
            if(GerenciadorParametros.ObterParametro(empresaAtual, Parametros.E_UTILIZA_SIMP_ANP_SN) == "S")
            {
                nomeCnaeLabel.Width = 645;
                informacaoSimpStackPanel.Visibility = Visibility.Visible;
            }
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew puts the view into adding mode, which razaoSocialTextBox_GotFocus checks
            // through IsAddingNew.
            var empresa = (sistema_empresa)View.AddNew();
            DataContext = empresa;
            DetalheEmpresa.View.MoveCurrentTo(empresa);

            empresa.data_inicio = DateTime.Now;
            empresa.codi_clientepacto = Login.EmpresaRegistrada.codi_clientepacto;
            empresa.codi_regime_tributario = "1";
            empresa.tipo_tributacao_lucro = "0";
            empresa.nume_inscricao_estadual = "";
            empresa.nume_junta_comercial = "";
            empresa.nume_maxNSU = empresa.nume_ultNSU = "";
            empresa.stat_ativa = true;

            // Focus is deferred to visibility changes because the CNPJ box may not be visible yet
            // when this runs.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();

            // The insert is refused once active companies reach the licensed quantity. For
            // example, with a limit of 3 and 3 active companies, 3 >= 3 shows the alert and sends
            // an Escape keypress to back out of the new record.
            if (Contexto.sistema_empresa.Count(p => p.stat_ativa)>= Login.QuantidadeEmpresasFiliais)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o limite de Empresas/Filiais ATIVAS ("+ Login.QuantidadeEmpresasFiliais +") já foi atingido.", CorFundo.CINZA);
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
            }
        }

        public bool AntesDeGravar()
        {
            // Returning false from this hook stops the save and leaves focus on the field that
            // failed.
            var empresa = View.CurrentItem as sistema_empresa;

            if (empresa.codi_municipio.EstaNuloOuZero())
            {
                ufComboBox.Focus();
                return false;
            }

            // The inscrição estadual is checked against the UF text shown in the combo, so a
            // changed UF changes which rules apply.
            var ufAtual = ufComboBox.Text;
            if (!string.IsNullOrEmpty(inscricaoEstadualTextBox.Text))
            {
                var validaInscricaoEstadual = new ValidaInscricaoEstadual { AbreviacaoUf = ufAtual };
                var resultado = validaInscricaoEstadual.Validate(empresa.nume_inscricao_estadual, null);
                if (!resultado.IsValid)
                {
                    MensagemAlerta.Exibe(resultado.ErrorContent.ToString(), CorFundo.VERMELHO);
                    inscricaoEstadualTextBox.Focus();
                    return false;
                }
            }

            empresa.mail_senha_usuario = senhaSmtpPasswordBox.Password;

            // A missing start date falls back to the client's registration date.
            if (empresa.data_inicio.EstaNullOuMinValue()) empresa.data_inicio = Login.ClienteValrazo.data_cadastro;

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            var empresaCorrente = View.CurrentItem as sistema_empresa;
            // When the saved company is the one logged in, the session copy is replaced so later
            // reads see the new values.
            if (empresaCorrente.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
            {
                Login.EmpresaRegistrada = empresaCorrente;
            }
            // The three session flags are recomputed after every save, from the logged-in
            // company's parameters and not from the company just saved.
            Login.AtividadePostoCombustivel = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN) == "S";
            Login.AtividadeAtacadistaDistribuidor = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_ATACADISTA_OU_DISTRIBUIDOR_SN) == "S";
            Login.UtilizaContabilidade = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN) == "S";

            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            // For an inactive company the identifying fields are locked. The active checkbox stays
            // editable only while active companies are below the limit, so reactivating cannot
            // exceed it; with a limit of 5 and 5 active, it is locked.
            if (View.CurrentItem is sistema_empresa empresa && !empresa.stat_ativa)
            {
                statAtivaCheckBox.defineEditavel(Contexto.sistema_empresa.Count(p => p.stat_ativa) < Login.QuantidadeEmpresasFiliais);
                nomeFantasiaTextBox.defineEditavel(false);
                nomeFantasiaEmitenteTextBox.defineEditavel(false);
                razaoSocialEmitenteTextBox.defineEditavel(false);
                razaoSocialTextBox.defineEditavel(false);
                cpfTextBox.defineEditavel(false);
                cnpjTextBox.defineEditavel(false);
                inscricaoEstadualTextBox.defineEditavel(false);
            }

            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;
            // Opens the parameter selection for the current company as a modal dialog owned by
            // this form's window.
            var janela = new Ambiente.DefineParametros.SelecaoParametros(empresaAtual);
            janela.Owner = Window.GetWindow(this);
            janela.ShowDialog();
        }

        /// <summary>
        /// Runs after the binding has pushed the typed CEP into the record, so ende_cep already
        /// holds the new value.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;

            var enderecoWeb = PesquisaWeb.CEP(empresaAtual.ende_cep);

            // A successful lookup locks UF and municipality to the found address; a failed lookup
            // leaves them open for manual entry.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = enderecoWeb == null;

            if (enderecoWeb == null) return;

            empresaAtual.ende_logradouro = enderecoWeb.Logradouro;
            empresaAtual.ende_bairro = enderecoWeb.Bairro;
            empresaAtual.ende_complemento = TrataString.Trunca(enderecoWeb.Complemento, 20);
            // The UF is set and the municipality list reloaded before codi_municipio is assigned,
            // so the combo can find that code in the new list.
            ufComboBox.SelectedValue = enderecoWeb.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);
            empresaAtual.codi_municipio = enderecoWeb.Municipio.codi_municipio;
        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var uf = ufComboBox.Text;
            // The search runs only when the UF text matches an entry of the UF list, so "EXTERIOR"
            // or an empty combo does nothing.
            if (string.IsNullOrEmpty(uf) || new UfItem().ListaItens.All(p => p.texto != uf)) return;

            var listaMunicipios = new ListaMunicipios(uf);
            listaMunicipios.ListaBaseTela.AbertaComoPopup = true;
            // The popup writes the chosen municipality into municipioComboBox through
            // ComboBoxRetornoPesquisa.
            listaMunicipios.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
            listaMunicipios.ListaBaseTela.TipoComboBoxItem = typeof(MunicipiosItem);
            var popup = new Popup(listaMunicipios, Window.GetWindow(this));
            popup.ShowDialog();

            // The selection is saved before ItemsSource is replaced and restored afterwards,
            // because a new item list can clear the selected value.
            var matriz = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new Utilitarios.MunicipiosItem(uf).ListaItens;
            municipioComboBox.SelectedValue = matriz;
        }

        private void cnpjTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The duplicate CNPJ check runs only when focus moves from the CNPJ box straight to
            // the contact name box.
            if (e.NewFocus == nomeContatoTextBox)
                cnpjJaExiste();

            // Empty issuer name fields are filled from the company name fields.
            if (string.IsNullOrEmpty(razaoSocialEmitenteTextBox.Text)) razaoSocialEmitenteTextBox.Text = razaoSocialTextBox.Text;
            if (string.IsNullOrEmpty(nomeFantasiaEmitenteTextBox.Text)) nomeFantasiaEmitenteTextBox.Text = nomeFantasiaTextBox.Text;
        }

        private bool cnpjJaExiste()
        {
            // Strips the mask characters, so "12.345.678/0001-90" becomes "12345678000190", the
            // form compared with nume_cnpj.
            string cnpjAtual = ((TextBox)cnpjTextBox).Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
            if (string.IsNullOrEmpty(cnpjAtual)) return false;

            short codigoEmpresaAtual = (View.CurrentItem as sistema_empresa).codi_empresa;
            // The current company's own code is excluded so that editing a record does not flag
            // its own CNPJ. On a match the alert names the other company and the method returns
            // true.
            if (Contexto.sistema_empresa.Any(p => p.nume_cnpj == cnpjAtual && p.codi_empresa!= codigoEmpresaAtual))
            {
                sistema_empresa empresa = Contexto.sistema_empresa.First(p => p.nume_cnpj == cnpjAtual && p.codi_empresa != codigoEmpresaAtual);
                string mensagem = "Este CNPJ já está cadastrado para a empresa\n\n" + empresa.nome_razao_social + "\n" + empresa.nome_fantasia;
                MensagemAlerta.Exibe(mensagem, CorFundo.CINZA);
                return true;
            }
            else return false;
        }

        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Every empty name field (fantasy name, issuer company name, issuer fantasy name) is
            // filled from the company name just typed.
            if (string.IsNullOrEmpty(nomeFantasiaTextBox.Text)) nomeFantasiaTextBox.Text = razaoSocialTextBox.Text;

            if (string.IsNullOrEmpty(razaoSocialEmitenteTextBox.Text)) razaoSocialEmitenteTextBox.Text = razaoSocialTextBox.Text;
            if (string.IsNullOrEmpty(nomeFantasiaEmitenteTextBox.Text)) nomeFantasiaEmitenteTextBox.Text = razaoSocialTextBox.Text;
        }

        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The null check covers calls made while the XAML is still loading and before the
            // municipality combo exists.
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                var ufAtual = ufComboBox.Text;
                if (ufAtual == "EXTERIOR")
                {
                    (View.CurrentItem as sistema_empresa).codi_municipio = -1;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                    municipioLabel.Visibility = Visibility.Hidden;
                    cepTextBox.Focus();
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                    var matriz = municipioComboBox.SelectedValue;
                    // The list is rebuilt for the chosen UF while keeping the previous selection,
                    // as in the municipality search.
                    municipioComboBox.ItemsSource = new MunicipiosItem(ufAtual).ListaItens;
                    municipioComboBox.SelectedValue = matriz;

                    // Unless the municipality combo has focus, focus moves to PrimeiroCampo, the
                    // CNPJ box.
                    if (!municipioComboBox.IsFocused) PrimeiroCampo.Focus();
                }
            }
            else
            {
                // With no UF selected, the municipality controls are hidden.
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
            }
        }

        private void cnaePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup returns the chosen code's nume_cnae into numeroCnaeTextBox.
            var listaCnae = new Cadastro.TabelasBase.Cnae.ListaCnae() {ListaBaseTela = {AbertaComoPopup = true, TextBoxRetornoPesquisa = numeroCnaeTextBox, NomeCampoRetornoPesquisa = "nume_cnae"}};  
             var popup = new Popup(listaCnae, Window.GetWindow(this));
             popup.ShowDialog();
        }

        private void senhaSmtpPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed and replaced by a simulated Tab, so it moves to the next field
            // instead of reaching other handlers.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            }
        }

        private void regimeTributarioComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire before the panel exists during loading, hence the null
            // checks.
            if (tributacaoLucroStackPanel == null || regimeTributarioComboBox.SelectedValue == null) return;

            // The profit taxation options are shown only for regime "3".
            tributacaoLucroStackPanel.Visibility = regimeTributarioComboBox.SelectedValue.ToString() == "3"
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private void razaoSocialTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // UF and municipality are unlocked first, so they stay editable whenever no lookup
            // result locks them.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;

            var cnpj = TrataString.RemoveNaoNumeros(((TextBox) cnpjTextBox).Text);
            // The web lookup runs only when the CNPJ has digits and either the company name is
            // still empty or a new record is being added, so editing an existing record does not
            // overwrite its data.
            if (!string.IsNullOrEmpty(cnpj) && (string.IsNullOrEmpty(razaoSocialTextBox.Text) || View.IsAddingNew))
            {
                var empresaAtual = View.CurrentItem as sistema_empresa;

                var cnpjWeb = PesquisaWeb.CNPJ(((TextBox) cnpjTextBox).Text);
                if (cnpjWeb != null)
                {
                    if (!string.IsNullOrEmpty(cnpjWeb.StatusErro))
                    {
                        // An error text that does not mention "CNPJ" is taken as a service or
                        // connection failure, and the user may retry. A yes sends Enter and puts
                        // focus back on the CNPJ box; either way nothing is filled in.
                        if (!cnpjWeb.StatusErro.Contains("CNPJ"))
                        {
                            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + 
                                ", não foi possível pesquisar o CNPJ na Receita Federal. Isso ocorre por CONGESTIONAMENTO no serviço da Receita Federal ou falha na CONEXÃO de internet.\nQuer tentar novamente ?",
                                    CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                            {
                                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Enter);
                                ((TextBox) cnpjTextBox).Focus();
                            }
                            return;
                        }

                        // An error that mentions the CNPJ is shown in red. The company name is
                        // cleared and focus returns to the CNPJ box for correction.
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", " + cnpjWeb.StatusErro, CorFundo.VERMELHO);
                        razaoSocialTextBox.Text = "";
                        ((TextBox)cnpjTextBox).Focus();
                        return;
                    }

                    // Each value is cut to its field size: 60 for the names, 75 street, 5 number,
                    // 20 complement, 45 district and e-mail. The CEP keeps only digits.
                    empresaAtual.nome_razao_social = TrataString.Trunca(cnpjWeb.RazaoSocial, 60);
                    empresaAtual.nome_fantasia = TrataString.Trunca(cnpjWeb.NomeFantasia, 60);
                    empresaAtual.ende_logradouro = TrataString.Trunca(cnpjWeb.Logradouro, 75);
                    empresaAtual.ende_numero = TrataString.Trunca(cnpjWeb.Numero, 5);
                    empresaAtual.ende_complemento = TrataString.Trunca(cnpjWeb.Complemento, 20);
                    empresaAtual.ende_bairro = TrataString.Trunca(cnpjWeb.Bairro, 45);
                    empresaAtual.ende_cep = TrataString.RemoveNaoNumeros(cnpjWeb.Cep);
                    empresaAtual.mail_empresa = TrataString.Trunca(cnpjWeb.Email, 45);
                    empresaAtual.fone_celular = cnpjWeb.TelefoneCelular;
                    empresaAtual.fone_primario = cnpjWeb.TelefoneFixo;

                    if (cnpjWeb.Municipio != null)
                    {
                        // Same order as the CEP lookup: set the UF, reload the municipality list,
                        // then assign the code.
                        ufComboBox.SelectedValue = cnpjWeb.Municipio.esta_municipio;
                        UfComboBox_OnLostFocus(null, null);
                        empresaAtual.codi_municipio = cnpjWeb.Municipio.codi_municipio;
                    }

                    // UF and municipality are locked only when a municipality ended up selected.
                    ufComboBox.IsEnabled = municipioComboBox.IsEnabled = municipioComboBox.SelectedValue == null;

                    inscricaoEstadualTextBox.Focus();
                }
            }
        }

        private void statAtivaCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Skips calls made during loading, before the date field exists; reactivating clears
            // the closing date, time and user.
            if (dataFinalAtividadeTextBox == null) return;
            var empresaAtual = View.CurrentItem as sistema_empresa;
            empresaAtual.data_final_atividade = null;
            empresaAtual.hora_final_atividade = null;
            empresaAtual.nome_usuario_final_atividade = null;
        }

        private void statAtivaCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;
            if (View != null && View.CurrentItem != null && dataFinalAtividadeTextBox != null)
            {
                empresaAtual.data_final_atividade = DateTime.Today;
                // The time goes through the short time string, so with a format such as "14:37" a
                // moment at 14:37:52 is stored as 14:37:00, without seconds.
                empresaAtual.hora_final_atividade = TimeSpan.Parse(DateTime.Now.ToShortTimeString());
                empresaAtual.nome_usuario_final_atividade = Login.UsuarioRegistrado.nome_usuario;
            }
        }

        private void utilizaEmailValrazoCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;

            // Fills in a fixed SMTP account (port 587 with SSL/TLS) and locks those fields so they
            // stay as set.
            empresaAtual.mail_smtp_server = "smtps.uhserver.com";
            empresaAtual.mail_login_usuario = "nfe@fornecedor.example";
            empresaAtual.mail_senha_usuario = senhaSmtpPasswordBox.Password = "<SMTP_PASSWORD>";
            empresaAtual.prot_smtp_ssl_tls = true;
            empresaAtual.port_smtp_server = 587;

            servidorEmailTextBox.defineEditavel(false);
            loginSmtpTextBox.defineEditavel(false);
            portaSmtpTextBox.defineEditavel(false);
            protocoloSslTlsCheckBox.defineEditavel(false);
            senhaSmtpPasswordBox.IsEnabled = false;
        }

        private void UtilizaEmailValrazoCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Only unlocks the fields; the values filled in by the Checked handler remain until
            // the user edits them.
            servidorEmailTextBox.defineEditavel(true);
            loginSmtpTextBox.defineEditavel(true);
            portaSmtpTextBox.defineEditavel(true);
            protocoloSslTlsCheckBox.defineEditavel(true);
            senhaSmtpPasswordBox.IsEnabled = true;
        }
    }

}
