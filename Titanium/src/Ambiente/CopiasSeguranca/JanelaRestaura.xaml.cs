/*
 * Restores the system from a local backup file (.bkp or .bkz) on a BackgroundWorker, behind guards
 * on who may run it and where. ExecutaAcao checks the logged-in user and database address first,
 * and also that no backup operation is running. Only then does list item 0 open a file dialog and
 * a confirmation. Progress text goes to the Principal owner's status. On success a message says
 * the system must restart, and key presses are sent before this window closes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using MessageBox = System.Windows.Forms.MessageBox;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace Titanium.Ambiente.CopiasSeguranca
{
    /// <summary>
    /// JanelaRestaura.xaml
    /// </summary>
    public partial class JanelaRestaura : Window
    {
        public JanelaRestaura()
        {
            InitializeComponent();
        }
        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void operacaoListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecutaAcao();
        }
        /// <summary>
        /// Checks run in order: the login and database address, then the address format, then any
        /// backup in progress; only when all pass does list item 0 open the file dialog, and other
        /// selections do nothing.
        /// </summary>
        private void ExecutaAcao()
        {
            if (Login.UsuarioRegistrado.logi_usuario != "BELLENO" || Settings.Default.enderecoBanco.ToUpper().Contains("REDIRECTME"))
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", essa operação é restrita ao Suporte BELLENO em ambiente controlado.", CorFundo.LARANJA);
            else if (Settings.Default.enderecoBanco.Contains("."))
                MensagemAlerta.Exibe(
                                     Login.UsuarioRegistrado.nome_usuario +
                                     ", essa operação é restrita ao Servidor em LOCALHOST ou identificado pelo seu Nome na Rede.",
                                     CorFundo.VERMELHO);
            else if (GerenciadorBackup.OperacaoBackupEmAndamento)
                MensagemAlerta.Exibe(
                                     Login.UsuarioRegistrado.nome_usuario +
                                     ", Já existe um procedimento de Cópia de Segurança em andamento. Aguarde seu término e tente novamente.",
                                     CorFundo.VERMELHO);
            else if (tipoOperacaoListBox.SelectedIndex == 0)
            {
                OpenFileDialog sfd = new OpenFileDialog();
                // Uses the same saved default folder as the backup window as the dialog's starting
                // directory, but this window never changes it.
                string strLocal = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_PADRAO_BACKUP_LOCAL);
                sfd.Filter = "Arquivos de Backup (*.bkp e *.bkz)|*.bkp;*.bkz";
                if (!string.IsNullOrEmpty(strLocal))
                    sfd.InitialDirectory = strLocal;
                System.Windows.Forms.DialogResult resultado = sfd.ShowDialog();
                if (resultado == System.Windows.Forms.DialogResult.OK)
                {
                    string caminhoArquivo = sfd.FileName;
                    MessageBoxResult msg = System.Windows.MessageBox.Show("Deseja realmente carregar Cópia de Segurança a partir de \"" + caminhoArquivo + "\"?",
                        "Confirmação", MessageBoxButton.YesNo);
                    if (msg != MessageBoxResult.Yes) return;
                    Hide();
                    var gerenciadorBackup = new GerenciadorBackup();
                    // Taken after confirmation, so the reported restore time covers only the
                    // worker's run.
                    DateTime horaInicio = DateTime.Now;
                    BackgroundWorker backupWorker = new BackgroundWorker();
                    backupWorker.WorkerReportsProgress = true;
                    backupWorker.DoWork += (o, args) =>
                        {
                            gerenciadorBackup.TarefaAtualModificada += (b, c) =>
                                {
                                    backupWorker.ReportProgress(0, gerenciadorBackup.TarefaAtual);
                                };
                            // True becomes Result on success; otherwise ErroOcorrido is passed on
                            // and later cast to Exception for the error message.
                            bool restauracaoRealizada = gerenciadorBackup.RestauraBackupSistemaArquivosLocal(caminhoArquivo, true);
                            if (restauracaoRealizada)
                                args.Result = true;
                            else
                                args.Result = gerenciadorBackup.ErroOcorrido;
                        };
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
                                                     ", a Cópia de Segurança foi restaurada com sucesso em " +
                                                     GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) +
                                                     ".\nO sistema deverá ser reiniciado.", CorFundo.VERDE);
                                // Two Escape presses and a T are sent as real keyboard input to
                                // whichever window has focus after the message; what they trigger
                                // depends on that window.
                                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.T);
                            }
                            else
                            {
                                ((Principal)Owner).StatusAtual = "";
                                ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao restaurar a cópia de segurança.", null, (Exception)args.Result, false);
                            }
                            Close();
                        };
                    backupWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Same focus step as the backup window: two simulated Tab presses on load.
        /// </summary>
        private void JanelaRestaura_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }

        private void JanelaRestaura_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
            else if (e.Key == Key.Return)
            {
                // Enter is marked handled before running the action so the focused control does
                // not process it too.
                e.Handled = true;
                ExecutaAcao();
            }
        }
    }
}
