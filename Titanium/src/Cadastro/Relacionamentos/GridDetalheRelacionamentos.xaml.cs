/*
 * Edits one geral_relacionamento record, the current item of a shared collection view, through a
 * WPF panel: document numbers, address, phones, credit limits, notes and contract type.
 * Window_Loaded chooses which panels are shown from user permissions, company parameters, login
 * flags and the record's type. Focus and click handlers fill fields from CEP and CNPJ web lookups
 * and warn about duplicate CNPJ, CPF and state registration (IE). InicializaNovo adds a record and
 * fills its defaults, AntesDeGravar validates and normalizes it and returns false to stop, and
 * DepoisDeGravar copies it into a linked geral_contato. Every handler reads the record from
 * View.CurrentItem, and every database access goes through the shared Contexto.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.TabelasBase.Cnae;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;
using Convert = System.Convert;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using TextBox = Titanium.Controles.TextBox;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;

namespace Titanium.Cadastro.Relacionamentos {
    /// <summary>
    /// Interaction logic for GridDetalheRelacionamentos.xaml
    /// </summary>
    public partial class GridDetalheRelacionamentos : UserControl, IDetalheGrid {
        /// <summary>
        /// Permission value this panel reports through IDetalheGrid; the restriction checkbox in
        /// Window_Loaded is governed by a different permission.
        /// </summary>
        public Enum PermissaoTela {
            get { return Permissoes.Titanium_Cadastro_RelacionamentosTL; }
        }

        /// <summary>
        /// Its CurrentItem is the record that every handler here reads and writes; it is assigned
        /// once, in the constructor, and not reassigned anywhere in this class.
        /// </summary>
        private BindingListCollectionView View;
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// Entity context passed in by the creator of this panel; every query, AddObject and
        /// SaveChanges call in this class goes through it.
        /// </summary>
        private TitaniumEntidades Contexto;

        /// <summary>
        /// Field that should get the caret first; InicializaNovo focuses it whenever its visibility
        /// changes.
        /// </summary>
        public UIElement PrimeiroCampo {
            get { return cnpjTextBox; }
        }

        public BindingListCollectionView ViewAtual {
             get { return View; }
        }

        /// <summary>
        /// Panel holding the editable fields, exposed through IDetalheGrid.
        /// </summary>
        public Panel ContainerCampos {
            get { return camposGrid; }
        }

        public GridDetalheRelacionamentos(TitaniumEntidades contexto) {
            ErrosValidacao = new List<string>();
            // Each instance keeps the view taken from DetalheRelacionamentos when it is built; the
            // current item of that view is the record being edited.
            View = DetalheRelacionamentos.View;
            Contexto = contexto;
            InitializeComponent();
            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            // The current item becomes the DataContext, so the XAML bindings write straight into
            // the entity; InicializaNovo replaces it with the newly added item.
            DataContext = relacionamentoAtual;
        }

        /// <summary>
        /// Configures the panel for whatever record is current when it loads. Most blocks only
        /// toggle visibility, but the UF selection and the default marital status also change data.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            #region Trata relacionamentos recuperados do cadastro
            // The notes panel and both credit-limit panels start hidden; the limit panels are
            // reopened further down only for client types whose company parameters enable them.
            anotacoesStackPanel.Visibility = Visibility.Collapsed;
            limiteAPrazoStackPanel.Visibility = limitePrePagoStackPanel.Visibility = Visibility.Collapsed;
            PossuiRestricaoCheckBox.Visibility = Visibility.Visible;
            // Restriction checkbox: the Incluir permission makes it editable, Visualizar alone
            // shows it read-only, and with neither permission it is hidden.
            if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Altera_Restricao_ClienteTL, TipoPermissao.Incluir))
                PossuiRestricaoCheckBox.IsEnabled = true;
            else if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Altera_Restricao_ClienteTL, TipoPermissao.Visualizar))
                PossuiRestricaoCheckBox.IsEnabled = false;
            else
                PossuiRestricaoCheckBox.Visibility = Visibility.Collapsed;

            // stackPanelCodigoDetranMt shows only when the list filter is anything other than 'F'
            // and the company parameter holds "S".
            stackPanelCodigoDetranMt.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo != 'F' && GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_EMPLACAMENTO_DE_VEICULOS_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;

            // Both the record and the company's municipality are needed, because the UF fallback
            // below reads the company's municipality.
            if (relacionamentoAtual != null && Login.EmpresaRegistrada.sistema_municipio != null) {
                // New records get their UF in InicializaNovo, so only existing records are handled
                // here. A codi_municipio of -1 selects "EX". Otherwise the UF comes from the
                // record's municipality, or from the company's when the record has none; a null
                // codi_municipio counts as 0 and takes this second path.
                if (!View.IsAddingNew) {
                    ufComboBox.SelectedValue = (relacionamentoAtual.codi_municipio ?? 0) == -1
                        ? "EX"
                        : relacionamentoAtual.sistema_municipio == null
                            ? Login.EmpresaRegistrada.sistema_municipio.esta_municipio
                            : relacionamentoAtual.sistema_municipio.esta_municipio;

                    // The UF lost-focus handler is reused with null arguments to reload the
                    // municipality list for the UF just chosen, keeping the municipality that is
                    // already selected.
                    UfComboBox_OnLostFocus(null, null);
                }

                // An empty marital status is stored as "N". The "UC".Contains checks in
                // AtualizaVisibilidadeFisicaJuridica then get neither null, which throws, nor an
                // empty string, which would count as a match.
                if (string.IsNullOrEmpty(relacionamentoAtual.esta_civil))
                    relacionamentoAtual.esta_civil = "N";

                // autorizadoComprarStackPanel applies only to types that contain "C", such as "C"
                // or "CF".
                if (!relacionamentoAtual.tipo_relacionamento.Contains("C"))
                    autorizadoComprarStackPanel.Visibility = Visibility.Collapsed;

                AtualizaVisibilidadeFisicaJuridica(relacionamentoAtual);
            }

            // The same FARMS test appears in AntesDeGravar. Hyphens are removed and the text
            // upper-cased before comparing, so "Far-ms" also matches. It also requires
            // Login.AtividadeSementeira and the client filter 'C'.
            if (Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS" && Login.AtividadeSementeira && ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
                nomeFantasiaLabel.Content = "Fazenda";

            // The license button and the support-type radio buttons appear only for clients, and
            // only when Login.BancoAdmValrazo is set. The left margin is changed so the status panel
            // stays aligned when they are hidden.
            if (Login.BancoAdmValrazo && relacionamentoAtual.tipo_relacionamento.Contains("C")) {
                LicencaSoftwareButton.Visibility = tipoSuporteStackPanel.Visibility = Visibility.Visible;
                statusAtivoStackPanel.Margin = new Thickness(0, 0, 0, 0);
            } else {
                LicencaSoftwareButton.Visibility = tipoSuporteStackPanel.Visibility = Visibility.Collapsed;
                statusAtivoStackPanel.Margin = new Thickness(45, 0, 0, 0);
            }

            if (!Login.UtilizaContabilidade)
                contabilidadeStackPanel.Visibility = Visibility.Collapsed;

            centroDeCustosStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CENTRO_DE_CUSTOS_NO_CADASTRO_DE_RELACIONAMENTOS_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;

            // While a new record is being added, references and the license button stay hidden,
            // matching what InicializaNovo hides.
            if (View.IsAddingNew) {
                referenciasStackPanel.Visibility = LicencaSoftwareButton.Visibility = Visibility.Collapsed;
            }

            cnaeSimpStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_SIMP_ANP_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;

            // The credit-limit panels apply only to types containing "C", and each needs its own
            // company parameter set to "S".
            if (relacionamentoAtual.tipo_relacionamento.Contains("C")) {
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIMITE_PARA_VENDAS_A_PRAZO_SN) == "S")
                    limiteAPrazoStackPanel.Visibility = Visibility.Visible;

                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIMITE_CARTAO_PRE_PAGO_SN) == "S")
                    limitePrePagoStackPanel.Visibility = Visibility.Visible;
            }

            // Exactly one radio button ends up checked when tipo_contrato is "F", "L", "R" or "A".
            // Any other value, null included, leaves all four unchecked, and AntesDeGravar then
            // stores "A".
            SuporteFullRadioButton.IsChecked = relacionamentoAtual.tipo_contrato == "F";
            SuporteLocalRadioButton.IsChecked = relacionamentoAtual.tipo_contrato == "L";
            SuporteRemotoRadioButton.IsChecked = relacionamentoAtual.tipo_contrato == "R";
            SuporteAvulsoRadioButton.IsChecked = relacionamentoAtual.tipo_contrato == "A";
            #endregion
        }

        /// <summary>
        /// Adds a new record through View.AddNew and makes it both the current item and the
        /// DataContext. Its defaults come from the company, the list filter and the records already
        /// in the table.
        /// </summary>
        public void InicializaNovo(object itemPrevio) {
            var itemAtual = (geral_relacionamento)View.AddNew();
            DataContext = itemAtual;
            // The new item must become current because every handler and AntesDeGravar read the
            // record from View.CurrentItem.
            DetalheRelacionamentos.View.MoveCurrentTo(itemAtual);
            itemAtual.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            // The type comes from the list filter, with 'T' mapped to "CF"; for example 'C' gives
            // "C" and 'F' gives "F".
            itemAtual.tipo_relacionamento = ListaRelacionamentos.FiltroRelacionamentoTipo == 'T' ? "CF" : ListaRelacionamentos.FiltroRelacionamentoTipo.ToString();
            itemAtual.tipo_fisica_juridica = "F";
            itemAtual.esta_civil = "N";
            itemAtual.data_cadastro = DateTime.Now;
            // The next short code is the highest nume_codigo_reduzido in the table plus one, but
            // never below 11, since AntesDeGravar refuses 1 to 10 for any login other than
            // SUPORTE. Example: a maximum of null or 7 gives 11, and a maximum of 57 gives 58.
            var maiorCodigoReduzido = Contexto.geral_relacionamento.Max(p => p.nume_codigo_reduzido);
            if (maiorCodigoReduzido == null || maiorCodigoReduzido < 11)
                itemAtual.nume_codigo_reduzido = 11;
            else
                itemAtual.nume_codigo_reduzido = (short)(maiorCodigoReduzido + 1);
            itemAtual.stat_ativo = true;
            itemAtual.stat_checar_debito_online = true;
            itemAtual.stat_restricao = false;

            // The company's municipality is preferred. Without one, the municipality used most
            // often by existing records is taken instead.
            if (Login.EmpresaRegistrada.sistema_municipio != null) {
                ufComboBox.SelectedValue = Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
                itemAtual.codi_municipio = Login.EmpresaRegistrada.codi_municipio;
            } else {
                // Any exception in these lookups is swallowed, leaving the record with whatever
                // defaults were already set.
                try {
                    // Only positive codes are counted; they are grouped and ordered by how many
                    // records use each. Example: codes 5, 5 and 7 give 5, and an empty table gives
                    // null, which skips the block below.
                    itemAtual.codi_municipio = Contexto.geral_relacionamento.Where(p => p.codi_municipio.Value > 0).GroupBy(p => p.codi_municipio).OrderByDescending(p => p.Count()).Select(p => p.Key).FirstOrDefault();

                    if ((itemAtual.codi_municipio ?? 0) > 0) {
                        var municipioMaisUsado = Contexto.sistema_municipio.FirstOrDefault(p => p.codi_municipio == itemAtual.codi_municipio);
                        if (municipioMaisUsado != null)
                            ufComboBox.SelectedValue = municipioMaisUsado.esta_municipio;

                        // The CEP is copied from the record with the highest codi_relacionamento
                        // in that municipality.
                        if (Contexto.geral_relacionamento.Any(p => p.codi_municipio == itemAtual.codi_municipio))
                            itemAtual.ende_cep = Contexto.geral_relacionamento.Where(p => p.codi_municipio == itemAtual.codi_municipio).OrderByDescending(q => q.codi_relacionamento).First().ende_cep;
                    }
                } catch {
                    // ignored
                }
            }
            // All four limit values start at zero instead of null.
            itemAtual.limi_pre_pago = itemAtual.limi_total_cliente = itemAtual.limi_usado = itemAtual.limi_disponivel = 0;
            // Loads the municipality list for the UF chosen above.
            UfComboBox_OnLostFocus(null, null);
            // The credit limit is editable while creating; AlteracaoEncerrada makes it read-only
            // again.
            limiteAprazoTextBox.IsReadOnly = false;
            conjugeStackPanel.Visibility = referenciasStackPanel.Visibility = LicencaSoftwareButton.Visibility = Visibility.Collapsed;
            // PrimeiroCampo takes focus when its visibility changes, so it gets the caret once the
            // panel is displayed.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Checks the current record before a save, in this order: IE, CNPJ/CPF, name duplicates,
        /// short code, address number, phones, district, e-mails. A failed check shows a message,
        /// focuses the offending field and returns false; some duplicates only ask for
        /// confirmation. On success it sets tipo_contrato and fills in missing municipalities, then
        /// returns true.
        /// </summary>
        public bool AntesDeGravar() {
            #region Validações

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;

            if (string.IsNullOrEmpty(relacionamentoAtual.esta_civil))
                relacionamentoAtual.esta_civil = "N";

            // Start of the confirmation text. The CNPJ or CPF branch below appends to it,
            // producing for example "Posso incluir o Cadastro mesmo estando com o CPF Duplicado
            // ?".
            var confirmacao = "Posso " + (View.IsAddingNew ? "incluir" : "gravar");

            // IE checks run only for a value that is non-empty and does not contain "ISENT".
            if (!string.IsNullOrEmpty(relacionamentoAtual.nume_ie) && !relacionamentoAtual.nume_ie.Contains("ISENT")) {
                var inscricaoestadual = 0L;
                // Only the digits are parsed. If parsing fails, for instance because 20 digits
                // overflow a long, the value stays 0 and the UF and format checks are skipped. The
                // duplicate check and the 14-digit limit below still run, so such a value is
                // refused there.
                long.TryParse(TrataString.RemoveNaoNumeros(relacionamentoAtual.nume_ie), out inscricaoestadual);

                if (inscricaoestadual > 0) {
                    // An IE with digits requires a UF; the message is shown, the CEP box takes
                    // focus and the save stops.
                    var uf = ufComboBox.SelectedValue != null ? ufComboBox.SelectedValue.ToString() : null;
                    if (string.IsNullOrWhiteSpace(uf)) {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", ao informar Inscrição Estadual, uma UF deve estar preenchida.", CorFundo.VERMELHO);
                        cepTextBox.Focus();
                        return false;
                    }

                    // "EX" skips the per-state check. For "MT" the IE is first reformatted by
                    // FormataIeMt, and the reformatted value stays in the record.
                    if (uf != "EX") {
                        if (uf == "MT")
                            relacionamentoAtual.nume_ie = TrataString.FormataIeMt(relacionamentoAtual.nume_ie, false);

                        var validacao = new ValidaInscricaoEstadual {
                            AbreviacaoUf = uf
                        }.Validate(relacionamentoAtual.nume_ie, null);

                        // A failed format check only asks. Answering NAO focuses the PJ or the PF
                        // IE box, depending on the person-type combo, where index 1 selects the PJ
                        // box.
                        if (!validacao.IsValid) {
                            if (MensagemAlerta.Pergunta("A Inscrição Estadual, não passou no teste de validação.\n" + confirmacao + " mesmo assim ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) {
                                (tipoFisicaJuridicaComboBox.SelectedIndex == 1 ? inscricaoEstadualPjTextBox : inscricaoEstadualPfTextBox).Focus();
                                return false;
                            }
                        }
                    }
                }

                // inscricaoEstadualJaExiste shows its own message naming the other record; this
                // MessageBox then lets the user keep the duplicate.
                if (inscricaoEstadualJaExiste() && MessageBox.Show(confirmacao + " o Cadastro mesmo com a INSCRIÇÃO ESTADUAL duplicada ?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                    (tipoFisicaJuridicaComboBox.SelectedIndex == 1 ? inscricaoEstadualPjTextBox : inscricaoEstadualPfTextBox).Focus();
                    return false;
                }

                // Punctuation is ignored when counting. For example, 15 digits written with dots
                // and a hyphen are still refused.
                if (TrataString.RemoveNaoNumeros(relacionamentoAtual.nume_ie).Length > 14) {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Inscrição Estadual não pode ter mais de 14 dígitos significativos.",
                        CorFundo.VERMELHO);

                    (tipoFisicaJuridicaComboBox.SelectedIndex == 1 ? inscricaoEstadualPjTextBox : inscricaoEstadualPfTextBox).Focus();
                    return false;
                }
            }

            // Only the document that matches the person type is kept: "F" clears the CNPJ and any
            // other value clears the CPF. So at most one of the two duplicate questions below can
            // be asked.
            if (relacionamentoAtual.tipo_fisica_juridica == "F")
                relacionamentoAtual.nume_cnpj = "";
            else {
                relacionamentoAtual.nume_cpf = "";
            }

            var cnpjDuplicado = false;
            // cnpjJaExiste reads the text box rather than the entity and shows its own message
            // before this question. cnpjDuplicado then changes the wording of the name-duplicate
            // message.
            if (!string.IsNullOrWhiteSpace(relacionamentoAtual.nume_cnpj) && cnpjJaExiste()) {
                confirmacao += " o Cadastro mesmo estando com o CNPJ Duplicado ?";
                cnpjDuplicado = true;
                if (MessageBox.Show(confirmacao, "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                    cnpjTextBox.Focus();
                    return false;
                }
            }

            var cpfDuplicado = false;
            if (!string.IsNullOrWhiteSpace(relacionamentoAtual.nume_cpf) && cpfJaExiste()) {
                confirmacao += " o Cadastro mesmo estando com o CPF Duplicado ?";
                cpfDuplicado = true;
                if (MessageBox.Show(confirmacao, "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                    cpfTextBox.Focus();
                    return false;
                }
            }

            // Label text for the name-duplicate message, using the same FARMS test as
            // Window_Loaded.
            var nomeFantasiaJaUtilizado = Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS" && Login.AtividadeSementeira && ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? "Nome da Fazenda" : "Nome de Fantasia";

            if (cnpjDuplicado || cpfDuplicado)
                nomeFantasiaJaUtilizado += ", bem como o " + (cnpjDuplicado ? "CNPJ" : "CPF");

            var nomeRazaoSocial = relacionamentoAtual.nome_razao_social;
            var nomeFantasia = relacionamentoAtual.nome_fantasia;

            // This check blocks only new records. Razão social, nome fantasia and IE must each
            // match some other record; each Any is evaluated separately, so the three matches may
            // be different records. In addition, the CNPJ or CPF must be duplicated, or both must
            // be empty. Existing records pass this check silently.
            if (!string.IsNullOrEmpty(nomeRazaoSocial) && !string.IsNullOrEmpty(nomeFantasia)) {
                var razaoDuplicado = Contexto.geral_relacionamento.Any(p => p.nome_razao_social == nomeRazaoSocial && p.codi_relacionamento != relacionamentoAtual.codi_relacionamento);
                var fantasiaDuplicado = Contexto.geral_relacionamento.Any(p => p.nome_fantasia == nomeFantasia && p.codi_relacionamento != relacionamentoAtual.codi_relacionamento);
                var inscricaoEstadualDuplicado = Contexto.geral_relacionamento.Any(p => p.nume_ie == relacionamentoAtual.nume_ie && p.codi_relacionamento != relacionamentoAtual.codi_relacionamento);
                if (razaoDuplicado && fantasiaDuplicado && inscricaoEstadualDuplicado && (cnpjDuplicado || cpfDuplicado || string.IsNullOrEmpty(relacionamentoAtual.nume_cnpj + relacionamentoAtual.nume_cpf))) {
                    if (View.IsAddingNew) {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Nome/Razão Social e o " + nomeFantasiaJaUtilizado + "\n e a Inscrição Estadual já foram Cadastrados.", CorFundo.CINZA);
                        razaoSocialTextBox.Focus();
                        return false;
                    }
                }
            }

            // A null short code counts as zero and is refused.
            if ((relacionamentoAtual.nume_codigo_reduzido ?? 0) == 0) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O código reduzido não pode ser ZERO", CorFundo.CINZA);
                CodigoReduzidoTextBox.Focus();
                return false;
            }

            // Codes 1 to 10 always show the warning, but only the SUPORTE login can save with
            // them; everyone else is sent back to the field.
            if ((relacionamentoAtual.nume_codigo_reduzido ?? 0) < 11) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", os Códigos de 1 a 10 são reservados pelo " + Login.NomeSistema + " Titanium", CorFundo.CINZA);
                if (!(Login.UsuarioRegistrado.logi_usuario == "SUPORTE")) {
                    CodigoReduzidoTextBox.Focus();
                    return false;
                }
            }

            // A short code already used by another record is refused, and the message names that
            // record's razão social.
            if (Contexto.geral_relacionamento.Any(p => p.nume_codigo_reduzido == relacionamentoAtual.nume_codigo_reduzido && p.codi_relacionamento != relacionamentoAtual.codi_relacionamento)) {
                var jaCadastrado = Contexto.geral_relacionamento.FirstOrDefault(p => p.nume_codigo_reduzido == relacionamentoAtual.nume_codigo_reduzido && p.codi_relacionamento != relacionamentoAtual.codi_relacionamento);
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse CÓDIGO REDUZIDO já foi cadastrado para \n" + jaCadastrado.nome_razao_social, CorFundo.CINZA);
                CodigoReduzidoTextBox.Focus();
                return false;
            }

            // A missing address number is stored as "SN".
            if (string.IsNullOrEmpty(relacionamentoAtual.ende_nume))
                relacionamentoAtual.ende_nume = "SN";

            // A phone shorter than the required length is refused when it holds more than two
            // characters. With two or fewer, such as the bare prefix placed by
            // FoneCelularTextBox_GotFocus, it is cleared instead. Example: "12" becomes "", while
            // "1234" is refused. The cellphone needs 11 characters; both fixed phones below use
            // the same rule with 10.
            if (relacionamentoAtual.fone_celular != null && relacionamentoAtual.fone_celular.Length < 11) {
                if (relacionamentoAtual.fone_celular.Length > 2) {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do Celular recusado.", CorFundo.CINZA);
                    foneCelularTextBox.Focus();
                    return false;
                }

                relacionamentoAtual.fone_celular = "";
            }

            if (relacionamentoAtual.fone_primario != null && relacionamentoAtual.fone_primario.Length < 10) {
                if (relacionamentoAtual.fone_primario.Length > 2) {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do Telefone Primário recusado.", CorFundo.CINZA);
                    fonePrimarioTextBox.Focus();
                    return false;
                }

                relacionamentoAtual.fone_primario = "";
            }

            if (relacionamentoAtual.fone_secundario != null && relacionamentoAtual.fone_secundario.Length < 10) {
                if (relacionamentoAtual.fone_secundario.Length > 2) {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do Telefone Secundário recusado.", CorFundo.CINZA);
                    foneSecundarioTextBox.Focus();
                    return false;
                }

                relacionamentoAtual.fone_secundario = "";
            }

            // A district of exactly one character is refused; an empty district is allowed.
            if (!string.IsNullOrEmpty(relacionamentoAtual.ende_bairro) && relacionamentoAtual.ende_bairro.Length == 1) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Bairro deve ter de 2 a 60 caracteres.", CorFundo.CINZA);
                endeBairroText.Focus();
                return false;
            }

            // Several addresses are separated by ';', and each is trimmed before validation. The
            // first invalid one is named in the message and stops the save.
            if (!string.IsNullOrEmpty(relacionamentoAtual.mail_relacionamento)) {
                string textoEmails = relacionamentoAtual.mail_relacionamento;
                string[] emails = textoEmails.Split(';');

                foreach (string email in emails) {
                    if (!Preenchimento.ValidaEmail(email.Trim())) {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o e-mail informado\n" + email + "\nNÃO É VÁLIDO.\nUse ; (ponto-e-vírgula) para separar vários e-mails.", CorFundo.AMARELO);
                        emailRelacionamentoTextBox.Focus();
                        return false;
                    }
                }
            }

            #endregion

            #region Atualizações

            // The contract type is written back from the radio buttons, falling back to "A" when
            // none of the other three is checked.
            if (SuporteFullRadioButton.IsChecked == true)
                relacionamentoAtual.tipo_contrato = "F";
            else if (SuporteLocalRadioButton.IsChecked == true)
                relacionamentoAtual.tipo_contrato = "L";
            else if (SuporteRemotoRadioButton.IsChecked == true)
                relacionamentoAtual.tipo_contrato = "R";
            else
                relacionamentoAtual.tipo_contrato = "A";

            #endregion

            #region Atualização do cadastro de enderecos
            // Records that share this CEP and have no municipality get this record's
            // codi_municipio. The changes are made on entities tracked by Contexto, so they are
            // stored with the next SaveChanges on it.
            if (Contexto.geral_relacionamento.Any(p => p.sistema_municipio == null)) {
                Contexto.geral_relacionamento.Where(p => p.ende_cep == relacionamentoAtual.ende_cep && p.sistema_municipio == null).ToList().ForEach(q => q.codi_municipio = relacionamentoAtual.codi_municipio);
            }
            #endregion
            return true;
        }

        /// <summary>
        /// After a save, creates or updates the geral_contato linked to the record by tipo_pessoa
        /// "R" and codi_pessoa. It returns false when anything in that work throws. References are
        /// hidden again first.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item) {
            referenciasStackPanel.Visibility = Visibility.Collapsed;

            #region Inclui Contato Associado
            try {
                // The "Relacionamentos" group is created and saved first when it is missing, so
                // the First lookup further down finds it.
                if (!Contexto.geral_contato_grupo.ToList().Exists(p => p.nome_contato_grupo == "Relacionamentos"))
                {
                    Contexto.geral_contato_grupo.AddObject(new geral_contato_grupo() { nome_contato_grupo = "Relacionamentos", hexa_cor_grupo = "#FFADD8E6" });
                    Contexto.SaveChanges();
                }

                var contato = new geral_contato();
                var relacionamento = item as geral_relacionamento;

                // An existing contact for this record is reused; otherwise the new geral_contato
                // created above is filled in.
                if (Contexto.geral_contato.ToList().Exists(p => p.tipo_pessoa == "R" && p.codi_pessoa == relacionamento.codi_relacionamento))
                    contato = Contexto.geral_contato.First(p => p.tipo_pessoa == "R" && p.codi_pessoa == relacionamento.codi_relacionamento);

                contato.tipo_pessoa = "R";
                contato.codi_pessoa = relacionamento.codi_relacionamento;
                contato.sistema_municipio = relacionamento.sistema_municipio;
                contato.obse_contato = relacionamento.obse_relacionamento;
                // The e-mail and the contact name pass through Trunca with 45, the phone and
                // address fields are copied as they are, and the record's razão social becomes the
                // contact name.
                contato.mail_contato = relacionamento.mail_relacionamento.Trunca(45);
                contato.fone_primario = relacionamento.fone_primario;
                contato.fone_secundario = relacionamento.fone_secundario;
                contato.fone_celular = relacionamento.fone_celular;
                contato.ende_contato = relacionamento.ende_logradouro;
                contato.nome_pessoa_contato = relacionamento.nome_contato;
                contato.ende_bairro = relacionamento.ende_bairro;
                contato.ende_cep = relacionamento.ende_cep;
                contato.nome_contato = relacionamento.nome_razao_social.Trunca(45);
                contato.geral_contato_grupo = Contexto.geral_contato_grupo.First(p => p.nome_contato_grupo == "Relacionamentos");
                
                // A contact that was not loaded from the context still has codi_contato 0 and is
                // added. A reused one is already tracked, so SaveChanges alone updates it.
                if (contato.codi_contato == 0)
                    Contexto.geral_contato.AddObject(contato);

                Contexto.SaveChanges();
            } catch {
                return false;
            }
            #endregion


            return true;
        }

        public bool AoCancelar() {
            return true;
        }

        /// <summary>
        /// Unlocks the credit-limit field when editing or inserting starts; AlteracaoEncerrada
        /// locks it again.
        /// </summary>
        public bool AoAlterarOuIncluir() {
            limiteAprazoTextBox.IsReadOnly = false;
            return true;
        }

        public void AlteracaoEncerrada()
        {
            limiteAprazoTextBox.IsReadOnly = true;
        }
        
        /// <summary>
        /// Switches the layout by person type. Any value other than "J" shows profession and either
        /// spouse or filiation, with a 620-wide notes box. "J" hides those panels, widens the notes
        /// to 1010 and shows nfeVendaSohConsumoStackPanel. It also shows the crédito outorgado
        /// panel when its company parameter is "S".
        /// </summary>
        private void AtualizaVisibilidadeFisicaJuridica(geral_relacionamento relacionamentoAtual) {
            if (relacionamentoAtual.tipo_fisica_juridica != "J") {
                profissaoStackPanel.Visibility = Visibility.Visible;
                observacoesTextBox.Width = 620;
                nfeVendaSohConsumoStackPanel.Visibility = creditoOutorgadoStackPanel.Visibility = Visibility.Collapsed;
                // Marital status "U" or "C" shows the spouse panel and hides filiation; for
                // example "N" or "S" shows filiation instead.
                filiacaoStackPanel.Visibility = "UC".Contains(relacionamentoAtual.esta_civil) ? Visibility.Collapsed : Visibility.Visible;
                conjugeStackPanel.Visibility = "UC".Contains(relacionamentoAtual.esta_civil) ? Visibility.Visible : Visibility.Collapsed;
            } else {
                conjugeStackPanel.Visibility = profissaoStackPanel.Visibility = filiacaoStackPanel.Visibility = conjugeStackPanel.Visibility = Visibility.Collapsed;
                observacoesTextBox.Width = 1010;
                nfeVendaSohConsumoStackPanel.Visibility = Visibility.Visible;

                creditoOutorgadoStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_MVA_MARGEM_DE_VALOR_AGREGADO_PARA_GERAR_CREDITO_OUTORGADO_SUBST_TRIB_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The search opens only when the UF text matches an entry in UfItem. The popup lists that
        /// UF's municipalities and returns the pick into municipioComboBox.
        /// </summary>
        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e) {
            if (ufComboBox.Text == null || new UfItem().ListaItens.All(p => p.texto != ufComboBox.Text))
                return;

            ListaMunicipios listaBase = new ListaMunicipios(ufComboBox.Text);
            listaBase.ListaBaseTela.AbertaComoPopup = true;
            listaBase.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
            listaBase.ListaBaseTela.TipoComboBoxItem = typeof(MunicipiosItem);
            Popup p = new Popup(listaBase, Window.GetWindow(this));
            p.ShowDialog();

            // The value is read after the dialog, so it is the one just picked. Reassigning
            // ItemsSource can drop the selection, so the value is applied again afterwards.
            var valorAtual = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = (new MunicipiosItem(ufComboBox.Text)).ListaItens;
            municipioComboBox.SelectedValue = valorAtual;
        }

        /// <summary>
        /// Used as a focus handler and also called directly with null arguments after code changes
        /// the UF. Nothing happens without a selected UF.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e) {
            if (ufComboBox.SelectedValue == null)
                return;

            string ufAtual = ufComboBox.Text;
            // "EXTERIOR" marks the record with codi_municipio -1 and sends the user on to the
            // cellphone. Any other UF reloads that UF's municipalities while keeping the current
            // selection.
            if (ufAtual == "EXTERIOR") {
                (View.CurrentItem as geral_relacionamento).codi_municipio = -1;
                foneCelularTextBox.Focus();
            } else {
                var municipioAtual = municipioComboBox.SelectedValue;
                municipioComboBox.ItemsSource = (new MunicipiosItem(ufAtual)).ListaItens;
                municipioComboBox.SelectedValue = municipioAtual;
                if (municipioComboBox == null) {
                    MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Shift);
                    MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                    MouseKeyboardLibrary.KeyboardSimulator.KeyUp(System.Windows.Forms.Keys.Shift);
                }
            }
        }

        /// <summary>
        /// When the trade name is empty it is filled with the razão social, except under the FARMS
        /// system.
        /// </summary>
        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e) {
            geral_relacionamento relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            if (relacionamentoAtual == null)
                return;

            if (string.IsNullOrEmpty(nomeFantasiaTextBox.Text) && Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS")
                relacionamentoAtual.nome_fantasia = razaoSocialTextBox.Text;
        }

        /// <summary>
        /// Runs after the bound CEP value reaches the record. With at least 8 characters it fills
        /// street, district, UF and municipality from the web lookup.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e) {
            geral_relacionamento relacionamentoAtual = View.CurrentItem as geral_relacionamento;

            if (relacionamentoAtual.ende_cep.Length < 8)
                return;

            RetornoPesquisaWeb retornoPesquisa = PesquisaWeb.CEP(relacionamentoAtual.ende_cep);

            // Caso a pesquisa do CEP não encontre nenhum registro, o combo UF e código do municípios ficam liberados para digitação.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;

            if (retornoPesquisa == null)
                return;

            // Street and district are overwritten only by non-empty lookup values, so values the
            // user already typed survive an empty answer.
            if (!string.IsNullOrEmpty(retornoPesquisa.Logradouro))
                relacionamentoAtual.ende_logradouro = retornoPesquisa.Logradouro;

            if (!string.IsNullOrEmpty(retornoPesquisa.Bairro))
                relacionamentoAtual.ende_bairro = retornoPesquisa.Bairro;

            // Selecting the UF and reusing the lost-focus handler reloads the municipality list
            // before the municipality code is selected in it.
            ufComboBox.SelectedValue = retornoPesquisa.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);

            relacionamentoAtual.codi_municipio = retornoPesquisa.Municipio.codi_municipio;
            municipioComboBox.SelectedValue = retornoPesquisa.Municipio.codi_municipio;
            // UF and municipality stay editable only when no municipality ended up selected.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = municipioComboBox.SelectedValue == null;
        }

        /// <summary>
        /// Returns true, after showing a message describing the other record, when another record
        /// already has this CNPJ. Only the digits of the text box are compared, and the check runs
        /// only when the person-type combo is at index 1.
        /// </summary>
        private bool cnpjJaExiste() {
            var cnpjAtual = TrataString.RemoveNaoNumeros(cnpjTextBox.Text);
            if (string.IsNullOrEmpty(cnpjAtual) || tipoFisicaJuridicaComboBox.SelectedIndex != 1)
                return false;

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            var codigoRelacionamentoAtual = relacionamentoAtual.codi_relacionamento;
            if (Contexto.geral_relacionamento.Any(p => p.nume_cnpj == cnpjAtual && p.codi_relacionamento != codigoRelacionamentoAtual)) {
                var relacionamentoExistente = Contexto.geral_relacionamento.First(p => p.nume_cnpj == cnpjAtual && p.codi_relacionamento != codigoRelacionamentoAtual);
                // "F" is shown as Fornecedor and "C" as Cliente; any other type, such as "CF", is
                // shown as Cliente & Fornecedor.
                string tipoRelacionamento = relacionamentoExistente.tipo_relacionamento == "F" ? "Fornecedor" : relacionamentoExistente.tipo_relacionamento == "C" ? "Cliente" : "Cliente & Fornecedor";
                var mensagem = "Este CNPJ já está cadastrado para o " + tipoRelacionamento + "\n\n" + relacionamentoExistente.nome_razao_social + "\n" + relacionamentoExistente.nome_fantasia +
                    "\nInscrição Estadual:" + relacionamentoExistente.nume_ie;
                MensagemAlerta.Exibe(mensagem, CorFundo.CINZA);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same check as cnpjJaExiste for the CPF, which is active at person-type index 0. Dots,
        /// hyphens and underscores are removed; for example "123.456.789-01" is compared as
        /// "12345678901".
        /// </summary>
        private bool cpfJaExiste() {
            var cpfAtual = cpfTextBox.Text.Replace(".", "").Replace("-", "").Replace("_", "");
            if (string.IsNullOrEmpty(cpfAtual) || tipoFisicaJuridicaComboBox.SelectedIndex != 0)
                return false;

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            var codigoRelacionamentoAtual = relacionamentoAtual.codi_relacionamento;
            if (Contexto.geral_relacionamento.Any(p => p.nume_cpf == cpfAtual && p.codi_relacionamento != codigoRelacionamentoAtual)) {
                var relacionamentoExistente = Contexto.geral_relacionamento.First(p => p.nume_cpf == cpfAtual && p.codi_relacionamento != codigoRelacionamentoAtual);
                string tipoRelacionamento = relacionamentoExistente.tipo_relacionamento == "F" ? "Fornecedor" : relacionamentoExistente.tipo_relacionamento == "C" ? "Cliente" : "Cliente & Fornecedor";
                var mensagem = "Este CPF já está cadastrado para o " + tipoRelacionamento + "\n\n" + relacionamentoExistente.nome_razao_social + "\n" + relacionamentoExistente.nome_fantasia +
                    "\nInscrição Estadual:" + relacionamentoExistente.nume_ie;
                MensagemAlerta.Exibe(mensagem, CorFundo.CINZA);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the PF or the PJ IE box according to the person-type combo. It matches another
        /// record whose stored IE equals either the digits-only form or the text as typed, so both
        /// storage styles are found.
        /// </summary>
        private bool inscricaoEstadualJaExiste() {
            var inscricaoSoNumeros = inscricaoEstadualPfTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
            var inscricaoDigitada = inscricaoEstadualPfTextBox.Text;

            if (tipoFisicaJuridicaComboBox.SelectedIndex == 1) {
                inscricaoSoNumeros = inscricaoEstadualPjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
                inscricaoDigitada = inscricaoEstadualPjTextBox.Text;
            }

            // Empty and "ISENT" values are never reported as duplicates.
            if (string.IsNullOrEmpty(inscricaoSoNumeros) || inscricaoSoNumeros.Contains("ISENT"))
                return false;

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            var codigoRelacionamentoAtual = relacionamentoAtual.codi_relacionamento;
            geral_relacionamento relacionamentoExistente = Contexto.geral_relacionamento.FirstOrDefault(p => (p.nume_ie == inscricaoSoNumeros || p.nume_ie == inscricaoDigitada) && p.codi_relacionamento != codigoRelacionamentoAtual);
            if (relacionamentoExistente != null) {
                var tipoRelacionamento = relacionamentoExistente.tipo_relacionamento == "F" ? "Fornecedor" :
                    relacionamentoExistente.tipo_relacionamento == "C" ? "Cliente" : "Cliente & Fornecedor";

                var mensagem = "Esta INSCRIÇÃO ESTADUAL já está cadastrada para o " + tipoRelacionamento + "\n\n" + relacionamentoExistente.nome_razao_social + "\n" +
                    relacionamentoExistente.nome_fantasia + "\nCNPJ:" + relacionamentoExistente.nume_cnpj + " / CPF:" + relacionamentoExistente.nume_cpf;

                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Derives the person type from the CNPJ box: no digits means "F" and any digits mean "J".
        /// The layout is refreshed to match.
        /// </summary>
        private void cnpjTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            geral_relacionamento relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            string cnpjAtual = TrataString.RemoveNaoNumeros(cnpjTextBox.Text);
            relacionamentoAtual.tipo_fisica_juridica = string.IsNullOrEmpty(cnpjAtual) ? "F" : "J";
            AtualizaVisibilidadeFisicaJuridica(relacionamentoAtual);

            // With no CNPJ, focus heading to the razão social is redirected to the CPF box, which
            // is enabled first. With a CNPJ, the CPF is cleared and disabled, and focus heading to
            // it jumps to the razão social.
            if (string.IsNullOrEmpty(cnpjAtual)) {
                if (e.NewFocus == razaoSocialTextBox) {
                    cpfTextBox.IsEnabled = true;
                    cpfTextBox.Focus();
                }
            } else {
                relacionamentoAtual.nume_cpf = "";
                cpfTextBox.IsEnabled = false;
                if (e.NewFocus == cpfTextBox)
                    razaoSocialTextBox.Focus();
            }
        }

        /// <summary>
        /// The CPF duplicate check runs only when focus moves to nume_rgTextBox; other focus moves
        /// skip it.
        /// </summary>
        private void cpfTextBox_LostKeyboarFocus(object sender, KeyboardFocusChangedEventArgs e) {
            if (e.NewFocus == nume_rgTextBox)
                cpfJaExiste();
        }

        private void inscricaoEstaduaPj_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // When focus moves to another text box and the IE is a duplicate, focus returns to the
            // PJ IE box. The PF handler below does the same for masked boxes.
            if (e.NewFocus is TextBox && inscricaoEstadualJaExiste())
                inscricaoEstadualPjTextBox.Focus();
        }

        private void inscricaoEstadualPf_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            if (e.NewFocus is TextBoxMascarada && inscricaoEstadualJaExiste())
                inscricaoEstadualPfTextBox.Focus();
        }

        /// <summary>
        /// Toggles between the notes panel and the address data, updating the button title.
        /// References and their button are hidden either way, and the street and city/e-mail panels
        /// are shown either way.
        /// </summary>
        private void AnotacoesButtonOnClick(object sender, RoutedEventArgs e) {
            referenciasStackPanel.Visibility = referenciasButton.Visibility = profissaoStackPanel.Visibility = Visibility.Collapsed;
            logradouroStackPanel.Visibility = cidadeEmailStackPanel.Visibility = Visibility.Visible;

            if (anotacoesStackPanel.Visibility == Visibility.Collapsed) {
                AnotacoesRelacionamentoButton.Titulo = "Oculta Anotações";
                anotacoesStackPanel.Visibility = Visibility.Visible;
                dadosEnderecoStackPanel.Visibility = Visibility.Collapsed;
            } else {
                dadosEnderecoStackPanel.Visibility = referenciasButton.Visibility = Visibility.Visible;
                // Profession visibility follows dadosRelacionamentoFisica when the notes are
                // closed.
                profissaoStackPanel.Visibility = dadosRelacionamentoFisica.Visibility;
                anotacoesStackPanel.Visibility = Visibility.Collapsed;
                AnotacoesRelacionamentoButton.Titulo = "Mostra Anotações";
                observacoesTextBox.Focus();
            }
        }

        /// <summary>
        /// Recomputes the available credit and colors both limit boxes. Text that fails to parse
        /// counts as 0.
        /// </summary>
        private void LimiteAprazoTextBox_OnLostFocus(object sender, RoutedEventArgs e) {
            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;

            decimal limiteAprazo = 0;
            decimal limiteUsado = 0;

            decimal.TryParse(limiteAprazoTextBox.Text, out limiteAprazo);
            decimal.TryParse(limiteUsadolTextBox.Text, out limiteUsado);

            // Example: a limit of 1000 with 1250 used gives -250, shown in red; exactly 0 is
            // yellow and any positive value is green-yellow.
            relacionamentoAtual.limi_disponivel = limiteAprazo - limiteUsado;

            limiteDisponivelTextBox.Foreground = Brushes.Black;

            if (relacionamentoAtual.limi_disponivel == 0)
                limiteDisponivelTextBox.Background = Brushes.Yellow;
            else if (relacionamentoAtual.limi_disponivel < 0)
                limiteDisponivelTextBox.Background = Brushes.Red;
            else
                limiteDisponivelTextBox.Background = Brushes.GreenYellow;

            // The prepaid limit is yellow when EstaNuloOuZero reports true, green-yellow when
            // positive and red when negative.
            if (relacionamentoAtual.limi_pre_pago.EstaNuloOuZero())
                limitePrePagoTextBox.Background = Brushes.Yellow;
            else {
                if (relacionamentoAtual.limi_pre_pago > 0)
                    limitePrePagoTextBox.Background = Brushes.GreenYellow;
                else if (relacionamentoAtual.limi_pre_pago < 0)
                    limitePrePagoTextBox.Background = Brushes.Red;
            }
        }

        /// <summary>
        /// Toggles the references panel against the street and city/e-mail panels. Opening it sends
        /// a simulated Keys.Next (Page Down) and focuses the first bank combo.
        /// </summary>
        private void ReferenciasButtonOnClick(object sender, RoutedEventArgs e) {
            if (referenciasStackPanel.Visibility == Visibility.Visible) {
                logradouroStackPanel.Visibility = cidadeEmailStackPanel.Visibility = Visibility.Visible;
                referenciasStackPanel.Visibility = Visibility.Collapsed;
                observacoesTextBox.Focus();
            } else {
                referenciasStackPanel.Visibility = Visibility.Visible;
                logradouroStackPanel.Visibility = cidadeEmailStackPanel.Visibility = Visibility.Collapsed;
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Next);
                codi_banco1ComboBox.Focus();
            }
        }

        private void FoneCelularTextBox_GotFocus(object sender, RoutedEventArgs e) {
            geral_relacionamento relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            // An empty cellphone is prefilled with the first two characters of the company's
            // primary phone, or with "" when the company has none.
            if (string.IsNullOrEmpty(relacionamentoAtual.fone_celular)) {
                var ddd = !string.IsNullOrEmpty(Login.EmpresaRegistrada.fone_primario) ? Login.EmpresaRegistrada.fone_primario.Substring(0, 2) : "";
                relacionamentoAtual.fone_celular = ddd;
            }

            // Four simulated Right-arrow presses move the caret four places to the right.
            for (int i = 0; i < 4; i++)
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
        }

        private void FonePrimarioTextBox_GotFocus(object sender, RoutedEventArgs e) {
            geral_relacionamento relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            // An empty or short primary phone takes the two characters that follow the first one
            // in the cellphone box's text; for example "(12)..." gives "12".
            if (string.IsNullOrEmpty(relacionamentoAtual.fone_primario) || relacionamentoAtual.fone_primario.Length < 3)
                relacionamentoAtual.fone_primario = foneCelularTextBox.Text.Substring(1, 2);

            for (int i = 0; i < 4; i++)
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
        }

        private void FoneSecundarioTextBox_GotFocus(object sender, RoutedEventArgs e) {
            geral_relacionamento relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            // Same prefill for the secondary phone, taken from the primary phone box.
            if (string.IsNullOrEmpty(relacionamentoAtual.fone_secundario) || relacionamentoAtual.fone_secundario.Length < 3)
                relacionamentoAtual.fone_secundario = fonePrimarioTextBox.Text.Substring(1, 2);

            for (int i = 0; i < 4; i++)
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
        }

        /// <summary>
        /// Opens the software-license dialog modally for the current record, sharing this panel's
        /// context.
        /// </summary>
        private void LicencaSoftwareButtonOnClick(object sender, RoutedEventArgs e) {
            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;

            var selecao = new SelecaoSoftware(Contexto, relacionamentoAtual);
            selecao.ShowDialog();
        }

        /// <summary>
        /// Same spouse/filiation rule as AtualizaVisibilidadeFisicaJuridica, driven by the combo
        /// instead of the record. It is guarded against null because selection changes can fire
        /// before the combo or its value is ready.
        /// </summary>
        private void estadoCivilComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (estadoCivilComboBox == null || estadoCivilComboBox.SelectedValue == null)
                return;

            filiacaoStackPanel.Visibility = "UC".Contains(estadoCivilComboBox.SelectedValue.ToString()) ? Visibility.Collapsed : Visibility.Visible;
            conjugeStackPanel.Visibility = "UC".Contains(estadoCivilComboBox.SelectedValue.ToString()) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void tipoRelacionamentoComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // The NF-e consumption-only option is enabled only for types containing "C".
            nfeVendaSohConsumoCheckBox.IsEnabled = tipoRelacionamentoComboBox.SelectedValue.ToString().Contains("C");
        }

        /// <summary>
        /// When the razão social field is entered, a filled CNPJ may trigger a web lookup that
        /// fills the record. Either document is then checked for duplicates, and the person-type
        /// combo is locked once either number has digits.
        /// </summary>
        private void razaoSocialTextBox_GotFocus(object sender, RoutedEventArgs e) {
            if (razaoSocialTextBox.IsReadOnly)
                return;

            profissaoStackPanel.Visibility = dadosRelacionamentoFisica.Visibility;

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;
            // The lookup runs when the CNPJ has digits and one of these holds: the record is new,
            // the razão social is empty, or the CNAE panel is shown with an empty CNAE. An
            // existing record with a name and a CNAE already filled skips the lookup.
            if (!string.IsNullOrEmpty(TrataString.RemoveNaoNumeros(cnpjTextBox.Text)) && (!(!View.IsAddingNew && !string.IsNullOrEmpty(razaoSocialTextBox.Text)) || (cnaeSimpStackPanel.Visibility == Visibility.Visible && string.IsNullOrEmpty(numeroCnaeTextBox.Text)))) {

                var retornoPesquisa = PesquisaWeb.CNPJ(cnpjTextBox.Text);

                if (retornoPesquisa != null) {
                    if (!string.IsNullOrEmpty(retornoPesquisa.StatusErro)) {
                        // An error mentioning "CNPJ" clears the razão social and returns to the
                        // CNPJ box. Any other error offers a retry, which sends a simulated Return
                        // and focuses the CNPJ box. Either way the fields are left untouched.
                        if (retornoPesquisa.StatusErro.Contains("CNPJ")) {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", " + retornoPesquisa.StatusErro, CorFundo.VERMELHO);
                            razaoSocialTextBox.Text = "";
                            cnpjTextBox.Focus();
                            return;
                        }

                        if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", não foi possível pesquisar o CNPJ na Receita Federal. Isso ocorre por CONGESTIONAMENTO no serviço da Receita Federal ou falha na CONEXÃO de internet.\nQuer tentar novamente ?",
                            CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM) {
                            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                            cnpjTextBox.Focus();
                        }

                        return;
                    }

                    // The lookup values overwrite the record after Trunca with the lengths shown,
                    // and the CEP is reduced to its digits. The company's opening date goes into
                    // data_nascimento.
                    relacionamentoAtual.nome_razao_social = retornoPesquisa.RazaoSocial.Trunca(60);
                    relacionamentoAtual.nome_fantasia = retornoPesquisa.NomeFantasia.Trunca(60);
                    relacionamentoAtual.ende_logradouro = retornoPesquisa.Logradouro.Trunca(75);
                    relacionamentoAtual.ende_nume = retornoPesquisa.Numero.Trunca(5);
                    relacionamentoAtual.ende_complemento = retornoPesquisa.Complemento.Trunca(20);
                    relacionamentoAtual.ende_bairro = retornoPesquisa.Bairro.Trunca(45);
                    relacionamentoAtual.ende_cep = TrataString.RemoveNaoNumeros(retornoPesquisa.Cep);
                    relacionamentoAtual.data_nascimento = retornoPesquisa.Abertura;
                    relacionamentoAtual.mail_relacionamento = retornoPesquisa.Email.Trunca(45);
                    relacionamentoAtual.fone_celular = retornoPesquisa.TelefoneCelular;
                    relacionamentoAtual.fone_primario = retornoPesquisa.TelefoneFixo;

                    if (retornoPesquisa.Municipio != null) {
                        ufComboBox.SelectedValue = retornoPesquisa.Municipio.esta_municipio;
                        UfComboBox_OnLostFocus(null, null);
                        relacionamentoAtual.codi_municipio = retornoPesquisa.Municipio.codi_municipio;
                    }

                    // UF and municipality stay editable only when the lookup left no municipality
                    // selected.
                    ufComboBox.IsEnabled = municipioComboBox.IsEnabled = municipioComboBox.SelectedValue == null;

                    // A CNAE is filled only when the record has none. The code is tried as
                    // returned and left-padded with zeros to seven characters; for example
                    // "123456" is also tried as "0123456".
                    if (relacionamentoAtual.codi_cnae == 0 && !string.IsNullOrEmpty(retornoPesquisa.Cnae)) {
                        var cnaeComZero = retornoPesquisa.Cnae.PadLeft(7, '0');
                        var cnaeAtual = Contexto.fiscal_cnae.FirstOrDefault(p => p.nume_cnae == retornoPesquisa.Cnae || p.nume_cnae == cnaeComZero);
                        if (cnaeAtual != null)
                            relacionamentoAtual.codi_cnae = cnaeAtual.codi_cnae;
                    }
                }

                // Answering NAO to continuing with a duplicate CNPJ returns to the CNPJ box.
                // Otherwise FARMS moves on to the trade name and other systems move on to the
                // relationship type.
                if (cnpjJaExiste() && MensagemAlerta.Pergunta("Continua o Cadastro desse CNPJ ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    cnpjTextBox.Focus();
                else if (Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS")
                    nomeFantasiaTextBox.Focus();
                else
                    tipoRelacionamentoComboBox.Focus();
            }

            if (!string.IsNullOrEmpty(TrataString.RemoveNaoNumeros(cpfTextBox.Text))) {
                if (cpfJaExiste() && MensagemAlerta.Pergunta("Continua o Cadastro desse CPF ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    cpfTextBox.Focus();
            }

            // The person-type combo is editable only while both CNPJ and CPF have no digits.
            tipoFisicaJuridicaComboBox.IsEnabled = string.IsNullOrEmpty(TrataString.RemoveNaoNumeros(cnpjTextBox.Text)) && string.IsNullOrEmpty(TrataString.RemoveNaoNumeros(cpfTextBox.Text));
        }

        /// <summary>
        /// "EXTERIOR" sets codi_municipio to -1 and shows the country panel in place of the
        /// municipality panel, narrowing the e-mail box from 515 to 210.
        /// </summary>
        private void UfComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (ufComboBox == null || ufComboBox.SelectedIndex < 0)
                return;

            var ufAtual = (ufComboBox.SelectedItem as ItemCaixaCombinacao).texto;
            if (ufAtual == "EXTERIOR") {
                (View.CurrentItem as geral_relacionamento).codi_municipio = -1;
                paisExteriorStackPanel.Visibility = Visibility.Visible;
                municipioStackPanel.Visibility = Visibility.Collapsed;
                emailRelacionamentoTextBox.Width = 210;
            } else {
                paisExteriorStackPanel.Visibility = Visibility.Collapsed;
                municipioStackPanel.Visibility = Visibility.Visible;
                emailRelacionamentoTextBox.Width = 515;
            }
        }

        private void AtivoCheckBox_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // Tabbing from the active checkbox onto a button sends focus back to the
            // relationship-type combo.
            if (e.NewFocus is TitaniumButton)
                tipoRelacionamentoComboBox.Focus();
        }

        /// <summary>
        /// Opens the note dialog owned by this window; the handler below runs only when a note is
        /// confirmed.
        /// </summary>
        private void IncluirAnotacaoButton_OnClick(object sender, RoutedEventArgs e) {
            var selecao = new SelecaoAnotacaoRelacionamento {
                Owner = Window.GetWindow(this)
            };

            // The note is added to the record's collection. It is saved at once only for an existing
            // record that is not being edited; otherwise the note is saved along with the record.
            selecao.SelecaoSucesso += (b, c) => {
                geral_relacionamento_anotacao_item anotacaoCliente = new geral_relacionamento_anotacao_item();

                anotacaoCliente.data_hora_anotacao = DateTime.Now;
                anotacaoCliente.desc_anotacao = selecao.anotacaoTextBox.Text;
                // The note records the current time and the user name after Trunca with 20.
                anotacaoCliente.nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20);

                var relacionamentoAtual = View.CurrentItem as geral_relacionamento;

                relacionamentoAtual.geral_relacionamento_anotacao_item.Add(anotacaoCliente);

                if (!View.IsAddingNew && TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility != Visibility.Visible) {
                    Contexto.SaveChanges();
                }
            };

            selecao.ShowDialog();
        }

        /// <summary>
        /// Insert and the keypad plus key open the note dialog. Handled stops the grid from
        /// processing the key itself.
        /// </summary>
        private void RelacionamentoAnotacaoDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Insert || e.Key == Key.Add) {
                e.Handled = true;
                IncluirAnotacaoButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// While the parent DetalheBase shows its gravarButton, checking the active box on a record
        /// with stat_ativo true logs a note. It reads "CADASTRAMENTO DO CLIENTE" when the record
        /// has no notes yet and "REATIVAÇÃO MANUAL DE CLIENTE" otherwise.
        /// </summary>
        private void AtivoCheckBox_OnChecked(object sender, RoutedEventArgs e) {
            if (View.CurrentItem == null)
                return;

            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            if (relacionamentoAtual.geral_relacionamento_anotacao_item != null && relacionamentoAtual.stat_ativo && TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility == Visibility.Visible) {
                var anotacao = relacionamentoAtual.geral_relacionamento_anotacao_item.Any()
                    ? "REATIVAÇÃO MANUAL DE CLIENTE"
                    : "CADASTRAMENTO DO CLIENTE";

                relacionamentoAtual.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item {
                    data_hora_anotacao = DateTime.Now,
                    desc_anotacao = anotacao,
                    nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20)
                });
            }
        }

        /// <summary>
        /// The matching inactivation note is logged only under the same gravarButton condition and
        /// only once stat_ativo is false.
        /// </summary>
        private void AtivoCheckBox_OnUnchecked(object sender, RoutedEventArgs e) {
            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            if (!relacionamentoAtual.stat_ativo && TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility == Visibility.Visible) {
                relacionamentoAtual.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item {
                    data_hora_anotacao = DateTime.Now,
                    desc_anotacao = "INATIVAÇÃO MANUAL DE CLIENTE",
                    nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20)
                });
            }
        }

        /// <summary>
        /// Opens the cost-center list as a modal popup that returns the pick into
        /// centroDeCustosComboBox.
        /// </summary>
        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e) {
            ListaCentroDeCustos listaCentroDeCustos = new ListaCentroDeCustos();
            listaCentroDeCustos.ListaBaseTela.AbertaComoPopup = true;
            listaCentroDeCustos.ListaBaseTela.ComboBoxRetornoPesquisa = centroDeCustosComboBox;
            listaCentroDeCustos.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);
            Popup popupCentroDeCustos = new Popup(listaCentroDeCustos, Window.GetWindow(this));
            popupCentroDeCustos.ShowDialog();
        }

        /// <summary>
        /// Opens the CNAE list as a modal popup that returns its nume_cnae field into
        /// numeroCnaeTextBox; the municipality and cost-center searches return into combo boxes
        /// instead.
        /// </summary>
        private void cnaePesquisaButton_Click(object sender, RoutedEventArgs e) {
            ListaCnae listaCnae = new ListaCnae {
                ListaBaseTela = {
                    AbertaComoPopup = true,
                    TextBoxRetornoPesquisa = numeroCnaeTextBox,
                    NomeCampoRetornoPesquisa = "nume_cnae"
                }
            };

            var popup = new Popup(listaCnae, Window.GetWindow(this));
            popup.ShowDialog();
        }
    }
}
