/*
 * Edits the client record shown by DetalheClienteValrazo and takes part in the DetalheBase flow
 * through IDetalheGrid. On load it fills in defaults from settings or from
 * Login.EmpresaRegistrada. Before a save it checks the name length and copies the record onto the
 * sistema_empresa row whose nome_fantasia is empty. After the save it reloads Login.ClienteValrazo
 * and Login.EmpresaRegistrada. The field handlers check for duplicate CNPJ and IE, fetch address
 * data by CEP or CNPJ through PesquisaWeb, and keep the UF and município combos in step. Every
 * handler works on View.CurrentItem, and all state shared with the rest of the program goes
 * through the static Login members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.ClienteValrazo
{
    public partial class GridDetalheClienteValrazo : IDetalheGrid
    {
        /// <summary>
        /// Each instance of this screen keeps its own view, taken from its own data context.
        /// </summary>
        private System.Windows.Data.BindingListCollectionView View;
        /// <summary>
        /// Holds the context passed in by the caller. The load-time SaveChanges, the duplicate
        /// queries and the sistema_empresa update all run against it.
        /// </summary>
        private TitaniumEntidades Contexto;

        /// <summary>
        /// Returns one fixed permission value, whatever record is shown.
        /// </summary>
        public System.Enum PermissaoTela
        {
            get
            {
                return Permissoes.Titanium_Ambiente_EmpresasTL;
            }
        }
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// The first field to take focus is the CNPJ box, because the lookup in
        /// razaoSocialTextBox_GotFocus starts from the CNPJ.
        /// </summary>
        public System.Windows.UIElement PrimeiroCampo
        {
            get
            {
                return cnpjTextBox;
            }
        }

        public System.Windows.Data.BindingListCollectionView ViewAtual
        {
            get
            {
                return View;
            }
        }

        public System.Windows.Controls.Panel ContainerCampos
        {
            get
            {
                return camposGrid;
            }
        }

        public GridDetalheClienteValrazo(TitaniumEntidades contexto)
        {
            // DataContext is set before InitializeComponent, so the XAML bindings find the
            // collection as soon as they are created. View is then the default view of that same
            // DataContext object.
            DataContext = contexto.sistema_clientepacto;
            Contexto = contexto;

            InitializeComponent();

            ErrosValidacao = new List<string>();
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext);
        }

        /// <summary>
        /// Does nothing when the view has no current item, and in that case versaoNaRedeLabel is
        /// also left unset.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var itemAtual = (View.CurrentItem as sistema_clientepacto);
            if (itemAtual == null)
                return;

            #region Inicializa variáveis para preenchimento default
            // An empty name gets Settings.Default.nomeBanco in upper case. The else branch runs
            // only when the record's name contains the marker text and the registered company's
            // name does not. For example, a record named "CADASTRO AUTOMATICO 1" with the company
            // named "LOJA X" gets every field copied over.
            if (string.IsNullOrEmpty(itemAtual.nome_razao_social))
                itemAtual.nome_razao_social = Settings.Default.nomeBanco.ToUpper();
            else if (itemAtual.nome_razao_social.Contains("CADASTRO AUTOMATICO") && !Login.EmpresaRegistrada.nome_razao_social.Contains("CADASTRO AUTOMATICO"))
            {
                //Atualiza os dados da empresa se ainda estiver no estado de cadastro automatico executado na primeira inicialização
                itemAtual.nome_razao_social = Login.EmpresaRegistrada.nome_razao_social;
                itemAtual.nome_fantasia = Login.EmpresaRegistrada.nome_fantasia;
                itemAtual.nume_cnpj = Login.EmpresaRegistrada.nume_cnpj;
                itemAtual.nume_ie = Login.EmpresaRegistrada.nume_inscricao_estadual;
                itemAtual.codi_municipio = Login.EmpresaRegistrada.codi_municipio;
                itemAtual.ende_logradouro = Login.EmpresaRegistrada.ende_logradouro;
                itemAtual.ende_nume = Login.EmpresaRegistrada.ende_numero;
                itemAtual.ende_bairro = Login.EmpresaRegistrada.ende_bairro;
                itemAtual.ende_cep = Login.EmpresaRegistrada.ende_cep;
                itemAtual.ende_complemento = Login.EmpresaRegistrada.ende_complemento;
                itemAtual.fone_primario = Login.EmpresaRegistrada.fone_primario;
                itemAtual.fone_secundario = Login.EmpresaRegistrada.fone_secundario;
                itemAtual.fone_celular = Login.EmpresaRegistrada.fone_celular;
                itemAtual.mail_clientepacto = Login.EmpresaRegistrada.mail_empresa;
                // The registration date takes the current time, while the active period takes
                // today's date with no time part.
                itemAtual.data_cadastro = System.DateTime.Now;
                itemAtual.data_periodo_ativo = System.DateTime.Today;
                // The change is saved here directly, outside the DetalheBase save flow, so
                // AntesDeGravar and DepoisDeGravar do not run for it.
                Contexto.SaveChanges();
            }
            // Set on every load that has a current item, whichever branch above ran.
            versaoNaRedeLabel.Content = Login.VersaoAtualizadaNaRede;
            #endregion
        }

        #region Métodos da interface IDetalheGrid
        /// <summary>
        /// Nothing is prefilled for a new record here.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        { }

        /// <summary>
        /// Returning false stops the save and puts focus on the name box. A 6-character name fails
        /// and a 7-character name passes.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = (View.CurrentItem as sistema_clientepacto);
            if (itemAtual.nome_razao_social.Length < 7)
            {
                MensagemAlerta.Exibe("O Nome/Razão Social deve ter pelo menos 7 caracteres", CorFundo.VERMELHO, BotoesVisiveis.NENHUM);
                razaoSocialTextBox.Focus();
                return false;
            }

            // Takes the first company row whose nome_fantasia is null or empty. If there is none,
            // only the name check applies. No SaveChanges is called here, so the copied values are
            // written with the context's next save.
            var empresaAtualizar = Contexto.sistema_empresa.FirstOrDefault(p => string.IsNullOrEmpty(p.nome_fantasia));
            if (empresaAtualizar != null)
            {
                //Atualiza os dados da empresa se ainda estiver no estado de cadastro automatico executado na primeira inicialização
                empresaAtualizar.nome_razao_social = empresaAtualizar.nome_razao_social_emitente = itemAtual.nome_razao_social;
                empresaAtualizar.nome_fantasia = empresaAtualizar.nome_fantasia_emitente = itemAtual.nome_fantasia;
                empresaAtualizar.codi_municipio = itemAtual.codi_municipio;
                empresaAtualizar.data_inicio = itemAtual.data_cadastro;
                empresaAtualizar.ende_bairro = itemAtual.ende_bairro;
                empresaAtualizar.ende_cep = itemAtual.ende_cep;
                empresaAtualizar.ende_complemento = itemAtual.ende_complemento;
                empresaAtualizar.ende_logradouro = itemAtual.ende_logradouro;
                empresaAtualizar.ende_numero = itemAtual.ende_nume;
                empresaAtualizar.fone_celular = itemAtual.fone_celular;
                empresaAtualizar.fone_primario = itemAtual.fone_primario;
                empresaAtualizar.fone_secundario = itemAtual.fone_secundario;
                empresaAtualizar.mail_empresa = itemAtual.mail_clientepacto;
                empresaAtualizar.nome_contato = itemAtual.nome_contato;
                empresaAtualizar.nume_cnpj = itemAtual.nume_cnpj;
                empresaAtualizar.nume_inscricao_estadual = itemAtual.nume_ie;
            }

            return true;
        }
        /// <summary>
        /// Refreshes the globals after a save. The client becomes the first sistema_clientepacto
        /// row, and the company is read again by its codi_empresa so it shows the values copied in
        /// AntesDeGravar. First throws if no row matches.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            Login.ClienteValrazo = Contexto.sistema_clientepacto.First();
            Login.EmpresaRegistrada = Contexto.sistema_empresa.First(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa);
            return true;
        }
        /// <summary>
        /// Cancelling and starting an edit add no checks here; these methods always return true.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Opens the parameter dialog modally for the item on screen. After the dialog closes, the
        /// parameter list is reloaded and the common-files folder is read from
        /// Login.ClienteValrazo, not from the item on screen.
        /// </summary>
        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = (View.CurrentItem as sistema_clientepacto);
            var janela = new DefineParametros.SelecaoParametros(itemAtual) { Owner = Window.GetWindow(this) };
            janela.ShowDialog();
            Login.CarregaListaParametros(Contexto);
            Login.PastaArquivosComunsValrazo = GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_PASTA_ARQUIVOS_COMUNS_VALRAZO);
        }
        /// <summary>
        /// Runs the lookup only when the bound CEP has at least 8 characters. A null result enables
        /// UF and município for manual entry. A found address disables them and fills in the
        /// street, district, UF and município.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var itemAtual = (View.CurrentItem as sistema_clientepacto);
            if (itemAtual.ende_cep.Length < 8)
                return;

            RetornoPesquisaWeb endereco = PesquisaWeb.CEP(itemAtual.ende_cep);

            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = endereco == null;
            if (endereco == null)
                return;

            itemAtual.ende_logradouro = endereco.Logradouro;
            itemAtual.ende_bairro = endereco.Bairro;

            //Atualiza UF e Municipio
            ufComboBox.SelectedValue = endereco.Municipio.esta_municipio;
            // The município list is rebuilt for the new UF before codi_municipio is assigned, so
            // the code is set against that UF's list.
            UfComboBox_OnLostFocus(null, null);
            itemAtual.codi_municipio = endereco.Municipio.codi_municipio;
        }
        /// <summary>
        /// Returns unless the combo text matches a UfItem entry. The chosen município is written
        /// back into municipioComboBox as a MunicipiosItem.
        /// </summary>
        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var Uf = ufComboBox.Text;
            if (Uf == null || new UfItem().ListaItens.All(p => p.texto != Uf))
                return;
            // ReSharper disable once InconsistentNaming
            ListaMunicipios ListaMunicipios = new ListaMunicipios(Uf);
            ListaMunicipios.ListaBaseTela.AbertaComoPopup = true;
            ListaMunicipios.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
            ListaMunicipios.ListaBaseTela.TipoComboBoxItem = typeof(MunicipiosItem);
            Popup popUp = new Popup(ListaMunicipios, Window.GetWindow(this));

            popUp.ShowDialog();
        }

        private bool inscricaoEstadualJaExiste()
        {
            // Strips the mask characters before comparing, for example "13.123.456-7" becomes
            // "131234567". Empty text counts as no duplicate.
            var inscricaoEstadualAtual = inscricaoEstadualPjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
            if (string.IsNullOrEmpty(inscricaoEstadualAtual))
                return false;

            var codigoClienteValrazoAtual = (View.CurrentItem as sistema_clientepacto).codi_clientepacto;
            // Excluding the current codi_clientepacto stops the record from matching itself while
            // it is being edited. A match shows a red alert that names the other record and
            // returns true.
            if (Contexto.sistema_clientepacto.Any(p => p.nume_ie == inscricaoEstadualAtual && p.codi_clientepacto != codigoClienteValrazoAtual))
            {
                var clienteValrazoCadastrado = Contexto.sistema_clientepacto.First(p => p.nume_ie == inscricaoEstadualAtual && p.codi_clientepacto != codigoClienteValrazoAtual);
                var mensagem = "Esta INSCRIÇÃO ESTADUAL já está cadastrada para o ClienteValrazo \n\n" + clienteValrazoCadastrado.nome_razao_social + "\n" + clienteValrazoCadastrado.nome_fantasia + "\nCNPJ:" + clienteValrazoCadastrado.nume_cnpj;
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO, BotoesVisiveis.NENHUM);
                return true;
            }

            return false;
        }

        private void cnpjTextBox_LostKeyBoardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // The duplicate check runs only when focus moves straight to the IE box. Its result is
            // ignored here, and the UF default and the município refresh run on every exit.
            if (e.NewFocus == inscricaoEstadualPjTextBox)
                cnpjJaExiste();

            //Setando com o default o UF para Mato Grosso e o municipio para exibição da razão social e endereço na RF quando não informado
            if (ufComboBox.SelectedValue == null)
            {
                ufComboBox.SelectedValue = "MT";
                // Both spellings of the name are accepted. If neither exists, only the UF is set
                // and codi_municipio keeps its value.
                var municipio = Contexto.sistema_municipio.FirstOrDefault(p => p.nome_municipio == "Cuiabá" || p.nome_municipio == "CUIABÁ");
                if (municipio != null) 
                    (View.CurrentItem as sistema_clientepacto).codi_municipio = municipio.codi_municipio;
            }
            UfComboBox_OnLostFocus(null, null);
        }

        private bool cnpjJaExiste()
        {
            // Strips the same mask characters, for example "12.345.678/0001-90" becomes
            // "12345678000190". A match against another record shows a gray alert and returns
            // true.
            var cnpjAtual = cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
            if (string.IsNullOrEmpty(cnpjAtual))
                return false;

            var codigoClienteValrazoAtual = (View.CurrentItem as sistema_clientepacto).codi_clientepacto;
            if (Contexto.sistema_clientepacto.Any(p => p.nume_cnpj == cnpjAtual && p.codi_clientepacto != codigoClienteValrazoAtual))
            {
                var clienteValrazoCadastrado = Contexto.sistema_clientepacto.First(p => p.nume_cnpj == cnpjAtual && p.codi_clientepacto != codigoClienteValrazoAtual);
                var mensagem = "Este CNPJ já está cadastrado para a ClienteValrazo\n\n" + clienteValrazoCadastrado.nome_razao_social + "\n" + clienteValrazoCadastrado.nome_fantasia + "\nInscrição Estadual:" + clienteValrazoCadastrado.nume_ie;
                MensagemAlerta.Exibe(mensagem, CorFundo.CINZA, BotoesVisiveis.NENHUM);
                return true;
            }

            return false;
        }

        private void inscricaoEstaduaPj_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            //Se passar pela IE2 ou o CNPJ1 for buscado, tem que verificar se já existe cadastrado
            if (e.NewFocus == nomeContatoTextBox && inscricaoEstadualJaExiste())
                inscricaoEstadualPjTextBox.Focus();
        }

        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The razão social is copied into an empty nome fantasia, except when
            // Login.NomeSistema, with hyphens removed and upper-cased, equals the one name
            // excluded here.
            if (string.IsNullOrEmpty(nomeFantasiaTextBox.Text) && Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS")
            {
                nomeFantasiaTextBox.Text = razaoSocialTextBox.Text;
            }
        }
        /// <summary>
        /// Other handlers call this with null arguments to refresh the município area. The UF text
        /// EXTERIOR sets codi_municipio to -1, hides the município controls, shows the exterior
        /// label and moves focus to CEP. Any other UF reloads that UF's município list. With no UF
        /// selected, only the no-UF label is shown.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                var uf = ufComboBox.Text;
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as sistema_clientepacto).codi_municipio = -1;
                    exteriorLabel.Visibility = Visibility.Visible;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = municipioLabel.Visibility = Visibility.Collapsed;
                    municipioSemUfLabel.Visibility = Visibility.Collapsed;
                    cepTextBox.Focus();
                }
                else
                {
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = municipioLabel.Visibility = Visibility.Visible;
                    municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Collapsed;

                    // The current value is kept before ItemsSource is replaced, so it can be
                    // selected again afterwards.
                    var ultimoValor = municipioComboBox.SelectedValue;
                    municipioComboBox.ItemsSource = (new MunicipiosItem(uf)).ListaItens;
                    //Repoe o valor no combobox
                    municipioComboBox.SelectedValue = ultimoValor;
                }
            }
            else
            {
                municipioComboBox.Visibility = municipioPesquisaButton.Visibility = municipioLabel.Visibility = Visibility.Collapsed;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility = Visibility.Collapsed;
            }
        }

        private void razaoSocialTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = (View.CurrentItem as sistema_clientepacto);
            municipioComboBox.IsEnabled = ufComboBox.IsEnabled = true;

            //Atualiza as entidades a partir dos dados baseados no CNPJ
            if (!string.IsNullOrEmpty(TrataString.RemoveNaoNumeros(cnpjTextBox.Text)) && (string.IsNullOrEmpty(razaoSocialTextBox.Text) || (View.IsAddingNew)))
            {
                RetornoPesquisaWeb endereco = PesquisaWeb.CNPJ(cnpjTextBox.Text);
                if (endereco != null)
                {
                    if (!string.IsNullOrEmpty(endereco.StatusErro))
                    {
                        // A StatusErro that mentions CNPJ is treated as a bad CNPJ: the name is
                        // cleared and focus goes back to the CNPJ box. Any other error offers a
                        // retry.
                        if (!endereco.StatusErro.Contains("CNPJ"))
                        {
                            var retornoMensagem = MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", não foi possível pesquisar o CNPJ na Receita Federal. Isso ocorre por CONGESTIONAMENTO no serviço da Receita Federal ou falha na CONEXÃO de internet.\nQuer tentar novamente ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO);
                            if (retornoMensagem == BotaoSelecao.SIM)
                            {
                                // On a retry, an Enter key press is sent and focus returns to the
                                // CNPJ box. The lookup runs again only the next time this name box
                                // gains focus.
                                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Enter);
                                cnpjTextBox.Focus();
                            }
                        }
                        else
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", " + endereco.StatusErro, CorFundo.VERMELHO, BotoesVisiveis.NENHUM);
                            razaoSocialTextBox.Text = "";
                            cnpjTextBox.Focus();
                        }

                        return;
                    }

                    // Each text goes through TrataString.Trunca with its own limit (60, 75, 5, 20
                    // or 45). The CEP keeps only its digits, and the phone numbers are copied
                    // unchanged.
                    itemAtual.nome_razao_social = TrataString.Trunca(endereco.RazaoSocial, 60);
                    itemAtual.nome_fantasia = TrataString.Trunca(endereco.NomeFantasia, 60);
                    itemAtual.ende_logradouro = TrataString.Trunca(endereco.Logradouro, 75);
                    itemAtual.ende_nume = TrataString.Trunca(endereco.Numero, 5);
                    itemAtual.ende_complemento = TrataString.Trunca(endereco.Complemento, 20);
                    itemAtual.ende_bairro = TrataString.Trunca(endereco.Bairro, 45);
                    itemAtual.ende_cep = TrataString.RemoveNaoNumeros(endereco.Cep);
                    itemAtual.mail_clientepacto = TrataString.Trunca(endereco.Email, 45);
                    itemAtual.fone_celular = endereco.TelefoneCelular;
                    itemAtual.fone_primario = endereco.TelefoneFixo;
                    // The UF is set and its list rebuilt before the município code is assigned.
                    if (endereco.Municipio != null)
                    {
                        ufComboBox.SelectedValue = endereco.Municipio.esta_municipio;
                        UfComboBox_OnLostFocus(null, null);
                        itemAtual.codi_municipio = endereco.Municipio.codi_municipio;
                    }

                    // UF and município stay editable only while no município is selected, for
                    // example after a lookup that returned no município.
                    municipioComboBox.IsEnabled = ufComboBox.IsEnabled = municipioComboBox.SelectedValue == null;
                }
            }
        }

    }
}
