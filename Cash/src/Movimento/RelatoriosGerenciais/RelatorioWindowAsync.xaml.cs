/*
 * Offers a list of DRE and DFC management reports, shows only the filter panels the chosen report
 * uses, checks the dates and selections, and loads the report's data on a BackgroundWorker while a
 * progress panel is shown. The generate handler reads every filter on the UI thread. It then
 * creates a second RelatorioWindowAsync that is never shown and calls its CarregaDadosRelatorio
 * from the worker. That instance reports progress by setting TarefaAtual and reports failure
 * through ErroOcorrido or its return value. The static fields are what the two instances share,
 * and on success the completion handler fills the report parameters and passes relatorio to
 * Report.
 */
using System;
using System.Collections;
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

namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The report chosen for the current run. It is static, so the worker lambdas and the
        /// generator instance read the same object that the click handler stored.
        /// </summary>
        public static RelatorioBase relatorio;
        /// <summary>
        /// Cleared at the start of every run and set when the worker notices a cancellation
        /// request. It is static, so the generator instance sees the same flag.
        /// </summary>
        public static bool OperacaoAsyncCancelada = false;
        /// <summary>
        /// Replaced with a new empty list before each run. It is static, so this window and the
        /// per-run generator instance refer to the same list.
        /// </summary>
        public static List<BDRItem> Colecao;
        public static decimal TotalVencido = 0;

        /// <summary>
        /// Set to true in DoWork and back to false in RunWorkerCompleted. On a failed load the
        /// generator's own copy is also reset.
        /// </summary>
        public bool GeracaoRptEmAndamento = false;
        /// <summary>
        /// Holds the worker of the latest run. Being non-null and busy blocks a second generation
        /// and turns closing into a cancel prompt.
        /// </summary>
        public BackgroundWorker RelatorioWorker;
        /// <summary>
        /// Read after a failed load. When it is set it takes precedence over the returned object as
        /// the worker's Result.
        /// </summary>
        public Exception ErroOcorrido;

        public List<RelatorioBase> Relatorios { get; set; }

        /// <summary>
        /// The percentage sent with each ReportProgress call. It is read whenever TarefaAtual
        /// changes, so it should be updated before TarefaAtual.
        /// </summary>
        public int PercentualProgresso = 0;

        private string tarefaAtual;
        /// <summary>
        /// This is the only progress channel. Every assignment, even of the same text, raises
        /// TarefaAtualModificada, which the worker forwards to the UI. The text is expected as
        /// "status|elapsed", because ProgressChanged splits it on '|' and reads both parts.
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

        /// <summary>
        /// Static storage behind Situacao, so every instance of the window shows the same situation
        /// text.
        /// </summary>
        public static string SituacaoAtual { get; set; }
        /// <summary>
        /// Setting it raises PropertyChanged for Situacao so that bindings against DataContext =
        /// this refresh.
        /// </summary>
        public string Situacao
        {
            get { return SituacaoAtual; }
            set
            {
                SituacaoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(Situacao)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// Builds the list of reports offered and sets the default filters. Which reports appear
        /// depends on the number of cost-centre items and on Login.NomeSistema.
        /// </summary>
        public RelatorioWindowAsync()
        {
            InitializeComponent();
            // The window is its own binding source, which is what lets Situacao's PropertyChanged
            // reach the XAML.
            DataContext = this;
            progressoStackPanel.Visibility = Visibility.Hidden;

            Relatorios = new List<RelatorioBase>();
            selecaoRelatorioListBox.ItemsSource = Relatorios;

            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("DRE-Resultado do Exercício por Centro de Custos", "Exibe o resultado pelo Regime de Competência de um período, agrupado por Centro de Custos.", new DREPorCentroDeCustos(), true));
            Relatorios.Add(new RelatorioBase("DFC-Fluxo de Caixa por Centro de Custos", "Exibe o resultado pelo Regime de Caixa de um período, agrupado por Centro de Custos.", new DFCPorCentroDeCustos(), true));

            // regra para incluir o DFCGeral
            if (centroCustosComboBox.Items.Count > 1)
                Relatorios.Add(new RelatorioBase("Fluxo de Caixa (DFC) Geral", "Exibe o resultado pelo Regime de Caixa de um período, agrupado por centro de custo.", new DFCGeral(), true));

            // The system name is compared with hyphens removed and in upper case, so "Frota" and
            // "FAR-MS" both match.
            if (Login.NomeSistema.Replace("-", "").ToUpper() == "FROTA" || Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS")
                Relatorios.Add(new RelatorioBase("Fluxo de Caixa (DFC) por Veículo / Máquina", "Exibe o resultado financeiro (de caixa) de um período, agrupado por veículo ou máquina.", new DFCPorMaquina(), true));

            selecaoRelatorioListBox.ItemsSource = Relatorios;

            // Both dates start as today, so by default the report covers a single day.
            diaInicialTextBox.Text = diaFinalTextBox.Text = DateTime.Today.ToShortDateString();
            bancoCaixaListBox.SelectedIndex = 0;
            veiculoMaquinaComboBox.SelectedIndex = 0;
            centroCustosComboBox.SelectedIndex = 0;

            var safraItens = new SafraItem().ListaItens;
            // A "TODAS" entry with code 0 is put first and selected, so choosing no specific crop
            // leads to code 0 in gerarRelatorioButton_Click.
            safraItens.Insert(0, new ItemCaixaCombinacao(null, (short)0, "TODAS"));
            safraSelecaoComboBox.ItemsSource = safraItens;
            safraSelecaoComboBox.SelectedIndex = 0;

            var contaItens = new ContaOperacionalItem().ListaItens;
            contaItens.Insert(0, new ItemCaixaCombinacao(null, (short)0, "TODAS"));
            contaOperacionalComboBox.ItemsSource = contaItens;
            contaOperacionalComboBox.SelectedIndex = 0;

            // Index 1 is the default, while gerarRelatorioButton_Click treats only index 0 as
            // analytic, so reports start in the non-analytic mode.
            TipoRelatorioComboBox.SelectedIndex = 1;

            var itensBancoCaixa = new BancoCaixaItem().ListaItens;
            if (itensBancoCaixa.Count > 1)
                itensBancoCaixa.Add(new ItemCaixaCombinacao(null, (short)0, "TODAS"));

            selecaoRelatorioListBox.Focus();
        }

        /// <summary>
        /// Shows or collapses the filter panels for the chosen report. First it resets the common
        /// panels, then the switch makes each report's own panels visible.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Exits when nothing is selected or the entry has no report object. This also guards
            // the cast used further down.
            if ((selecaoRelatorioListBox.SelectedItem as RelatorioBase)?.ClasseRelatorio == null)
                return;
            
            // The crop panel appears only when the system is FARMS, whatever report is chosen.
            safraStackPanel.Visibility = Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS" ? Visibility.Visible : Visibility.Collapsed;
            // Depends on a company parameter equal to "S", but the report cases below may collapse
            // this panel again.
            veiculoMaquinaStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.RepresentarMapaFinanceiroPorVeiculoOuMáquina) == "S" ? Visibility.Visible : Visibility.Collapsed;


            // Hidden keeps the panel's layout space and Collapsed removes it, so these defaults
            // differ in how the form reflows.
            produtoDeptoStackPanel.Visibility = clientesVendaStackPanel.Visibility = Visibility.Collapsed;
            receitasResumidoDetalhadoStackPanel.Visibility =
                despesasResumidoDetalhadoStackPanel.Visibility = relatorioTipoRelatorioStackPanel.Visibility = Visibility.Hidden;

            diaInicialTextBox.Visibility = Visibility.Visible;

            // Uses the text of ToString on the report object and keeps only what follows the last
            // dot. For example, "Cash.Movimento.RelatoriosGerenciais.DFCGeral" becomes "DFCGeral".
            string nomeClasse = (selecaoRelatorioListBox.SelectedItem as RelatorioBase).ClasseRelatorio.ToString();
            if (nomeClasse.Contains("."))
                nomeClasse = nomeClasse.Split('.').Last();

            switch (nomeClasse)
            {
                case "DREPorCentroDeCustos":
                case "DFCPorCentroDeCustos":
                    bancoCaixaStackPanel.Visibility = veiculoMaquinaStackPanel.Visibility = Visibility.Collapsed;
                    receitasResumidoDetalhadoStackPanel.Visibility = despesasResumidoDetalhadoStackPanel.Visibility = Visibility.Visible;
                    centroCustosStackPanel.Visibility = contaOperacionalStackPanel.Visibility = Visibility.Visible;
                    bancoCaixaListBox.SelectedIndex = 0;
                    break;

                case "MapaFinanceiro":
                    produtoDeptoStackPanel.Visibility = clientesVendaStackPanel.Visibility = Visibility.Visible;
                    bancoCaixaStackPanel.Visibility = veiculoMaquinaStackPanel.Visibility = centroCustosStackPanel.Visibility = contaOperacionalStackPanel.Visibility = Visibility.Collapsed;
                    bancoCaixaListBox.SelectedIndex = 0;
                    break;

                case "BalancoFinanceiro":
                    bancoCaixaStackPanel.Visibility = veiculoMaquinaStackPanel.Visibility = centroCustosStackPanel.Visibility = contaOperacionalStackPanel.Visibility = Visibility.Collapsed;
                    bancoCaixaListBox.SelectedIndex = 0;
                    break;

                // The general cash flow has no bank, vehicle, cost-centre or account filter. It
                // only shows the analytic/summary selector.
                case "DFCGeral":
                    bancoCaixaStackPanel.Visibility = veiculoMaquinaStackPanel.Visibility =
                    centroCustosStackPanel.Visibility = contaOperacionalStackPanel.Visibility = Visibility.Collapsed;
                    bancoCaixaListBox.SelectedIndex = 0;
                    relatorioTipoRelatorioStackPanel.Visibility = Visibility.Visible;
                    break;

                // This case is the only one that shows the vehicle/machine panel unconditionally.
                // The generate handler requires a vehicle here.
                case "DFCPorMaquina":
                    bancoCaixaStackPanel.Visibility = centroCustosStackPanel.Visibility =
                    contaOperacionalStackPanel.Visibility = Visibility.Collapsed;
                    bancoCaixaListBox.SelectedIndex = 0;
                    periodoStackPanel.Visibility = veiculoMaquinaStackPanel.Visibility =
                    relatorioTipoRelatorioStackPanel.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// The preview event runs before the focused control gets the key. Escape closes the
        /// window, through the cancel prompt if a run is active, and F9 generates from any field.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }

            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// If a run is active the user must confirm. Answering anything other than SIM keeps the
        /// window open and the run going.
        /// </summary>
        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            if (RelatorioWorker != null && RelatorioWorker.IsBusy)
            {
                var quer = MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Deseja Cancelar a geração do Relatório", CorFundo.VERMELHO, Titanium.Controles.BotoesVisiveis.SIM_NAO);
                if (quer != Titanium.Controles.BotaoSelecao.SIM)
                    return;

                // Only asks the worker to stop. The request takes effect the next time the
                // generator changes TarefaAtual.
                RelatorioWorker.CancelAsync();
                RelatorioWorker.Dispose();
            }

            Close();
        }

        /// <summary>
        /// Enter is turned into a simulated Tab so it moves focus to the next field instead of
        /// acting on the list.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        /// <summary>
        /// Checks the filters and then starts one background run. Each control is read here on the
        /// UI thread because WPF controls cannot be accessed from the worker thread.
        /// </summary>
        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // Only one run at a time. The IsBusy check protects the shared static fields from
            // being reset mid-run.
            if (RelatorioWorker != null && RelatorioWorker.IsBusy)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um Relatório em processamento.", CorFundo.VERMELHO);
                return;
            }

            OperacaoAsyncCancelada = false;
            relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            if (relatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                return;
            }

            var rpt = relatorio.ClasseRelatorio;
            if (rpt == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                return;
            }

            // These stay at DateTime.MinValue when their text box is hidden, and the comparison
            // below still uses them.
            var dataInicial = DateTime.MinValue;
            var dataFinal = DateTime.MinValue;


            // Convert.ToInt16 turns a null SelectedValue into 0, the same code as the "TODAS"
            // entries. The explicit null checks further down cover the reports where that matters.
            var codigoContaOperacional = Convert.ToInt16(contaOperacionalComboBox.SelectedValue);
            var codigoCentroDeCustos = Convert.ToInt16(centroCustosComboBox.SelectedValue);
            var codigoSafra = Convert.ToInt16(safraSelecaoComboBox.SelectedValue);
            var codigoMaquina = Convert.ToInt16(veiculoMaquinaComboBox.SelectedValue);

            // Index 0 of the type combo means analytic. Any other index, including the default 1,
            // means summary.
            var relatorioAnalitico = TipoRelatorioComboBox.SelectedIndex == 0;

            var receitasDetalhadas = receitasDetalhadoRadioButton.IsChecked.EhVerdadeiro();
            var despesasDetalhadas = despesasDetalhadoRadioButton.IsChecked.EhVerdadeiro();

            var clientesVendasDetalhadas = clientesVendaCheckBox.IsChecked.EhVerdadeiro();
            var produtosDetalhadosPorDepartamento = produtoDeptoCheckBox.IsChecked.EhVerdadeiro();

            if (diaInicialTextBox.IsVisible && !DateTime.TryParse(diaInicialTextBox.Text, out dataInicial))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Inicial recusada.", CorFundo.VERMELHO);
                diaInicialTextBox.Focus();
                return;
            }

            if (diaFinalTextBox.IsVisible && !DateTime.TryParse(diaFinalTextBox.Text, out dataFinal))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Final Recusada.", CorFundo.VERMELHO);
                diaFinalTextBox.Focus();
                return;
            }

            // Rejects a reversed range. For example, an initial date of 10/03 against a final date
            // of 05/03 is refused and focus returns to the initial date.
            if (dataInicial > dataFinal)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Inicial MAIOR que a Data Final !!!", CorFundo.VERMELHO);
                diaInicialTextBox.Focus();
                return;
            }

            // The vehicle report cannot run without a vehicle or machine chosen.
            if (relatorio.ClasseRelatorio is DFCPorMaquina && veiculoMaquinaComboBox.SelectedValue == null)
            {
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um Veículo/Máquina.", CorFundo.VERMELHO);
                veiculoMaquinaComboBox.Focus();
                return;
            }
            
            // Both cost-centre reports need a cost centre and an operating account. Without this
            // check a null selection would silently become code 0.
            if (relatorio.ClasseRelatorio is DFCPorCentroDeCustos || relatorio.ClasseRelatorio is DREPorCentroDeCustos)
            {
                if (centroCustosComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um Centro de Custos.", CorFundo.VERMELHO);
                    centroCustosComboBox.Focus();
                    return;
                }

                if (contaOperacionalComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Conta Operacional NÃO foi selecionada corretamente.", CorFundo.VERMELHO);
                    contaOperacionalComboBox.Focus();
                    return;
                }
            }

            progressoStackPanel.Visibility = Visibility.Visible;

            Colecao = new List<BDRItem>();
            // A separate window instance that is never shown, created here on the UI thread. Its
            // CarregaDadosRelatorio runs on the worker, and its PercentualProgresso, TarefaAtual
            // and ErroOcorrido carry state back.
            var geradorRelatorio = new RelatorioWindowAsync();

            RelatorioWorker = new BackgroundWorker();
            RelatorioWorker.WorkerReportsProgress = true;
            RelatorioWorker.WorkerSupportsCancellation = true;

            RelatorioWorker.DoWork += (o, args) =>
            {
                GeracaoRptEmAndamento = true;
                // Each TarefaAtual change becomes a ReportProgress call. This is also the only
                // place the worker checks for a cancel request.
                geradorRelatorio.TarefaAtualModificada += (c, q) =>
                {
                    RelatorioWorker.ReportProgress(geradorRelatorio.PercentualProgresso, geradorRelatorio.TarefaAtual);
                    // Setting args.Cancel makes RunWorkerCompleted see Cancelled. The static flag
                    // is set as well so the loading code can observe it.
                    if (RelatorioWorker.CancellationPending)
                    {
                        args.Cancel = true;
                        OperacaoAsyncCancelada = true;
                    }
                };

                object retorno = geradorRelatorio
                    .CarregaDadosRelatorio(relatorio, relatorioAnalitico,
                    dataInicial, dataFinal, codigoContaOperacional, codigoCentroDeCustos,
                    codigoSafra, codigoMaquina, receitasDetalhadas, despesasDetalhadas, clientesVendasDetalhadas, produtosDetalhadosPorDepartamento);
                // Only the returned "Sucesso" string counts as success and becomes the bool true.
                // Anything else is passed on as an error result.
                if (retorno == (object)"Sucesso")
                    args.Result = true;
                else
                {
                    // Prefers the exception stored by the generator. Otherwise it passes the
                    // returned object, such as a message string, to the completion handler.
                    args.Result = geradorRelatorio.ErroOcorrido ?? retorno;
                    geradorRelatorio.GeracaoRptEmAndamento = false;
                }
            };

            // Runs on the UI thread because the worker was created there. The user state is split
            // so that, for example, "Somando receitas|00:12" shows "Somando receitas" and "00:12".
            RelatorioWorker.ProgressChanged += (o, args) =>
            {
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };

            // Hides the progress panel whatever the outcome. It then branches on the type of
            // Result: bool means success, string is a message, and anything else is treated as an
            // exception.
            RelatorioWorker.RunWorkerCompleted += (o, args) =>
            {
                progressoStackPanel.Visibility = Visibility.Hidden;
                GeracaoRptEmAndamento = false;

                // A cancelled run has no usable Result, so the handler stops before reading it.
                if (args.Cancelled) return;
                if (args.Result is InvalidOperationException) OperacaoAsyncCancelada = false;

                if (args.Result is bool)
                {
                    // Clears the parameters from any previous run so they do not leak into this
                    // one.
                    relatorio.Parametros.Clear();

                    TextoFiltro += TextoInconsistencia;
                    // The financial map and balance get a date caption instead of the filter text:
                    // a single day gives "Data: dd/MM/yyyy" and a range gives "Período dd/MM/yyyy
                    // a dd/MM/yyyy".
                    if (relatorio.ClasseRelatorio is MapaFinanceiro || relatorio.ClasseRelatorio is BalancoFinanceiro)
                    {
                        TextoFiltro = dataFinal == dataInicial ? "Data: " + dataInicial.ToString("dd/MM/yyyy") : 
                            "Período " + dataInicial.ToString("dd/MM/yyyy") + " a " + dataFinal.ToString("dd/MM/yyyy");
                        relatorio.DefineParametro("periodoRelatorio", TextoFiltro);
                        relatorio.DefineParametro("dataFinal", dataFinal);
                    }
                    else
                    {
                        // The crop suffix, for example " - Safra:TODAS", is added only for FARMS.
                        // Other systems get an empty name.
                        var nomeSafra = Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS" ? " - Safra:" + safraSelecaoComboBox.Text : "";
                            
                        relatorio.DefineParametro("textoFiltro", TextoFiltro);
                        relatorio.DefineParametro("codigoSafra", safraSelecaoComboBox.SelectedValue);
                        relatorio.DefineParametro("nomeSafra", nomeSafra);
                    }

                    // Marks the data as already loaded locally before the report object is handed
                    // to Report.
                    relatorio.FonteDeDadosLocal = true;
                    new Report(relatorio, true, false, "", false, "", 1);
                }
                else if (args.Result is string)
                {
                    MensagemAlerta.Exibe((string)(args.Result), CorFundo.VERMELHO);
                }
                else
                {
                    // Any Result that is neither bool nor string is cast to Exception and shown
                    // with a generic message.
                    ExcecaoValrazo.mostrarMensagem(
                        "Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
                }
            };

            // Starts the background run. DoWork then calls the generator with the values captured
            // above.
            RelatorioWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Focus goes to the initial date every time the window is activated, including when the
        /// user returns from the report viewer.
        /// </summary>
        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            diaInicialTextBox.Focus();
        }

        /// <summary>
        /// Rebuilds the bank list selection from the combo. Index 0 selects every item, and any
        /// other index selects only the matching combo item.
        /// </summary>
        private void bancoCaixa_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (bancoCaixaListBox.SelectedItems as IList)?.Clear();

            if (bancoCaixaComboBox.SelectedIndex == 0)
            {
                foreach (var item in bancoCaixaListBox.Items)
                    bancoCaixaListBox.SelectedItems.Add(item);
            }
            else
            {
                var itemSelecionado = bancoCaixaComboBox.Items[bancoCaixaComboBox.SelectedIndex] as ItemCaixaCombinacao;
                bancoCaixaListBox.SelectedItems.Add(itemSelecionado);
            }
        }

        /// <summary>
        /// Acts only while the selection is partial. It adds the items this change reported as
        /// added to SelectedItems.
        /// </summary>
        private void bancoCaixaListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bancoCaixaListBox.SelectedItems.Count != bancoCaixaListBox.Items.Count)
            {
                foreach (var item in e.AddedItems)
                    bancoCaixaListBox.SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Enter moves focus as a simulated Tab, and Ctrl+T selects every bank or cash item.
        /// </summary>
        private void bancoCaixaListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }

            if (e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                TodasSituacoesButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Clears the selection and then adds every item back, so the list ends up fully selected.
        /// </summary>
        private void TodasSituacoesButton_OnClick(object sender, RoutedEventArgs e)
        {
            bancoCaixaListBox.SelectedItems.Clear();

            foreach (var item in bancoCaixaListBox.Items)
                bancoCaixaListBox.SelectedItems.Add(item);
        }
    }
}
