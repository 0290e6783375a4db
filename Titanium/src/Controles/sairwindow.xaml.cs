using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium.Utilitarios;
using MySql.Data.MySqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Windows.Controls;

namespace Titanium.Controles
{
    /// <summary>
    /// Janela para trocar o usuário, sair, ou efetuar o fim do dia do sistema.
    /// </summary>
    public partial class PopupSair : Window
    {
        // Constrói esta janela de trocar usuário ou encerrar o sistema
        public PopupSair()
        {
            InitializeComponent();
            // With a database other than TITANIUM, writes "name|address" to a .ini file in %TMP%
            // named after the process, up to its first '.'.
            if (Settings.Default.nomeBanco.ToUpper() != "TITANIUM")
            {
                string nomeArquivo = System.Diagnostics.Process.GetCurrentProcess().ProcessName.Split('.')[0] + ".ini";
                string nomeArquivoCaminho = Path.Combine(Environment.GetEnvironmentVariable("TMP"), nomeArquivo);
                GerenciadorArquivos.GravarArquivoTxt(Settings.Default.nomeBanco + "|" + Settings.Default.enderecoBanco, nomeArquivoCaminho);
            }
        }
        /// <summary>
        /// "T" for change user, "F" for end of day; a login window reads it after
        /// NotificaSaidaSistema.
        /// </summary>
        public static string botaoClicado = "";  // Caractere gravado neste atributo estático caso clique no botão Trocar usuário ou fim do dia.

        // Evento utilizado para notificar à janela de login que o sistema pode ser reiniciado
        public event EventHandler NotificaSaidaSistema;

        // Método executado quando o usuário clica no botão de Trocar Usuário
        public void trocarUsuarioButton_OnClick(object sender, RoutedEventArgs e)
        {
            Login.UsuarioRegistrado.data_hora_logout = DateTime.Now;
            try
            {
                Login.ContextoTitanium.SaveChanges();
            }
            catch { }
            // Saves the logout time set just above, then swaps in a new context.
            Login.ContextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium);
            Login.ContextoTitanium.CommandTimeout = 600;
            Login.ContextoTitanium.SaveChanges();
            botaoClicado = "T";
            // Throws if nobody has subscribed to the event.
            NotificaSaidaSistema.Invoke(null, null);
        }

        // Método executado quando o usuário clica no botão de Continuar
        private void continuarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // Método executado quando o usuário clica no botão de Sair
        public void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Login.UsuarioRegistrado.data_hora_logout = DateTime.Now;
                Login.ContextoTitanium.SaveChanges();
            }
            catch { }
            // The backup question comes up only when all of these hold: the software is not
            // Supra PDV, the login is not "TPS", it is after 16:00, and the user answers yes.
            bool questionaBackup = !((Login.CodigoSoftware == (int)Software.SupraPDVTitanium) ||
                                    (Login.UsuarioRegistrado.logi_usuario == "TPS") ||
                                     (DateTime.Now.TimeOfDay <= new TimeSpan(16, 00, 00)) ||
                                     (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso fazer o Backup dos Dados agora ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO, 0) != BotaoSelecao.SIM));

            if (questionaBackup)
                fimDoDiaButton_OnClick(null, null);
            else
                Application.Current.Shutdown();
        }

        // Método executado quando o usuário clica no botão de Fim do Dia
        private void fimDoDiaButton_OnClick(object sender, RoutedEventArgs e)
        {
            botaoClicado = "F";
            // Hides rather than closes so the worker's handlers still have a live window and its
            // Owner.
            Hide();
            MensagemStatus.ExibeStatus("Enviando o Backup do Fim do Dia para a webpacto...", CorFundo.CINZA);
            Login.UsuarioRegistrado.data_hora_logout = DateTime.Now;
            // This save is outside try, unlike the one in sairButton_OnClick, so a database
            // failure here stops the backup before it starts.
            Login.ContextoTitanium.SaveChanges();
            ((Principal)Owner).StatusAtual = "Conectando a um Servidor de Backup webpacto...";
            GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();
            BackgroundWorker backupWorker = new BackgroundWorker();
            backupWorker.WorkerReportsProgress = true;
            // Runs on a worker thread; the progress events send the task text to the UI thread
            // through ReportProgress.
            backupWorker.DoWork += (o, args) =>
            {
                gerenciadorBackup.TarefaAtualModificada += (b, c) => { backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual); };
                bool backupOk = gerenciadorBackup.ExecutaBackupFTP(null, true);
                if (backupOk) args.Result = true;
                else args.Result = gerenciadorBackup.ErroOcorrido;
            };
            backupWorker.ProgressChanged += (o, args) => { ((Principal)Owner).StatusAtual = args.UserState.ToString(); };
            backupWorker.RunWorkerCompleted += (o, args) =>
            {
                // DoWork leaves a bool only on success; otherwise the result is the error object,
                // cast to Exception below.
                if (args.Result is Boolean)
                {
                    ((Principal)Owner).StatusAtual = "";
                    // On success the application shuts down; on failure the error is shown and the
                    // window only closes.
                    Application.Current.Shutdown();
                }
                else
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao efetuar a cópia de segurança.", null, (Exception)args.Result, false);
                    ((Principal)Owner).StatusAtual = "";
                }
                Close();
            };
            backupWorker.RunWorkerAsync();
        }

        /* FOCO DA TELA --------------------------------------------------------*/
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LogoValrazoImage.Focus();
        }

        // Verifica se teclou ESC
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // The letter shortcuts fire from any key press in the window, since nothing here
                // takes text input.
                case Key.Escape: //Se teclou no ESC, apenas fecha a janela
                    e.Handled = true;
                    Close();
                    break;
                case Key.T: //Se Foco no Trocar Usuario
                case Key.F2:
                    trocarUsuarioButton_OnClick(null, null);
                    e.Handled = true;
                    break;
                case Key.C: //Se Foco no Continuar
                case Key.F3:
                    continuarButton_OnClick(null, null);
                    e.Handled = true;
                    break;
                case Key.S: //Se Foco no Sair
                case Key.F4:
                    sairButton_OnClick(null, null);
                    e.Handled = true;
                    break;
                case Key.F: //Se Foco no Fim do Dia
                case Key.F5:
                    fimDoDiaButton_OnClick(null, null);
                    e.Handled = true;
                    break;
            }
        }
    }
}
