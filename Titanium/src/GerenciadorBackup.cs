/*
 * Creates, uploads and restores MySQL database backups. The constructor resolves a temp folder,
 * builds the day's archive name into static fields shared by all instances, and picks a mysqldump
 * executable from the server version. ExecutaBackupSistemaArquivosLocal dumps the database and
 * wraps the dump first in a plain zip and then in a password zip with the .BKZ extension.
 * ExecutaBackupFTP builds that archive in the temp folder, copies it to a local folder, then to a
 * network share or FTP server, and prunes old copies. BackupAutomatico chains these on
 * BackgroundWorkers and uses a log file of start and end times to space remote runs at least four
 * hours apart. RestauraBackupSistemaArquivosLocal unpacks an archive and pipes the SQL into mysql
 * through ExecutaProcessoComRedirecionamento.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MessageBox = System.Windows.Forms.MessageBox;

using Titanium.Utilitarios;
using FtpWeb = Titanium.Utilitarios.FtpWeb;

namespace Titanium
{
    public class GerenciadorBackup
    {
        /// <summary>
        /// Backing field for TarefaAtual. The error paths of the local backup read it directly, to
        /// show the message they have just assigned.
        /// </summary>
        private string tarefaAtual;
        /// <summary>
        /// Static, so the TEMP fallback chosen by the first constructor stays in place for every
        /// later instance and for the restore method.
        /// </summary>
        private static string PastaTmp = System.Environment.GetEnvironmentVariable("TMP");
        /// <summary>
        /// Static and rewritten by every constructor, so all instances created on the same day
        /// share one archive path in the temp folder.
        /// </summary>
        private static string PathNomeArquivoBKZ;
        /// <summary>
        /// Uppercased database name, an underscore, the date as ddMMyyyy and ".BKZ". For a database
        /// "loja" this gives "LOJA_" followed by eight digits and ".BKZ". It stays null if no temp
        /// folder was found.
        /// </summary>
        private static string NomeArquivoBKZ;
        private string NomeBancoDeDados;
        private string EnderecoBancoDeDados;
        /// <summary>
        /// Static uppercased database name. It is also the name of the company's folder under
        /// MOVTOCLI on the FTP server.
        /// </summary>
        private static string Empresa;
        /// <summary>
        /// Remote pruning starts once the folder listing holds more than Dias - 1 entries, that is
        /// 179 or more. Each run then deletes a single file.
        /// </summary>
        private const int Dias = 180;
        public static Window Owner;
        /// <summary>
        /// Static flag shared across instances. It is set while a dump or restore runs and cleared
        /// on the success path and in the catch blocks.
        /// </summary>
        public static bool OperacaoBackupEmAndamento;
        /// <summary>
        /// Filled when a method returns false, so a BackgroundWorker can hand the exception back as
        /// its Result.
        /// </summary>
        public Exception ErroOcorrido;
        public event EventHandler TarefaAtualModificada;
        /// <summary>
        /// The setter raises TarefaAtualModificada on every assignment, even when the text is
        /// unchanged. BackupAutomatico relies on this event to forward progress text.
        /// </summary>
        public string TarefaAtual
        {
            get
            {
                return tarefaAtual;
            }
            set
            {
                tarefaAtual = value;
                if (TarefaAtualModificada != null)
                    TarefaAtualModificada(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Executable path without its ".exe" suffix. The constructor replaces it only after a
        /// successful connection, so a failed connection leaves this bare name in place.
        /// </summary>
        private string LocalMysqlDump = "mysqldump_para_backup";

        /// <summary>
        /// May show message boxes and returns early on a missing temp folder or a failed
        /// connection. Later calls then run with whatever static names and dump path are already
        /// set.
        /// </summary>
        public GerenciadorBackup()
        {
            // Both names are uppercased. NomeBancoDeDados is the database name later passed to
            // mysqldump and mysql.
            NomeBancoDeDados = Empresa = Settings.Default.nomeBanco.ToUpper();
            EnderecoBancoDeDados = Settings.Default.enderecoBanco;
            // For the BKP user, the constructor overwrites the global login credentials. Every
            // later dump, restore and FTP call in the process then uses these values.
            if (Login.UsuarioRegistrado != null && Login.UsuarioRegistrado.logi_usuario != null && Login.UsuarioRegistrado.logi_usuario == "BKP")
            {
                Login.UserBanco = "root";
                Login.PasswordBanco = NomeBancoDeDados == "TELVEREL" ? "SENHA_BANCO_ALTERNATIVA" : "SENHA_BANCO_PADRAO";
                Login.SenhaFtpValrazo = "SENHA_FTP";
            }

            // TMP is tried first and TEMP only when TMP is empty. The result is stored in the
            // static field.
            if (string.IsNullOrEmpty(GerenciadorBackup.PastaTmp))
                PastaTmp = System.Environment.GetEnvironmentVariable("TEMP");

            // With no temp folder, no archive name is built and no connection is attempted.
            if (string.IsNullOrEmpty(PastaTmp))
                MessageBox.Show("Atenção ! Variáveis de Ambiente TMP e TEMP não definidas.\nBackup interrompido.");
            else
            {
                NomeArquivoBKZ = Empresa.Trim() + "_" + DateTime.Now.ToString("ddMMyyyy") + ".BKZ";
                GerenciadorBackup.PathNomeArquivoBKZ = Path.Combine(PastaTmp, NomeArquivoBKZ);

                // The connection is opened only to read the server version, and is closed right
                // after.
                using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection("server=" + Settings.Default.enderecoBanco + "; database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer))
                {
                    try
                    {
                        conn.Open();
                    }
                    catch (System.Data.Common.DbException e)
                    {
                        ExcecaoValrazo.mostrarMensagem("Erro ao conectar Banco de Dados", null, e, false);
                        // Leaves LocalMysqlDump at its initial value, so a later dump tries to
                        // start that bare name.
                        return;
                    }
                    // A substring test on the server version text. Text containing "5.1" selects
                    // "mysqldump"; otherwise Versao64Bits picks between the two other builds. All
                    // three are looked for beside the application executable.
                    LocalMysqlDump = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), conn.ServerVersion.Contains("5.1") ? "mysqldump" : Login.Versao64Bits ? "mysqldump57" : "mysqldump57x86");
                    conn.Close();
                    // A missing executable only raises a warning here. The dump then fails when
                    // Process.Start cannot find the file.
                    if (!File.Exists(LocalMysqlDump + ".exe"))
                        MessageBox.Show("Atenção ! Componente Gerador de Backup não localizado.\n" + LocalMysqlDump + ".exe");
                }
            }
        }

        /// <summary>
        /// Wraps a value in double quotes for the command line and backslash-escapes quotes inside
        /// it. Null becomes an empty quoted string. For example, ab"c becomes "ab\"c".
        /// </summary>
        private static string Aspas(string valor)
        {
            return "\"" + (valor ?? "").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Returns silently when the block parameter is "S", when the access point is
        /// PDV-exclusive, or when the version and user checks fail. Otherwise it runs the local
        /// copy and then the remote copy on worker threads, and reports through Owner's
        /// StatusAtual.
        /// </summary>
        public static void BackupAutomatico(Window owner, string pastaBkpLocal)
        {
            if (GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_BLOQUEAR_BACKUP_AUTOMATICO_SN) == "S")
                return;

            if (Login.PontoDeAcesso != null && Login.PontoDeAcesso.stat_exclusivo_pdv)
                return;

            // Skips when the version text has no dot, unless the user is BKP, and always for user
            // TPS. UsuarioRegistrado must be non-null here.
            if ((!Login.VersaoSistema.Contains(".") && Login.UsuarioRegistrado.logi_usuario != "BKP") || Login.UsuarioRegistrado.logi_usuario == "TPS")
                return;

            Owner = owner;

            // An empty folder argument skips the local copy entirely. The remote stage below still
            // runs.
            if (!string.IsNullOrEmpty(pastaBkpLocal))
            {
                if (!Directory.Exists(pastaBkpLocal))
                {
                    try
                    {
                        Directory.CreateDirectory(pastaBkpLocal);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Creation errors above are swallowed, and this second existence check decides
                // whether to go on.
                if (!Directory.Exists(pastaBkpLocal))
                {
                    MessageBox.Show("Não foi possível acessar a pasta para BACKUP AUTOMÁTICO LOCAL :\n" + pastaBkpLocal);
                    return;
                }
            }

            //BKP SISTEMÁTICO NO WEBPACTO
            string arquivoLogBackup = Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_BackupAutomatico.log");
            // Constructed on the caller's thread, so any message box from the constructor appears
            // before the worker starts.
            GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();
            (Owner as Principal).StatusAtual = "Carregando os parâmetros da Cópia de Segurança...";
            BackgroundWorker bkWorkerLocal = new BackgroundWorker();
            bkWorkerLocal.WorkerReportsProgress = true;
            bkWorkerLocal.DoWork += (o, args) =>
            {
                // Empty handler, so this worker never reports progress. Its ProgressChanged
                // handler below is never invoked.
                gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                {
                };
                // Result is true when there is no local folder or the copy succeeded; otherwise it
                // is the stored exception. The remote stage runs whatever the local outcome was.
                if (string.IsNullOrEmpty(pastaBkpLocal) || gerenciadorBackup.ExecutaBackupSistemaArquivosLocal(pastaBkpLocal))
                    args.Result = true;
                else
                    args.Result = gerenciadorBackup.ErroOcorrido;

                // As above, with no access point set nothing turns the remote backup off.
                bool executarBkpWebpacto = Login.UsuarioRegistrado.logi_usuario == "BKP" || Login.PontoDeAcesso == null || !Login.PontoDeAcesso.stat_desativa_backup_auto_pribenix;
                // Any failure while reading, checking or writing the log turns the remote backup
                // off for this run.
                try
                {
                    var pathToFile = Path.Combine(Login.PastaArquivosComunsValrazo, "Log");
                    if (!Directory.Exists(pathToFile))
                        Directory.CreateDirectory(pathToFile);

                    // The log is consulted only when it exists and the remote backup is still
                    // wanted. A missing log lets the run go ahead and create one.
                    if (File.Exists(arquivoLogBackup) & executarBkpWebpacto)
                    {
                        StreamReader conteudoLog = new StreamReader(arquivoLogBackup);
                        string textoLog = conteudoLog.ReadToEnd().ToUpper();
                        conteudoLog.Close();
                        if (!string.IsNullOrEmpty(textoLog))
                        {
                            // Markers are looked up in the uppercased text, and the 19 characters
                            // after each marker are parsed as a date.
                            int indInicio = textoLog.IndexOf("HORA_INICIO:", StringComparison.InvariantCulture);
                            int indFim = textoLog.IndexOf("HORA_TERMINO:", StringComparison.InvariantCulture);
                            string strDtInicio = textoLog.Substring(indInicio + ("HORA_INICIO:").Length, 19);
                            string strDtFim = textoLog.Substring(indFim + ("HORA_TERMINO:").Length, 19);
                            DateTime dtInicio = DateTime.MinValue, dtFim = DateTime.MinValue;
                            // A failed parse leaves DateTime.MinValue. The elapsed time is then
                            // enormous, and the backup runs.
                            DateTime.TryParse(strDtInicio, out dtInicio);
                            DateTime.TryParse(strDtFim, out dtFim);
                            // Example: a start logged three hours ago gives 3 > 4, which is false,
                            // so the run is skipped unless the user is BKP. A start logged five
                            // hours ago lets it run.
                            executarBkpWebpacto = DateTime.Now.Subtract(dtInicio).TotalHours > 4 || Login.UsuarioRegistrado.logi_usuario == "BKP";
                        }

                        if (executarBkpWebpacto)
                        {
                            try
                            {
                                // Asks the FTP server for the size of today's archive. Under
                                // 200,000,000 bytes the upload goes ahead; an error while asking
                                // disables it.
                                int tamanhoBkp = FtpWeb.FtpWeb.ObterTamanhoDoArquivo("MOVTOCLI/" + Empresa + "/" + NomeArquivoBKZ);
                                executarBkpWebpacto = tamanhoBkp < 200000000;
                            }
                            catch (Exception)
                            {
                                executarBkpWebpacto = false;
                            }
                        }
                    }

                    if (executarBkpWebpacto)
                    {
                        // A start time with an empty end is written before uploading. A run that
                        // reads this log within four hours then skips.
                        StreamWriter inicioBackup = new StreamWriter(arquivoLogBackup);
                        string inicioLog = "HORA_INICIO:" + DateTime.Now.ToString() + "\r\nHORA_TERMINO:" + "" + "\r\nPONTO_DE_ACESSO:" + System.Environment.GetEnvironmentVariable("COMPUTERNAME");
                        inicioBackup.Write(inicioLog);
                        inicioBackup.Close();
                    }
                }
                catch (Exception)
                {
                    executarBkpWebpacto = false;
                }

                if (executarBkpWebpacto)
                {
                    // A second instance whose constructor runs on this pool thread. It rebuilds
                    // the static names and may show message boxes from here.
                    GerenciadorBackup gerenciadorBackupFtp = new GerenciadorBackup();
                    BackgroundWorker backupFtpWorker = new BackgroundWorker();
                    backupFtpWorker.WorkerReportsProgress = true;
                    backupFtpWorker.DoWork += (objFtp, argsFtp) =>
                    {
                        // Forwards every TarefaAtual change as a progress report. ProgressChanged
                        // then shows the text in the window's status.
                        gerenciadorBackupFtp.TarefaAtualModificada += (b, c) =>
                        {
                            backupFtpWorker.ReportProgress(0, gerenciadorBackupFtp.TarefaAtual);
                        };
                        if (gerenciadorBackupFtp.ExecutaBackupFTP())
                            argsFtp.Result = true;
                        else
                            argsFtp.Result = gerenciadorBackupFtp.ErroOcorrido;
                    };

                    backupFtpWorker.ProgressChanged += (objFtp, argsFtp) =>
                    {
                        (Owner as Principal).StatusAtual = argsFtp.UserState.ToString();
                    };

                    backupFtpWorker.RunWorkerCompleted += (objFtp, argsFtp) =>
                    {
                        // ExecutaBackupFTP yields a bool only on success. On failure the Result
                        // holds an exception.
                        if (argsFtp.Result is bool)
                        {
                            //BACKUP FINALIZADO COM SUCESSO
                            string textoAtualLog = "";
                            // Used only when the log file has vanished; it records both times as
                            // now.
                            string textoFinalLog = "HORA_INICIO: " + DateTime.Now.ToString() + "\r\nHORA_TERMINO:" + DateTime.Now.ToString() + "\r\nPONTO_DE_ACESSO:" + System.Environment.GetEnvironmentVariable("COMPUTERNAME");
                            if (File.Exists(arquivoLogBackup))
                            {
                                StreamReader conteudoLog = new StreamReader(arquivoLogBackup);
                                textoAtualLog = conteudoLog.ReadToEnd().ToUpper();
                                conteudoLog.Close();

                                string strDtFim = "HORA_TERMINO:" + DateTime.Now.ToString();
                                int indFim = textoAtualLog.IndexOf("HORA_TERMINO:", StringComparison.InvariantCulture);
                                // Splices the current time right after the HORA_TERMINO marker and
                                // keeps the rest.
                                // "HORA_INICIO:X\r\nHORA_TERMINO:\r\nPONTO_DE_ACESSO:PC" becomes
                                // "...HORA_TERMINO:<now>\r\nPONTO_DE_ACESSO:PC". The text was
                                // uppercased when read, so it is written back uppercase.
                                textoFinalLog = textoAtualLog.Substring(0, indFim) + strDtFim + textoAtualLog.Substring(indFim + ("HORA_TERMINO:").Length);
                            }
                            try
                            {
                                StreamWriter finalBkp = new StreamWriter(arquivoLogBackup);
                                finalBkp.Write(textoFinalLog);
                                finalBkp.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            if (File.Exists(arquivoLogBackup))
                            {
                                // Removing the log clears the recorded start time, so the next
                                // automatic run is not held back four hours.
                                GerenciadorArquivos.DeletarArquivo(arquivoLogBackup);
                            }
                            ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao efetuar a cópia de segurança.", null, (Exception)argsFtp.Result, true);
                        }
                        (Owner as Principal).StatusAtual = "";
                    };

                    // Started on the window's thread, as a worker raises ProgressChanged and
                    // RunWorkerCompleted through the context of the thread that starts it; started
                    // from this pool thread they would run on pool threads and touch the window.
                    Owner.Dispatcher.Invoke(() => backupFtpWorker.RunWorkerAsync());
                }
            };

            bkWorkerLocal.ProgressChanged += (o, args) =>
            {
                // Reached only through ReportProgress, which this worker's DoWork never calls.
                gerenciadorBackup.TarefaAtual = (args.UserState.ToString());
            };

            bkWorkerLocal.RunWorkerCompleted += (o, args) =>
            {
                // Success of the local stage shows nothing. Only a failure is reported, naming the
                // local folder.
                if (args.Result is bool)
                {
                }
                else
                {
                    ExcecaoValrazo.mostrarMensagem("Erro ao efetuar o BACKUP AUTOMÁTICO do PONTO DE ACESSO em\n" + pastaBkpLocal, null, (Exception)args.Result, false);
                }
                (Owner as Principal).StatusAtual = "";
            };
            // The local stage starts here. The remote stage starts from inside it, after the log
            // checks.
            bkWorkerLocal.RunWorkerAsync();
        }

        /// <summary>
        /// Builds the archive in the temp folder, then keeps a copy in a local folder. It then
        /// tries two network shares, used only for one database name, and finally the FTP server.
        /// Returns false with ErroOcorrido set on failure.
        /// </summary>
        public bool ExecutaBackupFTP(string pastaLocalBackup = "", bool sobrescreveSeExistente = false)
        {
            // PathNomeArquivoBKZ already ends in NomeArquivoBKZ, so the local backup uses it as
            // the full archive path rather than as a folder.
            if (!ExecutaBackupSistemaArquivosLocal(PathNomeArquivoBKZ))
                return false;

            try
            {
                // Defaults to C:\BACKUP when no folder is given.
                string pathPastaLocalBkp = !string.IsNullOrEmpty(pastaLocalBackup) ? pastaLocalBackup : Path.Combine("C:\\", "BACKUP");

                TarefaAtual = "Copiando backup para hd Local " + pathPastaLocalBkp;
                if (!Directory.Exists(pathPastaLocalBkp))
                {
                    try
                    {
                        Directory.CreateDirectory(pathPastaLocalBkp);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (Directory.Exists(pathPastaLocalBkp))
                {
                    try
                    {
                        string pathArquivoBkpLocal = Path.Combine(pathPastaLocalBkp, NomeArquivoBKZ);
                        // The BKP user gets a separate copy per run: a time suffix with colons
                        // removed, so 14:05 becomes 1405.
                        if (Login.UsuarioRegistrado.logi_usuario == "BKP")
                            pathArquivoBkpLocal = Path.Combine(pathPastaLocalBkp, GerenciadorArquivos.ObterNomeDoArquivo(NomeArquivoBKZ) + "_" + DateTime.Now.ToShortTimeString().Replace(":", ""));

                        GerenciadorArquivos.CopiarArquivo(PathNomeArquivoBKZ, pathArquivoBkpLocal, true);
                        // Keeps .BKZ entries whose path holds the archive name for today or one of
                        // the three previous days, which is four dates. Older .BKZ entries are
                        // deleted, and entries without ".BKZ" are left alone.
                        var backupsLocais = Directory.GetFileSystemEntries(pathPastaLocalBkp);
                        backupsLocais.ToList().ForEach(arquivoBkpLocal =>
                        {
                            if (!arquivoBkpLocal.Contains(".BKZ"))
                                return;
                            bool backupAntigo = true;
                            //Mantem apenas os backups dos ultimos 3 dias
                            for (DateTime aux = DateTime.Today.AddDays(-3); aux <= DateTime.Today; aux = aux.AddDays(1))
                            {
                                if (arquivoBkpLocal.Contains(Empresa.Trim() + "_" + aux.ToString("ddMMyyyy") + ".BKZ"))
                                    backupAntigo = false;
                            }
                            if (backupAntigo)
                                GerenciadorArquivos.DeletarArquivo(Path.Combine(pathArquivoBkpLocal, arquivoBkpLocal));
                        });
                    }
                    catch (Exception)
                    {
                    }
                }

                //Copia para HD DA WEBPACTO
                string pathBkpHdWeb = Path.Combine("\\\\", Settings.Default.enderecoBanco, "webpacto", "movtocli", Settings.Default.nomeBanco, NomeArquivoBKZ);
                // The share copies are tried only for the VALRAZO_SISTEMAS database; for any
                // other name the condition is true at once and the FTP path is taken.
                if (NomeBancoDeDados.ToUpper() != "VALRAZO_SISTEMAS" || !GerenciadorArquivos.CopiarArquivo(PathNomeArquivoBKZ, pathBkpHdWeb, true))
                {
                    // Second share attempt, targeting a folder rather than a file name.
                    pathBkpHdWeb = Path.Combine("\\\\SERVIDOR", "webpacto", "movtocli", Settings.Default.nomeBanco);
                    if (NomeBancoDeDados.ToUpper() != "VALRAZO_SISTEMAS" || !GerenciadorArquivos.CopiarArquivo(PathNomeArquivoBKZ, pathBkpHdWeb, true))
                    {
                        TarefaAtual = "Conectando a um Servidor webpacto...";

                        bool pastaExiste = false;
                        string caminhoPasta = "/MOVTOCLI/" + Empresa;
                        // The listing is stored in the static DiretoriosListados. Null there is
                        // taken as an unreachable server.
                        FtpWeb.FtpWeb.ListarDiretorios(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI");
                        if (FtpWeb.FtpWeb.DiretoriosListados == null)
                        {
                            string msgErro = "Não foi possível acessar um Servidor de Backup na webpacto.";
                            if (DateTime.Today.ToShortDateString() == "22/03/2025")
                                msgErro += " Servidor:" + Login.ServidorFtpValrazo + " Porta:" + Login.PortaFtpValrazo + " Usuario:" + Login.UsuarioFtpValrazo;
                            ErroOcorrido = new Exception(msgErro);
                            return false;
                        }

                        // The listing is split on spaces and line breaks. Only a token equal to
                        // Empresa counts: "LOJA2" contains "LOJA" but does not match it.
                        var pastasEncontradas = (FtpWeb.FtpWeb.DiretoriosListados.Replace("\r\n", " ").Split(' ')).Where(p => p.Contains(Empresa));
                        foreach (string pastaEncontrada in pastasEncontradas)
                            if (pastaEncontrada == Empresa)
                            {
                                pastaExiste = true;
                                break;
                            }

                        if (!pastaExiste)
                        {
                            // Creates the folder, then lists again to confirm that it now appears
                            // before uploading.
                            string retWeb = FtpWeb.FtpWeb.CriarDiretorio(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, caminhoPasta);
                            if (retWeb != "Sucesso")
                            {
                                ErroOcorrido = new Exception("Não foi possível criar a pasta de Backup (" + Empresa + ") na webpacto..");
                                return false;
                            }
                            FtpWeb.FtpWeb.ListarDiretorios(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI");
                            if (FtpWeb.FtpWeb.DiretoriosListados != null)
                            {
                                pastasEncontradas = (FtpWeb.FtpWeb.DiretoriosListados.Replace("\r\n", " ").Split(' ')).Where(p => p.Contains(Empresa));
                                foreach (string pastaEncontrada in pastasEncontradas)
                                    if (pastaEncontrada == Empresa)
                                    {
                                        pastaExiste = true;
                                        break;
                                    }
                            }
                            if (!pastaExiste)
                            {
                                ErroOcorrido = new Exception("Erro ao acessar a Pasta de Backup (" + Empresa + ") na webpacto !!!");
                                return false;
                            }
                        }

                        TarefaAtual = "Enviando a Cópia de Segurança para a webpacto...";
                        if (FtpWeb.FtpWeb.UploadArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI/" + Empresa, PathNomeArquivoBKZ) != "Sucesso")
                        { //nome da pasta Empresa lá no site
                            ErroOcorrido = new Exception("Não foi possível enviar o Backup para a webpacto !!!");
                            return false;
                        }

                        // Pruning works on the listing taken after the upload, so the new archive
                        // is counted too.
                        FtpWeb.FtpWeb.ListarArquivos(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "MOVTOCLI/" + Empresa);
                        if (FtpWeb.FtpWeb.ArquivosListados != null)
                        {
                            var arquivosWebNaPasta = FtpWeb.FtpWeb.ArquivosListados;
                            if (arquivosWebNaPasta.Count > Dias - 1)
                            {
                                TarefaAtual = "Removendo Cópias de Segurança antigas...";
                                Dictionary<DateTime, string> dicionarioDataArquivo = new Dictionary<DateTime, string>();
                                var arquivosBkps = arquivosWebNaPasta.ToArray().Where(k => k.ToString().ToUpper().EndsWith(".BKP") || k.ToString().ToUpper().EndsWith(".BKZ"));
                                foreach (var linhaListagem in arquivosBkps)
                                {
                                    // The file name is the last space-separated token of each
                                    // listing line.
                                    var dataDoArquivo =
                                        FtpWeb.FtpWeb.ObterDataDoArquivo("MOVTOCLI/" + Empresa + "/" + linhaListagem.Split(' ').Last());
                                    // A year of 1899 is treated as an unknown date, and that file
                                    // is left out.
                                    if (dataDoArquivo.Year == 1899)
                                        continue;
                                    // Files sharing a date keep only the first one seen, so each
                                    // date maps to one name.
                                    if (dicionarioDataArquivo.Any(p => p.Key == dataDoArquivo))
                                        continue;
                                    dicionarioDataArquivo.Add(dataDoArquivo, linhaListagem.Split(' ').Last());
                                }
                                // Deletes the file with the earliest date. If no file had a usable
                                // date, First throws, and the outer catch reports failure after
                                // the upload has already happened.
                                string nomeArq = dicionarioDataArquivo.First(q => q.Key == dicionarioDataArquivo.Min(r => r.Key)).Value;
                                FtpWeb.FtpWeb.DeletarArquivo("MOVTOCLI/" + Empresa + "/" + nomeArq);
                            }
                        }
                        TarefaAtual = "Enviando a Cópia de Segurança para a webpacto...";
                    }
                }

                // The temp archive is removed only after every copy has finished.
                GerenciadorArquivos.DeletarArquivo(PathNomeArquivoBKZ);
                OperacaoBackupEmAndamento = false;
                return true;
            }
            catch (Win32Exception ex)
            {
                // This branch keeps the temp archive. The general branch below deletes it.
                ErroOcorrido = ex;
                OperacaoBackupEmAndamento = false;
                return false;
            }
            catch (Exception ex)
            {
                ErroOcorrido = ex;
                GerenciadorArquivos.DeletarArquivo(PathNomeArquivoBKZ);
                OperacaoBackupEmAndamento = false;
                return false;
            }
        }

        /// <summary>
        /// caminho may be a folder or a full archive path. Returns true only when the final
        /// password-protected archive exists, with the intermediate files removed.
        /// </summary>
        public bool ExecutaBackupSistemaArquivosLocal(string caminho, bool mostraAndamento = true)
        {
            try
            {            
                string caminhoArquivoZipSql = caminho;
                // A path not containing the day's name is treated as a folder. "D:\Bkp" becomes
                // "D:\Bkp\" plus the archive name.
                if (!caminho.Contains(NomeArquivoBKZ))
                    caminhoArquivoZipSql = caminho + "\\" + NomeArquivoBKZ;

                OperacaoBackupEmAndamento = true;
                if (mostraAndamento) TarefaAtual = "Criando nova Cópia de Segurança...";

                // The raw SQL dump is written beside the archive, with .EXE in place of .BKZ.
                string caminhoDump = caminhoArquivoZipSql.Replace(".BKZ", ".EXE");

                // Host, user, password and database pass through Aspas. --routines adds stored
                // routines, and --result-file sends the dump to caminhoDump instead of standard
                // output.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(this.LocalMysqlDump, "--routines --host=" + Aspas(EnderecoBancoDeDados) + " -P" + Login.PortaMySqlServer +
                                                                                                                                                                    " -u" + Aspas(Login.UserBanco) + " -p" + Aspas(Login.PasswordBanco) + " --default-character-set=utf8" +
                                                                                                                                                                    " --result-file=" + Aspas(caminhoDump) + " -N " + Aspas(NomeBancoDeDados));

                System.Diagnostics.Process dumpProcess = new System.Diagnostics.Process();
                dumpProcess.StartInfo = startInfo;

                // The same ProcessStartInfo object is already attached to the process, so these
                // settings still apply to Start.
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                dumpProcess.Start();

                // Blocks the calling thread until mysqldump ends. The message box below is shown
                // from that same thread.
                dumpProcess.WaitForExit();
                // A non-zero exit code (e.g. a refused login) fails the backup even when the tool
                // has already created the dump file.
                if (dumpProcess.ExitCode != 0 || !File.Exists(caminhoDump))
                {
                    MessageBox.Show("Não foi possível fazer o Dump de Dados !");
                    OperacaoBackupEmAndamento = false;
                    return false;
                }

                if (mostraAndamento) TarefaAtual = "Criptografando a Cópia de Segurança...1/2";            
                List<string> pathArquivos = new List<string>();
                pathArquivos.Add(caminhoDump);
                string caminhoArquivoRar = caminhoDump.Replace(".EXE", ".SHA");
                // First wrap: a plain zip of the dump with a .SHA extension.
                GerenciadorArquivos.CriarArquivoZipSemSenha(pathArquivos, caminhoArquivoRar);

                if (!File.Exists(caminhoArquivoRar))
                {
                    TarefaAtual = "Arquivo " + caminhoArquivoRar + " NÃO LOCALIZADO....";
                    // Shown whether or not mostraAndamento is set. This path returns without
                    // clearing OperacaoBackupEmAndamento.
                    MessageBox.Show(tarefaAtual);
                    return false;
                }

                if (mostraAndamento) TarefaAtual = "Criptografando a Cópia de Segurança...2/2";
                pathArquivos.Clear();
                pathArquivos.Add(caminhoArquivoRar);
                // Second wrap: the .SHA zip goes into a password zip at the final .BKZ path. The
                // password depends on whether the database name contains VALRAZO_SISTEMAS.
                GerenciadorArquivos.CriarArquivoZipComSenha(pathArquivos, caminhoArquivoZipSql, Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS") ? "SENHA_ZIP_SISTEMAS" : "SENHA_ZIP_PADRAO");

                if (!File.Exists(caminhoArquivoZipSql))
                {
                    TarefaAtual = "Arquivo " + caminhoArquivoZipSql + " NÃO LOCALIZADO....";
                    MessageBox.Show(tarefaAtual);
                    return false;
                }

                // Intermediates are deleted only once the final archive exists.
                GerenciadorArquivos.DeletarArquivo(caminhoDump);
                GerenciadorArquivos.DeletarArquivo(caminhoArquivoRar);
                OperacaoBackupEmAndamento = false;
                return true;
            }
            catch (Win32Exception ex)
            {
                OperacaoBackupEmAndamento = false;
                ErroOcorrido = ex;
                ExcecaoValrazo.mostrarMensagem("Falha ao executar o Backup", null, ex, false);
                return false;
            }
            catch (Exception ex)
            {
                ErroOcorrido = ex;
                // Any other failure records the error, tries to delete the archive and shows a
                // message.
                GerenciadorArquivos.DeletarArquivo(caminho + NomeArquivoBKZ);
                OperacaoBackupEmAndamento = false;
                ExcecaoValrazo.mostrarMensagem("Falha ao executar o Backup", null, ex, false);
                return false;
            }
        }

        /// <summary>
        /// Accepts a gzip text dump (.BKP) or a double-zipped archive (.BKZ). Extracts it to the
        /// temp folder and feeds the SQL to mysql. The extracted file is deleted afterwards.
        /// </summary>
        public bool RestauraBackupSistemaArquivosLocal(string arquivo, bool exibeAndamento = true)
        {
            string caminhoDoArquivoFtp = arquivo.ToUpper();
            string nomeDoArquivoFtp = GerenciadorArquivos.ObterNomeDoArquivo(caminhoDoArquivoFtp);
            string arquivoCarregado = Path.Combine(PastaTmp, nomeDoArquivoFtp);
            try
            {
                OperacaoBackupEmAndamento = true;
                // Type comes from a substring test on the uppercased name. Anything without ".BKP"
                // is handled as BKZ.
                string tipoArq = nomeDoArquivoFtp.Contains(".BKP") ? "BKP" : "BKZ";
                if (exibeAndamento) TarefaAtual = "Extraindo Cópia de Segurança.";

                if (tipoArq == "BKP")
                {
                    arquivoCarregado = PastaTmp + "dump" + DateTime.Now.ToString("yyMMddHHmmss") + ".sql";
                    // An unreadable or empty gzip comes back as an empty string, which fails the
                    // restore here.
                    string dumpTexto = DecompressStringFromFile(caminhoDoArquivoFtp);
                    if (string.IsNullOrWhiteSpace(dumpTexto))
                    {
                        OperacaoBackupEmAndamento = false;
                        if (exibeAndamento) TarefaAtual = "";
                        MessageBox.Show("Não foi possível descompactar o arquivo " + caminhoDoArquivoFtp);
                        return false;
                    }

                    StreamWriter restauraBkp = new StreamWriter(arquivoCarregado);
                    restauraBkp.Write(dumpTexto);
                    restauraBkp.Close();
                }
                else if (tipoArq == "BKZ")
                {
                    // Files named BDZERADO.BKZ keep this name, and the temp-folder name set above,
                    // as their expected intermediates.
                    string arquivoRarBkp = @"FORMATO_A_PARTIR_21-03-2025";
                    // The names below keep the archive's file name up to its first dot, so a dot
                    // in the temp folder path does not cut them short.
                    if (!caminhoDoArquivoFtp.Contains("BDZERADO.BKZ") && caminhoDoArquivoFtp.Contains("."))
                    {
                        arquivoCarregado = Path.Combine(PastaTmp, nomeDoArquivoFtp.Split('.')[0] + ".EXE");
                        arquivoRarBkp = Path.Combine(PastaTmp, nomeDoArquivoFtp.Split('.')[0] + ".SHA");
                    }
                    // Stale intermediates are deleted first, so the existence checks below only
                    // see output from this extraction.
                    GerenciadorArquivos.DeletarArquivo(arquivoCarregado);
                    GerenciadorArquivos.DeletarArquivo(arquivoRarBkp);

                    //Versão antiga descompactando arquivo Rar - Nova Versão - usando Zip
                    string senhaZip = Settings.Default.nomeBanco.ToUpper().Contains("VALRAZO_SISTEMAS") ? "SENHA_ZIP_SISTEMAS" : "SENHA_ZIP_PADRAO";
                    // The outer password zip is expected to yield the .SHA file, which in turn
                    // yields the .EXE dump. When no .SHA appears, the check on the .EXE alone
                    // decides.
                    GerenciadorArquivos.DescompactarArquivoZipComSenha(caminhoDoArquivoFtp, PastaTmp, senhaZip);
                    if (File.Exists(arquivoRarBkp))
                    {
                        GerenciadorArquivos.DescompactarArquivoRarZip(arquivoRarBkp, PastaTmp);
                        GerenciadorArquivos.DeletarArquivo(arquivoRarBkp);
                    }

                    if (!File.Exists(arquivoCarregado))
                    {
                        if (exibeAndamento) TarefaAtual = "";
                        OperacaoBackupEmAndamento = false;
                        MessageBox.Show("Não foi possível descompactar o arquivo " + caminhoDoArquivoFtp);
                        return false;
                    }
                }

                if (exibeAndamento) TarefaAtual = "Restaurando Cópia de Segurança.";
                string result = "", errors = "";
                string pathMysql = Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "mysql.exe");
                // The dump is fed to mysql through standard input rather than passed as an
                // argument. The port is passed as in the dump step.
                bool status = ExecutaProcessoComRedirecionamento(pathMysql, 
                        "--host=" + Aspas(EnderecoBancoDeDados) + " -P" + Login.PortaMySqlServer + " -u" + Aspas(Login.UserBanco) + " -p" + Aspas(Login.PasswordBanco) + " " + Aspas(NomeBancoDeDados), arquivoCarregado.Replace(@"\\", @"\"),
                        out result, out errors);

                // The extracted SQL is deleted whether or not mysql succeeded.
                GerenciadorArquivos.DeletarArquivo(arquivoCarregado);

                if (!status)
                {
                    // Failure here means mysql wrote something to standard error. That text
                    // becomes the error message.
                    ErroOcorrido = new Exception(errors);
                }
                OperacaoBackupEmAndamento = false;
                return status;
            }
            catch (Win32Exception)
            {
                OperacaoBackupEmAndamento = false;
                return true;
            }
            catch (Exception ex)
            {
                ErroOcorrido = ex;
                GerenciadorArquivos.DeletarArquivo(arquivoCarregado);
                OperacaoBackupEmAndamento = false;
                return false;
            }
        }

        /// <summary>
        /// Starts a process and writes a file to its standard input line by line, then closes the
        /// input to signal the end. It then reads standard output and standard error to the end.
        /// Returns true only when standard error is empty after trimming.
        /// </summary>
        public static bool ExecutaProcessoComRedirecionamento(string command, string arguments, string filePath, out string result, out string errors )
        {
            bool retorno = false;
            string sOutput = String.Empty;
            string sError = string.Empty;
            System.Diagnostics.Process p = null;

            System.Diagnostics.ProcessStartInfo infoParaStartar = new System.Diagnostics.ProcessStartInfo(command);
            infoParaStartar.RedirectStandardInput = true;
            infoParaStartar.RedirectStandardOutput = true;
            infoParaStartar.RedirectStandardError = true;
            infoParaStartar.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            infoParaStartar.UseShellExecute = false;
            infoParaStartar.CreateNoWindow = true;
            infoParaStartar.Arguments = arguments;

            try
            {
                p = System.Diagnostics.Process.Start(infoParaStartar);
                var sIn = p.StandardInput;
                var sOut = p.StandardOutput;
                var sErr = p.StandardError;
                // Each written line is flushed at once rather than buffered.
                sIn.AutoFlush = true;

                // FileShare.ReadWrite lets the file be opened even while another handle is writing
                // to it.
                using (var fs = System.IO.File.Open(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                using (var bs = new System.IO.BufferedStream(fs))
                using (var stdInReadLin = new System.IO.StreamReader(bs))
                {
                    //Leitura de Stream provinda do arquivo física e real
                    string line;
                    while ((line = stdInReadLin.ReadLine()) != null)
                    {
                        // WriteLine rewrites every line ending with the writer's newline, whatever
                        // the file used.
                        sIn.WriteLine(line);
                    }
                    sIn.Close();
                    sOutput = sOut.ReadToEnd();
                    sError = sErr.ReadToEnd();
                }

                if (sError.Trim().Length == 0)
                {
                    retorno = true;
                }
            }
            catch (Exception ex)
            {
                // A start or I/O failure is appended to the error text, so errors is never empty
                // when the call returns false.
                sError = sError + System.Environment.NewLine + ex.Message;
            }
            finally
            {
                if (p != null)
                {
                    // Close releases the process handle; it does not stop the process.
                    p.Close();
                }
            }
            result = sOutput;
            errors = sError;
            return retorno;
        }

        /// <summary>
        /// Writes the text to a temporary file with File.WriteAllText (UTF-8), reads those bytes
        /// back and gzips them into fileName. DecompressStringFromFile reads this format back.
        /// </summary>
        public static void CompressStringToFile(string fileName, string value)
        {
            string tempFile = Path.GetTempFileName();
            File.WriteAllText(tempFile, value);
            byte[] b;
            using (FileStream f = new FileStream(tempFile, FileMode.Open))
            {
                b = new byte[f.Length];
                f.Read(b, 0, (int)f.Length);
            }

            using (FileStream f2 = new FileStream(fileName, FileMode.Create))
            {
                using (var gzipStream = new System.IO.Compression.GZipStream(f2, System.IO.Compression.CompressionMode.Compress))
                {
                    gzipStream.Write(b, 0, b.Length);
                }
            }
        }

        /// <summary>
        /// Reads the whole file into memory and gunzips it in 4096-byte chunks. The result is
        /// decoded with a StreamReader, which defaults to UTF-8 and honours a byte-order mark.
        /// </summary>
        public static string DecompressStringFromFile(string fileName)
        {
            try
            {
                using (var msi = new MemoryStream(File.ReadAllBytes(fileName)))
                using (var gzipStream = new System.IO.Compression.GZipStream(msi, System.IO.Compression.CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[4096];
                    using (var memoryStream = new MemoryStream())
                    {
                        int count = 0;
                        do
                        {
                            count = gzipStream.Read(buffer, 0, 4096);
                            if (count > 0)
                            {
                                memoryStream.Write(buffer, 0, count);
                            }
                        }
                        while (count > 0);
                        memoryStream.Position = 0;
                        StreamReader sr = new StreamReader(memoryStream);
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or non-gzip data, yields an empty string
                // rather than an exception.
                return "";
            }
        }
    }
}
