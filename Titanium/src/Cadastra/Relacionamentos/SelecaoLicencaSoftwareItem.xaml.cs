/*
 * Runs a WPF dialog that creates or renews a software licence for a relationship record and then
 * produces its keys. The constructor picks one of three modes from its arguments: including a new
 * software (no software given), editing an existing release, or renewing or transmitting silently,
 * where the Activated handler confirms or cancels on its own. calculaValidade_LostKeyboardFocus
 * derives the proposed validity and the permitted ceiling from the renewal day, month, licence
 * type and user permissions, storing both in fields. ConfirmarButton_OnClick then validates the
 * bound SoftwareAtual against those fields and the database context, builds an authentication key
 * and an offline release code, raises SelecaoSucesso, and tries the upload.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastra.Relacionamentos
{
    public partial class SelecaoLicencaSoftwareItem: System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Entity context used in ConfirmarButton_OnClick to look for another licence record with
        /// the same software, relationship and database name.
        /// </summary>
        public TitaniumEntidades Contexto;
        /// <summary>
        /// Software record bound as the window's DataContext; a new one is built in the constructor
        /// when none is passed.
        /// </summary>
        public sistema_licenca_software SoftwareAtual;
        /// <summary>
        /// Release being edited; when set, confirming asks before changing its validity, and its
        /// validity bounds the duplicate-release check.
        /// </summary>
        public sistema_licenca_liberacao LiberacaoAtual;
        public string Licenca;
        public string NomeSoftware;
        public string ChaveAutenticacao;
        public DateTime ValidadeLicenca;
        /// <summary>
        /// MinValue/default means "no renewal date"; when set, the validity is pushed past it and
        /// the ceiling becomes the computed validity itself.
        /// </summary>
        public DateTime DataRenovacaoAtual = default(DateTime);
        /// <summary>
        /// Upper limit for the typed validity, set only by calculaValidade_LostKeyboardFocus from
        /// the user's permissions; ConfirmarButton_OnClick rejects anything above it.
        /// </summary>
        public DateTime ValidadePermitida;
        /// <summary>
        /// Reference date for the fallback validity, which is always this value minus 30 days; it
        /// starts at today but the annual branch of the calculation can move it back.
        /// </summary>
        public DateTime DataBaseValidade;
        public bool EstaIncluindoSoftware;
        public bool EstaTransmitindoLicenca;
        /// <summary>
        /// When true and a renewal day is valid, the calculation replaces the proposed validity
        /// with today minus 30 days.
        /// </summary>
        public bool LiberaUmDia = false;

        /// <summary>
        /// Raised by ConfirmarButton_OnClick after all checks pass and both keys are built, before
        /// any transmission.
        /// </summary>
        public event EventHandler SelecaoSucesso;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// liberaUmDia, dataRenovacaoAtual and estaTransmitindoLicenca select the automatic paths
        /// in the Activated handler; codigoRelacionamento is used only when a new software record
        /// is created.
        /// </summary>
        public SelecaoLicencaSoftwareItem(TitaniumEntidades contexto, short codigoRelacionamento, sistema_licenca_software softwareAtual, sistema_licenca_liberacao liberacaoAtual, bool estaTransmitindoLicenca = false, DateTime dataRenovacaoAtual = default(DateTime), bool liberaUmDia = false)
        {
            InitializeComponent();

            EstaIncluindoSoftware = softwareAtual == null;
            this.EstaTransmitindoLicenca = estaTransmitindoLicenca;
            SoftwareAtual = softwareAtual;
            LiberacaoAtual = liberacaoAtual;
            DataRenovacaoAtual = dataRenovacaoAtual;
            LiberaUmDia = liberaUmDia;

            DataBaseValidade = DateTime.Today;

            // When the current release has already expired, the validity box is prefilled from
            // DataBaseValidade; since that was just set to today, the else branch runs and the box
            // shows 30 days before today.
            if (LiberacaoAtual != null && !GerenciadorObjetos.EstaNullOuMinValue(LiberacaoAtual.data_validade_licenca) && LiberacaoAtual.data_validade_licenca < DateTime.Today)
            {
                if (DataBaseValidade > DateTime.Today)
                {
                    validadeLicencaTextBox.Text = DataBaseValidade.ToShortDateString();
                }
                else
                {
                    validadeLicencaTextBox.Text = DataBaseValidade.AddDays(-30).ToShortDateString();
                }
            }

            if (!EstaIncluindoSoftware)
            {
                // Activated fires on every activation, so these steps can run more than once for
                // an existing software; only the validity box stays editable.
                this.Activated += (sender, args) =>
                {
                    softwareCombobox.IsEnabled = localInstalacaoTextBox.IsEnabled = dataInstalacaoTextBox.IsEnabled = tipoLicencaRenovacaoComboBox.IsEnabled = nomeBancoLicencaTextBox.IsEnabled = acessoSimultaneoTextBox.IsEnabled = multiEmpresaTextBox.IsEnabled = dataDiaRenovacaoTextBox.IsEnabled = dataMesRenovacaoTextBox.IsEnabled = false;
                    validadeLicencaTextBox.IsEnabled = true;

                    // Transmit mode: the dialog hides its buttons and itself, copies the existing
                    // release's validity, and confirms at once; this needs LiberacaoAtual with a
                    // validity value.
                    if (EstaTransmitindoLicenca)
                    {
                        confirmarButton.Visibility = cancelarButton.Visibility = Visibility.Hidden;
                        validadeLicencaTextBox.Text = LiberacaoAtual.data_validade_licenca.Value.ToShortDateString();
                        this.Visibility = Visibility.Collapsed;
                        ConfirmarButton_OnClick(null, null);
                    }
                    else if (liberacaoAtual != null)
                    {
                        // Editing an existing release: without the extend-up-to-fifteen-days
                        // permission the validity cannot be changed and focus goes to the confirm
                        // button.
                        if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN, TipoPermissao.Sim))
                        {
                            validadeLicencaTextBox.IsEnabled = false;
                            confirmarButton.Focus();
                        }
                    }
                    else
                    {
                        // Renewal without a release: compute the validity first, because the
                        // comparison below and the automatic confirm both read ValidadeLicenca.
                        calculaValidade_LostKeyboardFocus(null, null);
                        if (!GerenciadorObjetos.EstaNullOuMinValue(DataRenovacaoAtual))
                        {
                            // If the newest release by emission date already reaches the computed
                            // validity there is nothing to renew and the dialog closes; otherwise
                            // the renewal is confirmed with no user input.
                            if (SoftwareAtual.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault()?.data_validade_licenca >= ValidadeLicenca)
                            {
                                CancelarButton_OnClick(null, null);
                            }
                            else
                            {
                                ConfirmarButton_OnClick(null, null);
                            }
                        }

                    }
                    ((UIElement) validadeLicencaTextBox).Focus();
                };
            }
            else
            {
                // Defaults for a new record: type "M", one concurrent access, one company,
                // installed today, renewal day and month taken from today, empty location and
                // database name so the length checks in ConfirmarButton_OnClick fail until the
                // user fills them.
                SoftwareAtual = new sistema_licenca_software
                {
                    codi_software = (short)Softwares.Pontopackage,
                    codi_relacionamento = codigoRelacionamento,
                    data_instalacao = DateTime.Today,
                    info_local_instalacao = "",
                    maxi_acesso_simultaneo = 1,
                    maxi_multi_empresa = 1,
                    tipo_licenca = "M",
                    data_dia_renovacao = (sbyte) DateTime.Today.Day,
                    data_mes_renovacao = (sbyte) DateTime.Today.Month,
                    nome_banco_atual = ""
                };

                validadeLicencaTextBox.IsEnabled = true;

                this.Activated += (sender, args) => softwareCombobox.Focus();
            }

            // The context is assigned after the Activated handlers are attached, which is safe
            // because they only run once the window is shown.
            Contexto = contexto;

            // Binding to SoftwareAtual lets the validations read the record fields directly
            // instead of the text boxes.
            this.DataContext = SoftwareAtual;

        }

        /// <summary>
        /// Checks run in a fixed order and each one stops at the first failure, showing a message
        /// and focusing the offending control; the dialog stays open so the user can correct it.
        /// </summary>
        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Parsed from the combo box and used both for the product name and inside both
            // generated keys.
            short codigoSoftware = short.Parse(softwareCombobox.SelectedValue.ToString());

            if (GerenciadorObjetos.EstaNuloOuZero(SoftwareAtual.codi_software))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Software não foi informado corretamente.", CorFundo.CINZA);
                softwareCombobox.Focus();
                return;
            }

            // Location needs at least 3 characters and the database name at least 6; both must be
            // non-null.
            if (SoftwareAtual.info_local_instalacao.Length < 3)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Local da Instalação não foi informado corretamente.", CorFundo.CINZA);
                localInstalacaoTextBox.Focus();
                return;
            }

            if (SoftwareAtual.nome_banco_atual.Length < 6)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Nome do Banco de Dados não foi informado corretamente.", CorFundo.CINZA);
                nomeBancoLicencaTextBox.Focus();
                return;
            }

            // Software names containing "DOS" require a database name of exactly 8 characters.
            NomeSoftware = new ConversorNomeSoftware().Convert(codigoSoftware, null, null, null).ToString();
            if (NomeSoftware.Contains("DOS"))
            {
                if (SoftwareAtual.nome_banco_atual.Length != 8)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Licença para linha DOS deve ter 8 caracteres.", CorFundo.CINZA);
                    nomeBancoLicencaTextBox.Focus();
                    return;
                }
            }
            // Rejects a second licence record with the same software, relationship and database
            // name; comparing codi_licenca_software leaves out the record being edited.
            if (Contexto.sistema_licenca_software.Any(p => p.codi_software == SoftwareAtual.codi_software
                                                           && p.codi_relacionamento == SoftwareAtual.codi_relacionamento
                                                           && p.nome_banco_atual == SoftwareAtual.nome_banco_atual
                                                           && p.codi_licenca_software != SoftwareAtual.codi_licenca_software))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Banco de Dados já está registrado para o " + NomeSoftware, CorFundo.VERMELHO);
                tipoLicencaRenovacaoComboBox.Focus();
                return;
            }

            if (string.IsNullOrEmpty(SoftwareAtual.tipo_licenca))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Tipo de Licença/Renovação não foi informado corretamente.", CorFundo.CINZA);
                tipoLicencaRenovacaoComboBox.Focus();
                return;
            }

            if (GerenciadorObjetos.EstaNullOuMinValue(SoftwareAtual.data_instalacao))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data da Instalação não foi informada corretamente.", CorFundo.CINZA);
                dataInstalacaoTextBox.Focus();
                return;
            }

            // A future installation date is accepted only after the user answers yes.
            if (SoftwareAtual.data_instalacao > DateTime.Today)
                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", confirma a Data da Instalação Futura ?",
                                            CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    dataInstalacaoTextBox.Focus();
                    return;
                }

            if (SoftwareAtual.maxi_acesso_simultaneo < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Quantidade de Licenças não foi informada corretamente.", CorFundo.CINZA);
                acessoSimultaneoTextBox.Focus();
                return;
            }

            if (SoftwareAtual.maxi_multi_empresa < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Quantidade de Empresas não foi informada corretamente.", CorFundo.CINZA);
                multiEmpresaTextBox.Focus();
                return;
            }

            // Day and month limits apply only while their panels are visible, which
            // tipoLicencaRenovacao_SelectionChanged controls; the day must be 1 to 30 and the
            // month 1 to 12.
            if (dataDiaRenovacaoStackPanel.Visibility == Visibility.Visible && (SoftwareAtual.data_dia_renovacao < 1 || SoftwareAtual.data_dia_renovacao > 30))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Dia do Mês para renovação não foi informada corretamente.", CorFundo.CINZA);
                dataDiaRenovacaoTextBox.Focus();
                return;
            }

            if (dataMesRenovacaoStackPanel.Visibility == Visibility.Visible && (SoftwareAtual.data_mes_renovacao < 1 || SoftwareAtual.data_mes_renovacao > 12))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Mês para renovação não foi informada corretamente.", CorFundo.CINZA);
                dataMesRenovacaoTextBox.Focus();
                return;
            }

            // Reparse whatever the user typed; if parsing fails, TryParse sets ValidadeLicenca to
            // DateTime.MinValue.
            DateTime.TryParse(validadeLicencaTextBox.Text, out ValidadeLicenca);

            // Transmit mode skips the ceiling, confirmation and duplicate-release checks because
            // it resends an existing validity.
            if (!EstaTransmitindoLicenca)
            {
                if (ValidadeLicenca > ValidadePermitida)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Validade Máxima permitida é " + ValidadePermitida.ToShortDateString(), CorFundo.VERMELHO);
                    validadeLicencaTextBox.Text = ValidadePermitida.ToShortDateString();
                    validadeLicencaTextBox.Focus();
                    return;
                }

                if (LiberacaoAtual != null)
                {
                    if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso alterar a Validade da Licença para " + ValidadeLicenca.ToShortDateString() + " ?",
                                                CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    {
                        validadeLicencaTextBox.Focus();
                        return;
                    }
                }

                // Blocks the save when the newest release already covers the new validity, unless
                // a release is being edited and the new date is not later than that release's own
                // validity.
                sistema_licenca_liberacao liberacaoExistente = SoftwareAtual.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
                if (liberacaoExistente?.data_validade_licenca >= ValidadeLicenca && (LiberacaoAtual == null || ValidadeLicenca > LiberacaoAtual.data_validade_licenca))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", já existe uma Licença válida até " + liberacaoExistente.data_validade_licenca.Value.ToShortDateString(), CorFundo.VERMELHO);
                    validadeLicencaTextBox.Focus();
                    return;
                }
            }
            ChaveAutenticacao = "";
            Licenca = nomeBancoLicencaTextBox.Text;
            // Key source text: licence characters 2, 1, 3 in that order, the software code padded
            // to 3 digits, the validity moved back by as many years as the licence has characters
            // and formatted ddyyyyMM, the full licence, concurrent accesses padded to 2, and
            // companies with dots removed padded to 4. The licence needs at least 3 characters.
            string textoAutenticacao = Licenca.Substring(1, 1) + Licenca.Substring(0, 1) + Licenca.Substring(2, 1) + codigoSoftware.ToString().PadLeft(3, '0') + ValidadeLicenca.AddYears(-Licenca.Length).ToString("ddyyyyMM") + Licenca + acessoSimultaneoTextBox.Text.PadLeft(2, '0') + multiEmpresaTextBox.Text.Replace(".", "").PadLeft(4, '0');

            // Each character code is raised by three times its index and written as three decimal
            // digits; for example 'A' (65) at index 2 becomes 71 and adds "071", so the key is
            // three digits per source character.
            for (int i = 0; i < textoAutenticacao.Length; i++)
            {
                int numeroAscii = Convert.ToInt32(Convert.ToChar(textoAutenticacao.Substring(i, 1)));
                char letraNova = Convert.ToChar(numeroAscii + (i * 3));
                ChaveAutenticacao += Convert.ToInt32(letraNova).ToString().PadLeft(3, '0');
            }

            // Read again from the combo box so the switch below uses the current selection.
            var softwareSelecao = short.Parse(softwareCombobox.SelectedValue.ToString());
            try
            {
                // Subscribers run even for the three software codes below that skip transmission;
                // an exception thrown by them is caught by the outer catch and the dialog still
                // closes.
                SelecaoSucesso.Invoke(null, null);
                switch ((Softwares)softwareSelecao)
                {
                    // For these three software codes the licence is not uploaded; the user is told
                    // to transmit it another way and the dialog closes at once.
                    case Softwares.MeldenixPlus:
                    case Softwares.MeldenixPlusFilial:
                    case Softwares.MeldenixPlusAdmMensagem:
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Licença foi gravada com Sucesso,\n" + "mas NÃO FOI ENVIADA para o Servidor de Licenças Orbix.\n" + "Será necessário transmití-la pelo NEXOR.",
                                             CorFundo.BORDO);
                        this.Close();
                        return;
                }

                // ReSharper disable once UseStringInterpolation
                var mensagem = Login.UsuarioRegistrado.nome_usuario + ", a Licença foi registrada com Sucesso no Servidor de Licenças Orbix.";
                string complemento = "";
                string codigoLiberaoffline = "";
                string codigoLiberaoffline2 = "";
                // Offline code digits: (software code + licence length) times (month + day + year
                // of today). For example 13 × 2040 gives "26520".
                codigoLiberaoffline2 = ((codigoSoftware + nomeBancoLicencaTextBox.Text.Length) * (DateTime.Today.Month + DateTime.Today.Day + DateTime.Today.Year)).ToString();
                // Days from today to the validity, padded to 4 digits; 30 days gives "0030".
                string prazoLiberacao = ValidadeLicenca.Subtract(DateTime.Today).Days.ToString().PadLeft(4, '0');
                // Interleaves the two strings into three groups; with "26520" and "0030" the
                // result is "260-052-300". The product needs at least 5 digits, otherwise
                // Substring throws into the outer catch.
                codigoLiberaoffline = codigoLiberaoffline2.Substring(0, 2) + prazoLiberacao.Substring(0, 1) + "-" + prazoLiberacao.Substring(1, 1) + codigoLiberaoffline2.Substring(2, 2) + "-" + prazoLiberacao.Substring(2, 1) + codigoLiberaoffline2.Substring(4, 1) +
                                      prazoLiberacao.Substring(3, 1);
                // The message offers the offline code and shows a blocking date 6 days after the
                // validity.
                complemento = complemento + "\n\nSe o Cliente estiver sem conexão com a weborbix,\ninforme o Código para  liberação da Licença Off Line:\n\n" + codigoLiberaoffline +
                           "\n\n" + "Validade  até " + ValidadeLicenca.ToShortDateString() + " Bloqueio em:" + ValidadeLicenca.AddDays(6).ToShortDateString();
                try
                {
                    // Both the window and the offline code are passed in; if the upload fails, the
                    // user is still shown the offline code together with the exception.
                    GerenciadorLicenca.GravaLicencaFTP(this, codigoLiberaoffline);

                    MensagemAlerta.Exibe(mensagem + complemento, CorFundo.AZUL);
                }
                catch (Exception ex)
                {
                    mensagem = Login.UsuarioRegistrado.nome_usuario + ", a Licença NÃO FOI transmitida p/o Servidor de Licenças Orbix.\nMesmo assim, você pode informar ao Cliente/Usuário o Código de Liberação OFF Line:";
                    MensagemAlerta.Exibe(mensagem + complemento + "\n" + ex, CorFundo.CINZA);
                }
            }
            catch (Exception ex)
            {
                MensagemAlerta.Exibe("Houve erro na geração da Licença\n" + ex, CorFundo.CINZA);
            }

            // Reached after success or either failure message, so the dialog closes whatever the
            // outcome.
            this.Close();

        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Esc cancels; F9 confirms only while the confirm button is visible, so it does nothing in
        /// transmit mode, where the button is hidden.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.CancelarButton_OnClick(null, null);
            }

            if (e.Key == Key.F9)
            {
                e.Handled = true;
                if (confirmarButton.Visibility == Visibility.Visible)
                    this.ConfirmarButton_OnClick(null, null);
            }

        }

        /// <summary>
        /// Dims the owner while the dialog is open, centres the dialog horizontally on the primary
        /// screen and places it 10% of the screen height from the top; Window_Closed restores the
        /// owner's opacity.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 0.8;

            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;

            this.Left = screenWidth / 2 - this.Width / 2;
            this.Top = screenHeight * .10;

        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        /// <summary>
        /// Also fires while the window is initialising, before the controls exist, hence the null
        /// guard.
        /// </summary>
        private void SoftwareCombobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.softwareCombobox == null || this.softwareCombobox.SelectedValue == null) return;

            localInstalacaoTextBox.IsEnabled = nomeBancoLicencaTextBox.IsEnabled = acessoSimultaneoTextBox.IsEnabled = true;
            multiEmpresaTextBox.IsEnabled = true;

            // The label is reset first so that switching away from one of the three special codes
            // restores the database-name caption.
            nomeBancoLicencaLabel.Content = "Nome do BANCO DE DADOS";
            short codigoSoftware = short.Parse(this.softwareCombobox.SelectedValue.ToString());
            switch ((Softwares)codigoSoftware)
            {
                    case Softwares.MeldenixPlus:
                    case Softwares.MeldenixPlusFilial:
                    case Softwares.MeldenixPlusAdmMensagem:
                        nomeBancoLicencaLabel.Content = "Nº da LICENÇA";
                        break;
            }
        }

        /// <summary>
        /// SoftwareAtual.data_instalacao is filled with today if missing, because every branch
        /// below casts it to DateTime.
        /// </summary>
        private void tipoLicencaRenovacao_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.tipoLicencaRenovacaoComboBox == null || this.tipoLicencaRenovacaoComboBox.SelectedIndex < 0) return;

            if (GerenciadorObjetos.EstaNullOuMinValue(SoftwareAtual.data_instalacao))
                SoftwareAtual.data_instalacao = DateTime.Today;

            dataMesRenovacaoStackPanel.Visibility = Visibility.Collapsed;
            dataDiaRenovacaoStackPanel.Visibility = Visibility.Visible;
            // Index 0 proposes one month from installation and shows only the day; 1 proposes one
            // year and shows day and month; 2 and 3 propose one month and hide the day; 4 sets a
            // fixed far date and hides the day.
            switch (tipoLicencaRenovacaoComboBox.SelectedIndex)
            {
                case 0:
                    validadeLicencaTextBox.Text = ((DateTime) SoftwareAtual.data_instalacao).AddMonths(1).ToShortDateString();
                    break;
                case 1:
                    validadeLicencaTextBox.Text = ((DateTime) SoftwareAtual.data_instalacao).AddYears(1).ToShortDateString();
                    dataMesRenovacaoStackPanel.Visibility = Visibility.Visible;
                    break;
                case 2:
                    validadeLicencaTextBox.Text = ((DateTime) SoftwareAtual.data_instalacao).AddMonths(1).ToShortDateString();
                    dataDiaRenovacaoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case 3:
                    validadeLicencaTextBox.Text = ((DateTime) SoftwareAtual.data_instalacao).AddMonths(1).ToShortDateString();
                    dataDiaRenovacaoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case 4:
                    dataDiaRenovacaoStackPanel.Visibility = Visibility.Collapsed;
                    validadeLicencaTextBox.Text = "21/09/2070";
                    break;
            }
        }

        /// <summary>
        /// Also called directly with null arguments from the constructor's handler and
        /// DataMesRenovacaoTextBox_TextChanged; it writes ValidadeLicenca, ValidadePermitida and
        /// the validity box, and may also move DataBaseValidade.
        /// </summary>
        private void calculaValidade_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (this.EstaTransmitindoLicenca) return;

            var validade = DateTime.Today;
            // If the box cannot be parsed, TryParse replaces the initial today with
            // DateTime.MinValue.
            DateTime.TryParse(this.validadeLicencaTextBox.Text, out validade);

            short dia = 0;
            short.TryParse(dataDiaRenovacaoTextBox.Text, out dia);
            int mesAAdcionar = 0;

            // A renewal day from 1 to 30 recomputes the validity from the licence type; any other
            // day keeps the parsed box value.
            if (dia > 0 && dia < 31)
            {
                // Types M, S and F renew on that day of the current month; S adds 6 months and the
                // others 1. Example: with day 10 on the 15th of a month, the 10th is already past,
                // so the validity becomes the 10th of the next month.
                if ("MSF".Contains(this.SoftwareAtual.tipo_licenca))
                {
                    mesAAdcionar = this.SoftwareAtual.tipo_licenca == "S" ? 6 : 1;
                    // In February a day above 28 is clamped to 28 so the DateTime constructor does
                    // not throw.
                    validade = new DateTime(DateTime.Today.Year, DateTime.Today.Month, dia > 28 && DateTime.Today.Month == 2 ? 28 : dia);

                    if (validade < DateTime.Today)
                    {
                        validade = validade.AddMonths(mesAAdcionar);
                        // When an existing software is edited without a renewal date, users
                        // lacking the fifteen-day permission fall back to 30 days before the base
                        // date.
                        if (!EstaIncluindoSoftware && GerenciadorObjetos.EstaNullOuMinValue(DataRenovacaoAtual))
                            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN, TipoPermissao.Sim))
                            {
                                validade = this.DataBaseValidade.AddDays(-30);
                            }
                    }

                    // With a renewal date, a validity on or before it is pushed one more period
                    // forward.
                    if (!GerenciadorObjetos.EstaNullOuMinValue(DataRenovacaoAtual) && validade <= DataRenovacaoAtual)
                        validade = validade.AddMonths(mesAAdcionar);

                    // Monthly-style types do not use a renewal month, so it is cleared on the
                    // record.
                    this.SoftwareAtual.data_mes_renovacao = 0;
                }
                else if (this.SoftwareAtual.tipo_licenca == "A")
                {
                    short mesRenovacao = 0;
                    short.TryParse(this.dataMesRenovacaoTextBox.Text, out mesRenovacao);
                    if (mesRenovacao > 0 && mesRenovacao < 13)
                    {
                        if (mesRenovacao == 2 && dia > 28)
                            dia = 28;


                        // Annual type: the validity is the renewal day and month in the current
                        // year, rolled one year forward if already past.
                        validade = new DateTime(DateTime.Today.Year, mesRenovacao, dia);

                        if (validade < DateTime.Today)
                        {
                            validade = validade.AddYears(1);
                            if (GerenciadorObjetos.EstaNullOuMinValue(DataRenovacaoAtual))
                                if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN, TipoPermissao.Sim))
                                {
                                    // The shift is stored in DataBaseValidade, so each pass
                                    // through this branch moves the base 30 more days back.
                                    this.DataBaseValidade = this.DataBaseValidade.AddDays(-30);
                                    validade = this.DataBaseValidade;
                                }
                        }

                        if (!GerenciadorObjetos.EstaNullOuMinValue(DataRenovacaoAtual) && validade <= DataRenovacaoAtual)
                            validade = validade.AddYears(1);
                    }
                }

                //Se foi solicitada uma Liberação de apenas um dia
                if (LiberaUmDia)
                    validade = DateTime.Today.AddDays(-30);
            }

            // Without a renewal date the ceiling depends on permissions: no limit gives a fixed
            // far date, the fifteen-day permission gives today plus 9, and otherwise 30 days
            // before the base date; a validity above the ceiling is replaced by that last date.
            if (GerenciadorObjetos.EstaNullOuMinValue(this.DataRenovacaoAtual))
            {
                if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarSemLimiteSN, TipoPermissao.Sim))
                {
                    this.ValidadePermitida = new DateTime(2070, 9, 21);
                }
                else if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN, TipoPermissao.Sim))
                {
                    this.ValidadePermitida = DateTime.Today.AddDays(+9);
                }
                else
                {
                    this.ValidadePermitida = this.DataBaseValidade.AddDays(-30);
                }
                if (validade > ValidadePermitida)
                    validade = this.DataBaseValidade.AddDays(-30);
            }
            else
            {
                // With a renewal date the computed validity becomes its own ceiling, so the user
                // cannot type a later date afterwards.
                this.ValidadePermitida = validade;
            }

            this.ValidadeLicenca = validade;

            // Writing the box also triggers ValidadeLicencaTextBox_OnTextChanged, which refreshes
            // the blocking date.
            this.validadeLicencaTextBox.Text = validade.ToShortDateString();
        }

        private void DataMesRenovacaoTextBox_TextChanged(object Sender, System.Windows.Controls.TextChangedEventArgs E)
        {
            calculaValidade_LostKeyboardFocus(null, null);
        }

        private void nomeBancoLicencaTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Shows a warning when the text has no upper-case letter, digit or underscore anywhere
            // in it.
            string permitidos = "[A-Z0-9_]";
            if (!System.Text.RegularExpressions.Regex.IsMatch(nomeBancoLicencaTextBox.Text, permitidos))
            {
                MensagemAlerta.Exibe("Caracter recusado.", CorFundo.AMARELO);
                TrataString.RemoveAcentos(nomeBancoLicencaTextBox.Text);
            }
        }

        /// <summary>
        /// Called during initialisation before the blocking box exists, hence the guard; the
        /// blocking date shown is the validity plus 31 days, or empty when the text is not a date.
        /// </summary>
        private void ValidadeLicencaTextBox_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (dataBloqueioTextBox == null)
                return;

            dataBloqueioTextBox.Text = "";
            var data = DateTime.Today;
            if (DateTime.TryParse(validadeLicencaTextBox.Text, out data))
                dataBloqueioTextBox.Text = data.AddDays(+31).ToShortDateString();
        }
    }
}
