/*
 * Lets the user pick one of three payroll reports, a month period, an employee and a cost center,
 * then builds the report data on a BackgroundWorker and opens the report when the worker
 * completes. The generate handler checks the selection, works out the date range and captures the
 * filter values, then starts a worker whose DoWork calls CarregaDadosRelatorio. That method walks
 * the employees and turns each payroll entry in range into an ItemFichaFuncionarioRelatorio in the
 * static ListaFolhaPagamento. It reports progress by assigning TarefaAtual, whose change event is
 * forwarded to ReportProgress. The completion handler, on the UI thread, binds the sorted list to
 * the report and sets its parameters, or shows the message or exception the worker returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using MouseKeyboardLibrary;
using CrystalDecisions.CrystalReports.Engine;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal.Relatorios
{
    public partial class RelatorioWindowAsync : Window
    {
        //Classe Base dos os Relatórios
        public List<RelatorioBase> Relatorios { get; set; }
        /// <summary>
        /// Report chosen at the moment generation starts; the completion handler reads it later to
        /// set parameters and open the report, so it must not be replaced while a run is active.
        /// </summary>
        public RelatorioBase relatorio;

        //Fonte de Dados Local para os Relatórios
        public static List<ItemFichaFuncionarioRelatorio> ListaFolhaPagamento;

        //Progresso do Relatorio
        public static bool GeracaoRptEmAndamento = false;
        /// <summary>
        /// A new worker is created on every generation; it stays referenced after completion, which
        /// is why the exit handler checks IsBusy and not just null.
        /// </summary>
        public BackgroundWorker RelatorioWorker;
        /// <summary>
        /// Set only by the catch in CarregaDadosRelatorio; DoWork prefers it over the returned
        /// string, so the completion handler receives an Exception instead of the text "Erro".
        /// </summary>
        public Exception ErroOcorrido;
        /// <summary>
        /// Percentage sent with each progress report; it is computed before TarefaAtual is assigned
        /// so the forwarded event carries the current value.
        /// </summary>
        public int PercentualProgresso = 0;

        //Tarefa Atual
        private string tarefaAtual;

        /// <summary>
        /// Text of the form "status|elapsed and count"; the progress handler splits it on the first
        /// '|' into two labels, so the separator must be present in every value.
        /// </summary>
        public string TarefaAtual
        {
            get { return this.tarefaAtual; }
            // Every assignment raises TarefaAtualModificada, even when the text is unchanged, so
            // each assignment becomes one progress report.
            set
            {
                this.tarefaAtual = value;

                if (this.TarefaAtualModificada != null)
                    this.TarefaAtualModificada(this, EventArgs.Empty);
            }
        }

        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// The sintetico/analitico panel stays hidden here, yet its radio button value is still
        /// passed to the report at completion.
        /// </summary>
        public RelatorioWindowAsync()
        {
            InitializeComponent();
            sinteticoAnaliticoStackPanel.Visibility = Visibility.Hidden;
            progressoStackPanel.Visibility = Visibility.Hidden;

            //Carregando Relatórios Base
            this.Relatorios = new List<RelatorioBase>();
            // The list order fixes the indexes used by the selection switch: 0 general payroll, 1
            // employee sheet, 2 grouped by cost center.
            this.Relatorios.Add(new RelatorioBase("Folha de Pagamentos Geral", "Relatório Geral da Folha de Pagamentos ", new FolhaDePagamentosGeral(), false));
            this.Relatorios.Add(new RelatorioBase("Ficha de Funcionários", "Ficha Individual de cada Funcionário.", new FichaFuncionario(), false));
            this.Relatorios.Add(new RelatorioBase("Folha de Pagamentos por Centro de Custos", "Relatório Agrupado por Centro de Custos", new FolhaDePagamentoCentroDeCustos(), false));

            // The same company parameter is read again by CarregaDadosRelatorio; when it is not
            // "S", the combo and the data load both stay within the logged-in company.
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "TODOS", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
            funcionarioComboBox.SelectedIndex = 0;

            periodoComboBox.ItemsSource = new FuncionariosPeriodoItem(0).ListaItens;
            periodoComboBox.SelectedIndex = 0;

            centroDeCustosComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo > 0, "TODOS").ListaItens;
            centroDeCustosComboBox.SelectedIndex = 0;

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            selecaoRelatorioListBox.Focus();
        }

        /// <summary>
        /// Only the employee sheet can be filtered by employee; for the other two reports the panel
        /// is hidden and the combo goes back to its first entry, so a hidden choice from earlier
        /// does not narrow them.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            naoFiltrosLabel.Visibility = Visibility.Collapsed;

            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0://Folha Geral
                    funcionariosStackPanel.Visibility = Visibility.Hidden;
                    funcionarioComboBox.SelectedIndex = 0;
                    break;
                case 1://Ficha de Funcionarios
                    funcionariosStackPanel.Visibility = Visibility.Visible;
                    break;
                case 2://Folha de Pagamentos por Centro de Custos
                    funcionariosStackPanel.Visibility = Visibility.Hidden;
                    funcionarioComboBox.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Both shortcuts call the click handlers with null arguments, which works because neither
        /// handler reads its sender or event args.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Acoes dos Atalhos.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.sairButton_Click(null, null);
            }
            if (e.Key == Key.F9)
            {
                this.gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// The window is closed whether or not the user confirms the cancel question; confirming
        /// only stops the worker before closing.
        /// </summary>
        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling sets CancellationPending, which CarregaDadosRelatorio checks before each
            // employee, and the completion handler then skips opening the report.
            if (RelatorioWorker != null && RelatorioWorker.IsBusy && MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, Deseja Cancelar a geração do Relatório", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
            {
                RelatorioWorker.CancelAsync();
                RelatorioWorker.Dispose();
            }
            this.Close();
        }
        
        /// <summary>
        /// Pressing Enter in the list sends a simulated Tab, so focus moves to the next control
        /// instead of the key being handled by the list.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
        
        /// <summary>
        /// Public and also reached through F9; every check below runs before the worker is created,
        /// so an early return leaves no worker running.
        /// </summary>
        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is static, so this check also blocks a run started from another instance of
            // this window.
            if (GeracaoRptEmAndamento)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Já existe um relatório em andamento. Aguarde o término.", CorFundo.AMARELO);
                return;
            }

            this.relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            var classeRelatorio = relatorio?.ClasseRelatorio;

            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                return;
            }
            
            //Limpando Parametros.
            this.relatorio.Parametros.Clear();
            
            if (funcionarioComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, O Funcionário não foi selecionado corretamente.", CorFundo.VERMELHO);
                funcionarioComboBox.Focus();
                funcionarioComboBox.IsEnabled = true;
                return;
            }

            //Construindo Datas do Periodo 
            var periodoSelecionado = Convert.ToDateTime(periodoComboBox.SelectedValue);
            var dataInicial = new DateTime(periodoSelecionado.Year, periodoSelecionado.Month, 1);
            var dataFinal = periodoSelecionado;
            progressoStackPanel.Visibility = Visibility.Visible;

            // The combos must hold numeric values; int.Parse throws on a null or non-numeric
            // SelectedValue, and 0 means no filter in CarregaDadosRelatorio.
            var codigoFuncionarioSelecionado = int.Parse(funcionarioComboBox.SelectedValue.ToString());
            var centroDeCustoSelecionado = int.Parse(centroDeCustosComboBox.SelectedValue.ToString());

            // The employee name is captured when the run starts, while the employee code and cost
            // center text at completion are read from the combos when the run finishes.
            var nomeFuncionario = funcionarioComboBox.Text;
            ListaFolhaPagamento = new List<ItemFichaFuncionarioRelatorio>();

            RelatorioWorker = new BackgroundWorker();
            RelatorioWorker.WorkerReportsProgress = true;
            RelatorioWorker.WorkerSupportsCancellation = true;
            // DoWork runs off the UI thread, so it uses only the locals captured above and never
            // touches the controls.
            RelatorioWorker.DoWork += (o, args) =>
            {
                GeracaoRptEmAndamento = true;
                // Each run adds this handler to the event, which turns every TarefaAtual
                // assignment into a ReportProgress call that reaches the labels on the UI thread.
                this.TarefaAtualModificada += (c, s) => RelatorioWorker.ReportProgress(PercentualProgresso, TarefaAtual);
                var retorno = CarregaDadosRelatorio(dataInicial, dataFinal, codigoFuncionarioSelecionado, centroDeCustoSelecionado);
                // Maps the result to true on success, otherwise to the caught exception, or to the
                // returned string when no exception was stored; the completion handler branches on
                // these three types.
                args.Result = retorno == "Sucesso" ? (object)true : (ErroOcorrido ?? (object)retorno);
                // Marks the result as cancelled when a cancel was requested; reading Result on a
                // cancelled run throws, which is why the completion handler returns before
                // touching it.
                args.Cancel = ((BackgroundWorker)o).CancellationPending;
            };
            RelatorioWorker.ProgressChanged += (o, args) =>
            {
                // On the first of the two assignments per employee the text ends with '|', so
                // index 1 is an empty string and the time label is blank until the second
                // assignment arrives.
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };
            RelatorioWorker.RunWorkerCompleted += (o, args) =>
            {
                // The flag is cleared before every branch, so a cancelled, empty or failed run
                // still allows a new generation.
                GeracaoRptEmAndamento = false;

                if (args.Cancelled)
                    return;

                if (args.Result is bool)
                {
                    // An empty list after a successful load means no payroll entries for the
                    // filters; the progress panel is hidden and no report is opened.
                    if (!ListaFolhaPagamento.Any())
                    {
                        progressoStackPanel.Visibility = Visibility.Hidden;
                        MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, sem Lançamentos para imprimir.", CorFundo.VERMELHO);
                        return;
                    }

                    //Passando Fonte de Dados do Relatorio
                    classeRelatorio.SetDataSource(ListaFolhaPagamento.OrderBy(p => p.dataLancamento).ThenBy(r => r.codigoLancamento));

                    relatorio.Parametros.Clear();
                    var filtroRelatorio = "Periodo:" + dataInicial.ToShortDateString();
                    // The end date is appended only when it differs from the start, so a one-day
                    // range prints a single date.
                    filtroRelatorio += dataInicial == dataFinal ? "" : " a " + dataFinal.ToShortDateString();
                    filtroRelatorio += "\n" + funcionarioComboBox.SelectedValue + " - " + nomeFuncionario;
                    filtroRelatorio += "  Centro de Custos:" + centroDeCustosComboBox.Text;

                    relatorio.DefineParametro("filtroRelatorio", filtroRelatorio);
                    relatorio.DefineParametro("relatorioSintetico", sinteticoRadioButton.IsChecked);
                    
                    relatorio.FonteDeDadosLocal = true;
                    new Report(relatorio, true);

                    progressoStackPanel.Visibility = Visibility.Hidden;
                }
                else if (args.Result is string)
                {
                    MensagemAlerta.Exibe((string)args.Result, CorFundo.AMARELO);
                }
                else
                {
                    progressoStackPanel.Visibility = Visibility.Hidden;
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
                }

                // Runs for the success, message and exception outcomes, but not after the
                // cancelled or empty-list returns above.
                GerenciadorMemoria.LimpaLixo();
            };

            RelatorioWorker.RunWorkerAsync();
        }

        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            // The owner window is dimmed while this window is active and restored when it loses
            // activation.
            if (Owner != null) Owner.Opacity = 0.7;
            funcionarioComboBox.Focus();
        }

        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1f;
        }

        /// <summary>
        /// Returns "Sucesso" or "Erro" and fills ListaFolhaPagamento; it reads RelatorioWorker for
        /// cancellation, so it expects to run inside that worker's DoWork.
        /// </summary>
        public string CarregaDadosRelatorio(DateTime dataInicial, DateTime dataFinal, int codigoFuncionarioSelecionado, int centrodeCustosSelecionado)
        {
            var inicioOperacao = DateTime.Now; //Contabilizar o tempo de Andamento da Operação
            try
            {
                using (var banco = new CashEntidades(Login.ConexaoStringCash))
                {
                    //Analisar todos os Funcionários.
                    var listaFuncionario = banco.geral_funcionario.Where(p => (p.codi_funcionario == codigoFuncionarioSelecionado) || (codigoFuncionarioSelecionado == 0)).OrderBy(q => q.nome_funcionario).ToList();

                    var apenasEmpresaAtual = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S";

                    // The counter starts at 1 so the first processed employee shows as item 1;
                    // with 4 employees fetched it reports 25%, then 50%, 75% and 100%. Employees
                    // skipped by the company or cost center filters do not advance it.
                    var totalItens = decimal.One;
                    var totalRegistros = (decimal)listaFuncionario.Count;

                    foreach (var itemFuncionarioAtual in listaFuncionario)
                    {
                        // Cancellation is checked only between employees, so an employee already
                        // being processed is finished before the loop stops.
                        if (RelatorioWorker != null && RelatorioWorker.CancellationPending)
                            break;

                        //Imprimir Apenas funcionários da Empresa atual.
                        if (apenasEmpresaAtual && itemFuncionarioAtual.codi_empresa != Login.EmpresaRegistrada.codi_empresa)
                            continue;

                        //Filtrar por Centro de Custos
                        if (centrodeCustosSelecionado > 0)
                        {
                            // The cost center filter uses the employee's own department, not the
                            // department stored on each payroll entry; an employee with no
                            // matching department is skipped.
                            var departamento = banco.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == itemFuncionarioAtual.codi_departamento_setor);
                            if (departamento == null || !(departamento.codi_centro_custo == centrodeCustosSelecionado))
                                continue;
                        }

                        int codigoFuncionarioAtual = itemFuncionarioAtual.codi_funcionario;

                        //Montar Barra de Progresso
                        var tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(inicioOperacao, DateTime.Now);
                        PercentualProgresso = (int)Math.Round((totalItens / totalRegistros) * 100, 0);
                        TarefaAtual = "Gerando Relatorio Funcionario..." + totalItens + "|";
                        TarefaAtual += tempoDecorrido + string.Format("  Processando {0} de {1} itens", totalItens, totalRegistros);
                        totalItens = totalItens + 1;

                        //Pega Movimento do Funcionario
                        var listaFolhaFuncionario = banco.cash_folha_pagamento.Where(p => p.codi_funcionario == codigoFuncionarioAtual && (p.data_lancamento >= dataInicial && p.data_lancamento <= dataFinal)).OrderBy(q => q.data_lancamento).ToList();
                        foreach (var folhaFuncionario in listaFolhaFuncionario)
                        {
                            var itemListaBoleto = new ItemFichaFuncionarioRelatorio
                            {
                                codigoFuncionario = folhaFuncionario.codi_funcionario.GetValueOrDefault().ToString().PadLeft(5, '0'),
                                nomeFuncionario = folhaFuncionario.geral_funcionario.nome_funcionario,
                                valorSalarioBase = folhaFuncionario.geral_funcionario.sala_fixo.GetValueOrDefault()
                            };
                            itemListaBoleto.nomeECodigoFuncionario = itemListaBoleto.nomeFuncionario + itemListaBoleto.codigoFuncionario;
                            itemListaBoleto.dataLancamento = folhaFuncionario.data_lancamento.Value;
                            itemListaBoleto.nomeDepartamentoSetor = "NÃO INFORMADO";
                            itemListaBoleto.nomeCentroDeCustos = "NÃO INFORMADO";

                            if (folhaFuncionario.geral_funcionario.geral_cargo != null)
                                itemListaBoleto.cargoFuncionario = folhaFuncionario.geral_funcionario.geral_cargo.desc_cargo;

                            // An entry with department 0 takes the employee's department, so it
                            // can still get department and cost center names; when both are 0 the
                            // "NÃO INFORMADO" defaults remain.
                            if (folhaFuncionario.codi_departamento_setor == 0)
                                folhaFuncionario.codi_departamento_setor = folhaFuncionario.geral_funcionario.codi_departamento_setor;

                            if (folhaFuncionario.codi_departamento_setor != 0)
                            {
                                var departamento = banco.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == folhaFuncionario.codi_departamento_setor);
                                if (departamento != null)
                                {
                                    itemListaBoleto.nomeDepartamentoSetor = departamento.nome_departamento_setor;
                                    var codigoCentroDeCustos = departamento.codi_centro_custo.GetValueOrDefault();
                                    if (codigoCentroDeCustos > 0)
                                    {
                                        var centroCusto = banco.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == codigoCentroDeCustos);
                                        itemListaBoleto.nomeCentroDeCustos = centroCusto == null ? "NÃO INFORMADO" : centroCusto.nome_centro_custo;
                                    }
                                }
                            }
                            // Only "P" counts as a provento; any other type, including null, goes
                            // to valorDesconto, and the other value field stays 0.
                            if (folhaFuncionario.tipo_provento_desconto == "P")
                                itemListaBoleto.valorProvento = folhaFuncionario.valo_lancamento.GetValueOrDefault();
                            else
                                itemListaBoleto.valorDesconto = folhaFuncionario.valo_lancamento.GetValueOrDefault();

                            //cash_evento_folha_pagamento
                            if (folhaFuncionario.cash_evento_folha_pagamento != null && !string.IsNullOrEmpty(folhaFuncionario.cash_evento_folha_pagamento.nome_evento) && !(folhaFuncionario.hist_lancamento ?? "").Contains(folhaFuncionario.cash_evento_folha_pagamento.nome_evento))
                            {
                                itemListaBoleto.descricaoLancamento = folhaFuncionario.cash_evento_folha_pagamento.nome_evento;
                            }

                            //Adicionando Historico do lançamento
                            if (!string.IsNullOrEmpty(folhaFuncionario.hist_lancamento))
                            {
                                if (!string.IsNullOrEmpty(itemListaBoleto.descricaoLancamento))
                                    itemListaBoleto.descricaoLancamento += " - ";

                                itemListaBoleto.descricaoLancamento += folhaFuncionario.hist_lancamento;
                            }

                            // The document date is added only when it differs from the entry date
                            // and is not already in the text.
                            if (folhaFuncionario.data_documento.HasValue && folhaFuncionario.data_documento != folhaFuncionario.data_lancamento && !(itemListaBoleto.descricaoLancamento ?? "").Contains(folhaFuncionario.data_documento.Value.ToShortDateString()))
                            {
                                if (!string.IsNullOrEmpty(itemListaBoleto.descricaoLancamento))
                                    itemListaBoleto.descricaoLancamento += " - ";

                                itemListaBoleto.descricaoLancamento += folhaFuncionario.data_documento.Value.ToShortDateString();
                            }

                            // Entries with no event name, history or extra date still get a
                            // visible placeholder description.
                            if (string.IsNullOrEmpty(itemListaBoleto.descricaoLancamento))
                                itemListaBoleto.descricaoLancamento = "? ? ?";

                            itemListaBoleto.numeroDocumento = folhaFuncionario.nume_documento ?? "";
                            ListaFolhaPagamento.Add(itemListaBoleto);
                        }
                    } //Fim ForEach funcionario

                    //Ordena Lista por Funcionario, Data e Valor.
                    ListaFolhaPagamento = ListaFolhaPagamento.OrderBy(p=>p.nomeFuncionario).ThenBy(p => p.dataLancamento).ThenBy(p => p.valorDesconto).ToList();
                }
            }
            catch (Exception ex)
            {
                ErroOcorrido = ex;
                return "Erro";
            }

            GeracaoRptEmAndamento = false;

            return "Sucesso";
        }

        /// <summary>
        /// Keeps the numeric code box in step with the employee combo whenever the selection
        /// changes.
        /// </summary>
        private void funcionarioComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (funcionarioComboBox == null || funcionarioComboBox.SelectedValue == null)
                return;

            codigoNumericoFuncionario.Text = funcionarioComboBox.SelectedValue.ToString();
        }

        /// <summary>
        /// Text that does not parse gives 0, so typing "abc" selects the entry whose value is 0, if
        /// there is one.
        /// </summary>
        private void codigoNumericoFuncionario_LostFocus(object sender, RoutedEventArgs e)
        {
            if (funcionarioComboBox == null || funcionarioComboBox.SelectedValue == null)
                return;

            int.TryParse(codigoNumericoFuncionario.Text, out int codigoConvertido);
            funcionarioComboBox.SelectedValue = codigoConvertido;
        }
    }

    /// <summary>
    /// One row of the report data source; each row holds either a provento or a desconto amount,
    /// with the other left at 0.
    /// </summary>
    public class ItemFichaFuncionarioRelatorio
    {
        public int codigoLancamento;
        public string codigoFuncionario, nomeFuncionario, nomeECodigoFuncionario, cargoFuncionario, nomeCentroDeCustos, nomeDepartamentoSetor;
        public DateTime dataLancamento;
        public string descricaoLancamento;
        public string numeroDocumento;
        public decimal valorProvento, valorDesconto, valorSalarioBase;
    }
}
