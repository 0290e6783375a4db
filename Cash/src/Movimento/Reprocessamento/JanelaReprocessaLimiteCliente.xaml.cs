/*
 * Dialog where the user picks a client and runs GerenciadorLimiteClientes.ReprocessaLimiteClientes
 * on a BackgroundWorker. Each TarefaAtualModificada event is relayed through ReportProgress to the
 * UI thread, where the text is split into status and elapsed-time labels and the percentage drives
 * the progress bar. Cancelling combines CancelAsync with a throw inside that relay, which the
 * manager catches. RunWorkerCompleted then chooses the message from the type of the result. The
 * owner window is dimmed while the dialog is active and restored when it closes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.Reprocessamento
{
    public partial class JanelaReprocessaLimiteCliente : Window, INotifyPropertyChanged
    {
        public BackgroundWorker ReprocessaEstoqueWorker;
        public CashEntidades Contexto;


        /// <summary>
        /// Rebece o Código do Produto para o Módulo Fiscal tem consultar um produto específico
        /// </summary>
        public static int ProdutoAtual { get; set; }

        /// <summary>
        /// Reads and writes the static ProdutoAtual, so every instance of this window shares the
        /// value.
        /// </summary>
        public int CodigoProduto
        {
            get => ProdutoAtual;
            set
            {
                ProdutoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoProduto"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public JanelaReprocessaLimiteCliente()
        {
            System.Windows.Input.Mouse.OverrideCursor = null;
            DataContext = this;
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            InitializeComponent();
            progressoStackPanel.Visibility = Visibility.Hidden;
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C"), "TODOS").ListaItens;
            clienteComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Esc acts as the cancel button and F9 as confirm; both handlers are called with null
        /// arguments, which they never read.
        /// </summary>
        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // The question is asked only while a run is in progress. The window closes whatever
            // the answer, and a confirmed cancel takes effect the next time the manager sets
            // TarefaAtual.
            if (ReprocessaEstoqueWorker != null && ReprocessaEstoqueWorker.IsBusy)
            {
                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Deseja CANCELAR o Reprocessamento", CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                {
                    ReprocessaEstoqueWorker.CancelAsync();
                }
            }
            Owner.Opacity = 1;
            Close();
        }

        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // SelectedValue must box a short, or the unboxing cast throws; the value becomes the
            // manager's client code, where 0 means all clients.
            var codigoCliente = (short)clienteComboBox.SelectedValue;
            Owner.Opacity = 0.3;
            progressoStackPanel.Visibility = Visibility.Visible;
            var horaInicio = DateTime.Now;
            // Each click builds a new manager and worker; ReprocessaEstoqueWorker keeps the latest
            // so cancelarButton_Click can reach it.
            var gerenciadorLimite = new GerenciadorLimiteClientes();
            var EstoqueWorker = new BackgroundWorker();
            ReprocessaEstoqueWorker = EstoqueWorker;
            EstoqueWorker.WorkerReportsProgress = true;
            EstoqueWorker.WorkerSupportsCancellation = true;
            EstoqueWorker.DoWork += (o, args) =>
            {
                // The manager raises this event from inside DoWork, so it runs on the worker
                // thread; ReportProgress passes the text to ProgressChanged on the UI thread.
                gerenciadorLimite.TarefaAtualModificada += (c, p) =>
                {
                    // A cancel confirmed in cancelarButton_Click stops the loop at its next report.
                    if (EstoqueWorker.CancellationPending) throw new OperationCanceledException();
                    EstoqueWorker.ReportProgress(gerenciadorLimite.PercentualProgresso, gerenciadorLimite.TarefaAtual);
                };
                var retorno = gerenciadorLimite.ReprocessaLimiteClientes(codigoCliente,true);
                // A cancel comes back as a non-"Sucesso" string, so CancellationPending is checked
                // before treating it as a failure; for a failure the stored exception is preferred
                // over the text.
                if (retorno == "Sucesso")
                    args.Result = true;
                else if (EstoqueWorker.CancellationPending)
                    args.Result = Login.UsuarioRegistrado.nome_usuario + ", o Reprocessamento foi CANCELADO.";
                else
                {
                    args.Result = gerenciadorLimite.ErroOcorrido != null ? gerenciadorLimite.ErroOcorrido : (object)retorno;
                    gerenciadorLimite.ReprocessaEmAndamento = false;
                }
            };
            EstoqueWorker.ProgressChanged += (o, args) =>
            {
                // Works only because every TarefaAtual value contains a '|'; for "Calculando
                // Limite ...X|" index 1 is an empty string.
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };
            EstoqueWorker.RunWorkerCompleted += (o, args) =>
            {
                // Only the bool (success) branch hides the progress panel; the string branch shows
                // the cancel or error text.
                if (args.Result is Exception)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao Reprocessar os Limite de Clientes.", null, args.Result as Exception);
                }
                else if (args.Result is bool)
                {
                    progressoStackPanel.Visibility = Visibility.Hidden;
                    MensagemAlerta.ExibeTempoDecorrido(horaInicio);
                }
                else if (args.Result is string)
                {
                    MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.BORDO);
                }
                else
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao Reprocessar os Limites de Clientes.", null, args.Result as Exception);
                }

                GerenciadorMemoria.LimpaLixo();
            };

            EstoqueWorker.RunWorkerAsync();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so the owner is dimmed again whenever this window regains
            // focus.
            Owner.Opacity = 0.5;
            clienteComboBox.Focus();
        }

        private void ClientePesquisaButton_Click(object sender, RoutedEventArgs e)
        {

            // The popup writes the chosen client back into clienteComboBox, and ShowDialog blocks
            // until the popup closes.
            var relacionamentosPesquisa = new ListaRelacionamentos('C');
            relacionamentosPesquisa.ListaBaseTela.AbertaComoPopup = true;
            relacionamentosPesquisa.ListaBaseTela.ComboBoxRetornoPesquisa = clienteComboBox;
            relacionamentosPesquisa.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            var janela = new Popup(relacionamentosPesquisa, GetWindow(this));
            janela.ShowDialog();

        }
    }
}
