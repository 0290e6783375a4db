/*
 * Main window that, when constructed, uses reflection to create an instance of each
 * RegraExclusaoCreator subclass found in the assemblies the entry assembly references. The static
 * ObterInformacoesRodape builds the footer's license and boleto state from Login,
 * GerenciadorPermissoes and GerenciadorHttp. Callers register task types with
 * AdicionaMovimentoAutomatico and then call ExecutaMovimentosAutomaticos. That method uses one log
 * file both as a run-in-progress marker and as a throttle, then runs the tasks on a
 * BackgroundWorker. AtualizaPermissoesBotoes reloads the buttons on every tab of PanoramaAtual.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Timers;
using Titanium.Utilitarios;
using Titanium.Controles;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using System.Windows.Media;
using System.Data;
using System.Management;

namespace Titanium
{
    public class Principal : MetroWindow
    {

        #region PROPERTIES

        private string _statusAtual;

        #region TIPOS PRINCIPAL

        /// <summary>
        /// Footer state filled by ObterInformacoesRodape; fields it does not set stay null or
        /// false, so unset brushes and messages are null.
        /// </summary>
        public class InfoRodape
        {
            public string MensagemValidadeLicenca { get; set; }
            public Brush CorFundo { get; set; }
            public Brush CorTexto { get; set; }
            public string MensagemBoleto { get; set; }
            public bool MostrarBoleto { get; set; }
            public bool MostrarLicenca { get; set; }
        }

        #endregion

        #endregion

        #region FIELDS

        public static bool TeclaUpPressionada = false;
        List<Type> TiposMovimentosAutomaticos;

        #endregion

        #region DELEGATES

        //aqui vão os delegates dos eventos
        public event EventHandler StatusAtualAlterado;


        #endregion

        #region PROPERTIES

        /// <summary>
        /// Every assignment raises StatusAtualAlterado, even when the value is unchanged, and
        /// passes null for both sender and event args.
        /// </summary>
        public string StatusAtual
        {
            get { return _statusAtual; }
            set
            {
                _statusAtual = value;
                StatusAtualAlterado?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Set once, when the class's static fields are initialized, not each time a window is
        /// constructed.
        /// </summary>
        public static DateTime HoraInicioCarga = DateTime.Now;
        
        public Brush CorMenu = new BrushConverter().ConvertFromString("White") as Brush;

        #endregion

        #region CONSTRUTOR

        public Principal()
        {
            // Only types whose direct base type is RegraExclusaoCreator and that have a public
            // parameterless constructor are created, so each one's constructor runs here.
            CriarInstancias<RegraExclusaoCreator>();
        }

        #endregion

        #region METODOS ESTÁTICOS

        public static InfoRodape ObterInformacoesRodape()
        {
            InfoRodape infoRodape = new InfoRodape();

            // When this Login flag is set, the footer shows the day's password instead of license
            // data, and the boleto check is skipped entirely.
            if (Login.BancoAdmValrazo)
            {
                infoRodape.MostrarLicenca = true;
                infoRodape.MensagemValidadeLicenca = "Senha do Dia: " + Login.ObterSenhaDoDia();
                infoRodape.CorFundo = Brushes.Transparent;
                infoRodape.CorTexto = Brushes.Black;
            }
            else
            {
                // An empty or minimum license date leaves MostrarLicenca and MostrarBoleto false,
                // so nothing is shown.
                if (!Login.ValidadeLicenca.EstaNullOuMinValue())
                {
                    infoRodape.MensagemValidadeLicenca = "Validade da Licença:" + Login.ValidadeLicenca.ToShortDateString();
                    infoRodape.CorTexto = Brushes.Black;
                    infoRodape.CorFundo = Brushes.Transparent;
                    // The two checks overlap on purpose. For a license that expired 5 days ago,
                    // both match and the last one wins, giving yellow text on dark red. For one
                    // that expired exactly 3 days ago, only this check matches, giving a dark gray
                    // background with black text.
                    if (Login.ValidadeLicenca < DateTime.Today.AddDays(-2))
                    {
                        infoRodape.MostrarLicenca = true;
                        infoRodape.CorFundo = Brushes.DarkGray;
                    }
                    if (Login.ValidadeLicenca < DateTime.Today.AddDays(-3))
                    {
                        infoRodape.MostrarLicenca = true;
                        infoRodape.CorTexto = Brushes.Yellow;
                        infoRodape.CorFundo = Brushes.DarkRed;
                    }

                    if (GerenciadorPermissoes.DonwloadBoletoValrazo())
                    {
                        if (GerenciadorHttp.BoletosValrazoDisponiveis(Settings.Default.nomeBanco.ToUpper()).Any())
                        {
                            infoRodape.MostrarBoleto = true;
                            infoRodape.MensagemBoleto = "Boleto Disponível";
                        }
                        else if (Login.ValidadeLicenca < DateTime.Today.AddDays(2))
                        {
                            infoRodape.MostrarBoleto = true;
                            infoRodape.MensagemBoleto = "Solicitar Boleto";
                        }
                    }
                }
            }

            return infoRodape;
        }

        #endregion
        
        #region METODOS

        private void CriarInstancias<T>()
        {
            List<T> LstRetorno = new List<T>();

            System.Reflection.Assembly assem = System.Reflection.Assembly.GetEntryAssembly();

            foreach (var referencedAssembly in assem.GetReferencedAssemblies())
            {
                try
                {
                    var assembly = System.Reflection.Assembly.Load(referencedAssembly.ToString());

                    // Compares BaseType exactly, so a class that derives from T only through an
                    // intermediate class is not matched.
                    var lstClasses = assembly.GetTypes().Where(t => (t.BaseType == typeof(T) && t.GetConstructor(Type.EmptyTypes) != null)).Select(t => (T)Activator.CreateInstance(t)).ToList();

                    LstRetorno.AddRange(lstClasses);

                }
                catch (System.Reflection.ReflectionTypeLoadException ex)
                {
                    List<string> lstMensagemErro = new List<string>();

                    foreach (var erro in ex.LoaderExceptions.ToList())
                    {
                        lstMensagemErro.Add(erro.ToString());
                    }

                    ExcecaoValrazo.mostrarMensagem("Falha ao Criar Instâncias ", lstMensagemErro, ex, false);
                }
            }
        }

        #endregion

        #region METODOS PUBLICO

        public void AtualizaPermissoesBotoes()
        {
            #region BOTÕES

            foreach (TabItem item in PanoramaAtual.Items)
            {
                // Each tab's Content is expected to be a Panorama whose Principal collection holds
                // PrincipalButton items.
                foreach (PrincipalButton botao in (item.Content as Panorama).Principal)
                {
                    botao.Recarrega();
                }
            }

            #endregion
        }

        /// <summary>
        /// The list is created on first use. Registering the same type twice makes it run twice.
        /// </summary>
        public void AdicionaMovimentoAutomatico(Type tipoMovimentoAutomatico)
        {
            if (TiposMovimentosAutomaticos == null)
                TiposMovimentosAutomaticos = new List<Type>();

            TiposMovimentosAutomaticos.Add(tipoMovimentoAutomatico);
        }

        public void ExecutaMovimentosAutomaticos()
        {
            bool executaMovimentosAutomaticos = true;

            // The log in Login's common-files folder is shared state: the worker writes an
            // in-progress marker to it first, and overwrites it with the full record only after a
            // run with no failures.
            string arquivoLog = Path.Combine(Login.PastaArquivosComunsValrazo, "Log", Login.NomeSistema + "_" + "TarefasAutomaticas.log");

            if (File.Exists(arquivoLog))
            {
                string conteudoArqLog = "";

                try
                {
                    StreamReader sr = new StreamReader(arquivoLog);
                    conteudoArqLog = sr.ReadToEnd().ToUpper();
                    sr.Close();
                }
                catch (Exception)
                { }

                if (!string.IsNullOrEmpty(conteudoArqLog))
                {
                    int inicioHoraInicio = conteudoArqLog.IndexOf("HORA_INICIO:", StringComparison.InvariantCulture);
                    int inicioHoraTermino = conteudoArqLog.IndexOf("HORA_TERMINO:", StringComparison.InvariantCulture);

                    // The offsets 12 and 13 are the lengths of "HORA_INICIO:" and "HORA_TERMINO:".
                    // The 19 characters after each marker are taken as the timestamp text.
                    string horaInicioStr = conteudoArqLog.Substring(inicioHoraInicio + 12, 19);
                    string horaTerminoStr = conteudoArqLog.Substring(inicioHoraTermino + 13, 19);

                    DateTime horaInicioDate = DateTime.MinValue;

                    DateTime horaTerminoDate = DateTime.MinValue;

                    DateTime.TryParse(horaInicioStr, out horaInicioDate);

                    DateTime.TryParse(horaTerminoStr, out horaTerminoDate);

                    // An empty end field, as written by the in-progress marker or by a run that
                    // had failures, fails to parse and stays at MinValue. In that case the
                    // previous run is assumed to have taken 7 minutes.
                    double tempoGasto = horaTerminoDate != DateTime.MinValue ? horaTerminoDate.Subtract(horaInicioDate).TotalMinutes : 7;

                    // Tasks run only if more than the previous duration plus 3 minutes has passed
                    // since the previous start. For example, a run that went from 10:00 to 10:05
                    // blocks new runs until after 10:08. An unfinished run blocks them until after
                    // 10:10. A start time that fails to parse stays at MinValue, so the tasks run.
                    executaMovimentosAutomaticos = DateTime.Now.Subtract(horaInicioDate).TotalMinutes > tempoGasto + 3;
                }
            }

            if (!executaMovimentosAutomaticos)
                return;

            DateTime dataHoraInicioOperacao = DateTime.Now;

            string movimentosExec = "Tarefas Executadas:";

            string resultado = "";

            var worker = new BackgroundWorker();

            worker.DoWork += (s, ev) =>
              {
                  StreamWriter sw = new StreamWriter(arquivoLog);

                  try
                  {
                      // Writing the start time with an empty HORA_TERMINO tells other callers,
                      // through the check above, that a run is in progress.
                      sw.Write("HORA_INICIO:" + dataHoraInicioOperacao.ToString() + "\r\nHORA_TERMINO:" + "\r\nPONTO_DE_ACESSO:" + Environment.GetEnvironmentVariable("COMPUTERNAME"));
                      sw.Close();
                  }
                  catch (Exception)
                  { }

                  foreach (Type tipo in TiposMovimentosAutomaticos)
                  {
                      // Each registered type needs a parameterless constructor and must implement
                      // IMovimentoAutomatico. Otherwise the exception surfaces as ev.Error in
                      // RunWorkerCompleted.
                      object instancia = Activator.CreateInstance(tipo);

                      IMovimentoAutomatico movimentoAutomatico = (IMovimentoAutomatico)instancia;

                      string resultadoExecucaoMovimentoAtual = movimentoAutomatico.ExecutaMovimento();

                      // Only results other than "Sucesso" are collected. Any collected text counts
                      // as a failure below.
                      resultado += resultadoExecucaoMovimentoAtual != "Sucesso" ? resultadoExecucaoMovimentoAtual : "";

                      // With the default ToString, a type named X.MovimentoAutomatico that returns
                      // "Sucesso" appends "X:Sucesso ".
                      movimentosExec += movimentoAutomatico.ToString().Replace(".MovimentoAutomatico", "")
                      + ":" + resultadoExecucaoMovimentoAtual + " ";
                  }
              };

            worker.RunWorkerCompleted += (s, ev) =>
              {
                  // On an error or a task failure the alert is shown and the log is left with its
                  // in-progress marker. The next call therefore falls back to the 7-minute
                  // assumption.
                  if (ev.Error != null)
                      MensagemAlerta.Exibe(ev.Error.Message, CorFundo.AMARELO, 0);
                  else if (!string.IsNullOrEmpty(resultado))
                      MensagemAlerta.Exibe(resultado, CorFundo.AMARELO, 0);
                  else
                  {
                      string textoLog = "HORA_INICIO: " + dataHoraInicioOperacao.ToString() + "\r\nHORA_TERMINO:" + DateTime.Now.ToString() + "\r\nTEMPO GASTO:" + GerenciadorTempo.TempoDecorridoHhMmSs(dataHoraInicioOperacao, DateTime.Now) + "\r\nPONTO_DE_ACESSO:" + Environment.GetEnvironmentVariable("COMPUTERNAME") + "\r\n" + movimentosExec;

                      try
                      {
                          StreamWriter sw = new StreamWriter(arquivoLog);
                          sw.Write(textoLog);
                          sw.Close();
                      }
                      catch (Exception)
                      { }
                  }
              };

            worker.RunWorkerAsync();
        }

        public static void CriaTelaPrincipal()
        {

        }

        #endregion

        public Grid PainelPrincipal;
        /// <summary>
        /// Iterated by AtualizaPermissoesBotoes; every tab in it must hold a Panorama.
        /// </summary>
        public TabControl PanoramaAtual;
    }
}
