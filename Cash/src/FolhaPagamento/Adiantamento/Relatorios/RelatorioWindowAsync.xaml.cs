/*
 * Lets the user pick one of three salary-advance reports, an employee and a period, then builds
 * and opens the chosen Crystal report. Generating runs on a BackgroundWorker:
 * CarregaDadosRelatorio reads advance records from the database into the static ListaAdiantamento
 * and reports progress through TarefaAtual. RunWorkerCompleted, on the UI thread, then binds that
 * list to the report class, sets the report parameters and opens it. The static
 * GeracaoRptEmAndamento flag blocks a second generation while one is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.FolhaPagamento.FolhaMensal.Relatorios;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using MessageBox = System.Windows.MessageBox;
using static System.Windows.Input.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;

namespace Cash.FolhaPagamento.Adiantamento.Relatorios
{
    public partial class RelatorioWindowAsync : Window
    {
        /// <summary>
        /// The report chosen in the list box at generation time. Its Parametros are cleared and
        /// refilled on each run.
        /// </summary>
        public RelatorioBase relatorio;
        /// <summary>
        /// Static list shared between the worker, which fills it, and the completion handler, which
        /// binds it to the report. It is recreated before each run.
        /// </summary>
        public static List<ItemFichaFuncionarioRelatorio> ListaAdiantamento;
        /// <summary>
        /// Static, so the guard spans every instance of this window. It is set when DoWork starts
        /// and cleared when the worker completes.
        /// </summary>
        public static bool GeracaoRptEmAndamento = false;
        public BackgroundWorker RelatorioWorker;
        /// <summary>
        /// Holds the exception caught in CarregaDadosRelatorio; DoWork returns it as the worker
        /// result when the load does not succeed.
        /// </summary>
        public Exception ErroOcorrido;
        /// <summary>
        /// Written by the load loop and read by the TarefaAtualModificada handler when it calls
        /// ReportProgress.
        /// </summary>
        public int PercentualProgresso;
        private string tarefaAtual;
        public event EventHandler TarefaAtualModificada;
        public List<Titanium.Controles.RelatorioBase> Relatorios { get; set; }

        /// <summary>
        /// Every assignment raises TarefaAtualModificada, so each write becomes a progress report
        /// during generation. The value is expected as "status|elapsed text", because
        /// ProgressChanged splits it on '|'.
        /// </summary>
        public string TarefaAtual
        {
            get => tarefaAtual;
            set
            {
                tarefaAtual = value;
                TarefaAtualModificada?.Invoke(this, EventArgs.Empty);
            }
        }


        public RelatorioWindowAsync()
        {
            InitializeComponent();
            // Both panels start hidden; the progress panel is shown only once generation starts.
            sinteticoAnaliticoStackPanel.Visibility = Visibility.Hidden;
            progressoStackPanel.Visibility = Visibility.Hidden;
            Relatorios = new List<RelatorioBase>();
            // A TipoAdiantamento of "Q" labels all three reports as fortnightly; any other value
            // uses the general salary-advance title.
            var tipoAdiantamento = ListaAdiantamentos.TipoAdiantamento == "Q"
                ? "Adiantamento QUINZENAL"
                : "Adiantamentos de Salario - Geral";
            Relatorios.Add(new RelatorioBase(tipoAdiantamento,
                "Relatório Geral de Adiantamento de Salários", new AdiantamentosGeral(), false));
            Relatorios.Add(new RelatorioBase("Ficha de " + tipoAdiantamento,
                "Ficha Individual de Adiantamentos de cada Funcionário.", new FichaAdiantamentosFuncionario(), false));
            Relatorios.Add(new RelatorioBase(tipoAdiantamento + " por Centro de Custos",
                "Relatório Agrupado por Centro de Custos", new AdiantamentosCentroDeCustos(), false));
            // The list holds only employees with a code above zero. The third argument is true
            // unless the company parameter for reaching other companies' and branches' employees
            // is "S".
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "",
                GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S")
                .ListaItens;
            // The initial employee and period come from the static SelecaoFiltroAdiantamentos
            // values. The next line calls ToString on the selected value, so the current employee
            // code must match an item in the list.
            funcionarioComboBox.SelectedValue = SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual;
            codigoNumericoFuncionario.Text = funcionarioComboBox.SelectedValue.ToString();
            periodoComboBox.SelectedValue = SelecaoFiltroAdiantamentos.PeriodoInicialAtual;
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            selecaoRelatorioListBox.Focus();
        }


        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            naoFiltrosLabel.Visibility = Visibility.Collapsed;
            // The indexes follow the order in which the constructor adds the reports. The general
            // report (index 0) always covers all employees, so the employee selector is hidden for
            // it.
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0: //Geral
                    funcionariosStackPanel.Visibility = Visibility.Hidden;
                    break;
                case 1: //Ficha
                    funcionariosStackPanel.Visibility = Visibility.Visible;
                    break;
                case 2: //Adiantamento Centro De Custos
                    funcionariosStackPanel.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape does not return early. It falls through to the F9 check, which returns
            // because the key is not F9.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }
            if (e.Key != Key.F9) return;
            gerarRelatorioButton_Click(null, null);
            e.Handled = true;
        }

        /// <summary>
        /// The window closes whether or not the user agrees to cancel. Cancelling only sets
        /// CancellationPending, which the load loop checks before each employee.
        /// </summary>
        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            if (RelatorioWorker != null && RelatorioWorker.IsBusy)
            {
                if (MensagemAlerta.Pergunta(
                        Login.UsuarioRegistrado.nome_usuario + ", Deseja Cancelar a geração do Relatório", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) ==
                    BotaoSelecao.SIM)
                {
                    RelatorioWorker.CancelAsync();
                    RelatorioWorker.Dispose();
                }
            }

            Close();
        }


        /// <summary>
        /// Enter in the report list is turned into a simulated Tab key, moving focus to the next
        /// control.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter) return;
            e.Handled = true;
            KeyboardSimulator.KeyDown(Keys.Tab);
        }


        /// <summary>
        /// Checks the in-progress flag, the selected report and the employee, then derives the
        /// period and starts the worker. F9 also reaches this method, with null arguments.
        /// </summary>
        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime dataInicial;
            DateTime dataFinal;
            int codigoFuncionarioSelecionado;
            ReportClass classeRelatorio;
            string nomeFuncionario;
            if (GeracaoRptEmAndamento)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", Já existe um relatório em andamento. Aguarde o término.",
                    CorFundo.AMARELO, 0);
                return;
            }

            relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            classeRelatorio = relatorio?.ClasseRelatorio;
            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.",
                    CorFundo.VERMELHO, 0);
                return;
            }

            relatorio.Parametros.Clear();

            // An index below zero means no employee is selected in the combo box. Generation stops
            // here before the progress panel is shown.
            if (funcionarioComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", O produto não foi selecionado corretamente .",
                    CorFundo.VERMELHO, 0);
                funcionarioComboBox.Focus();
                funcionarioComboBox.IsEnabled = true;
                return;
            }

            var periodoSelecionado = Convert.ToDateTime(periodoComboBox.SelectedValue);
            // The range runs from day 1 of the selected period's month to the selected value
            // itself. For example, a value on day 15 gives day 1 to day 15 of that month.
            dataInicial = new DateTime(periodoSelecionado.Year, periodoSelecionado.Month, 1);
            dataFinal = periodoSelecionado;
            progressoStackPanel.Visibility = Visibility.Visible;
            // Code 0 means all employees: the query in CarregaDadosRelatorio matches every
            // employee when the code is 0. Only the general report uses it.
            codigoFuncionarioSelecionado = selecaoRelatorioListBox.SelectedIndex == 0 ? 0 : int.Parse(funcionarioComboBox.SelectedValue.ToString());

            // The name is read here, on the UI thread, because the completion handler uses it to
            // build the filter text.
            nomeFuncionario = funcionarioComboBox.Text;

            ListaAdiantamento = new List<ItemFichaFuncionarioRelatorio>();
            RelatorioWorker = new BackgroundWorker();
            RelatorioWorker.WorkerReportsProgress = true;
            RelatorioWorker.WorkerSupportsCancellation = true;
            // DoWork runs off the UI thread. It forwards each TarefaAtual change to
            // ReportProgress, so progress labels are updated only through ProgressChanged.
            RelatorioWorker.DoWork += delegate(object o, DoWorkEventArgs args)
            {
                GeracaoRptEmAndamento = true;
                TarefaAtualModificada += delegate(object c, EventArgs s)
                {
                    RelatorioWorker.ReportProgress(PercentualProgresso, TarefaAtual);
                };

                var retornoLeitura = CarregaDadosRelatorio(dataInicial, dataFinal, codigoFuncionarioSelecionado);

                // A cancel request during the load ends the worker as cancelled, so the completion
                // handler returns without building the report.
                if (((BackgroundWorker)o).CancellationPending)
                {
                    args.Cancel = true;
                    return;
                }

                // The result is true on success. Otherwise it is the exception saved by
                // CarregaDadosRelatorio, or the returned text if no exception was stored.
                if (retornoLeitura == "Sucesso")
                    args.Result = true;
                else
                    args.Result = ErroOcorrido ?? (object)retornoLeitura;
            };

            // The BackgroundWorker raises ProgressChanged on the UI thread that started it, so
            // touching the controls here is allowed. Index 1 exists even for the "status|" write,
            // where it is an empty string.
            RelatorioWorker.ProgressChanged += delegate(object o, ProgressChangedEventArgs args)
            {
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };
            // Runs on the UI thread and always clears the in-progress flag first, even when the
            // run was cancelled.
            RelatorioWorker.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs args)
            {
                GeracaoRptEmAndamento = false;
                if (args.Cancelled) return;

                if (args.Result is Exception)
                {
                    progressoStackPanel.Visibility = Visibility.Hidden;
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null,
                        (Exception)args.Result);
                }
                else if (args.Result is bool)
                {
                    // A successful load with no records shows an alert and returns before the
                    // report is bound.
                    if (ListaAdiantamento.Any() == false)
                    {
                        carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                        MensagemAlerta.Exibe(
                            Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.",
                            CorFundo.VERMELHO, 0);
                        return;
                    }

                    // The report receives the list ordered by launch date, then by launch code.
                    // This is the order the report sees, not the sort done at the end of
                    // CarregaDadosRelatorio.
                    classeRelatorio.SetDataSource(
                        ListaAdiantamento.OrderBy(p => p.dataLancamento).ThenBy(r => r.codigoLancamento));
                    relatorio.Parametros.Clear();
                    var parametro = "Periodo:" + dataInicial.ToShortDateString();
                    parametro += (dataInicial == dataFinal) ? "" : " a " + dataFinal.ToShortDateString();
                    parametro += "\n" + (codigoFuncionarioSelecionado == 0 ? "0 - TODOS" : funcionarioComboBox.SelectedValue + " - " + nomeFuncionario);
                    relatorio.DefineParametro("tipoAdiantamento",
                        ListaAdiantamentos.TipoAdiantamento == "Q" ? "QUINZENA" : "GERAL");
                    relatorio.DefineParametro("filtroRelatorio", parametro);
                    relatorio.DefineParametro("relatorioSintetico", sinteticoRadioButton.IsChecked);
                    relatorio.FonteDeDadosLocal = true;
                    // Constructing Report with the configured RelatorioBase displays the generated
                    // report.
                    new Report(relatorio, true);
                    progressoStackPanel.Visibility = Visibility.Hidden;
                }
                else if (args.Result is string)
                {
                    MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.AMARELO, 0);
                }
                else
                {
                    progressoStackPanel.Visibility = Visibility.Hidden;
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
                }

                // Memory cleanup runs after the result branches. The cancelled and empty-list
                // paths return before reaching it.
                GerenciadorMemoria.LimpaLixo();
            };
            RelatorioWorker.RunWorkerAsync();
        }


        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            // While this window is active, its owner is dimmed to 0.7 opacity; Deactivated
            // restores it to 1.
            if (Owner != null) Owner.Opacity = 0.7;
            funcionarioComboBox.Focus();
        }


        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }


        /// <summary>
        /// Runs on the worker thread and reports progress through TarefaAtual. It returns "Sucesso"
        /// after filling ListaAdiantamento. If anything throws, it stores the exception in
        /// ErroOcorrido and returns "Erro", leaving the list partly filled.
        /// </summary>
        public string CarregaDadosRelatorio(DateTime dataInicial, DateTime dataFinal,
            int codigoFuncionarioSelecionado)
        {
            try
            {
                var tempoInicial = DateTime.Now;
                using (var dbContext = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Loads every employee when the code is 0, otherwise only that employee,
                    // before the company filter below is applied.
                    var listaFuncionarios = dbContext.geral_funcionario
                        .Where(p => p.codi_funcionario == codigoFuncionarioSelecionado ||
                                    codigoFuncionarioSelecionado == 0).ToList();
                    var verificaSituacao = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                        Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S";
                    decimal totalGerado = 1;
                    // totalRegistros counts every loaded employee, including any skipped by the
                    // company check. Skipped employees do not advance totalGerado.
                    var totalRegistros = listaFuncionarios.Count;
                    foreach (var funcionario in listaFuncionarios)
                    {
                        if (RelatorioWorker != null && RelatorioWorker.CancellationPending)
                            break;
                        // When the other-companies' employees parameter is not "S", employees of other
                        // companies are skipped. When it is "S", all of the loaded employees are
                        // kept.
                        if (verificaSituacao &&
                            funcionario.codi_empresa != Login.EmpresaRegistrada.codi_empresa)
                            continue;
                        var codigoFuncionarioAtual = funcionario.codi_funcionario;
                        var tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(tempoInicial, DateTime.Now);

                        // totalGerado starts at 1, so with 4 employees the first one processed
                        // shows 1/4*100 = 25%. The value is computed before totalGerado is
                        // incremented.
                        PercentualProgresso =
                            (int)Math.Round(totalGerado / totalRegistros * 100, 0);

                        // Two assignments in a row raise two progress reports for each employee.
                        // The first carries only the status and an empty elapsed part.
                        TarefaAtual = "Gerando Relatorio Funcionario..." + totalGerado + "|";
                        TarefaAtual += tempoDecorrido + "  Processando " + totalGerado + " de " + totalRegistros +
                                       " itens";
                        totalGerado++;

                        // A TipoAdiantamento of "*" matches every advance type; any other value
                        // must equal tipo_adiantamento. Launch dates must fall inside the
                        // inclusive period range.
                        foreach (var folhaFuncionario in dbContext.cash_folha_adiantamento
                            .Where(p => p.codi_funcionario == codigoFuncionarioAtual 
                                        && (ListaAdiantamentos.TipoAdiantamento ==  "*" || p.tipo_adiantamento == ListaAdiantamentos.TipoAdiantamento) //QUINZENA  OU  GERAL

                                        && p.data_lancamento >= dataInicial && p.data_lancamento <= dataFinal)
                            .OrderBy(q => q.data_lancamento).ToList())
                        {
                            // Each matching advance record becomes one report row.
                            var relatorioItem = new ItemFichaFuncionarioRelatorio();
                            //Carrega o Funcionario que está sendo lançado
                            relatorioItem.codigoFuncionario =
                                folhaFuncionario.codi_funcionario.GetValueOrDefault().ToString().PadLeft(5, '0');

                            relatorioItem.nomeFuncionario = folhaFuncionario.geral_funcionario.nome_funcionario;
                            relatorioItem.nomeECodigoFuncionario =
                                relatorioItem.nomeFuncionario + relatorioItem.codigoFuncionario;
                            relatorioItem.valorSalarioBase =
                                folhaFuncionario.geral_funcionario.sala_fixo.GetValueOrDefault();

                            relatorioItem.dataLancamento = folhaFuncionario.data_lancamento.Value;

                            // Department and cost center default to "NÃO INFORMADO" and are
                            // replaced only when a matching record is found.
                            relatorioItem.nomeDepartamentoSetor = "NÃO INFORMADO";
                            relatorioItem.nomeCentroDeCustos = "NÃO INFORMADO";
                            if (folhaFuncionario.geral_funcionario.geral_cargo != null)
                            {
                                relatorioItem.cargoFuncionario = folhaFuncionario.geral_funcionario.geral_cargo.desc_cargo;
                            }
                            // A department code of 0 on the advance record falls back to the
                            // employee's own department code.
                            if (folhaFuncionario.codi_departamento_setor == 0)
                                folhaFuncionario.codi_departamento_setor =
                                    folhaFuncionario.geral_funcionario.codi_departamento_setor;
                            if (folhaFuncionario.codi_departamento_setor != 0)
                            {
                                var departamentoSetor = dbContext.geral_departamento_setor.FirstOrDefault(p =>
                                    p.codi_departamento_setor == folhaFuncionario.codi_departamento_setor);
                                if (departamentoSetor != null)
                                {
                                    relatorioItem.nomeDepartamentoSetor = departamentoSetor.nome_departamento_setor;
                                    // The record's own cost center is used unless it is 0, in
                                    // which case the department's cost center is used, with 0 when
                                    // that is null. Only codes above zero are looked up.
                                    var codigoCentroDeCustos =
                                        folhaFuncionario.codi_centro_custo == 0
                                            ? departamentoSetor.codi_centro_custo.GetValueOrDefault()
                                            : folhaFuncionario.codi_centro_custo;
                                    if (codigoCentroDeCustos > 0)
                                    {
                                        var centroDeCustos = dbContext.cash_centro_custo.FirstOrDefault(p =>
                                            p.codi_centro_custo == codigoCentroDeCustos);
                                        relatorioItem.nomeCentroDeCustos = centroDeCustos == null
                                            ? "NÃO INFORMADO"
                                            : centroDeCustos.nome_centro_custo;
                                    }
                                }
                            }

                            relatorioItem.valorProvento = folhaFuncionario.valo_lancamento.GetValueOrDefault();
                            // The event name becomes the description only when the history text
                            // does not already contain it. This avoids repeating the name when the
                            // history is appended below.
                            if (folhaFuncionario.cash_evento_folha_pagamento != null &&
                                (folhaFuncionario.hist_lancamento ?? "").Contains(
                                    folhaFuncionario.cash_evento_folha_pagamento.nome_evento) == false)
                                relatorioItem.descricaoLancamento =
                                    folhaFuncionario.cash_evento_folha_pagamento.nome_evento;
                            // When the event name was not set, the description ends up as " - "
                            // followed by the history, because appending to a null string yields
                            // just the appended text.
                            if (string.IsNullOrEmpty(folhaFuncionario.hist_lancamento) == false)
                                relatorioItem.descricaoLancamento += " - " + folhaFuncionario.hist_lancamento;
                            relatorioItem.numeroDocumento = folhaFuncionario.nume_documento ?? "";
                            ListaAdiantamento.Add(relatorioItem);
                        }
                    }

                    // Sorts the whole list by employee name, launch date and discount value. The
                    // completion handler re-sorts it before binding.
                    ListaAdiantamento = ListaAdiantamento.OrderBy(p => p.nomeFuncionario).ThenBy(p => p.dataLancamento)
                        .ThenBy(p => p.valorDesconto).ToList();
                }
            }
            catch (Exception erro)
            {
                ErroOcorrido = erro;
                return "Erro";
            }

            // Clears the flag on success only; the completion handler clears it in every case.
            GeracaoRptEmAndamento = false;
            return "Sucesso";
        }

        /// <summary>
        /// Keeps the numeric code box in step with the chosen employee. It returns early when there
        /// is no selection, including while the window is still being built.
        /// </summary>
        private void funcionarioComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Evita Erro
            if (funcionarioComboBox == null || funcionarioComboBox.SelectedValue == null) return;
            codigoNumericoFuncionario.Text = funcionarioComboBox.SelectedValue.ToString();
        }

        private void codigoNumericoFuncionario_LostFocus(object sender, RoutedEventArgs e)
        {
            if (funcionarioComboBox == null || funcionarioComboBox.SelectedValue == null) return;
            // Text that does not parse gives 0. The combo box then selects the employee whose
            // value is that code, if one exists.
            int.TryParse(codigoNumericoFuncionario.Text, out var codigoSelecionado);
            funcionarioComboBox.SelectedValue = codigoSelecionado;
        }
    }
}
