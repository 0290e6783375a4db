/*
 * Lets the user pick a report, a date range and a client, checks those inputs, and runs the
 * loading step on a BackgroundWorker while a progress panel shows status. The Generate handler
 * creates a second instance of this window that is never shown and uses it only as the worker
 * object. The static relatorio and ListaAgrupamentoItens fields are how that instance and the
 * visible window share the chosen report and the result list. Progress travels from the
 * TarefaAtual setter through TarefaAtualModificada to ReportProgress and on to the labels. On
 * completion the list is bound to the Crystal report class with a filter-text parameter and shown,
 * or a message is displayed instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;


namespace Cash.Movimento.ContasReceberAgrupamento.Relatorios
{
    /// <summary>
    ///     Interaction logic for RelatorioWindowAsync.xaml
    /// </summary>
    public partial class RelatorioWindowAsync
    {
        /// <summary>
        /// Static so that the hidden instance created in gerarRelatorioButton_Click reads the same
        /// selected report inside CarregaDadosRelatorio.
        /// </summary>
        public static RelatorioBase relatorio;
        /// <summary>
        /// Static for the same reason. It is replaced with an empty list on every generation, and
        /// if it is still empty at completion the user gets the "sem Lançamentos" message instead
        /// of a report.
        /// </summary>
        public static List<AgrupamentoReceberItem> ListaAgrupamentoItens;
        public List<RelatorioBase> Relatorios { get; set; }
        public bool GeracaoRptEmAndamento;
        private string tarefaAtual;
        /// <summary>
        /// Each assignment raises TarefaAtualModificada, which the worker turns into a
        /// ReportProgress call. The ProgressChanged handler splits the value on '|' into status and
        /// elapsed time, so the value must contain both parts.
        /// </summary>
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;
                if (TarefaAtualModificada != null)
                    TarefaAtualModificada(this, EventArgs.Empty);
            }
        }
        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// Recreated on each generation. The exit handler checks IsBusy on it to decide whether to
        /// offer cancelling.
        /// </summary>
        public BackgroundWorker RelatorioWorker;
        public Exception ErroOcorrido;
        /// <summary>
        /// Sent as the percentage together with TarefaAtual each time the task text changes.
        /// </summary>
        public int PercentualProgresso;

        public RelatorioWindowAsync()
        {
            InitializeComponent();
            progressoStackPanel.Visibility = Visibility.Hidden;
            Relatorios = new List<RelatorioBase>();
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            dataInicialTextBox.Text = DateTime.Today.ToShortDateString();
            dataFinalTextBox.Text = DateTime.Now.ToShortDateString();
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;
            clienteComboBox.SelectedIndex = 0;
            selecaoRelatorioListBox.Focus();
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            naoFiltrosLabel.Visibility = Visibility.Collapsed;  
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the same path as the exit button, including the cancel prompt.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }

            // F9 runs the same validation and generation as the Generate button.
            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancellation is requested only when the worker is running and the user answers SIM.
            // The window closes in every case, including when the user answers no.
            if (RelatorioWorker != null && RelatorioWorker.IsBusy)
                if(MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, Deseja Cancelar a geração do Relatório", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                {
                    RelatorioWorker.CancelAsync();
                }
            Close();
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed and a Tab keypress is simulated, so focus moves on to the next
            // control instead of acting on the list.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            var classeRelatorio = relatorio?.ClasseRelatorio;

            // The checks run in order, and the first one that fails shows its message and stops
            // generation: no report class, no client, an unparsable date, then a start date after
            // the end date.
            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, nenhum relatório válido foi selecionado.");
            }
            else if (clienteComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Cliente não foi selecionado corretamente .");
                clienteComboBox.Focus();
            }

            else if (!DateTime.TryParse(dataInicialTextBox.Text, out var dataInicial) || !DateTime.TryParse(dataFinalTextBox.Text, out var dataFinal))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Período inválido");
                dataInicialTextBox.Focus();
            }
            else if (dataInicial > dataFinal)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Data inicial deve ser menor ou igual a data final");
                dataInicialTextBox.Focus();
            }

            else
            {
                progressoStackPanel.Visibility = Visibility.Visible;
                // SelectedValue is parsed as an int. A value of 0 later leaves the client text out
                // of the filter.
                var clienteSelecionado = int.Parse((clienteComboBox.SelectedValue.ToString()));

                ListaAgrupamentoItens = new List<AgrupamentoReceberItem>();
                // This instance is never shown. It only hosts CarregaDadosRelatorio and the
                // progress event while the worker thread runs.
                var geradorRelatorio = new RelatorioWindowAsync();

                RelatorioWorker = new BackgroundWorker();

                RelatorioWorker.WorkerReportsProgress = true;
                RelatorioWorker.WorkerSupportsCancellation = true;

                RelatorioWorker.DoWork += (o, args) =>
                {
                    // The subscription is made inside DoWork, so every TarefaAtual change reports
                    // progress from the worker thread to the UI thread.
                    geradorRelatorio.TarefaAtualModificada += (c, p) =>
                    {
                        RelatorioWorker.ReportProgress(geradorRelatorio.PercentualProgresso, geradorRelatorio.TarefaAtual);
                    };
                    var retorno = geradorRelatorio.CarregaDadosRelatorio(dataInicial, dataFinal, clienteSelecionado);
                    // CarregaDadosRelatorio returns an object that is compared with the literal
                    // "Sucesso". On a match the result is true. Otherwise the result is
                    // ErroOcorrido if it is set, or the returned value, which the completion
                    // handler shows as a string message.
                    if (retorno == "Sucesso")
                        args.Result = true;
                    else
                    {
                        args.Result = geradorRelatorio.ErroOcorrido ?? retorno;
                        geradorRelatorio.GeracaoRptEmAndamento = false;
                    }
                    GerenciadorMemoria.LimpaLixo();
                    // The cancel flag follows CancellationPending, so a cancel from the exit
                    // prompt makes the completion handler return early.
                    args.Cancel = ((BackgroundWorker)o).CancellationPending;
                };

                RelatorioWorker.ProgressChanged += (o, args) =>
                {
                    // UserState must have the form "status|elapsed". Without a '|', the index [1]
                    // in the next line has no element.
                    statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                    tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                    progressoLabel.Content = args.ProgressPercentage + "%";
                    progressoProgressBar.Value = args.ProgressPercentage;
                };

                RelatorioWorker.RunWorkerCompleted += (o, args) =>
                {
                    // Returns before reading Result, because BackgroundWorker throws when Result
                    // is read after a cancelled run.
                    if (args.Cancelled) return;
                    if (args.Result is Exception)
                        ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result, false);

                    else if (args.Result is bool)
                    {
                        if (!ListaAgrupamentoItens.Any())
                        {
                            carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                            MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, sem Lançamentos para imprimir.");
                        }
                        else
                        {
                            // The report class is bound to the list and its parameters are cleared
                            // before the filter text is set again.
                            classeRelatorio.SetDataSource(ListaAgrupamentoItens);
                            relatorio.Parametros.Clear();
                            string filtros = "Periodo:" + dataInicial.ToShortDateString();
                            // Worked example: with equal dates the text is just "Periodo:" plus
                            // one date. With different dates it becomes "Periodo:<start> a <end>"
                            // followed by a line break, and any client name is appended after
                            // that.
                            filtros += dataInicial == dataFinal ? "" : " a " + dataFinal.ToShortDateString() + "\n";
                            filtros += clienteSelecionado == 0 ? "" : " Cliente:" + clienteComboBox.Text;

                            relatorio.DefineParametro("filtroRelatorio", filtros);
                            relatorio.FonteDeDadosLocal = true;
                            // Passes the configured report, marked as using a local data source,
                            // to Report. The progress panel is hidden only on this branch.
                            new Report(relatorio, true);
                            progressoStackPanel.Visibility = Visibility.Hidden;
                        }
                    }
                    else if (args.Result is string)
                    {
                        MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.AMARELO);
                    }
                    else
                    {
                        ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result, false);
                    }
                };

                RelatorioWorker.RunWorkerAsync();
            }
        }

        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            // Dims the owner to 0.6 opacity while this window is active. The Deactivated handler
            // restores it to 1.
            if (Owner != null) Owner.Opacity = 0.6;
            dataInicialTextBox.Focus();
        }

        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        /// <summary>
        /// Called on the worker thread through the hidden instance. It reads the class from the
        /// static relatorio, clears GeracaoRptEmAndamento and returns "Sucesso", which DoWork maps
        /// to a true result.
        /// </summary>
        private object CarregaDadosRelatorio(DateTime dataInicial, DateTime dataFinal, int clienteSelecionado)
        {
            ReportClass classeRelatorio = relatorio.ClasseRelatorio;
            try
            {
                var dataAtual = DateTime.Now;
            }
            catch (Exception excecao)
            {
                ExcecaoValrazo.mostrarMensagem(null, null, excecao, false);
            }
            GeracaoRptEmAndamento = false;
            return "Sucesso";
        }
    }
}
