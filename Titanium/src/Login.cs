/*
 * Runs the checks of a WPF desktop login and keeps their results in static fields that the rest of
 * the program reads. The constructor builds the version text and checks the clock against the
 * publication date. AtualizaConexao splices the saved database name and address into each Entity
 * Framework connection string. TestaConexaoClienteValrazo opens the shared ContextoTitanium and
 * creates missing client and company rows. ValidaPontoDeAcesso finds or registers this
 * workstation, ValidaUsuario checks the credentials, and ValidaEmpresaRegistrada picks the
 * company. Every method after the connection test queries ContextoTitanium, so the context must
 * exist before any of them runs.
 */
using MySql.Data.MySqlClient;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Utilitarios.TefPayGo.PayGoWebLib;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Titanium
{
    /// <summary>
    /// A login window whose static members hold the whole session: the workstation, the user, the
    /// company, the client record, the database context and the connection strings. Most members
    /// are static, so each value is shared by the entire process and replaced on the next login
    /// rather than kept per window.
    /// </summary>
    public class Login : Window
    {
        /// <summary>
        /// Set by ValidaPontoDeAcesso. ValidaUsuario records the login on it only when it is not
        /// null, so the workstation must be resolved first for that record to be written.
        /// </summary>
        public static sistema_ponto_de_acesso PontoDeAcesso;
        /// <summary>
        /// Holds the user from the last ValidaUsuario call. After a failed password lookup it is
        /// null, and after the dismissed-user check it still holds the refused user.
        /// </summary>
        public static sistema_usuario UsuarioRegistrado;
        public static sistema_empresa EmpresaRegistrada;
        /// <summary>
        /// Loaded from the first sistema_clientepacto row by TestaConexaoClienteValrazo, and read
        /// by ValidaEmpresaRegistrada for the messaging API parameters.
        /// </summary>
        public static sistema_clientepacto ClienteValrazo;
        public static DateTime HoraLogin;
        public static DateTime ValidadeLicenca;
        public static short QuantidadeLicencas;
        public static short QuantidadeEmpresasFiliais;
        /// <summary>
        /// Entries have the form "Name;number" and are built by AdicionaPermissoes. Nothing in this
        /// class clears the list, so it only grows during the process.
        /// </summary>
        public static List<string> NomePermissoesRegistradas;
        public static List<string> NomeParametrosRegistrados;
        /// <summary>
        /// Rebuilt from scratch by CarregaListaParametros on each call. It is a snapshot of
        /// sistema_ambiente and does not follow later database changes.
        /// </summary>
        public static List<ItemParametros> ListaParametros;
        /// <summary>
        /// The single Entity Framework context shared by every method here. Entities loaded through
        /// it stay tracked, so changes made in one method are written by whichever method calls
        /// SaveChanges next.
        /// </summary>
        public static TitaniumEntidades ContextoTitanium;
        public static bool AtividadeImobiliariaCompraVenda;
        public static bool AtividadePostoCombustivel;
        public static bool AtividadeAtacadistaDistribuidor;
        public static bool AtividadeSementeira;
        public static bool UtilizaContabilidade;
        public static string TokenPermanenteApiMeta;
        public static DateTime ValidadeTokenApiMeta;
        public static bool BancoAdmValrazo;
        /// <summary>
        /// Raised by the StatusAtual setter without a null check, so a handler must be attached
        /// before the first assignment or the setter throws.
        /// </summary>
        public event EventHandler StatusAtualAlterado;
        private string _statusAtual;
        /// <summary>
        /// Raised by the parameterless ValidaUsuario, which likewise needs a subscriber to be
        /// attached first.
        /// </summary>
        public static event EventHandler UsuarioValidacao;

        /// <summary>
        /// Read from the settings when the type initializes, and read again from the settings by
        /// AtualizaConexao.
        /// </summary>
        public static string NomeSistema = Settings.Default.Sistema;
        public static short CodigoSoftware = 0;
        /// <summary>
        /// Default text kept when the program is not a network deployment. The constructor replaces
        /// it with "Versão a.b.c.d de &lt;date&gt;" when the deployment version can be read.
        /// </summary>
        public static string VersaoSistema = "Versão Dev0 de " + DateTime.Today.ToShortDateString();
        /// <summary>
        /// Version figure with the dots removed, kept for comparison with VersaoInstaladaNaEstacao.
        /// </summary>
        public static double VersaoAtualizadaNaRede = 0;
        public static double VersaoInstaladaNaEstacao = 0;
        public static string VersaoTabelaNcmAtiva = "24.2.B";
        public static bool Versao64Bits = Environment.Is64BitProcess;
        /// <summary>
        /// Filled as a side effect of InfoSistema, which runs the shell "ver" command.
        /// </summary>
        public static string VersaoOs = "";
        public static bool PlataformaWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT;
        public static bool SeparaEstoquePorEmpresa = false;
        public static bool SeparaProdutoPorEmpresa = false;
        /// <summary>
        /// Set by CarregaListaParametros from the parameter C_PASTA_ARQUIVOS_COMUNS_VALRAZO.
        /// </summary>
        public static string PastaArquivosComunsValrazo = "";
        public static string PastaArquivoImagemLogotipo = "";
        // BANCOS DE DADOS
        public static string ConexaoStringTitanium = "";
        /// <summary>
        /// Each ConexaoString field stays empty until AtualizaConexao runs with the matching
        /// connection name. Each one then holds the address, database, credentials and port chosen
        /// at that time.
        /// </summary>
        public static string ConexaoStringSupra = "";
        public static string ConexaoStringSupraPdv = "";
        public static string ConexaoStringCash = "";
        public static string ConexaoStringSawer = "";
        public static string ConexaoStringFrota = "";
        public static string ConexaoStringGourmet = "";
        public static string ConexaoStringFarms = "";
        public static string ConexaoStringPersonal = "";
        public static string ConexaoStringMultiTaxi = "";
        public static string ConexaoStringePark = "";
        public static string ConexaoStringContaCerta = "";
        public static string ConexaoStringTradeBot = "";
        // FTP
        public static string ServidorFtpValrazo = "servidorftp";
        public static string UsuarioFtpValrazo = "userftp";
        public static string SenhaFtpValrazo = "pswftp";
        public static string PortaFtpValrazo = "2121";
        // OdbcMySqlServer parameters
        public static string UserBanco = "user";
        public static string PasswordBanco = "password";
        public static string PortaMySqlServer = "3306";
        public static int TempoAguardarRetornoSefaz = 3;

        /// <summary>
        /// Status text shown during login. Each assignment raises StatusAtualAlterado with null
        /// sender and null arguments.
        /// </summary>
        public string StatusAtual
        {
            get { return _statusAtual; }
            set
            {
                _statusAtual = value;
                StatusAtualAlterado(null, null);
            }
        }

        /// <summary>
        /// Works out the version text and publication date, refuses a clock set before the
        /// publication date, and sets the file transfer credentials. A build run from a path
        /// containing "DEBUG" skips the date and version logic and keeps the default version text.
        /// </summary>
        public Login()
        {
            // The publication date is taken from the first line of datapublicacao.txt placed next
            // to the executable.
            string dataPublicacaoPath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "datapublicacao.txt");
            // The match is case-insensitive because the path is upper-cased first. Any folder
            // named like "bin\Debug" therefore skips the checks below.
            if (!dataPublicacaoPath.ToUpper().Contains("DEBUG"))
            {
                // Starts as DateTime.MinValue. If the file exists but its first line does not
                // parse, it stays at that value and only the alert is shown.
                DateTime dataPublicacao = new DateTime();
                if (File.Exists(dataPublicacaoPath))
                {
                    string fileDataPublicacao = "";
                    StreamReader fileReadDataPublicacao = new StreamReader(dataPublicacaoPath);
                    fileDataPublicacao = fileReadDataPublicacao.ReadLine();
                    fileReadDataPublicacao.Close();
                    // The date is parsed with the current culture, so the file must be written in
                    // the workstation's date format.
                    if (DateTime.TryParse(fileDataPublicacao, out DateTime publicDate)) dataPublicacao = publicDate;
                    else MensagemAlerta.Exibe("Data da Publicação não informada ou inválida.\nPor gentileza, informe a Equipe de Desenvolvimento.", CorFundo.VERMELHO);
                }
                else dataPublicacao = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;
                // ApplicationDeployment.CurrentDeployment throws when the program was not
                // installed as a network deployment. The empty catch then keeps the default
                // VersaoSistema and skips both date checks.
                try
                {
                    Version versao = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                    if (versao.ToString().Contains("."))
                    {
                        VersaoSistema = string.Format("Versão {0}.{1}.{2}.{3} de {4}", versao.Major, versao.Minor, versao.Build, versao.Revision, dataPublicacao.ToString());
                        // The day difference is truncated to a whole number. A publication date of
                        // today at 14:00 gives about 0.58 days, which becomes 0 and passes, so the
                        // clock must be at least a full day behind to trigger the shutdown.
                        if ((int)(dataPublicacao - DateTime.Today).TotalDays > 0)
                        {
                            System.Windows.MessageBox.Show("A data do Computador/Ponto de Acesso (" + DateTime.Today.ToShortDateString() + ") está anterior à Data da Publicação do Sistema que é " + dataPublicacao.ToShortDateString() + ". É necessário corrigir a Data desse Computador/Ponto de Acesso.");
                            // Requests that the whole WPF application shut down because the local
                            // date is earlier than the publication date.
                            System.Windows.Application.Current.Shutdown();
                        }
                        // This is only a warning. A publication date more than 365 days before
                        // today means either an old build or a wrong clock, and login continues.
                        if (dataPublicacao.AddDays(365) < DateTime.Today)
                        {
                            System.Windows.MessageBox.Show("Aparentemente essa versão do sistema foi atualizada a mais de 1 ano, em " + dataPublicacao.ToShortDateString() + ". Pode ser que a data do Computador/Ponto de Acesso esteja errada." + DateTime.Today.ToShortDateString());
                        }
                    }
                }
                catch (Exception)
                { } // Se nao conseguir localizar a versão entao permanece o valor emitido acima
            }
            // Obtem a versão instalada
            if (VersaoSistema.Contains(".")) // Versões 1.XX.0
            {
                double.TryParse(VersaoSistema.Split(' ')[1].Replace(".", ""), out double versao);
                // Only a positive number replaces the stored value, so a parse failure leaves the
                // previous value in place.
                if (versao > 0) VersaoInstaladaNaEstacao = versao;
            }

            // Informa o servidor, usuario e senha do FTP que serao utilizados durante toda a execução do sistema
            ServidorFtpValrazo = "ftp.suporte.example";
            // These credentials are process-wide statics, used later wherever the client's backup
            // and log files are sent.
            UsuarioFtpValrazo = "usuarioftp";
            SenhaFtpValrazo = "<FTP_PASSWORD>";
        }

        /// <summary>
        /// Builds the status-bar text with the system name, version, license count, company count,
        /// license validity, the virtual screen size and the Windows version. Filling VersaoOs is a
        /// side effect.
        /// </summary>
        public static string InfoSistema()
        {
            // Runs "cmd /c ver" in a hidden window and captures its output to read the Windows
            // version string.
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", "/c ver");
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            Process proc = Process.Start(startInfo);
            // The process is awaited before its output is read. The output of "ver" is a single
            // short line, so it fits in the pipe buffer and the wait cannot stall on a full pipe.
            proc.WaitForExit();
            string output = proc.StandardOutput.ReadToEnd();
            proc.Close();
            // The product name, the localized word for version and the square brackets are
            // stripped, which leaves roughly the version number. For example, "Microsoft Windows
            // [Version 10.0.19045]" becomes "Version 10.0.19045" on an English system, because
            // only the listed words are removed.
            VersaoOs = output.Replace("Microsoft Windows", "").Replace("versÆo", "").Replace("[", "").Replace("]", "").Trim();
            // The plural endings depend on the counts. One license gives "1 Licença" and 3 give "3
            // Licenças". More than one company appends "s/Filiais", so 2 companies give "2
            // Empresas/Filiais".
            return NomeSistema + " Titanium - " + VersaoSistema + " - " + QuantidadeLicencas.ToString() + " Licença" + (QuantidadeLicencas > 1 ? "s" : "") + "  /  " + QuantidadeEmpresasFiliais.ToString() +
                " Empresa" + (QuantidadeEmpresasFiliais > 1 ? "s/Filiais" : "") + "  -  Validade: " + ValidadeLicenca.ToShortDateString() + "  - Resolução:" + SystemInformation.VirtualScreen.Width.ToString() + "x" + SystemInformation.VirtualScreen.Height.ToString() + " Win " + VersaoOs;
        }

        /// <summary>
        /// Lets other code ask the login window to revalidate the user by raising UsuarioValidacao.
        /// A subscriber must be attached or the call throws.
        /// </summary>
        public static void ValidaUsuario()
        {
            UsuarioValidacao(null, null);
        }

        /// <summary>
        /// Controla quais permissões serão registradas utilizadas nessa sessão de login.
        /// </summary>
        /// <param name="tipoPermissoes">Tipo da classe de permissões</param>
        public static void AdicionaPermissoes(Type tipoPermissoes)
        {
            if (NomePermissoesRegistradas == null)
                NomePermissoesRegistradas = new List<string>();

            // Enum.GetNames and Enum.GetValues return the members in the same order, sorted by
            // value, so index i pairs each name with its own value.
            string[] nomesPermissoes = Enum.GetNames(tipoPermissoes);
            Array valoresPermissoes = Enum.GetValues(tipoPermissoes);

            // An enum with no members adds nothing. This return also keeps GetValue(0) below from
            // being called on an empty array.
            if (valoresPermissoes.Length == 0)
                return;

            // GetValue(0) is a boxed enum value, so its type is the enum itself. GetUnderlyingType
            // then gives its integer type, for example Int32.
            Type tipoSubjacente = Enum.GetUnderlyingType(valoresPermissoes.GetValue(0).GetType());

            // Each entry is the name and the numeric value joined by ';'. For example, a member
            // Vender = 7 becomes "Vender;7". Calling this twice with the same type adds every
            // entry twice.
            for (int i = 0; i < nomesPermissoes.Count(); i++)
                NomePermissoesRegistradas.Add(nomesPermissoes[i] + ";" + Convert.ChangeType(valoresPermissoes.GetValue(i), tipoSubjacente)?.ToString());
        }

        /// <summary>
        /// Controla quais parâmetros equivalentes a esse usuário poderão ser lidos e atualizados nessa sessão de login
        /// </summary>
        /// <param name="tipoParametros">Tipo da classe de parâmetros do sistema</param>
        public static void AdicionaParametros(Type tipoParametros)
        {
            // Unlike the permissions, only the names are stored, with no values. Repeated calls
            // append, so duplicates are kept.
            if (NomeParametrosRegistrados == null)
                NomeParametrosRegistrados = new List<string>();

            string[] nomesParametros = Enum.GetNames(tipoParametros);

            if (!nomesParametros.Any())
                return;

            NomeParametrosRegistrados.AddRange(nomesParametros);
        }

        /// <summary>
        /// Copies every row of sistema_ambiente into ListaParametros and picks out two parameters
        /// that this class keeps in static fields. AsNoTracking loads the rows without attaching
        /// them, so this method changes nothing that a later SaveChanges would write.
        /// </summary>
        public static void CarregaListaParametros(TitaniumEntidades contexto)
        {
            ListaParametros = new List<ItemParametros>();
            contexto.sistema_ambiente.AsNoTracking().ToList().ForEach(p =>
            {
                // Nullable scope codes become 0. In ItemParametros, 0 therefore stands for a null
                // column, meaning the parameter is not tied to that client, company, user or
                // workstation.
                ListaParametros.Add(new ItemParametros
                {
                    codigoClienteValrazo = p.codi_clientepacto.GetValueOrDefault(),
                    codigoEmpresa = p.codi_empresa.GetValueOrDefault(),
                    codigoUsuario = p.codi_usuario.GetValueOrDefault(),
                    codigoPontoDeAcesso = p.codi_ponto_de_acesso.GetValueOrDefault(),
                    nomeParametro = p.nome_parametro,
                    tipoParametro = p.tipo_parametro,
                    valorParametro = p.desc_parametro
                });
                // If several rows share this name, the last one loaded wins. An empty value is
                // stored as it is.
                if  (p.nome_parametro == "C_PASTA_ARQUIVOS_COMUNS_VALRAZO") PastaArquivosComunsValrazo = p.desc_parametro;
                // The file transfer port is replaced only by a non-empty value, so the default
                // stays when the parameter is blank.
                if (p.nome_parametro == "C_PORTA_PARA_ENVIAR_BACKUP_E_LOG_DO_CLIENTE_VALRAZO" && !String.IsNullOrEmpty(p.desc_parametro)) PortaFtpValrazo = p.desc_parametro;
            });
        }

        /// <summary>
        /// Connects to the configured database and counts the client rows, returned as text. It
        /// creates the first client and company rows when they are missing. It returns "-1" when
        /// the database name is empty or invalid, or the connection fails, and "-2" when the
        /// database lacks a table or column the model expects.
        /// </summary>
        public static string TestaConexaoClienteValrazo()
        {
            // TentaContagemRegistrosTabela
            string retorno = "-1";
            if (!string.IsNullOrEmpty(Settings.Default.nomeBanco))
            {
                // The regex already excludes spaces, so the extra Contains(" ") check never
                // changes the result. A failed check leaves the return value at "-1", so the
                // connection alert below is also shown.
                if (!Regex.IsMatch(Settings.Default.nomeBanco, "^[a-zA-Z0-9_]+$") || Settings.Default.nomeBanco.Contains(" "))
                {
                    MensagemAlerta.Exibe("O Nome do Banco de Dados deve conter apenas Números, Letras e '_'", CorFundo.VERMELHO);
                }
                else
                {
                    try
                    {
                        // Replaces the shared context with a new one on each call. It uses
                        // ConexaoStringTitanium, which AtualizaConexao must already have built.
                        ContextoTitanium = new TitaniumEntidades(ConexaoStringTitanium);
                        // The timeout is in seconds, so commands on this context may run for up to
                        // ten minutes.
                        ContextoTitanium.CommandTimeout = 600;
                        if (ContextoTitanium.sistema_clientepacto== null)
                        {
                            MensagemAlerta.Exibe("Foi disparada uma exceção por ausência de componentes.\nTalvez o MySqlConnector.Net 6.6.5 não esteja instalado\nou o Runtime do Crystal Reports não seja versão 13.0.18.\nSuporte Técnico:(00)0000-0000 ou  (00)00000-0000 WhatsApp", CorFundo.CINZA);
                            return "-1";
                        }
                        // The count is taken before any automatic insert. On an empty database the
                        // method therefore returns "0" even though a client row exists afterwards.
                        retorno = ContextoTitanium.sistema_clientepacto.Count().ToString();
                        if (retorno == "0")
                        {
                            // The count is checked again with Any, and only then is the
                            // placeholder client created with code 1.
                            if (!ContextoTitanium.sistema_clientepacto.Any())
                            {
                                ClienteValrazo = new sistema_clientepacto();
                                // The placeholder names contain "CADASTRO AUTOMATICO", which the
                                // check below uses to recognize a row that was created
                                // automatically.
                                ClienteValrazo.nome_razao_social = ClienteValrazo.nome_fantasia = "CADASTRO AUTOMATICO -" + Settings.Default.Sistema;
                                ClienteValrazo.codi_clientepacto = 1;
                                // As colunas de licença são NOT NULL: o registro novo já entra com elas vazias
                                ClienteValrazo.vali_licenca_contacerta = ClienteValrazo.vali_licenca_hospedare = ClienteValrazo.vali_licenca_epark = ClienteValrazo.vali_licenca_personal =
                                ClienteValrazo.vali_licenca_multitaxi = ClienteValrazo.vali_licenca_gdoc = ClienteValrazo.vali_licenca_sawer = ClienteValrazo.vali_licenca_farms = ClienteValrazo.vali_licenca_cash =
                                ClienteValrazo.vali_licenca_frota = ClienteValrazo.vali_licenca_gourmet = ClienteValrazo.vali_licenca_suprapdv = ClienteValrazo.vali_licenca_supra = "";
                                // The row is inserted and saved at once so that First() below can
                                // load it.
                                ContextoTitanium.sistema_clientepacto.AddObject(ClienteValrazo);
                                ContextoTitanium.SaveChanges();
                            }
                        }
                        // Every later step reads the client as the first row. With several rows,
                        // the one First() returns is whatever order the database gives.
                        ClienteValrazo = ContextoTitanium.sistema_clientepacto.First();
                        // A row that still has the automatic name gets today's active date and
                        // cleared licence columns on every call, not only on the call that created
                        // it.
                        if (ClienteValrazo.nome_fantasia.Contains("CADASTRO AUTOMATICO"))
                        {
                            ClienteValrazo.data_periodo_ativo = DateTime.Today;
                            ClienteValrazo.data_cadastro = DateTime.Now;
                            ClienteValrazo.vali_licenca_contacerta = ClienteValrazo.vali_licenca_hospedare = ClienteValrazo.vali_licenca_epark = ClienteValrazo.vali_licenca_personal =
                            ClienteValrazo.vali_licenca_multitaxi = ClienteValrazo.vali_licenca_gdoc = ClienteValrazo.vali_licenca_sawer = ClienteValrazo.vali_licenca_farms = ClienteValrazo.vali_licenca_cash =
                            ClienteValrazo.vali_licenca_frota = ClienteValrazo.vali_licenca_gourmet = ClienteValrazo.vali_licenca_suprapdv = ClienteValrazo.vali_licenca_supra = "";

                            ContextoTitanium.SaveChanges();
                        }
                        // The registration date is the fallback for an empty active date. This
                        // value is set after the last save here, so it is written only when a
                        // later SaveChanges on the shared context runs.
                        if (ClienteValrazo.data_periodo_ativo.EstaNullOuMinValue()) ClienteValrazo.data_periodo_ativo = ClienteValrazo.data_cadastro;
                        // A Empresa tem que existir
                        if (!ContextoTitanium.sistema_empresa.Any())
                        {
                            sistema_empresa Empresa = new sistema_empresa();
                            // The company is linked to the first client row, which is the same row
                            // as ClienteValrazo.
                            sistema_clientepacto cliente = ContextoTitanium.sistema_clientepacto.First();
                            Empresa.data_inicio = DateTime.Now;
                            Empresa.codi_clientepacto = cliente.codi_clientepacto;
                            Empresa.nome_fantasia = Empresa.nome_razao_social = Empresa.nume_cnpj = Empresa.nume_inscricao_estadual = Empresa.nume_cpf = Empresa.nume_junta_comercial =
                                Empresa.nume_ultNSU = Empresa.nume_maxNSU = Empresa.tipo_tributacao_lucro = Empresa.codi_regime_tributario = "";
                            // The text columns get empty strings and the CNAE code gets 0, so the
                            // row can be saved before the user has filled in any data.
                            Empresa.codi_cnae = 0;
                            Empresa.stat_ativa = true;
                            ContextoTitanium.sistema_empresa.AddObject(Empresa);
                        }
                        else if (ClienteValrazo.nome_fantasia == "NOME DE FANTASIA DA EMPRESA") ClienteValrazo.nome_fantasia = ContextoTitanium.sistema_empresa.First().nome_fantasia;
                        // One save covers the new company or the renamed client, and also the
                        // fallback date set above.
                        ContextoTitanium.SaveChanges();
                    }
                    catch (System.Data.EntityException ex)
                    {
                        // The inner exception text is searched for MySQL's "Unknown column" or
                        // "Table ... doesn't exist" messages to detect a schema that differs from
                        // the model. Any other EntityException is reported to the user, and the
                        // return value stays "-1". Exceptions of other types are not caught here.
                        if (ex.InnerException != null && (ex.InnerException.ToString().ToUpper().Contains("UNKNOWN COLUMN") || ex.InnerException.ToString().Contains("Table") && ex.InnerException.ToString().Contains("doesn't exist"))) retorno = "-2";
                        else ExcecaoValrazo.mostrarMensagem(null, null, ex);
                    }
                }
            }
            // "-1" covers an empty database name, an invalid name, and any EntityException other
            // than a schema mismatch. The message names the database, the address and the port.
            if (retorno == "-1")
            {
                MensagemAlerta.Exibe("Não foi possível conectar ao banco de dados\n" + Settings.Default.nomeBanco.ToUpper() + " no endereço " + Settings.Default.enderecoBanco.ToUpper() + ":" + PortaMySqlServer, CorFundo.LARANJA);
            }
            return retorno;
        }

        /// <summary>
        /// Checks a login and sets UsuarioRegistrado. The two fixed logins "TPS" and "BKP" are
        /// accepted with the daily code from ObterSenhaDoDia; any other login is matched against
        /// sistema_usuario. On success it also records the login on the current workstation, when
        /// one is set.
        /// </summary>
        public static bool ValidaUsuario(string nome, string senha)
        {
            // Instancia o usuario BACKUP pois os dados de Backup, provavelmente vão ser acessados...
            UsuarioRegistrado = new sistema_usuario() { logi_usuario = "BKP" };
            // The fixed-login branches build an in-memory user with code 0 that is not attached to
            // the context, so nothing about it is saved to the database.
            if (nome == "TPS" && senha == ObterSenhaDoDia())
            {
                // Both fixed logins are refused with the generic message when the database name
                // contains VALRAZO_SISTEMAS.
                if (Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS"))
                { // Não pode fazer LOGIN NO CLIENTE TPS
                    MensagemAlerta.Exibe("Login/Senha de Usuário inválidos.", CorFundo.VERMELHO);
                    return false;
                }
                sistema_usuario tpsUsuario = new sistema_usuario
                {
                    codi_usuario = 0,
                    nome_usuario = "Suporte Técnico",
                    logi_usuario = "TPS",
                    stat_usuario_registrado = false,
                };
                UsuarioRegistrado = tpsUsuario;
            }
            else if (nome == "BKP" && senha == ObterSenhaDoDia())
            {
                if (Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS"))
                { // Não pode fazer LOGIN NO CLIENTE TPS
                    MensagemAlerta.Exibe("Login/Senha de Usuário inválidos.", CorFundo.VERMELHO);
                    return false;
                }
                sistema_usuario bkpUsuario = new sistema_usuario
                {
                    codi_usuario = 0,
                    nome_usuario = "Backup Titanium",
                    logi_usuario = "BKP",
                    stat_usuario_registrado = false,
                };
                UsuarioRegistrado = bkpUsuario;
            }
            else // Valida usuário cadastrado no servidor de dados
            {
                // The password is upper-cased before it is encrypted. It is compared with the
                // stored encrypted value, so stored values must have been produced the same way,
                // and the typed password's letter case does not matter.
                ValrazoCrypto crypto = new ValrazoCrypto(3637, 4515);
                // Login não existe ou o usuário não existe
                senha = crypto.Criptografa(senha.ToUpper());
                // Login and encrypted password must both match in the same row. A miss leaves
                // UsuarioRegistrado null.
                UsuarioRegistrado = ContextoTitanium.sistema_usuario.FirstOrDefault(p => p.logi_usuario.Equals(nome) && p.senh_usuario.Equals(senha));
                if (UsuarioRegistrado == null)
                {
                    MensagemAlerta.Exibe("Login/Senha de Usuário inválidos.", CorFundo.VERMELHO);
                    return false;
                }
                // A user with a dismissal date is refused. UsuarioRegistrado keeps that user after
                // the method returns false.
                if (!UsuarioRegistrado.data_desligamento.EstaNullOuMinValue())
                {
                    MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, Usuário DESLIGADO não tem permissão de acesso.", CorFundo.VERMELHO);
                    return false;
                }

                // Registra Login no usuario
                UsuarioRegistrado.nome_ponto_de_acesso_login = SystemInformation.ComputerName.Trunca(30);
                UsuarioRegistrado.data_hora_login = DateTime.Now;
            }
            if (PontoDeAcesso != null)
            {
                // An inactive workstation only produces a warning, and login still succeeds. The
                // support login "TPS" is exempt from even the warning.
                if (!PontoDeAcesso.stat_ativo.EhVerdadeiro() && UsuarioRegistrado.logi_usuario != "TPS")
                    MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, este Ponto de Acesso está INATIVO desde {PontoDeAcesso.data_final_atividade.GetValueOrDefault()}", CorFundo.VERMELHO);
                // Registra Login no ponto de acesso
                PontoDeAcesso.data_hora_login = DateTime.Now;
                // The user name is truncated to 25 characters. The registering user is filled in
                // only once, on the first login at this workstation.
                PontoDeAcesso.nome_usuario_login = UsuarioRegistrado.nome_usuario.Trunca(25);
                if (string.IsNullOrEmpty(PontoDeAcesso.nome_usuario_cadastro)) PontoDeAcesso.nome_usuario_cadastro = UsuarioRegistrado.nome_usuario.Trunca(25);
            }
            return true;
        }

        /// <summary>
        /// Checks that the local date matches the server date, then finds this workstation by
        /// computer name or by MAC address, or registers it. It sets PontoDeAcesso and returns
        /// false when either date check fails.
        /// </summary>
        public static bool ValidaPontoDeAcesso()
        {
            DateTime? dataHoraServidor = GerenciadorData.ObterDataHoraServidor();
            // The check is skipped when the server date cannot be read (null or MinValue).
            // Otherwise only the calendar date is compared, so a clock that is hours off on the
            // same day passes.
            if (!dataHoraServidor.EstaNullOuMinValue() && dataHoraServidor.Value.Date != DateTime.Today.Date)
            {
                MensagemAlerta.Exibe($"ATENÇÃO ! A data desse Ponto de Acesso está {DateTime.Today.ToShortDateString()} e a data do SERVIDOR DE DADOS está {dataHoraServidor.Value.ToShortDateString()}" +
                    $"\nPor favor corrija a data que estiver errada antes de acessar o sistema.",CorFundo.VERMELHO);
                return false;
            }
            List<string> macAddressInfo = GerenciadorHardware.MacAddressInfo();
            string nomePontoDeAcesso = SystemInformation.ComputerName;
            string macAddresses = "";
            // Preenche os MACs encontrados para gravar na tabela do ponto de acesso
            int i = 1;
            // The MACs are joined with a 21-character separator: nine spaces, '*', then eleven
            // spaces. For example, two MACs A and B become A, the separator, then B. A single MAC
            // has no separator, and no MACs give an empty string.
            foreach (var itemMac in macAddressInfo)
            {
                macAddresses += itemMac;
                if (i < macAddressInfo.Count)
                {
                    macAddresses += "*".PadLeft(10, ' ').PadRight(21, ' ');
                }
                i++;
            }

            // The first lookup is by computer name. A record found this way gets the MAC list only
            // when its MAC column is empty, and the list is truncated to 256 characters.
            PontoDeAcesso = Login.ContextoTitanium.sistema_ponto_de_acesso.FirstOrDefault(p => p.nome_ponto_de_acesso == nomePontoDeAcesso);
            if (PontoDeAcesso != null && string.IsNullOrEmpty(PontoDeAcesso.nume_mac_address))
            {
                PontoDeAcesso.nume_mac_address = macAddresses.Trunca(256);
                ContextoTitanium.SaveChanges();
            }
            // Busca pelos MACs
            foreach (var itemMacAddress in macAddressInfo)
            {
                // Contains on the stored list finds the MAC anywhere inside it. Network adapters
                // are tried in the order GerenciadorHardware returns them, and the loop stops at
                // the first match.
                sistema_ponto_de_acesso pontoPorMac = ContextoTitanium.sistema_ponto_de_acesso.FirstOrDefault(p => p.nume_mac_address.Contains(itemMacAddress));
                if (pontoPorMac != null)
                {
                    PontoDeAcesso = pontoPorMac;
                    PontoDeAcesso.nome_ponto_de_acesso = nomePontoDeAcesso;
                    break;
                }
            }

            // Ponto de acesso não existe e por isso está sendo cadastrado
            if (PontoDeAcesso == null)
            {
                // A machine found neither by name nor by MAC is registered with every printer,
                // scale, cash and TEF setting zeroed or set to "NENHUMA", active status, a 100%
                // menu button scale, and the current MAC list.
                PontoDeAcesso = new sistema_ponto_de_acesso()
                {
                    nome_ponto_de_acesso = nomePontoDeAcesso,
                    data_cadastro = DateTime.Now,
                    mode_impressora_ticket = 0,
                    port_impressora_ticket = 0,
                    mode_impressora_nfce = 0,
                    port_impressora_nfce = 0,
                    mode_impressora_cozinha = 0,
                    port_impressora_cozinha = 0,
                    mode_impressora_bebida = 0,
                    port_impressora_bebida = 0,
                    mode_impressora_caixa_diario = 0,
                    port_impressora_caixa_diario = 0,
                    mode_impressora_tef = 0,
                    port_impressora_tef = 0,
                    mode_balanca_checkout = "NENHUMA",
                    port_balanca_checkout = "NENHUMA",
                    codi_caixa_diario = 0,
                    codi_banco_caixa_conta = 0,
                    perc_escala_botao_menu = 100,
                    stat_ativo = true,
                    prov_tef = (int)EnumTEF.Nenhum,
                    nume_ponto_captura_tef = 0,
                    layo_danfce = 0,
                    layo_ticket = 0,
                    layo_recibo = 0,
                    marg_esquerda_etiqueta_cod_barras = 0,
                    marg_esquerda_etiqueta_gondola = 0,
                    nume_mac_address = macAddresses.Trunca(256)
                };
                ContextoTitanium.sistema_ponto_de_acesso.AddObject(PontoDeAcesso);
                ContextoTitanium.SaveChanges();
            }
            // Programa provavelmente com a Data errada e por isso abendando
            if (PontoDeAcesso.data_cadastro > DateTime.Now)
            {
                MensagemAlerta.Exibe("Este Ponto de Acesso parece estar com a data errada, pois foi Cadastrado em " + PontoDeAcesso.data_cadastro + ".", CorFundo.CINZA);
                return false;
            }
            // Records with an empty active flag become active, and a scale of 0 becomes 100%. This
            // SaveChanges also writes any rename made by the MAC match.
            if (!PontoDeAcesso.stat_ativo.HasValue) PontoDeAcesso.stat_ativo = true;
            if (PontoDeAcesso.perc_escala_botao_menu == 0) PontoDeAcesso.perc_escala_botao_menu = 100;
            ContextoTitanium.SaveChanges();

            // For the PayGo provider, a welcome text is sent to the PIN pad. A failure only
            // produces an alert, and the method still returns true.
            if (PontoDeAcesso.prov_tef == (int)EnumTEF.PayGo)
            {
                PGWLib TefPayGo = new PGWLib();
                string MensagemPinPad = " Bem-vindo       (00)0000-0000  ";
                int PayGoResp = TefPayGo.DisplayOnPP(MensagemPinPad);
                if (PayGoResp != (int)Modelos.TEF.Enumerados.PGWLib_RetornoLib.COD_RET_LIB_SUCESS)
                    MensagemAlerta.Exibe("Erro ao Exibir msg no PINPAD", CorFundo.VERMELHO);
            }
            return true;
        }

        /// <summary>
        /// Picks the session company and loads its business-type flags and the client's messaging
        /// API token. It always returns true. It needs UsuarioRegistrado and ClienteValrazo to be
        /// set already, and at least one company row, which TestaConexaoClienteValrazo ensures.
        /// </summary>
        public bool ValidaEmpresaRegistrada()
        {
            string codigoUltimaEmpresaAcessadaStr = GerenciadorParametros.ObterParametro(UsuarioRegistrado, Parametros.U_ULTIMA_EMPRESA_ACESSADA);
            // A missing or non-numeric parameter gives 0. No company matches code 0, so the first
            // company row is used.
            short.TryParse(codigoUltimaEmpresaAcessadaStr, out short codigoUltimaEmpresaAcessada);

            EmpresaRegistrada = ContextoTitanium.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoUltimaEmpresaAcessada)
                             ?? ContextoTitanium.sistema_empresa.First();

            EmpresaRegistrada = ContextoTitanium.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoUltimaEmpresaAcessada)
                             ?? ContextoTitanium.sistema_empresa.First();

            // Each flag is true only for the exact value "S". Any other value, including an empty
            // one, gives false.
            AtividadeImobiliariaCompraVenda = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_IMOBILIARIA_COMPRA_E_VENDA_SN) == "S";
            AtividadePostoCombustivel = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN) == "S";
            AtividadeAtacadistaDistribuidor = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_ATACADISTA_OU_DISTRIBUIDOR_SN) == "S";
            UtilizaContabilidade = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN) == "S";

            // API META
            TokenPermanenteApiMeta = GerenciadorParametros.ObterParametro(ClienteValrazo, Parametros.C_TOKEN_AUTORIZACAO_PERMANENTE_API_META_WHATSAPP);
            string validadeTokenApiMeta = GerenciadorParametros.ObterParametro(ClienteValrazo, Parametros.C_VALIDADE_TOKEN_AUTORIZACAO_API_META_WHATSAPP);
            // A date that does not parse leaves ValidadeTokenApiMeta at DateTime.MinValue.
            DateTime.TryParse(validadeTokenApiMeta, out ValidadeTokenApiMeta);
            return true;
        }

        /// <summary>
        /// Atualiza as connectionString com os parâmetros do servidor que serão informados na tela de Login.
        /// </summary>
        public static void AtualizaConexao(string nomeConexao)
        {
            try
            {
                // The settings are read again because the login screen may have changed them
                // before this call.
                NomeSistema = Settings.Default.Sistema;
                CodigoSoftware = Settings.Default.CodigoSoftware;
                string nomeBanco = Settings.Default.nomeBanco;
                string enderecoBanco = Settings.Default.enderecoBanco;
                // Verifica se c:/Users/%USERNAME%/Appdata/Local/Temp/Titanium&GalraNix.Exe.Ini existe 
                if (nomeBanco.ToUpper() == "TITANIUM" && VersaoSistema.Contains("."))
                {
                    string NomeExeProcessoAtual = Process.GetCurrentProcess().ProcessName.Split(new[] { '.' })[0];
                    string caminhoIni = Path.Combine(Environment.GetEnvironmentVariable("TMP"), NomeExeProcessoAtual + ".ini");
                    if (File.Exists(caminhoIni))
                    {
                        StreamReader ler = new StreamReader(caminhoIni);
                        // Only the first line is used, in the form "database|address". For
                        // example, "loja|host01" sets the database to loja and the address to
                        // host01, and writes both into Settings. A line without '|' is ignored.
                        // Any text after a second '|' is dropped.
                        string linhaUrls = ler.ReadLine();
                        if (!String.IsNullOrEmpty(linhaUrls))
                        {
                            if (linhaUrls.Contains("|"))
                            {
                                string[] partesUrls = linhaUrls.Split('|');
                                nomeBanco = partesUrls[0];
                                enderecoBanco = partesUrls[1];
                                // ATualiza nesse momento a conexão com as informações da pasta TMP
                                Settings.Default.nomeBanco = nomeBanco;
                                Settings.Default.enderecoBanco = enderecoBanco;
                            }
                        }
                        ler.Close();
                    }
                }
                // The administrative database is recognized when the name contains
                // VALRAZO_SISTEMAS and the address contains "SERVIDOR", the file transfer server
                // name or a fixed local address. That choice picks the user, the password and port
                // 3307 instead of 3306.
                BancoAdmValrazo = nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS") && (enderecoBanco.ToUpper().Contains("SERVIDOR")
                    || enderecoBanco.ToUpper().Contains(ServidorFtpValrazo.ToUpper()) || enderecoBanco.Contains("192.168.0.13"));

                UserBanco = BancoAdmValrazo ? "<ADMIN_DB_USER>" : "root";
                PasswordBanco = BancoAdmValrazo ? "<ADMIN_DB_PASSWORD>" : "<DB_PASSWORD>";
                PortaMySqlServer = BancoAdmValrazo ? "3307" : "3306";
                Configuration newConnStrings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The stored connection string must contain lowercase "server=", "user id=",
                // "password=" and "database=", plus ";USER", ";PASSWORD" and ";PERSIST" in any
                // case, and it must end with a quote. If any piece is missing, IndexOf returns -1,
                // Substring throws, and the catch reports the error.
                string connectionStringOriginal = newConnStrings.ConnectionStrings.ConnectionStrings[nomeConexao].ConnectionString;
                // Each splice keeps the text up to and including the key, inserts the new value,
                // and resumes at the next key. For example, with "server=A;user id=..." and the
                // address B, the result is "server=B;user id=...".
                string connectionStringNew = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                    connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                // The string written back to the configuration file has the literal words "user"
                // and "password" in the credential slots and has no port. Only the in-memory
                // strings below get the real credentials and the port.
                connectionStringNew = connectionStringNew.Substring(0, connectionStringNew.IndexOf(@"user id=") + 8) + "user" +
                    connectionStringNew.Substring(connectionStringNew.ToUpper().IndexOf(@";PASSWORD"));
                connectionStringNew = connectionStringNew.Substring(0, connectionStringNew.IndexOf(@"password=") + 9) + "password" +
                    connectionStringNew.Substring(connectionStringNew.ToUpper().IndexOf(@";PERSIST"));
                // Everything after the database name up to the final quote is dropped, so keys
                // placed after "database=" are lost.
                connectionStringNew = connectionStringNew.Substring(0, connectionStringNew.IndexOf(@"database=") + 9) + nomeBanco +
                    connectionStringNew.Substring(connectionStringNew.LastIndexOf("\""));
                switch (nomeConexao)
                {
                    case "TitaniumEntidades":
                        // Each case repeats the same four splices into its own static field, using
                        // the real UserBanco and PasswordBanco. It appends ";port=" and the chosen
                        // port before the closing quote.
                        ConexaoStringTitanium = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringTitanium = ConexaoStringTitanium.Substring(0, ConexaoStringTitanium.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringTitanium.Substring(ConexaoStringTitanium.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringTitanium = ConexaoStringTitanium.Substring(0, ConexaoStringTitanium.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringTitanium.Substring(ConexaoStringTitanium.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringTitanium = ConexaoStringTitanium.Substring(0, ConexaoStringTitanium.IndexOf(@"database=") + 9) + nomeBanco +
                        ";port=" + PortaMySqlServer + ConexaoStringTitanium.Substring(ConexaoStringTitanium.LastIndexOf("\""));
                        break;
                    case "SupraEntidades":
                        ConexaoStringSupra = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringSupra = ConexaoStringSupra.Substring(0, ConexaoStringSupra.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringSupra.Substring(ConexaoStringSupra.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringSupra = ConexaoStringSupra.Substring(0, ConexaoStringSupra.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringSupra.Substring(ConexaoStringSupra.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringSupra = ConexaoStringSupra.Substring(0, ConexaoStringSupra.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringSupra.Substring(ConexaoStringSupra.LastIndexOf("\""));
                        break;
                    case "CashEntidades":
                        ConexaoStringCash = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringCash = ConexaoStringCash.Substring(0, ConexaoStringCash.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringCash.Substring(ConexaoStringCash.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringCash = ConexaoStringCash.Substring(0, ConexaoStringCash.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringCash.Substring(ConexaoStringCash.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringCash = ConexaoStringCash.Substring(0, ConexaoStringCash.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringCash.Substring(ConexaoStringCash.LastIndexOf("\""));
                        break;
                    case "SupraPdvEntidades":
                        ConexaoStringSupraPdv = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                           connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringSupraPdv = ConexaoStringSupraPdv.Substring(0, ConexaoStringSupraPdv.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringSupraPdv.Substring(ConexaoStringSupraPdv.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringSupraPdv = ConexaoStringSupraPdv.Substring(0, ConexaoStringSupraPdv.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringSupraPdv.Substring(ConexaoStringSupraPdv.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringSupraPdv = ConexaoStringSupraPdv.Substring(0, ConexaoStringSupraPdv.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringSupraPdv.Substring(ConexaoStringSupraPdv.LastIndexOf("\""));
                        break;
                    case "SawerEntidades":
                        ConexaoStringSawer = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringSawer = ConexaoStringSawer.Substring(0, ConexaoStringSawer.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringSawer.Substring(ConexaoStringSawer.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringSawer = ConexaoStringSawer.Substring(0, ConexaoStringSawer.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringSawer.Substring(ConexaoStringSawer.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringSawer = ConexaoStringSawer.Substring(0, ConexaoStringSawer.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringSawer.Substring(ConexaoStringSawer.LastIndexOf("\""));
                        break;
                    case "GourmetEntidades":
                        ConexaoStringGourmet = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringGourmet = ConexaoStringGourmet.Substring(0, ConexaoStringGourmet.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringGourmet.Substring(ConexaoStringGourmet.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringGourmet = ConexaoStringGourmet.Substring(0, ConexaoStringGourmet.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringGourmet.Substring(ConexaoStringGourmet.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringGourmet = ConexaoStringGourmet.Substring(0, ConexaoStringGourmet.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringGourmet.Substring(ConexaoStringGourmet.LastIndexOf("\""));
                        break;
                    case "FrotaEntidades":
                        ConexaoStringFrota = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringFrota = ConexaoStringFrota.Substring(0, ConexaoStringFrota.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringFrota.Substring(ConexaoStringFrota.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringFrota = ConexaoStringFrota.Substring(0, ConexaoStringFrota.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringFrota.Substring(ConexaoStringFrota.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringFrota = ConexaoStringFrota.Substring(0, ConexaoStringFrota.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringFrota.Substring(ConexaoStringFrota.LastIndexOf("\""));
                        break;
                    case "FarmSEntidades":
                        ConexaoStringFarms = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringFarms = ConexaoStringFarms.Substring(0, ConexaoStringFarms.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringFarms.Substring(ConexaoStringFarms.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringFarms = ConexaoStringFarms.Substring(0, ConexaoStringFarms.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringFarms.Substring(ConexaoStringFarms.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringFarms = ConexaoStringFarms.Substring(0, ConexaoStringFarms.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringFarms.Substring(ConexaoStringFarms.LastIndexOf("\""));
                        break;
                    case "PersonalEntidades":
                        ConexaoStringPersonal = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringPersonal = ConexaoStringPersonal.Substring(0, ConexaoStringPersonal.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringPersonal.Substring(ConexaoStringPersonal.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringPersonal = ConexaoStringPersonal.Substring(0, ConexaoStringPersonal.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringPersonal.Substring(ConexaoStringPersonal.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringPersonal = ConexaoStringPersonal.Substring(0, ConexaoStringPersonal.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringPersonal.Substring(ConexaoStringPersonal.LastIndexOf("\""));
                        break;
                    case "MultiTaxiEntidades":
                        ConexaoStringMultiTaxi = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                           connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringMultiTaxi = ConexaoStringMultiTaxi.Substring(0, ConexaoStringMultiTaxi.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringMultiTaxi.Substring(ConexaoStringMultiTaxi.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringMultiTaxi = ConexaoStringMultiTaxi.Substring(0, ConexaoStringMultiTaxi.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringMultiTaxi.Substring(ConexaoStringMultiTaxi.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringMultiTaxi = ConexaoStringMultiTaxi.Substring(0, ConexaoStringMultiTaxi.IndexOf(@"database=") + 9) + nomeBanco +
                        ";port=" + PortaMySqlServer + ConexaoStringMultiTaxi.Substring(ConexaoStringMultiTaxi.LastIndexOf("\""));
                        break;
                    case "eParkEntidades":
                        ConexaoStringePark = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringePark = ConexaoStringePark.Substring(0, ConexaoStringePark.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringePark.Substring(ConexaoStringePark.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringePark = ConexaoStringePark.Substring(0, ConexaoStringePark.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringePark.Substring(ConexaoStringePark.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringePark = ConexaoStringePark.Substring(0, ConexaoStringePark.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringePark.Substring(ConexaoStringePark.LastIndexOf("\""));
                        break;
                    case "ContaCertaEntidades":
                        ConexaoStringContaCerta = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringContaCerta = ConexaoStringContaCerta.Substring(0, ConexaoStringContaCerta.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringContaCerta.Substring(ConexaoStringContaCerta.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringContaCerta = ConexaoStringContaCerta.Substring(0, ConexaoStringContaCerta.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringContaCerta.Substring(ConexaoStringContaCerta.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringContaCerta = ConexaoStringContaCerta.Substring(0, ConexaoStringContaCerta.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringContaCerta.Substring(ConexaoStringContaCerta.LastIndexOf("\""));
                        break;
                    case "TradeBotEntidades":
                        ConexaoStringTradeBot = connectionStringOriginal.Substring(0, connectionStringOriginal.IndexOf(@"server=") + 7) + enderecoBanco +
                            connectionStringOriginal.Substring(connectionStringOriginal.ToUpper().IndexOf(@";USER"));
                        ConexaoStringTradeBot = ConexaoStringTradeBot.Substring(0, ConexaoStringTradeBot.IndexOf(@"user id=") + 8) + UserBanco +
                            ConexaoStringTradeBot.Substring(ConexaoStringTradeBot.ToUpper().IndexOf(@";PASSWORD"));
                        ConexaoStringTradeBot = ConexaoStringTradeBot.Substring(0, ConexaoStringTradeBot.IndexOf(@"password=") + 9) + PasswordBanco +
                            ConexaoStringTradeBot.Substring(ConexaoStringTradeBot.ToUpper().IndexOf(@";PERSIST"));
                        ConexaoStringTradeBot = ConexaoStringTradeBot.Substring(0, ConexaoStringTradeBot.IndexOf(@"database=") + 9) + nomeBanco +
                            ";port=" + PortaMySqlServer + ConexaoStringTradeBot.Substring(ConexaoStringTradeBot.LastIndexOf("\""));
                        break;
                    default:
                        // A name without a case still reaches the code below, so its configuration
                        // entry is rewritten even though no static field is filled.
                        System.Windows.MessageBox.Show("Falta definir a string de Conexão para " + nomeConexao);
                        break;
                }

                // The configuration file is saved only when the rewritten string differs from the
                // stored one. With the same address and database, the file is left untouched.
                if (connectionStringOriginal == connectionStringNew) return;
                newConnStrings.ConnectionStrings.ConnectionStrings[nomeConexao].ConnectionString = connectionStringNew;
                newConnStrings.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception err)
            {
                // Both a message box and the exception dialog are shown for any failure: a missing
                // configuration entry, a malformed string, or a save that fails.
                System.Windows.MessageBox.Show("A Conexão " + nomeConexao + " não foi atualizada.\nVerifique se está registrada no App.config do " + NomeSistema + "Titanium");
                ExcecaoValrazo.mostrarMensagem("A Conexão " + nomeConexao + " não foi atualizada", null, err);
            }
        }

        /// <summary>
        /// Creates or updates the system ODBC data source titaniumODBC with the current address,
        /// database, credentials and port. It reads UserBanco and PasswordBanco, so AtualizaConexao
        /// must run first for these to be set.
        /// </summary>
        protected void AtualizaOdbc()
        {
            try
            {
                // Atualiza ODBC GalraNix.exe
                string pOdbcAdminExe = Environment.Is64BitOperatingSystem ? "C:\\windows\\sysWOW64\\odbcconf.exe" : "C:\\windows\\system32\\odbcconf.exe";
                // Double quotes are removed from the address and the database name because the
                // whole DSN definition is passed as one quoted argument.
                string argumentosOdbcconf = "configsysdsn /S \"MySQL ODBC 5.3 ANSI Driver\" " + "\"DSN=titaniumODBC;SERVER=" + Settings.Default.enderecoBanco.Replace("\"", "") + ";UID=" + UserBanco +
                    ";PWD=" + PasswordBanco + ";DATABASE=" + Settings.Default.nomeBanco.Replace("\"", "") + ";PORT=" + PortaMySqlServer + "\"";
                // The "runas" verb asks Windows for elevation, which writing a system data source
                // needs. The process is started without waiting, so a refused prompt or a failed
                // odbcconf run is not detected here.
                ProcessStartInfo st = new ProcessStartInfo(pOdbcAdminExe)
                {
                    ErrorDialog = false,
                    Verb = "runas",
                    RedirectStandardOutput = false,
                    Arguments = argumentosOdbcconf,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                Process.Start(st);
            }
            catch (Exception err)
            {
                ExcecaoValrazo.mostrarMensagem("As fontes de dados ODBC não foram atualizadas.", null, err);
            }
        }

        /// <summary>
        /// Shows a holiday screen when the date falls in the season. December 16–25 shows NATAL.
        /// December 26–31 and January 1 show ANONOVO. For example, December 15 shows nothing,
        /// December 20 shows NATAL, December 26 shows ANONOVO, and January 2 shows nothing.
        /// </summary>
        public void telaBoasVindas()
        {
            DateTime dataInicioNatal = new DateTime(DateTime.Today.Year, 12, 15);
            DateTime dataFimNatal = new DateTime(DateTime.Today.Year, 12, 25);
            string TelaFeliz = "";
            // On January 1 the comparison uses December 25 of the new year, which is later than
            // today, so the separate day and month test is needed to show ANONOVO.
            if (DateTime.Today > dataFimNatal || (DateTime.Today.Day == 1 && DateTime.Today.Month == 1))
                TelaFeliz = "ANONOVO";
            else if (DateTime.Today > dataInicioNatal)
                TelaFeliz = "NATAL";
            if (TelaFeliz != "")
            {
                Controles.TelaBoasVindas feliz = new Controles.TelaBoasVindas(TelaFeliz);
                feliz.ShowDialog();
            }
        }

        /// <summary>
        /// Derives the four-digit daily code accepted for the fixed logins. The month and day are
        /// read as a number, squared, and the last four digits are kept. For example, March 15
        /// gives "0315", then 315, then 99225, so the code is "9225". Since MMdd runs from 101 to
        /// 1231, the square always has five to seven digits, so the "0000" padding never affects
        /// the result.
        /// </summary>
        public static string ObterSenhaDoDia()
        {
            string aux = "0000" + Math.Pow(double.Parse(DateTime.Today.ToString("MMdd")), 2);
            return aux.Substring(aux.Length - 4);
        }

        /// <summary>
        /// One sistema_ambiente row in memory. A scope code of 0 means the source column was null.
        /// </summary>
        public class ItemParametros
        {
            public short codigoClienteValrazo;
            public short codigoEmpresa;
            public short codigoUsuario;
            public short codigoPontoDeAcesso;
            public string nomeParametro;
            public string tipoParametro;
            public string valorParametro;
        }
    }
}
