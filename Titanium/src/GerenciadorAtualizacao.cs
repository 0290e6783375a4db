/*
 * Keeps the desktop program current from a shared network folder and an HTTP server, and prepares
 * that shared folder at login. ChecarArquivosComuns resolves and creates the common folder with
 * its Atualizacao, Imagens and Log subfolders, deletes stale NFe and boleto files and drops image
 * paths whose files are gone. AutoUpdate only runs once that folder is stored in Login, and it
 * sets the static URL and path fields that ExecutaAtualizacaoLocal reads afterwards. On a
 * background worker it compares timestamps of the local exe, the shared .rar and the server copy,
 * downloads a newer package, and hands off to ExecutaAtualizacaoLocal, which unpacks it and
 * launches setup.exe before ending the process. A "date|station" marker file in the Log folder
 * stops other stations from downloading on the same day while one station is updating.
 */
using Titanium.Controles;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using Titanium.Utilitarios;
using Titanium.Utilitarios.FtpWeb;
using System.Security.AccessControl;
using System.Deployment.Application;
using System.Data.Entity;

namespace Titanium
{
    /// <summary>
    /// AutoUpdate
    /// </summary>
    public class GerenciadorAtualizacao
    {
        /// <summary>
        /// Empty unless the configured database address contains REDIRECTME; then the upper-cased
        /// database name is wrapped as "/NAME//" and inserted into the AutoUpdate URL path, so a
        /// database named "loja" gives ".../AutoUpdate//LOJA//&lt;program&gt;.rar".
        /// </summary>
        private static string NomeRedirectme = (Titanium.Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME")) ? "/" + Titanium.Settings.Default.nomeBanco.ToUpper() + "//" : "";              
        /// <summary>
        /// Takes the process name up to its first dot, so "Titanium.vshost" becomes "Titanium";
        /// this base name builds the exe, .rar and .old file names and filters the Application
        /// Files folders.
        /// </summary>
        private static string ProgramaAtual = Process.GetCurrentProcess().ProcessName.Split('.')[0] ;
        /// <summary>
        /// Its LastWriteTime is the local reference that the shared .rar and the server's
        /// Last-Modified are compared against.
        /// </summary>
        private static FileInfo ArquivoExecutavelLocal = new FileInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\" + ProgramaAtual + ".exe");
        private static string NomeArquivoRar = "" + Process.GetCurrentProcess().ProcessName.Split('.')[0] + ".rar";
        /// <summary>
        /// Folder where the downloaded package is looked for after the download dialog closes.
        /// </summary>
        private static readonly string PastaTempLocal = System.Environment.GetEnvironmentVariable("TMP");
        /// <summary>
        /// These three are filled by AutoUpdate and read by ExecutaAtualizacaoLocal, so AutoUpdate
        /// must run before a direct call to ExecutaAtualizacaoLocal.
        /// </summary>
        private static string PathArquivoRarPribenix;
        private static string PastaServidorLocal;
        private static FileInfo InfoArquivoRarServidorLocal;
        public static Window Owner { get; set; }




        /// <summary>
        /// Any value other than "DriveTPS" uses the AutoUpdate URL (with the REDIRECTME segment);
        /// "DriveTPS" uses its own folder and skips that segment. The method returns as soon as the
        /// worker starts, and the result is handled later in RunWorkerCompleted.
        /// </summary>
        public static void AutoUpdate(string origemAtualizacao = "AutoUpdate") {
            PathArquivoRarPribenix = @"http://updates.example:8080/AutoUpdate/" + NomeRedirectme + NomeArquivoRar;
            if (origemAtualizacao == "DriveTPS") PathArquivoRarPribenix = @"http://updates.example:8080/DriveTPS/" + NomeArquivoRar;

            // Nothing happens until the common folder has been set, which ChecarArquivosComuns
            // does after creating it.
            if (string.IsNullOrEmpty(Login.PastaArquivosComunsValrazo)) return;

            PastaServidorLocal = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
            InfoArquivoRarServidorLocal = new FileInfo(PastaServidorLocal + @"\" + NomeArquivoRar);

            // The client parameter value "S" turns off the server download, but the completed
            // handler still tries to install from the shared .rar.
            bool downloadRarPribenix = Utilitarios.GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_BLOQUEAR_ATUALIZACAO_AUTOMATICA_SN) != "S";

            // Marker file shared by every station that uses the same common folder; it is written
            // before the server check and deleted when setup is launched or when no update is
            // needed.
            string arquivoProcessando = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_AutoUpdateEmAndamento.log");
            if (downloadRarPribenix) {
                // The marker holds "date|station". If it was written today by a different access
                // point, this station skips the download; a marker from today by this same
                // station, from an earlier day, or with an unparsable date does not block it,
                // because a failed TryParse leaves DateTime.MinValue.
                if (File.Exists(arquivoProcessando)) {
                    StreamReader arquivo = new StreamReader(arquivoProcessando);
                    string valor = arquivo.ReadLine();
                    DateTime dataInicioAtualizacao;
                    if (!string.IsNullOrEmpty(valor)) {
                        string dataNoArquivo = valor;
                        string pontoDoLog = Login.PontoDeAcesso.nome_ponto_de_acesso;
                        if (valor.Contains("|")) {
                            dataNoArquivo = valor.Split('|')[0];
                            pontoDoLog = valor.Split('|')[1];
                        }
                        DateTime.TryParse(dataNoArquivo, out dataInicioAtualizacao);
                        // A marker line without "|" is treated as written by the current station,
                        // so it never blocks.
                        if (dataInicioAtualizacao == DateTime.Today && pontoDoLog != Login.PontoDeAcesso.nome_ponto_de_acesso) downloadRarPribenix = false;
                    }
                    arquivo.Close();
                    // An empty marker is removed so it cannot linger; the reader is closed first
                    // so the file is not held open.
                    if (string.IsNullOrEmpty(valor)) GerenciadorArquivos.DeletarArquivo(arquivoProcessando);
                }
            }

            string resultado = "";

            // DoWork runs on a pool thread, so only file and HTTP checks go there; the download
            // dialog and messages are shown in RunWorkerCompleted, which runs back on the thread
            // that started the worker.
            BackgroundWorker backgroundWorker = new BackgroundWorker {
                WorkerReportsProgress = true
            };

            var gerenciadorAtualizacao = new GerenciadorAtualizacao();

            backgroundWorker.DoWork += (o, args) => {
                resultado = "";
                if (downloadRarPribenix) {
                    // Windows time zone id. Both timestamps go through the same UTC conversion, so
                    // the comparison gives the same answer as comparing them in UTC.
                    TimeZoneInfo brasiliaTimeZone = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
                    DateTime dataArquivoPribenix = TimeZoneInfo.ConvertTimeFromUtc(InfoArquivoRarServidorLocal.LastWriteTime.ToUniversalTime(), brasiliaTimeZone);
                    DateTime dataArquivoLocal = TimeZoneInfo.ConvertTimeFromUtc(GerenciadorAtualizacao.ArquivoExecutavelLocal.LastWriteTime.ToUniversalTime(), brasiliaTimeZone); ;
                    // The server is only asked when the shared .rar is older than the local exe. A
                    // missing shared .rar reports a FileInfo LastWriteTime of 1601 UTC, so it also
                    // counts as older and leads to a server check.
                    bool atualizar = dataArquivoPribenix < dataArquivoLocal;
                    if (atualizar) {
                        // The marker is written before the HTTP request so other stations see the
                        // update in progress while the check and download are running.
                        GerenciadorArquivos.GravarArquivoTxt(DateTime.Today.ToShortDateString() + "|" + Login.PontoDeAcesso.nome_ponto_de_acesso, arquivoProcessando);
                        resultado = gerenciadorAtualizacao.ExisteAtualizacaoPribenix();
                    }
                }
            };
            
            backgroundWorker.ProgressChanged += (o, args) => {
            };

            
            backgroundWorker.RunWorkerCompleted += (b, c) => {
                // The phrase must match the text built in ExisteAtualizacaoPribenix. Any other
                // result (up to date, connection failure, or no check because downloading was off)
                // goes to the else branch, which quietly tries the shared .rar with errors hidden.
                if (resultado.Contains("Atualização disponível")) {
                    int tamanhoArquivoPribenix;
                    // The size is the last space-separated token of "Atualização disponível de
                    // <date> <Content-Length>". If it is not a number, TryParse leaves 0.
                    int.TryParse(resultado.Split(' ').Last(), out tamanhoArquivoPribenix);

                    GerenciadorDownload GerenciadorDownload = new GerenciadorDownload(PathArquivoRarPribenix, NomeArquivoRar, "Download do Pacote de atualizações");
                    GerenciadorDownload.ShowDialog();

                    if (GerenciadorDownload.Resultado.Contains("Sucesso")) {
                        // The download dialog is given only the URL and file name; the package is
                        // then expected in the TMP folder under the same .rar name.
                        string pathArquivoRarLocal = System.IO.Path.Combine(GerenciadorAtualizacao.PastaTempLocal, NomeArquivoRar);

                        FileInfo arquivoRarLocal = new FileInfo(GerenciadorAtualizacao.PastaTempLocal + @"\" + NomeArquivoRar);
                        long tamanhoArquivoLocal = arquivoRarLocal.Exists ? arquivoRarLocal.Length : 0;

                        if (tamanhoArquivoPribenix == tamanhoArquivoLocal) { //se o tamanho do arquivo não bater, mantem o download na Temp e não executa
                            // The current shared .rar is first copied to "<program>.old" in the
                            // Atualizacao folder, and only then overwritten with the downloaded
                            // one.
                            GerenciadorArquivos.CopiarArquivo(System.IO.Path.Combine(PastaServidorLocal, NomeArquivoRar),
                                                                System.IO.Path.Combine(PastaServidorLocal, ProgramaAtual + ".old"), true);
                            if (GerenciadorArquivos.CopiarArquivo(pathArquivoRarLocal, System.IO.Path.Combine(PastaServidorLocal, NomeArquivoRar), true)) {
                                // Passing true lets the install step show its error and "already
                                // up to date" messages to the user.
                                ExecutaAtualizacaoLocal(true);
                            }
                        }
                    }
                } 
                else {                    
                    // Executa a atualização local
                    ExecutaAtualizacaoLocal(false);
                }
            };
            // Starts the check and returns without waiting for it.
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends an HTTP HEAD request for the package URL and compares its Last-Modified header
        /// with the local exe time. It returns one of three texts that the caller matches by
        /// content; only the update case appends the date and Content-Length.
        /// </summary>
        public string ExisteAtualizacaoPribenix() {
            TimeZoneInfo brasiliaTimeZone = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
            DateTime dataArquivoLocalTemp = GerenciadorAtualizacao.ArquivoExecutavelLocal.LastWriteTime.ToUniversalTime();
            DateTime dataArquivoLocal = TimeZoneInfo.ConvertTimeFromUtc(dataArquivoLocalTemp, brasiliaTimeZone);

            String tamanhoArquivo;

            DateTime dataArquivoPribenixTemp;
            DateTime dataArquivoPribenix;
            try {
                HttpWebRequest webRequest;
                webRequest = (HttpWebRequest)WebRequest.Create(PathArquivoRarPribenix);
                webRequest.Method = "HEAD";
                using (HttpWebResponse webresponse = (HttpWebResponse)webRequest.GetResponse()) {
                    tamanhoArquivo = webresponse.Headers["Content-Length"];
                    var LastModified = webresponse.Headers["Last-Modified"];
                    if (!string.IsNullOrEmpty(LastModified))
                        dataArquivoPribenixTemp = DateTime.Parse(LastModified);
                    else
                        return "Falha ao obter Atualização";
                }
                dataArquivoPribenix = TimeZoneInfo.ConvertTimeFromUtc(dataArquivoPribenixTemp.ToUniversalTime(), brasiliaTimeZone);
            }
            catch (Exception) {
                return "Falha na Conexão. Não foi possível verificar atualizações disponíveis.";
            }


            // An update exists only when the server file is strictly newer than the local exe;
            // equal times count as up to date.
            bool atualizar = dataArquivoLocal < dataArquivoPribenix;

            if (atualizar) {
                // The raw parsed date is placed in the middle and the length last, so the caller's
                // Split(' ').Last() still finds the size even though the date text itself contains
                // spaces.
                return "Atualização disponível de " + dataArquivoPribenixTemp.ToString() + " " + tamanhoArquivo;
            } else
                return "Já está atualizado com a Versão mais recente.";
        }


        /// <summary>
        /// Installs from the shared Atualizacao .rar when it is newer than the local exe. It
        /// unpacks the .rar into the ClickOnce update location, checks the newest Application Files
        /// version against the one installed, removes an FTP access log, then starts setup.exe
        /// elevated and exits the process. Every failure returns false, and a message appears only
        /// when exibeMensagemErro is true.
        /// </summary>
        public static bool ExecutaAtualizacaoLocal(bool exibeMensagemErro) {
            // Depends on PastaServidorLocal already set by AutoUpdate.
            if (!Directory.Exists(PastaServidorLocal) || !File.Exists(System.IO.Path.Combine(PastaServidorLocal, NomeArquivoRar))) {
                if (exibeMensagemErro)
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", erro ao tentar acessar o arquivo " + NomeArquivoRar + " na pasta :\n" + PastaServidorLocal + @"\" + NomeArquivoRar, CorFundo.VERMELHO);
                return false;
            }

            InfoArquivoRarServidorLocal = new FileInfo(PastaServidorLocal + @"\" + NomeArquivoRar);
            string arquivoProcessando = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_AutoUpdateEmAndamento.log");

            TimeZoneInfo brasiliaTimeZone = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
            DateTime dataArquivoPribenix = TimeZoneInfo.ConvertTimeFromUtc(GerenciadorAtualizacao.InfoArquivoRarServidorLocal.LastWriteTime.ToUniversalTime(), brasiliaTimeZone);
            DateTime dataArquivoLocal = TimeZoneInfo.ConvertTimeFromUtc(GerenciadorAtualizacao.ArquivoExecutavelLocal.LastWriteTime.ToUniversalTime(), brasiliaTimeZone);
            // Install only when the shared .rar is strictly newer than the local exe and the
            // system version string contains a dot. Otherwise the marker is removed in the else
            // branch.
            if (dataArquivoPribenix > dataArquivoLocal && Login.VersaoSistema.Contains(".")) {
                string tempFolder = System.Environment.GetEnvironmentVariable("TMP");
                // Reads the ClickOnce deployment info, so this path needs the program to have been
                // started as a ClickOnce deployment.
                string appPath = ApplicationDeployment.CurrentDeployment.UpdateLocation.ToString();
                int startIndex = appPath.LastIndexOf("///") + 3;
                int lastIndex = appPath.LastIndexOf("/") + 1;
                tempFolder = appPath.Substring(startIndex, lastIndex - startIndex);

                try {
                    Utilitarios.GerenciadorArquivos.DescompactarArquivoRarZip(Path.Combine(PastaServidorLocal, NomeArquivoRar), tempFolder);
                } catch (Exception) {
                    if (exibeMensagemErro) MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não foi possível Descompactar a atualização (.rar) na pasta " + tempFolder, CorFundo.VERMELHO);
                    return false;
                }
                string pathProgramaTitanium = Path.Combine(tempFolder, "Application Files");
                // Keeps entries whose path contains the program name, newest first by
                // VersaoDaPasta, with the full path text breaking ties.
                var listTitanium = Directory.GetFileSystemEntries(pathProgramaTitanium).Where(p => p.ToUpper().Contains(ProgramaAtual.ToUpper())).OrderByDescending(q => VersaoDaPasta(q)).ThenByDescending(q => q.ToString());
                if ((listTitanium.Count() > 0) && (listTitanium.First().Contains("_"))) {
                    // A newest folder such as "Titanium_1_0_0_45" reads as 10045. If that is not
                    // above the version installed on this station, no setup runs and the marker is
                    // left in place.
                    if (VersaoDaPasta(listTitanium.First()) <= Login.VersaoInstaladaNaEstacao) {
                        return false;
                    }
                }

                // Name of this station's access log on the FTP server: database, system and
                // computer name without accents, all upper-cased. If it cannot be deleted, the
                // update is abandoned.
                string nomeArquivoAcesso = Settings.Default.nomeBanco.ToUpper() + "_" + Login.NomeSistema.ToUpper() + "_" + TrataString.RemoveAcentos(System.Windows.Forms.SystemInformation.ComputerName).ToUpper() + ".LOG";
                try {
                    FtpWeb.DeletarArquivo(@"ACESSOCLI/" + nomeArquivoAcesso);
                } catch (Exception) {
                    return false;
                }

                try {
                    // Runs the unpacked setup.exe with the "runas" verb, which asks Windows for
                    // elevation and needs UseShellExecute. The marker is deleted just before the
                    // start, and the process then exits with code 0, so setup runs with the
                    // program closed.
                    ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(tempFolder, "setup.exe")) {
                        UseShellExecute = true,
                        Verb = "runas",
                        Arguments = " ",
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    GerenciadorArquivos.DeletarArquivo(arquivoProcessando);                    
                    Process.Start(startInfo);
                    Environment.Exit(0);
                } catch (Exception) {
                    if (exibeMensagemErro) {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não foi possível instalar a atualização", CorFundo.VERMELHO);
                    }
                    return false;
                }
            } else {
                // No newer package: the marker is cleared so other stations are no longer blocked
                // today.
                GerenciadorArquivos.DeletarArquivo(arquivoProcessando);                
                if (exibeMensagemErro) {
                    string mensagemSemAtualizacao = "O "+ Login.NomeSistema + " Titanium já está atualizado (" + dataArquivoLocal.ToString() + ")";
                    // When the .rar time is reported as empty, the message says so instead of
                    // showing that time.
                    if (GerenciadorObjetos.EstaNullOuMinValue(dataArquivoPribenix))
                        mensagemSemAtualizacao = mensagemSemAtualizacao + " não foi possível pegar a hora do arquivo .rar";
                    else
                        mensagemSemAtualizacao = mensagemSemAtualizacao + " > " + dataArquivoPribenix.ToString();
                    System.Windows.MessageBox.Show(mensagemSemAtualizacao);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes everything from the first "_" in the whole path, drops the underscores and parses
        /// the rest as a number: ".../Titanium_1_0_0_45" gives 10045. A path without "_" or with
        /// non-numeric text gives 0.
        /// </summary>
        private static double VersaoDaPasta(string caminho) {
            double versao = 0;
            // The search covers the full path, so an underscore in a parent folder name is the one
            // found.
            int posicao = caminho.IndexOf("_");
            if (posicao >= 0) double.TryParse(caminho.Substring(posicao).Replace("_", ""), out versao);
            return versao;
        }

        /// <summary>
        /// Reads the version recorded on the client record for the running software and returns it
        /// as stored. When the record is missing and the connection test returns "-1", it shows an
        /// alert and returns an empty string.
        /// </summary>
        public static string VerificaVersoesNaRede() {
            if ((Login.ClienteValrazo == null) && (Login.TestaConexaoClienteValrazo() == "-1")) {
                MensagemAlerta.Exibe("Não foi possível conectar ao banco de dados\n" + Settings.Default.nomeBanco.ToUpper(), CorFundo.LARANJA);
                return "";
            }
            string versoesAlertaValrazo = "";
            if (Login.ClienteValrazo != null) {
                versoesAlertaValrazo = Login.ClienteValrazo.nume_versao_instalada ?? "";
                // The general field is the default. Each matching software code replaces it with
                // that product's field, and a null field becomes "".
                if (Login.CodigoSoftware == (int)Software.ContaCertaTitanium) versoesAlertaValrazo = Login.ClienteValrazo.nume_versao_contacerta ?? "";                
                if (Login.CodigoSoftware == (int)Software.PersonalTitanium) versoesAlertaValrazo = Login.ClienteValrazo.nume_versao_personal ?? "";
                if (Login.CodigoSoftware == (int)Software.GDocTitanium) versoesAlertaValrazo = Login.ClienteValrazo.nume_versao_gdoc ?? "";
                if (Login.CodigoSoftware == (int)Software.GourmetTitanium) versoesAlertaValrazo = Login.ClienteValrazo.nume_versao_gourmet ?? "";
            }
            string versaoNaRede = versoesAlertaValrazo;
            double valor = 0;
            // Only a value containing a dot is converted, by removing the dots: "2.1.35" becomes
            // 2135, the same digit-joined form VersaoDaPasta produces.
            // Login.VersaoAtualizadaNaRede is left unchanged when the result is 0.
            if (versaoNaRede.Contains('.')) double.TryParse(versaoNaRede.Replace(".", ""), out valor);

            if (valor > 0)
                Login.VersaoAtualizadaNaRede =  valor;                    
            return versaoNaRede;
        }

        /// <summary>
        /// Returns "Ok" or a warning text for the caller to show. Along the way it sets
        /// Login.PastaArquivosComunsValrazo, creates the standard subfolders, prunes old NFe,
        /// error, return and boleto files, and clears image settings whose files no longer exist.
        /// </summary>
        public static string ChecarArquivosComuns() {
            //Ao acessar, cria a pasta ARQUIVOS_COMUNS_VALRAZO
            string pastaArquivosComunsValrazo = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Titanium.Parametros.C_PASTA_ARQUIVOS_COMUNS_VALRAZO);

            // The "BKP" login skips this fallback. Without a parameter, versions containing a dot
            // stop with a warning, and the others use C:\<system name without hyphens>TITANIUM,
            // for example "Conta-Certa" gives "C:\CONTACERTATITANIUM".
            if (string.IsNullOrEmpty(pastaArquivosComunsValrazo) && (Login.UsuarioRegistrado.logi_usuario != "BKP")) {
                System.Windows.Input.Mouse.OverrideCursor = null;
                if (Login.VersaoSistema.Contains("."))
                    return "ATENÇÃO !!! A Pasta ARQUIVOS_COMUNS_VALRAZO não foi informada nos Parâmetros da Empresa.";
                else
                    pastaArquivosComunsValrazo = @"C:\" + Login.NomeSistema.Replace("-","").ToUpper() + "TITANIUM";
            }
            // A folder value containing any of / * & ? , is refused before any folder is created.
            if (pastaArquivosComunsValrazo.Contains('/') || pastaArquivosComunsValrazo.Contains('*') || pastaArquivosComunsValrazo.Contains('&') || pastaArquivosComunsValrazo.Contains('?') || pastaArquivosComunsValrazo.Contains(',')) {
                return "ATENÇÃO !!! A Pasta ARQUIVOS_COMUNS_VALRAZO contém caracteres não permitidos: (* / ? , &) ...";
            }
            // For REDIRECTME databases or versions without a dot, the parameter is ignored and the
            // local default folder is always used.
            if (Titanium.Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME") || !Login.VersaoSistema.Contains("."))
                pastaArquivosComunsValrazo = @"C:\" + Login.NomeSistema.Replace("-", "").ToUpper() + "TITANIUM";

            string pastaArquivosXmlNfeNfce;
            try {
                if (!Directory.Exists(pastaArquivosComunsValrazo)) {
                    Directory.CreateDirectory(pastaArquivosComunsValrazo);
                }
                // Set only after the folder exists or was created, so AutoUpdate and the Log
                // marker use a path that was reachable here.
                Login.PastaArquivosComunsValrazo = pastaArquivosComunsValrazo;
                string pastaAtualizacao = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
                string pastaImagens = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "Imagens");
                string pastaLog = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "Log");
                if (!Directory.Exists(pastaAtualizacao)) Directory.CreateDirectory(pastaAtualizacao);
                if (!Directory.Exists(pastaImagens)) Directory.CreateDirectory(pastaImagens);
                if (!Directory.Exists(pastaLog)) Directory.CreateDirectory(pastaLog);
                pastaArquivosXmlNfeNfce = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "NFe");
                string pastaEmpresaArquivosXmlNfeNfce = System.IO.Path.Combine(Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_PASTA_ARQUIVOS_XML_NFE_NFCE));
                // The company's NFe XML parameter overrides the default NFe folder unless it is
                // empty or equals the common folder itself.
                if (!string.IsNullOrEmpty(pastaEmpresaArquivosXmlNfeNfce) && pastaEmpresaArquivosXmlNfeNfce != Login.PastaArquivosComunsValrazo)
                    pastaArquivosXmlNfeNfce = pastaEmpresaArquivosXmlNfeNfce;
                //Apaga arquivos NFCE ERRO lote HOJE sem sair do Titanium, execuão durante o primeiro acesso do dia
                string cnpjEmpresa = "";
                // Prefers the CNPJ, falling back to the digits of the state registration. With
                // neither, the NFe cleanup is skipped.
                if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj))
                    cnpjEmpresa = Login.EmpresaRegistrada.nume_cnpj;
                else
                    if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_inscricao_estadual))
                        cnpjEmpresa = Titanium.Utilitarios.TrataString.RemoveNaoNumeros(Login.EmpresaRegistrada.nume_inscricao_estadual);
                
                if (!string.IsNullOrEmpty(cnpjEmpresa) && Directory.Exists(pastaArquivosXmlNfeNfce)) {

                        pastaArquivosXmlNfeNfce = System.IO.Path.Combine(Login.PastaArquivosComunsValrazo, "NFe", cnpjEmpresa);

                        if (Directory.Exists(pastaArquivosXmlNfeNfce)) {
                            string arquivoLote = Path.Combine(pastaArquivosXmlNfeNfce, "nfe_lote.xml");
                            // Only items last written before today are removed, so today's batch,
                            // errors and returns stay.
                            if (File.Exists(arquivoLote) && (File.GetLastWriteTime(arquivoLote) < DateTime.Today))
                                GerenciadorArquivos.DeletarArquivo(arquivoLote);

                            if (Directory.Exists(Path.Combine(pastaArquivosXmlNfeNfce, "Erro"))) {
                                string[] arquivos = Directory.GetFileSystemEntries(Path.Combine(pastaArquivosXmlNfeNfce, "Erro"));

                                foreach (string arquivo in arquivos) {
                                    if (File.GetLastWriteTime(arquivo) < DateTime.Today)
                                        GerenciadorArquivos.DeletarArquivo(arquivo);
                                }
                            }
                            if (Directory.Exists(Path.Combine(pastaArquivosXmlNfeNfce, "Retorno"))) {
                                string[] arquivos = Directory.GetFileSystemEntries(Path.Combine(pastaArquivosXmlNfeNfce, "Retorno"));

                                foreach (string arquivo in arquivos) {
                                    if (File.GetLastWriteTime(arquivo) < DateTime.Today)
                                        GerenciadorArquivos.DeletarArquivo(arquivo);
                                }
                            }
                        }
                    
                }
            } catch (Exception) {
                // For REDIRECTME databases any folder error still reports "Ok". In both cases the
                // boleto cleanup and image checks below are skipped.
                if (Titanium.Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME"))
                    return "Ok";
                return "ATENÇÃO !!! Não foi possível acessar a pasta:\n" + pastaArquivosComunsValrazo;
            }

            //Apagando arquivo de cobrança com vencimento há mais de 30 dias
            string pasta = Path.Combine(Login.PastaArquivosComunsValrazo, "Cobranca");
            // Walks Cobranca\<any>\BoletosEmitidos\<any> and inspects each file directly inside
            // those folders.
            if (Directory.Exists(pasta)) {
                string[] pastas = Directory.GetDirectories(pasta);
                foreach (string subpastaCobranca in pastas) {
                    if (!Directory.Exists(Path.Combine(subpastaCobranca, "BoletosEmitidos"))) continue;
                    string[] subpastasBoletosEmitidos = Directory.GetDirectories(Path.Combine(subpastaCobranca, "BoletosEmitidos"));
                    foreach (String subpastaBoletosEmitidos in subpastasBoletosEmitidos) {
                        string[] arquivos = Directory.GetFiles(subpastaBoletosEmitidos);
                        foreach (string arquivo in arquivos) {
                            if (arquivo.Contains("_Vencto_")) {
                                // "_Vencto_" is 8 characters long, so the 10 characters right
                                // after it are read as the due date. A file is deleted when that
                                // date parses and is more than 30 days before today.
                                string data = arquivo.Substring(arquivo.IndexOf("_Vencto_") + 8, 10);
                                DateTime vencimento = DateTime.MinValue;
                                if (DateTime.TryParse(data, out vencimento) && vencimento < DateTime.Today.AddDays(-30))
                                    GerenciadorArquivos.DeletarArquivo(arquivo);
                            }
                        }
                    }
                }
            }

            //Limpa Caminhos de imagens de usuário inválidos ou inexistenes
            if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.path_imagem) && !File.Exists(Login.UsuarioRegistrado.path_imagem)) {
                // Only the in-memory user record is cleared here; the missing picture is no longer
                // used in this session.
                Login.UsuarioRegistrado.path_imagem = null;
            }

            if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.path_fundo) && !File.Exists(Login.UsuarioRegistrado.path_fundo)) {
                Login.UsuarioRegistrado.path_fundo = null;
            }
            //logotipo
            Login.PastaArquivoImagemLogotipo = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_LOGOTIPO);

            // A database name containing CALTAZO always uses the logo file next to the executable,
            // whatever the parameter says.
            if (Titanium.Settings.Default.nomeBanco.ToUpper().Contains("CALTAZO")) {
                Login.PastaArquivoImagemLogotipo = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "LogoCaltaZo.png");
            } else if (!string.IsNullOrEmpty(Login.PastaArquivoImagemLogotipo) && !File.Exists(Login.PastaArquivoImagemLogotipo)) {
                // A configured logo that no longer exists is looked up by file name in the common
                // Imagens folder; if that is missing too, the logo path becomes empty.
                Login.PastaArquivoImagemLogotipo = Path.Combine(Login.PastaArquivosComunsValrazo, "Imagens", Titanium.Utilitarios.GerenciadorArquivos.ObterNomeDoArquivo(Login.PastaArquivoImagemLogotipo));
                if (!File.Exists(Login.PastaArquivoImagemLogotipo)) {
                    Login.PastaArquivoImagemLogotipo = "";
                }
            }
            //tela de vendas
            var pastaImagemTelaDeVendas = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_FUNDO_TELA_DE_VENDAS);
            if (!string.IsNullOrEmpty(pastaImagemTelaDeVendas) && !System.IO.File.Exists(pastaImagemTelaDeVendas)) {
                // Missing sales-screen, NFCe and ticket images have their company parameters reset
                // to empty; the same variable is reused for all three lookups.
                Titanium.Utilitarios.GerenciadorParametros.DefineParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_FUNDO_TELA_DE_VENDAS, "");
            }
            pastaImagemTelaDeVendas = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_NFCE);
            if (!string.IsNullOrEmpty(pastaImagemTelaDeVendas) && !System.IO.File.Exists(pastaImagemTelaDeVendas)) {
                Titanium.Utilitarios.GerenciadorParametros.DefineParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_NFCE, "");
            }
            pastaImagemTelaDeVendas = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_TICKET);
            if (!string.IsNullOrEmpty(pastaImagemTelaDeVendas) && !System.IO.File.Exists(pastaImagemTelaDeVendas)) {
                Titanium.Utilitarios.GerenciadorParametros.DefineParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_IMAGEM_TICKET, "");                              
            }
            
            return "Ok";
        }






        /// <summary>
        /// Has an empty body, so calling it does nothing.
        /// </summary>
        public static void AutoUpdateFtp_SEM_USO() {
        }

        /// <summary>
        /// Ignores its argument and returns true without doing any work.
        /// </summary>
        public bool BaixaAtualizacaoFtp_SEM_USO(bool exibeMensagemErro) {
            return true;
        }
    }
}
