/*
 * Works out how long the system's usage licence is valid, keeps that date in
 * Login.ValidadeLicenca, and warns or blocks when it has expired. CheckLicenca runs on a
 * BackgroundWorker. It first calls BaixaLicencaFTP, which downloads the database's .LIC file,
 * decodes it with DescriptoLicencaArquivoLic and uploads an access log. If that call fails, it
 * decodes the local copy in the Atualizacao folder instead. It then reconciles the date with an
 * encrypted column, chosen by Login.NomeSistema, in the first sistema_clientepacto row.
 * GravaLicencaFTP merges a software entry into a .LIC file and publishes it through a network
 * share or FTP. SistemaBloqueado rechecks an expired date and tells the caller whether to block;
 * all members share state through static Login fields.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Titanium.Cadastra.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Utilitarios.FtpWeb;
using MessageBox = System.Windows.MessageBox;

namespace Titanium
{
    /// <summary>
    /// Instances only carry a progress text and the download method. Everything else is static and
    /// works through Login and Settings.Default.
    /// </summary>
    public class GerenciadorLicenca
    {
        /// <summary>
        /// Backing field for TarefaAtual; written only through the property so the change event
        /// always fires.
        /// </summary>
        private string tarefaAtual;

        /// <summary>
        /// Raised after every assignment to TarefaAtual, even when the new text equals the old one.
        /// </summary>
        public event EventHandler TarefaAtualModificada;

        public Principal Owner { get; set; }

        public string TarefaAtual
        {
            get { return this.tarefaAtual; }
            set
            {
                // The value is stored before the event is raised, so handlers that read
                // TarefaAtual see the new text.
                this.tarefaAtual = value;
                // The null check lets the property be set when nobody has subscribed.
                if (this.TarefaAtualModificada != null)
                    this.TarefaAtualModificada((object)this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns as soon as the worker is started, so Login.ValidadeLicenca and the database
        /// column are updated later. exibeAviso only controls the expiry message in the completion
        /// handler; the database is written either way.
        /// </summary>
        public static void CheckLicenca(TitaniumEntidades contexto, bool exibeAviso = true)
        {
            BackgroundWorker verificaLicencaWorker = new BackgroundWorker();
            // ReportProgress throws InvalidOperationException unless this flag is set, and the
            // DoWork handler calls it whenever TarefaAtual changes.
            verificaLicencaWorker.WorkerReportsProgress = true;
            // Captured by the DoWork closure and set on the worker thread; it records whether
            // either licence file was read successfully.
            bool licencaOk = false;
            // A fresh instance per call, so the progress subscription below does not pile up
            // across calls.
            GerenciadorLicenca gerenciadorLicenca = new GerenciadorLicenca();
            
            verificaLicencaWorker.DoWork += delegate
            {
                // Every change of TarefaAtual is forwarded as a progress report, with percentage 0
                // and the task text as UserState.
                gerenciadorLicenca.TarefaAtualModificada += delegate
                {
                    verificaLicencaWorker.ReportProgress(0, gerenciadorLicenca.TarefaAtual);
                };

                // A true result means the download-and-log step ran without a failing upload or
                // exception, not that a licence was found. Any licence the step did decode is
                // already in Login.ValidadeLicenca as a side effect of DescriptoLicencaArquivoLic.
                licencaOk = gerenciadorLicenca.BaixaLicencaFTP(true);
                if (!licencaOk)
                {
                    // Fallback path is <PastaArquivosComunsValrazo>\Atualizacao\<NOMEBANCO>.LIC;
                    // with nomeBanco "loja" the file is LOJA.LIC. BaixaLicencaFTP moves good
                    // downloads to this same place.
                    string arquivoLic = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao", Settings.Default.nomeBanco.ToUpper() + ".LIC");
                    if (File.Exists(arquivoLic))
                        licencaOk = DescriptoLicencaArquivoLic(arquivoLic);
                }

                // Timeout in seconds for the queries and saves below.
                contexto.CommandTimeout = 400;
                
                try
                {
                    // First throws when the table is empty; the empty catch then swallows it and
                    // nothing is stored.
                    var clienteValrazo = contexto.sistema_clientepacto.First();
                    // Each system-name branch below repeats one pattern against its own
                    // vali_licenca_* column; only the column differs.
                    if (Login.NomeSistema == "Supra")
                    {
                        // When a licence file was read, or the column is still empty, the
                        // in-memory date is written to the column. Otherwise the column is read
                        // back into memory. An empty column first gets a 15-day grant, even if a
                        // file was read: today 10 March gives 25 March.
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_supra))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_supra))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            // The date is stored as ToShortDateString text in the current culture
                            // and then encrypted. Lines such as 77 parse it back with TryParse in
                            // that same culture.
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_supra = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_supra))
                        {
                            // The database copy wins here because neither licence file could be
                            // read.
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_supra);
                            // If the decrypted text does not parse, TryParse sets
                            // Login.ValidadeLicenca to DateTime.MinValue.
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "Sawer")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_sawer))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_sawer))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_sawer = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_sawer))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_sawer);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "SupraPdv")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_suprapdv))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_suprapdv))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_suprapdv = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_suprapdv))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_suprapdv);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "G-Doc")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_gdoc))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_gdoc))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_gdoc = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_gdoc))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_gdoc);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "Farm-S")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_farms))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_farms))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_farms = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_farms))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_farms);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "Gourmet")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_gourmet))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_gourmet))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_gourmet = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_gourmet))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_gourmet);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "Cash")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_cash))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_cash))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_cash = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_cash))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_cash);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "Frota")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_frota))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_frota))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_frota = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_frota))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_frota);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "Personal")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_personal))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_personal))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_personal = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_personal))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_personal);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "MultiTaxi")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_multitaxi))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_multitaxi))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_multitaxi = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_multitaxi))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_multitaxi);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "e-Park")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_epark))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_epark))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_epark = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_epark))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_epark);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else if (Login.NomeSistema == "ContaCerta")
                    {
                        if (licencaOk || string.IsNullOrEmpty(clienteValrazo.vali_licenca_contacerta))
                        {
                            if (string.IsNullOrEmpty(clienteValrazo.vali_licenca_contacerta))
                                Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                            string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                            clienteValrazo.vali_licenca_contacerta = criptografado;
                            contexto.SaveChanges();
                        }
                        else if (!string.IsNullOrEmpty(clienteValrazo.vali_licenca_contacerta))
                        {
                            string Descriptografado = new ValrazoCrypto(0, 0).Descriptografa(clienteValrazo.vali_licenca_contacerta);
                            DateTime.TryParse(Descriptografado, out Login.ValidadeLicenca);
                        }
                    }
                    else
                    {
                        // System names without a branch get only this message; no column is read
                        // or written.
                        MessageBox.Show("ATENÇÃO Desenvolvimento !!! A Validação de Licença ainda não foi implementada para o " + Login.NomeSistema, "Aviso de Expiração de Licença...");
                    }
                }
                catch (Exception)
                {
                }
            };
            verificaLicencaWorker.ProgressChanged += delegate
            {
            };
            // Runs after DoWork finishes, including when DoWork swallowed an exception, and
            // decides between warning and granting a first date.
            verificaLicencaWorker.RunWorkerCompleted += delegate
            {
                // A usable date leads to the warning rules; otherwise the else branch below grants
                // 15 days.
                if (!GerenciadorObjetos.EstaNullOuMinValue(Login.ValidadeLicenca))
                {
                    if (exibeAviso)
                    {
                        // On non-business days the message is skipped for a licence that expired
                        // at most six days ago. With today on the 10th, any date from the 4th to
                        // the 10th returns here, so an expiry on the 5th is not reported that day.
                        if (!GerenciadorData.EhDiaUtil(DateTime.Today) && Login.ValidadeLicenca <= DateTime.Today && Login.ValidadeLicenca > DateTime.Today.AddDays(-7.0))
                            return;
                        // Four days of grace before the message: with today on the 10th, only
                        // dates before the 6th are reported.
                        if (Login.ValidadeLicenca < DateTime.Today.AddDays(-4.0))
                            MessageBox.Show("A Licença de Uso do " + Login.NomeSistema.ToUpper() + " Titanium expirou em " + Login.ValidadeLicenca.ToShortDateString() + ".", "Aviso de Expiração da Licença...", MessageBoxButton.OK);
                    }
                }
                else
                {
                    // No usable date was found, so 15 days from today are granted. The grant is
                    // stored in the column matching the system name, using the same encryption as
                    // DoWork.
                    Login.ValidadeLicenca = DateTime.Today.AddDays(15.0);
                    string criptografado = new ValrazoCrypto(0, 0).Criptografa(Login.ValidadeLicenca.ToShortDateString());
                    if (Login.NomeSistema == "Supra")
                        contexto.sistema_clientepacto.First().vali_licenca_supra = criptografado;
                    else if (Login.NomeSistema == "Sawer")
                        contexto.sistema_clientepacto.First().vali_licenca_sawer = criptografado;
                    else if (Login.NomeSistema == "SupraPdv")
                        contexto.sistema_clientepacto.First().vali_licenca_suprapdv = criptografado;
                    else if (Login.NomeSistema == "G-Doc")
                        contexto.sistema_clientepacto.First().vali_licenca_gdoc = criptografado;
                    else if (Login.NomeSistema == "Gourmet")
                        contexto.sistema_clientepacto.First().vali_licenca_gourmet = criptografado;
                    else if (Login.NomeSistema == "Farm-S")
                        contexto.sistema_clientepacto.First().vali_licenca_farms = criptografado;
                    else if (Login.NomeSistema == "Cash")
                        contexto.sistema_clientepacto.First().vali_licenca_cash = criptografado;
                    else if (Login.NomeSistema == "Frota")
                        contexto.sistema_clientepacto.First().vali_licenca_frota = criptografado;
                    else if (Login.NomeSistema == "Personal")
                        contexto.sistema_clientepacto.First().vali_licenca_personal = criptografado;
                    else if (Login.NomeSistema == "MultiTaxi")
                        contexto.sistema_clientepacto.First().vali_licenca_multitaxi = criptografado;
                    else if (Login.NomeSistema == "e-Park")
                        contexto.sistema_clientepacto.First().vali_licenca_epark = criptografado;
                    else if (Login.NomeSistema == "ContaCerta")
                        contexto.sistema_clientepacto.First().vali_licenca_contacerta = criptografado;
                    // Called even when no branch matched, in which case it saves only whatever
                    // else the context is tracking.
                    contexto.SaveChanges();
                }
            };
            // Starts DoWork on a thread-pool thread; the completion handler runs afterwards.
            verificaLicencaWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Downloads the licence, decodes it, keeps a good copy, then builds and uploads a
        /// per-machine access log. Returns false when the outer steps throw or the log upload
        /// fails. Returns true otherwise, including when no licence file arrived.
        /// </summary>
        public bool BaixaLicencaFTP(bool exibeMensagemErro)
        {
            string tempPath = Path.GetTempPath();
            try
            {
                string remoteFileName = Settings.Default.nomeBanco.ToUpper() + ".LIC";
                string localFilePath = Path.Combine(tempPath, remoteFileName);

                // Removing any old temp copy first means that File.Exists below reflects only this
                // download.
                GerenciadorArquivos.DeletarArquivo(localFilePath);
                // Remote name is LICENCAS/<NOMEBANCO>.LIC.
                FtpWeb.DownloadArquivo("LICENCAS/" + remoteFileName, localFilePath);
                // Polls once per second for up to three seconds for the downloaded file to appear.
                short count = 0;
                while (!File.Exists(localFilePath) && count < 3)
                {
                    Thread.Sleep(1000);
                    ++count;
                }

                string pastaDestino = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
                string destinoArquivoLic = Path.Combine(pastaDestino, remoteFileName);
                // Decoding also updates Login.ValidadeLicenca. A file without any licence marker
                // still counts as valid here, because DescriptoLicencaArquivoLic returns true in
                // that case.
                if (File.Exists(localFilePath) && DescriptoLicencaArquivoLic(localFilePath))
                {
                    // The copy is kept only if the Atualizacao folder already exists; it is not
                    // created here.
                    if (Directory.Exists(pastaDestino))
                        GerenciadorArquivos.MoverArquivo(localFilePath, destinoArquivoLic);
                    // Removes the temp copy when it was not moved, so a stale file cannot be
                    // picked up by the next call's File.Exists.
                    GerenciadorArquivos.DeletarArquivo(localFilePath);
                }

                #region ACESSOCLI - ENVIO ARQUIVO INFORMA ACESSO DA VERSAO
                try
                {
                    // Log name is <BANCO>_<SISTEMA>_<MACHINE>.LOG, with the machine name passed
                    // through RemoveAcentos and uppercased. For example, "loja", "Frota" and
                    // "caixa-1" give LOJA_FROTA_CAIXA-1.LOG.
                    string acessoCliXXX = Settings.Default.nomeBanco.ToUpper() + "_" + Login.NomeSistema.ToUpper() + "_" + SystemInformation.ComputerName.RemoveAcentos().ToUpper() + ".LOG";

                    string acessoCliFullPath = Path.Combine(tempPath, acessoCliXXX);

                    // The VALIDADE_LICENCA_ line uses the same key format that
                    // DescriptoLicencaArquivoLic searches for: the system name without hyphens, in
                    // upper case.
                    string txt = "Sistema:" + Login.NomeSistema.ToUpper() + " Titanium " + Login.VersaoSistema + "\r\n"
                                + "VALIDADE_LICENCA_" + Login.NomeSistema.Replace("-", "").ToUpper() + ":" + Login.ValidadeLicenca.ToShortDateString() + "\r\n"
                                + "Acessado em " + DateTime.Now + " por " + Login.UsuarioRegistrado.nome_usuario + "\r\n"
                                + "Ponto de Acesso :" + SystemInformation.ComputerName + " Tempo de Carga:" + GerenciadorTempo.TempoDecorridoHhMmSs(Login.HoraLogin, DateTime.Now) + "\r\n"
                                + "MAC ADDRESS :" + Login.PontoDeAcesso.nume_mac_address + "\r\n"
                                + "Nome do Servidor:" + Settings.Default.enderecoBanco + "\r\n"
                                + "Banco de Dados  :" + Settings.Default.nomeBanco + "\r\n"
                                + "Empresa :" + Login.EmpresaRegistrada.nome_fantasia + " Fone:" + Login.EmpresaRegistrada.fone_primario + "\r\n"
                                + "Cliente Valrazo :" + Login.EmpresaRegistrada.sistema_clientepacto.nome_fantasia+ "\r\n"
                                + "Cadastrado em :" + (Login.ClienteValrazo.data_cadastro.HasValue ? Login.ClienteValrazo.data_cadastro.GetValueOrDefault() : DateTime.MinValue).ToShortDateString() + "\r\n";

                    // contPontos counts and pontosDeAcesso lists the access points that stay
                    // active; all others are deactivated in the loop.
                    short contPontos = 0;
                    string pontosDeAcesso = "";
                    // Newest logins come first, so the listing in the log runs from most to least
                    // recent.
                    foreach (var itemPonto in Login.ContextoTitanium.sistema_ponto_de_acesso.OrderByDescending(d => d.data_hora_login).ToList())
                    {
                        if (!itemPonto.data_hora_login.HasValue)
                        {
                            // A missing login time becomes MinValue in the tracked entity. Its day
                            // difference is then huge, which sends it to the deactivation branch.
                            itemPonto.data_hora_login = DateTime.MinValue;
                        }

                        // Kept only if active and logged in within 90 days. Today 10 April with a
                        // last login on 5 January is 95 days, so the point is deactivated.
                        if (DateTime.Today.Subtract(itemPonto.data_hora_login.Value).Days <= 90 && itemPonto.stat_ativo.EhVerdadeiro())
                        {
                            contPontos++;
                            // Names are cut and padded to 20 characters so the columns line up in
                            // the log.
                            pontosDeAcesso += " Ponto de Acesso:" + itemPonto.nome_ponto_de_acesso.Trunca(20).PadRight(20, ' ') +
                                                  " Cadastro:" + itemPonto.data_cadastro +
                                                  " " + itemPonto.nome_usuario_cadastro.Trunca(20).PadRight(20, ' ') +
                                                  "  Login:" + itemPonto.data_hora_login +
                                                  " " + itemPonto.nome_usuario_login +
                                                  "\r\n";
                        }
                        else
                        {
                            itemPonto.stat_ativo = false;
                            // The end date is filled only when empty, so an earlier recorded end
                            // date is kept.
                            if (itemPonto.data_final_atividade.EstaNullOuMinValue())
                            {
                                itemPonto.data_final_atividade = itemPonto.data_hora_login;
                            }
                            // Saves after each deactivation, which also persists the MinValue
                            // login times set above.
                            Login.ContextoTitanium.SaveChanges();
                        }
                    }
                    // Count is zero-padded to three digits, so 7 becomes "007".
                    txt += "PONTOS_DE_ACESSO_ATIVOS:" + contPontos.ToString().PadLeft(3, '0') + "\r\n";
                    txt += pontosDeAcesso;

                    // Counted with its own query before the companies are listed.
                    txt += "EMPRESAS_ATIVAS:" + Login.ContextoTitanium.sistema_empresa.Count(p => p.stat_ativa).ToString().PadLeft(3, '0') + "\r\n";
                    foreach (var empresa in Login.ContextoTitanium.sistema_empresa.Where(p => p.stat_ativa).ToList())
                    {
                        txt += " EMPRESA_FILIAL:" + empresa.nome_razao_social + " / " +
                               empresa.nome_fantasia + " / " +
                               (string.IsNullOrEmpty(empresa.nume_cnpj) ? "CPF:" + empresa.nume_cpf : "CNPJ:" + empresa.nume_cnpj) +
                               " /  DATA_CADASTRO:" + empresa.data_inicio +

                               "\r\n";
                    }


                    //CERTIFICADOS INSTALADOS PARA FICAR CONSTANTE DO LOG DO CENTRAL DE CONTROLE 
                    try
                    {

                        // Certificate lines are added only when the company exists and a validity
                        // date is set. The inner try means a failure here still lets the log be
                        // written.
                        foreach (var itemCertificado in Login.ContextoTitanium.fiscal_emissor_nf.ToList())
                        {
                            sistema_empresa empresa = Login.ContextoTitanium.sistema_empresa.FirstOrDefault(q => q.codi_empresa == itemCertificado.codi_empresa);

                            if (empresa != null && !GerenciadorObjetos.EstaNullOuMinValue(itemCertificado.data_validade_certificado_digital))
                            {
                                txt += "\r\n" +
                                       "CERTIFICADO_INSTALADO:" + empresa.nome_razao_social + " / " +
                                       empresa.nome_fantasia + " / " +
                                       (string.IsNullOrEmpty(empresa.nume_cnpj) ? "CPF:" + empresa.nume_cpf : "CNPJ:" + empresa.nume_cnpj) +
                                       " /  VALIDADE_CERTIFICADO:" + itemCertificado.data_validade_certificado_digital.Value.ToShortDateString();
                            }
                        }

                    }
                    catch (Exception)
                    {
                    }

                    // The log is always rewritten locally, even when no upload follows.
                    GerenciadorArquivos.GravarArquivoTxt(txt, acessoCliFullPath);

                    // The default of yesterday makes the comparison below force an upload when the
                    // server date cannot be read.
                    DateTime dataCriacaoFileNoServer = DateTime.Today.AddDays(-1);
                    try
                    {
                        dataCriacaoFileNoServer = FtpWeb.ObterDataDoArquivo("ACESSOCLI/" + acessoCliXXX);
                    }
                    catch (Exception)
                    {
                        dataCriacaoFileNoServer = DateTime.Today.AddDays(-1);
                    }

                    // Uploads at most once per day. A server copy dated today skips the upload;
                    // one dated yesterday, or any failed lookup, triggers it.
                    if (dataCriacaoFileNoServer.Date != DateTime.Today)
                    {
                        try
                        {
                            FtpWeb.UploadArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo,
                                Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, "ACESSOCLI/", acessoCliFullPath);
                        }
                        catch (Exception)
                        {
                            // A failed upload returns false, which makes CheckLicenca fall back to
                            // the local Atualizacao\<NOMEBANCO>.LIC file.
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors while building the log are shown only when the licence is already
                    // past; in every case the method still returns true.
                    if (Login.ValidadeLicenca < DateTime.Today)
                        ExcecaoValrazo.mostrarMensagem("Não foi possível atualizar a Licença de Uso do Sistema ", null, ex, false);
                }

                #endregion
            }
            catch
            {
                // Failures before the log section, such as the download or the move, return false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a .LIC file and sets Login.ValidadeLicenca from one of two formats. The first is a
        /// plain VALIDADE_LICENCA_&lt;SISTEMA&gt;: line. The second is an encoded "&lt;software&gt;
        /// - Expira em:" entry as written by GravaLicencaFTP. Returns true when neither marker is
        /// present and leaves the date unchanged.
        /// </summary>
        public static bool DescriptoLicencaArquivoLic(string arquivoLic)
        {
            // The file is read whole before any search; a missing file throws from here to the
            // caller.
            StreamReader streamReader = new StreamReader(arquivoLic);
            string txt = streamReader.ReadToEnd();
            streamReader.Close();

            // Hyphens are removed so "G-Doc" looks for VALIDADE_LICENCA_GDOC:.
            string procurar = "VALIDADE_LICENCA_" + Login.NomeSistema.Replace("-", "").ToUpper() + ":";
            if (txt.Contains(procurar))
            {
                int setStart = txt.IndexOf(procurar, StringComparison.InvariantCulture) + procurar.Length;
                // Takes exactly 10 characters after the key; fewer remaining characters throw, and
                // that exception is not caught in this method.
                string validadeLicenca = txt.Substring(setStart, 10);
                // A failed parse leaves MinValue in Login.ValidadeLicenca and reports false.
                if (!DateTime.TryParse(validadeLicenca, out Login.ValidadeLicenca))
                    return false;
            }
            else
            {
                // The marker is the converted name of Login.CodigoSoftware followed by " - Expira
                // em:". A null conversion leaves just " - Expira em:", which matches any entry.
                procurar = new ConversorNomeSoftware().Convert(Login.CodigoSoftware, null, null, null)?.ToString() + " - Expira em:";
                if (txt.Contains(procurar))
                {
                    try
                    {
                        // Busca posição que contem descrição da licença
                        int startIndex = txt.IndexOf(procurar, 0, StringComparison.Ordinal);

                        // Soma o tamanho para descarta o titulo
                        startIndex += procurar.Length + 13; // 13 caracteres de data  Ex: dd/MM/yyyy - 

                        // Subtrai a posição de início com o tamanho total, assim obtendo o tamanho que falta para chegar no final.
                        int numeroChar = txt.Length - startIndex;

                        // Pega apenas a parte da STRING que interessa (descrição da licença)
                        string textoData = txt.Substring(startIndex, numeroChar);

                        // When another entry follows, only the text up to the first space is kept
                        // and passed through RemoveNaoNumeros.
                        if(textoData.Contains("Expira em:"))
                        {
                            textoData = textoData.Split(' ')[0].RemoveNaoNumeros();                            
                        }

                        // Line breaks are removed so that the text splits cleanly into three-digit
                        // groups.
                        textoData = textoData.Replace("\r", "").Replace("\n", "");
                        string licencaDescriptografa = "";
                        // Each three-digit group is a character code offset by three times its
                        // position. With n characters decoded so far, the next one is the group
                        // minus 3n; a group of 100 in third place gives code 94. A length that is
                        // not a multiple of three throws and returns false.
                        for (int i = 0; i < textoData.Length; i += 3)
                        {
                            int asc = int.Parse(textoData.Substring(i, 3));
                            string desc = Convert.ToChar(asc - (licencaDescriptografa.Length * 3)).ToString();
                            licencaDescriptografa += desc;
                        }

                        // Characters 0–2 are skipped; characters 3–5 hold the software code.
                        short codiSoftware = short.Parse(licencaDescriptografa.Substring(3, 3));
                        // The date fields are taken out of order: day at 6–7, year at 8–11 and
                        // month at 12–13.
                        int dia = int.Parse(licencaDescriptografa.Substring(6, 2));
                        int mes = int.Parse(licencaDescriptografa.Substring(12, 2));
                        int ano = int.Parse(licencaDescriptografa.Substring(8, 4));
                        // The decoded year is shifted by the length of the database name. Base
                        // year 2020 with database "loja" (4 characters) gives 2024; an impossible
                        // day or month throws and returns false.
                        DateTime validadeLicenca = new DateTime(ano, mes, dia).AddYears(Settings.Default.nomeBanco.Length);
                        // The name runs from position 14 up to the last six characters. Those six
                        // are a two-digit licence count followed by a four-digit company count.
                        string nomeLicenca = licencaDescriptografa.Substring(14, licencaDescriptografa.Length - 20);
                        // Both counts are stored before the identity check below, so they are
                        // updated even when the entry belongs to another software or database.
                        Login.QuantidadeLicencas = Convert.ToInt16(licencaDescriptografa.Substring(licencaDescriptografa.Length - 6, 2));
                        Login.QuantidadeEmpresasFiliais = Convert.ToInt16(licencaDescriptografa.Substring(licencaDescriptografa.Length - 4, 4));

                        // The date is applied only when both the software code and the name (the
                        // upper-case database name) match. Otherwise the method still returns true
                        // with the date unchanged.
                        if (codiSoftware == Login.CodigoSoftware && nomeLicenca == Settings.Default.nomeBanco.ToUpper())
                            Login.ValidadeLicenca = validadeLicenca;
                    }
                    catch (Exception)
                    {
                        // Any parse or substring failure while decoding reports false without
                        // changing Login.ValidadeLicenca.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches the current licence file, replaces or appends the entry for licencaSoftware, and
        /// writes it back. The share is tried when Login.BancoAdmValrazo is set, and FTP otherwise
        /// or when both share attempts fail. Status messages report progress; nothing is returned.
        /// </summary>
        public static void GravaLicencaFTP(SelecaoLicencaSoftwareItem licencaSoftware, string codigoOffLine)
        {
            MensagemStatus.ExibeStatus("Verificando a Licença nos Servidores Valrazo...\n" +
                                       "Código de Liberação Off Line " + codigoOffLine, CorFundo.CINZA);

            // The file is named after licencaSoftware.Licenca, not after the local database.
            string nomeLicenca = licencaSoftware.Licenca + ".LIC";
            string tempFile = Path.Combine(Path.GetTempPath(), nomeLicenca);
            // Entry format is "<software> - Expira em:<date> - <key>". With a 10-character date,
            // the 13 characters that DescriptoLicencaArquivoLic skips are exactly the date plus "
            // - ".
            string relatorio = licencaSoftware.NomeSoftware + " - Expira em:" +
                licencaSoftware.ValidadeLicenca.ToShortDateString() + " - " + licencaSoftware.ChaveAutenticacao;
            string fullFileNameLic = Path.Combine("\\\\", Settings.Default.enderecoBanco, "webpacto", "licencas", nomeLicenca);

            // Clearing the temp file first means File.Exists below reflects only this fetch.
            GerenciadorArquivos.DeletarArquivo(tempFile);
            bool copyErrf = false;
                if (Login.BancoAdmValrazo)
                {
                    // The share named in enderecoBanco is tried first, then the fixed \\SERVIDOR
                    // share.
                    if (!GerenciadorArquivos.CopiarArquivo(fullFileNameLic, tempFile, false))
                    {
                        fullFileNameLic = Path.Combine("\\\\SERVIDOR", "webpacto", "licencas", nomeLicenca);
                        if (!GerenciadorArquivos.CopiarArquivo(fullFileNameLic, tempFile, true))
                            copyErrf = true;
                    }
                }
                else
                    copyErrf = true;
                // Falls back to FTP when both share copies failed or the database is not the admin
                // one.
                if (copyErrf)
                    FtpWeb.DownloadArquivo("LICENCAS/" + nomeLicenca, tempFile);

            string text = "";
            // The status colour separates updating an existing file from registering a new one.
            if (File.Exists(tempFile))
            {
                StreamReader f = new StreamReader(tempFile);
                text = f.ReadToEnd();
                f.Close();

                MensagemStatus.ExibeStatus("Atualizando a Licença nos Servidores Valrazo...\n" +
                                           "Código de Liberação Off Line " + codigoOffLine, CorFundo.LARANJA);
            }
            else
            {
                MensagemStatus.ExibeStatus("Código de Liberação Off Line " + codigoOffLine + "\n" +
                                           "Registrando a Licença nos Servidores Valrazo...", CorFundo.VERDE);
            }

            string osText = "";
            // An entry for the same software is replaced in place. Text before it is kept, then
            // the new entry is written, then the old text resumes after as many characters as the
            // new entry has. For an entry found at 50 whose new text is 60 characters long, the
            // old text continues from 110.
            if (text.Contains(licencaSoftware.NomeSoftware + " - Expira em:"))
            {
                int startIndex = text.IndexOf(licencaSoftware.NomeSoftware + " - Expira em:", 0, StringComparison.Ordinal);

                // An entry at position 0 has nothing before it to keep.
                if (startIndex > 0)
                {
                    osText = text.Substring(0, startIndex);
                }
                osText += relatorio;

                int index = startIndex + relatorio.Length;
                osText += text.Substring(index, text.Length - index);
            }
            else if (text.Contains(" - Expira em:"))
            {
                // Entries for other software are kept, and the new one is appended on its own
                // line.
                osText = text + "\r\n" + relatorio;
            }
            else
                osText = relatorio;
            
                copyErrf = false;
                // The merged text overwrites the temp file, which is then copied by the same route
                // order used for reading.
                Titanium.Utilitarios.GerenciadorArquivos.GravarArquivoTxt(osText, tempFile);
                if (Login.BancoAdmValrazo)
                {
                    fullFileNameLic = Path.Combine("\\\\", Settings.Default.enderecoBanco, "webpacto", "licencas", nomeLicenca);

                    if (!GerenciadorArquivos.CopiarArquivo(tempFile, fullFileNameLic, false))
                    {
                        fullFileNameLic = Path.Combine("\\\\SERVIDOR", "webpacto", "licencas", nomeLicenca);
                        if (!GerenciadorArquivos.CopiarArquivo(tempFile, fullFileNameLic, true))
                            copyErrf = true;
                    }
                }
                else
                    copyErrf = true;
                // Upload goes to the LICENCAS/ folder, the same one that BaixaLicencaFTP downloads
                // from.
                if (copyErrf)
                {
                    try
                    {
                        FtpWeb.UploadArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo,
                            "usuario_ftp", Login.SenhaFtpValrazo,
                            "LICENCAS/", tempFile);
                    }
                    catch (Exception exception)
                    {
                        // The upload error is shown to the user and not rethrown, so the caller
                        // cannot tell that it failed.
                        MensagemAlerta.Exibe("Houve erro na geração da Licença\n" + exception, CorFundo.CINZA, 0);
                    }
                }

        }

        /// <summary>
        /// Returns true only on a business day when the licence expired more than 31 days ago. On
        /// non-business days, or with no usable date, it returns false.
        /// </summary>
        public static bool SistemaBloqueado()
        {
            if (!GerenciadorObjetos.EstaNullOuMinValue(Login.ValidadeLicenca) && Login.ValidadeLicenca < DateTime.Today)
            {
                // Starts a background recheck without the expiry message. The checks below use
                // Login.ValidadeLicenca as it stands when this call returns.
                CheckLicenca(Login.ContextoTitanium,false);
                
                if (!GerenciadorData.EhDiaUtil(DateTime.Today))
                    return false;

                // Expiries more than five days old show the renewal message. With today on 20
                // February, 10 February (10 days) is warned but not blocked, while 10 January (41
                // days) is warned and blocked.
                if (Login.ValidadeLicenca < DateTime.Today.AddDays(-5))
                {
                    MensagemAlerta.Exibe(
                        "A Licença de Uso do " + Login.NomeSistema.ToUpper() + " Titanium expirou em " + Login.ValidadeLicenca.ToShortDateString() + ".\n\n" +
                        "Para evitar o bloqueio das funcionalidades, solicite a renovação.\n\n" +
                        "Nossa  equipe está a disposição para  auxiliar, via Fone e Whatsapp.\n\n" +
                        "   Financeiro:(00)5550-0100    Suporte Técnico:(00) 95550-0100."
                        ,CorFundo.CINZACLARO,0);
                    // Blocking starts only beyond 31 days; between 5 and 31 days the user is only
                    // warned.
                    return Login.ValidadeLicenca < DateTime.Today.AddDays(-31);
                }
            }
            return false;
        }
    }
}
