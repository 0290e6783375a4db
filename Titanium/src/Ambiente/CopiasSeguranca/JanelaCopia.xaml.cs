/*
 * Lets the user start a backup copy of the system. List item 0 copies to a folder the user picks
 * and item 1 sends the copy to remote servers; either is chosen by double-click or Enter.
 * ExecutaAcao refuses to start while GerenciadorBackup reports a backup in progress. Otherwise it
 * asks for confirmation, hides this window and runs the copy on a BackgroundWorker. The worker
 * relays each task change of the GerenciadorBackup to the owner window's status text. On
 * completion it shows a success message with the elapsed time or the error, then closes this
 * window. The owner must be a Principal, since the progress and completion handlers cast Owner to
 * it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using MessageBox = System.Windows.Forms.MessageBox;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;

namespace Titanium.Ambiente.CopiasSeguranca
{
    /// <summary>
    /// JanelaCopia.xaml
    /// </summary>
    public partial class JanelaCopia : Window
    {
        public JanelaCopia()
        {
            InitializeComponent();
        }
        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void TipoOperacaoVendaOrcamentoListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecutaAcao();
        }
        /// <summary>
        /// Public entry point shared by the double-click and Enter handlers; any selection other
        /// than index 0 or 1, including none (-1), does nothing.
        /// </summary>
        public void ExecutaAcao()
        {
            if (GerenciadorBackup.OperacaoBackupEmAndamento)
                MensagemAlerta.Exibe(
                                     Login.UsuarioRegistrado.nome_usuario +
                                     ", Já existe uma Cópia de Segurança em andamento. Aguarde seu término e tente novamente.",
                                     CorFundo.VERMELHO);
            else if (tipoOperacaoVendaOrcamentoListBox.SelectedIndex == 0)
            {
                FolderBrowserDialog fd = new FolderBrowserDialog();
                fd.ShowNewFolderButton = true;
                // The user's saved default backup folder opens the dialog there; when no value is
                // stored the dialog keeps its own starting folder.
                string strLocal = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_PADRAO_BACKUP_LOCAL);
                if (!string.IsNullOrEmpty(strLocal))
                    fd.SelectedPath = strLocal;
                System.Windows.Forms.DialogResult resultado = fd.ShowDialog();
                if (resultado == System.Windows.Forms.DialogResult.OK)
                {
                    string local = fd.SelectedPath;
                    // A different folder becomes the new default before the confirmation question,
                    // so it stays saved even when the user answers No.
                    if (local != strLocal)
                        GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_PADRAO_BACKUP_LOCAL, local);
                    MessageBoxResult msg = System.Windows.MessageBox.Show("Deseja realmente salvar Cópia de Segurança em \"" + local + "\"?",
                        "Confirmação", MessageBoxButton.YesNo);
                    if (msg != MessageBoxResult.Yes) return;
                    // Hides rather than closes, because the worker's handlers still use Owner and
                    // call Close() on this instance when the work ends.
                    Hide();
                    // Taken after confirmation, so the elapsed time in the success message
                    // excludes the time spent in the dialogs.
                    DateTime horaInicio = DateTime.Now;
                    var gerenciadorBackup = new GerenciadorBackup();
                    BackgroundWorker backupWorker = new BackgroundWorker();
                    backupWorker.WorkerReportsProgress = true;
                    backupWorker.DoWork += (o, args) =>
                        {
                            // Subscribed inside DoWork, so the event is raised on the worker
                            // thread; ReportProgress carries the task text as UserState to the UI
                            // thread, and the percentage 0 is not used.
                            gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                                {
                                    backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                                };
                            // Result is true on success and otherwise the manager's ErroOcorrido;
                            // the completion handler tells the two apart by whether Result is a
                            // bool.
                            bool copiaRealizada = gerenciadorBackup.ExecutaBackupSistemaArquivosLocal(local, true);
                            if (copiaRealizada)
                                args.Result = true;
                            else
                                args.Result = gerenciadorBackup.ErroOcorrido;
                        };
                    // Runs on the UI thread, because the worker was created there, so it can set
                    // the owner's status directly.
                    backupWorker.ProgressChanged += (o, args) =>
                        {
                            ((Principal)Owner).StatusAtual = args.UserState.ToString();
                        };
                    backupWorker.RunWorkerCompleted += (o, args) =>
                        {
                            if (args.Result is bool)
                            {
                                ((Principal)Owner).StatusAtual = "";
                                MensagemAlerta.Exibe(
                                                     Login.UsuarioRegistrado.nome_usuario +
                                                     ", a Cópia de Segurança foi realizada com sucesso em " +
                                                     GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) +
                                                     ".", CorFundo.VERDE);
                            }
                            else
                            {
                                // Any non-bool Result is treated as the exception to show, so
                                // ErroOcorrido is expected to hold an Exception when the copy
                                // fails.
                                ExcecaoValrazo.mostrarMensagem(
                                                             "Ocorreu um erro ao efetuar a cópia de segurança.",
                                                             null,
                                                             (Exception)args.Result,
                                                             false);
                                ((Principal)Owner).StatusAtual = "";
                            }
                            Close();
                        };
                    backupWorker.RunWorkerAsync();
                }
            }
            else if (tipoOperacaoVendaOrcamentoListBox.SelectedIndex == 1)
            {
                // The remote branch has no folder dialog: it goes straight to confirmation, shows
                // a checking message in the owner's status at once, and passes null as the first
                // argument to ExecutaBackupFTP.
                MessageBoxResult msg = System.Windows.MessageBox.Show("Deseja enviar a Cópia de Segurança para os Servidores Nuvora?", "Confirmação", MessageBoxButton.YesNo);
                if (msg != MessageBoxResult.Yes) return;
                Hide();
                DateTime horaInicio = DateTime.Now;
                ((Principal)Owner).StatusAtual = "Verificando Cópias de Segurança efetuadas.";
                var gerenciadorBackup = new GerenciadorBackup();
                BackgroundWorker backupWorker = new BackgroundWorker();
                backupWorker.WorkerReportsProgress = true;
                backupWorker.DoWork += (o, args) =>
                    {
                        gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                            {
                                backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                            };
                        bool resultado = gerenciadorBackup.ExecutaBackupFTP(null, true);
                        if (resultado)
                            args.Result = true;
                        else
                            args.Result = gerenciadorBackup.ErroOcorrido;
                    };
                backupWorker.ProgressChanged += (o, args) =>
                    {
                        ((Principal)Owner).StatusAtual = args.UserState.ToString();
                    };
                // Same completion handling as the local copy: success message with elapsed time or
                // the error, status cleared, window closed.
                backupWorker.RunWorkerCompleted += (o, args) =>
                    {
                        if (args.Result is bool)
                        {
                            ((Principal)Owner).StatusAtual = "";
                            MensagemAlerta.Exibe(
                                                 Login.UsuarioRegistrado.nome_usuario +
                                                 ", a Cópia de Segurança foi realizada com sucesso em " +
                                                 GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) +
                                                 ".", CorFundo.VERDE);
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
        }

        /// <summary>
        /// Sends two Tab key presses through the system keyboard input on load, moving keyboard
        /// focus forward twice from where the window puts it.
        /// </summary>
        private void JanelaCopia_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Preview handling sees Escape and Enter before the focused control does; Enter is marked
        /// handled so that control does not also act on it.
        /// </summary>
        private void JanelaCopia_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
            else if (e.Key == Key.Return)
            {
                e.Handled = true;
                ExecutaAcao();
            }
        }
    }
}
