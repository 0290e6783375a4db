/*
 * Builds a WPF dialog for thirteenth-salary reports. The user picks one of three reports, an
 * employee, a period and an installment. The payroll entries are then gathered on a
 * BackgroundWorker and handed to the chosen report class. The button handler copies the selections
 * into locals, creates a new worker and runs CarregaDadosRelatorio in DoWork; that method fills
 * the static ListaFolhaPagamento and publishes progress through TarefaAtual, whose change event
 * the worker forwards to the UI as "status|elapsed" text. On completion the type of the worker
 * Result picks the path: bool is success, string is a message, anything else is an exception. The
 * static GeracaoRptEmAndamento flag blocks a second run while one is going, across all windows of
 * this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.FolhaPagamento.FolhaMensal.Relatorios;
using Cash.Utilitarios;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using ComboBox = Titanium.Controles.ComboBox;
using TextBox = Titanium.Controles.TextBox;

namespace Cash.FolhaPagamento.DecimoTerceiro.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindowAsync.xaml
    /// </summary>
    public partial class RelatorioWindowAsync
    {
        #region Variaveis Globais AO Form

        /// <summary>
        /// Set from the list selection when generation starts; the completion handler reuses it to
        /// clear and set the report parameters.
        /// </summary>
        public RelatorioBase relatorio;
        /// <summary>
        /// Static, so every window of this class shares it; each run replaces it with a new list,
        /// and CarregaDadosRelatorio replaces it again with a sorted copy at the end.
        /// </summary>
        public static List<ItemFichaFuncionarioRelatorio> ListaFolhaPagamento;

        /// <summary>
        /// Set to true inside DoWork on the worker thread. It is set back to false by
        /// CarregaDadosRelatorio on success and always by RunWorkerCompleted, so failed and
        /// cancelled runs also release it.
        /// </summary>
        public static bool GeracaoRptEmAndamento;

        #endregion

        #region Variaveis Asincronas
        public BackgroundWorker RelatorioWorker;
        /// <summary>
        /// Filled only by the catch in CarregaDadosRelatorio; DoWork returns it as the Result,
        /// which sends completion into the exception branch.
        /// </summary>
        public Exception ErroOcorrido;
        /// <summary>
        /// Recomputed per employee before TarefaAtual is set, because the change handler reads it
        /// when it calls ReportProgress.
        /// </summary>
        public int PercentualProgresso;
        public List<RelatorioBase> Relatorios { get; set; }

        private string tarefaAtual;
        /// <summary>
        /// Every assignment raises TarefaAtualModificada, so the two assignments per employee in
        /// CarregaDadosRelatorio each produce a progress report. The text must keep a "|" because
        /// the ProgressChanged handler reads index 1 of the split.
        /// </summary>
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;
                if (TarefaAtualModificada != null) TarefaAtualModificada(this, EventArgs.Empty);
            }
        }
        public event EventHandler TarefaAtualModificada;
        #endregion
        #region Contrutor

        /// <summary>
        /// Sets up the initial state: collapses the progress and summary panels, registers the
        /// three reports in list order and restores the last employee, period and installment from
        /// SelecaoFiltroDecimoTerceiro.
        /// </summary>
        public RelatorioWindowAsync()
        {
            InitializeComponent();
            sinteticoAnaliticoStackPanel.Visibility = Visibility.Collapsed;
            progressoStackPanel.Visibility = Visibility.Collapsed;

            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("13º Salário - Geral", "Relatório Geral da Folha de Pagamentos ", new DecimoTerceiroGeral(), false));
            Relatorios.Add(new RelatorioBase("13º Salário - Ficha de Funcionários", "Ficha Individual de cada Funcionário.", new DecimoTerceiroFichaFuncionario(), false) );
            Relatorios.Add(new RelatorioBase("13º Salário por Centro de Custos", "Relatório Agrupado por Centro de Custos", new DecimoTerceiroCentroDeCustos(), false) );

            // The last argument is true when the parameter is not "S", the same test
            // CarregaDadosRelatorio uses to skip employees of other companies.
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "TODOS", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
            funcionarioComboBox.SelectedValue = SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual;
            codigoNumericoFuncionario.Text = funcionarioComboBox.SelectedValue.ToString();

            periodoComboBox.ItemsSource = new FuncionariosPeriodoItem(0).ListaItens;
            periodoComboBox.SelectedValue = SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual;

            parcelaDecimoTerceiroComboBox.SelectedValue = SelecaoFiltroDecimoTerceiro.ParcelaAtual;

            
            // Selecting index 0 raises SelectionChanged, which hides the employee panel for the
            // general report.
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            selecaoRelatorioListBox.Focus();
        }
        #endregion

        /// <summary>
        /// Index 0 is the general report, which ignores the employee filter because the code is
        /// forced to 0 when generating; the other two reports show the employee panel.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            naoFiltrosLabel.Visibility = Visibility.Hidden;
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    funcionariosStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case 1:
                    funcionariosStackPanel.Visibility = Visibility.Visible;
                    break;
                case 2:
                    funcionariosStackPanel.Visibility = Visibility.Visible;
                    break;
            }
        }
        /// <summary>
        /// Escape closes through the exit handler and F9 starts generation; both handlers ignore
        /// their sender and args, so passing null is fine.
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
        /// Confirmation is asked only while a worker is busy. CancelAsync only sets
        /// CancellationPending, which the employee loop and DoWork check; the window closes
        /// whatever the answer.
        /// </summary>
        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            if ( RelatorioWorker != null && RelatorioWorker.IsBusy && MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Deseja Cancelar a geração do Relatório", CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM )
            {
                RelatorioWorker.CancelAsync();
                RelatorioWorker.Dispose();
            }

            Close();
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into a simulated Tab so that focus moves from the list to the next
            // field.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // Blocks a new run while any window of this class is still generating, since the list
            // and flag are static.
            if (GeracaoRptEmAndamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um relatório em andamento. Aguarde o término.", CorFundo.AMARELO, 0);
            }
            else
            {
                relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
                if (relatorio == null || relatorio.ClasseRelatorio == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                    return;
                }
                var classeRelatorio = relatorio.ClasseRelatorio;
                // Parameters from a previous run of the same report entry are dropped before
                // anything new is set.
                relatorio.Parametros.Clear();

                if (funcionarioComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O produto não foi selecionado corretamente .", CorFundo.VERMELHO);
                    funcionarioComboBox.Focus();
                    funcionarioComboBox.IsEnabled = true;
                    return;
                }
                
                // Only the year of the chosen period reaches the query and the report text; a
                // period in any month of a year becomes the first day of that month, and its year
                // selects the entries.
                var referenciaPeriodo = Convert.ToDateTime(periodoComboBox.SelectedValue);

                DateTime dataInicial = new DateTime(referenciaPeriodo.Year, referenciaPeriodo.Month, 1);
                DateTime dataFinal = referenciaPeriodo;
                // All control values the worker needs are read here on the UI thread, because
                // DoWork must not touch the controls.
                string parcelaSelecionada = parcelaDecimoTerceiroComboBox.SelectedValue.ToString();
                progressoStackPanel.Visibility = Visibility.Visible;

                // Report 0 passes code 0, which CarregaDadosRelatorio treats as every employee of
                // the registered company.
                int codigoFuncionarioSelecionado = selecaoRelatorioListBox.SelectedIndex == 0 ? 0 : int.Parse(funcionarioComboBox.SelectedValue.ToString());
                var nomeFuncionario = funcionarioComboBox.Text;
                ListaFolhaPagamento = new List<ItemFichaFuncionarioRelatorio>();

                // A new worker is created on every run so that the handlers below are attached
                // once per instance.
                RelatorioWorker = new BackgroundWorker();
                RelatorioWorker.WorkerReportsProgress = true;
                RelatorioWorker.WorkerSupportsCancellation = true;

                RelatorioWorker.DoWork += (o, args) =>
                {
                    GeracaoRptEmAndamento = true;
                    // Forwards each TarefaAtual change as a progress report carrying the current
                    // percent and text.
                    TarefaAtualModificada += (c, s) => { RelatorioWorker.ReportProgress(PercentualProgresso, TarefaAtual); };

                    string retorno = CarregaDadosRelatorio(dataInicial, dataFinal, codigoFuncionarioSelecionado, parcelaSelecionada);
                    // A cancel requested during loading discards the partial list, and completion
                    // returns without showing anything.
                    if (((BackgroundWorker)o).CancellationPending) { args.Cancel = true; return; }
                    if (retorno == "Sucesso") args.Result = true;
                    else args.Result = ErroOcorrido ?? (object)retorno;
                };

                RelatorioWorker.ProgressChanged += (o, args) =>
                {
                    // UserState is "status|elapsed"; the first part goes to the status label and
                    // the second to the elapsed-time label.
                    statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                    tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];

                    progressoLabel.Content = args.ProgressPercentage.ToString() + "%";
                    progressoProgressBar.Value = args.ProgressPercentage;
                };

                // Runs on the UI thread. The flag is cleared first so that every outcome,
                // cancellation included, allows a new run.
                RelatorioWorker.RunWorkerCompleted += (o, args) =>
                {
                    GeracaoRptEmAndamento = false;
                    if (args.Cancelled) return;

                    // SUCESSO
                    if (args.Result is bool)
                    {
                        // No entries means nothing to print; the method returns before the memory
                        // cleanup below.
                        if (!ListaFolhaPagamento.Any())
                        {
                            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.VERMELHO);
                            return;
                        }
                        else
                        {
                            // The data source is ordered by posting date, then entry code, which
                            // is separate from the name ordering CarregaDadosRelatorio applied.
                            classeRelatorio.SetDataSource(ListaFolhaPagamento.OrderBy(p => p.dataLancamento).ThenBy(r => r.codigoLancamento));
                            relatorio.Parametros.Clear();
                            string textoParametro = "";
                            if ( !(classeRelatorio is DecimoTerceiroFichaFuncionario) ) textoParametro = parcelaDecimoTerceiroComboBox.SelectedValue.ToString() + "ª PARCELA - ";
                            textoParametro += "Ano Calendário: " + dataInicial.Year.ToString();
                            textoParametro += "\n" + (codigoFuncionarioSelecionado == 0 ? "0 - TODOS" : funcionarioComboBox.SelectedValue?.ToString() + " - " + nomeFuncionario);
                            relatorio.DefineParametro("filtroRelatorio", textoParametro);
                            relatorio.DefineParametro("relatorioSintetico", sinteticoRadioButton.IsChecked);

                            // Marks the data as already supplied by SetDataSource above, then
                            // hands the configured entry to Titanium's Report.
                            relatorio.FonteDeDadosLocal = true;
                            new Titanium.Controles.Report(relatorio, true, false);
                            progressoStackPanel.Visibility = Visibility.Collapsed;
                        }
                    }
                    // ERRO
                    else if (args.Result is string)
                    {
                        // Reached only when DoWork returned a non-"Sucesso" string with no stored
                        // exception.
                        MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.AMARELO);
                    }
                    // EXCEÇÃO
                    else
                    {
                        progressoStackPanel.Visibility = Visibility.Collapsed;
                        // Any other Result is the exception captured by CarregaDadosRelatorio.
                        ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
                    }

                    GerenciadorMemoria.LimpaLixo();
                };

                RelatorioWorker.RunWorkerAsync();
                
            }
        }
        /// <summary>
        /// The owner window is dimmed while this dialog is active and restored when it loses
        /// activation.
        /// </summary>
        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 0.7;
            funcionarioComboBox.Focus();
        }

        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        /// <summary>
        /// Runs on the worker thread and returns "Sucesso" or "Erro". Code 0 loads every employee
        /// of the registered company; any other code loads that employee. It walks each employee's
        /// entries for the year and installment, builds one report item per entry, adds it to
        /// ListaFolhaPagamento and updates progress as it goes.
        /// </summary>
        public string CarregaDadosRelatorio(DateTime dataInicial, DateTime dataFinal, int codigoFuncionarioSelecionado, string parcelaSelecionada)
        {
            DateTime tempoInicial = DateTime.Now;

            try
            {
                using (CashEntidades dbCash = new CashEntidades(Login.ConexaoStringCash))
                {
                    var listaFuncionarios = dbCash.geral_funcionario.Where(p => p.codi_funcionario == codigoFuncionarioSelecionado || (p.codi_empresa == Login.EmpresaRegistrada.codi_empresa && codigoFuncionarioSelecionado == 0)).ToList();
                    bool filtrarEmpresaAtual = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S";
                    // Decimal types keep the division below fractional. With 4 employees, progress
                    // runs 25, 50, 75, 100.
                    decimal contadorFuncionarios = 1;
                    decimal quantidadeFuncionarios = listaFuncionarios.Count;
                    foreach (geral_funcionario geralFuncionario in listaFuncionarios)
                    {
                        if (RelatorioWorker != null && RelatorioWorker.CancellationPending) break;
                        // Skipped employees still count in quantidadeFuncionarios but do not
                        // advance the counter.
                        if (filtrarEmpresaAtual && geralFuncionario.codi_empresa != Login.EmpresaRegistrada.codi_empresa) continue;

                        short codigoFuncionarioAtual = geralFuncionario.codi_funcionario;
                        var tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(tempoInicial, DateTime.Now);
                        PercentualProgresso = (int)Math.Round((contadorFuncionarios / quantidadeFuncionarios) * 100, 0);

                        TarefaAtual = "Gerando Relatorio Funcionario..." + contadorFuncionarios.ToString() + "|";
                        TarefaAtual += tempoDecorrido + "  Processando " + contadorFuncionarios.ToString() + " de " + quantidadeFuncionarios.ToString() + " itens";
                        contadorFuncionarios++;

                        int anoSelecionado = dataInicial.Year;
                        // The installment is compared as a string against parc_decimo_terceiro,
                        // and entries come back ordered by posting date.
                        var listaFolhaFuncionario = dbCash.cash_folha_decimo_terceiro.Where(p => p.codi_funcionario == codigoFuncionarioAtual && p.data_lancamento.Value.Year == anoSelecionado && p.parc_decimo_terceiro == parcelaSelecionada).OrderBy(q => q.data_lancamento).ToList();
                        foreach (var folhaFuncionario in listaFolhaFuncionario)
                        {
                            var itemFichaFuncionarioRelatorio = new ItemFichaFuncionarioRelatorio();
                            // The code is padded to five digits, so 42 becomes "00042". The name
                            // and padded code are then joined with no separator.
                            itemFichaFuncionarioRelatorio.codigoFuncionario = (folhaFuncionario.codi_funcionario).GetValueOrDefault().ToString().PadLeft(5, '0');
                            itemFichaFuncionarioRelatorio.nomeFuncionario = folhaFuncionario.geral_funcionario.nome_funcionario;
                            itemFichaFuncionarioRelatorio.valorSalarioBase = folhaFuncionario.geral_funcionario.sala_fixo.GetValueOrDefault();
                            itemFichaFuncionarioRelatorio.nomeECodigoFuncionario = itemFichaFuncionarioRelatorio.nomeFuncionario + itemFichaFuncionarioRelatorio.codigoFuncionario;

                            itemFichaFuncionarioRelatorio.dataLancamento = folhaFuncionario.data_lancamento.Value;
                            itemFichaFuncionarioRelatorio.nomeDepartamentoSetor = "NÃO INFORMADO";
                            itemFichaFuncionarioRelatorio.nomeCentroDeCustos = "NÃO INFORMADO";

                            if (folhaFuncionario.geral_funcionario.geral_cargo != null) itemFichaFuncionarioRelatorio.cargoFuncionario = folhaFuncionario.geral_funcionario.geral_cargo.desc_cargo;

                            // A zero department on the entry falls back to the employee's
                            // department. This changes only the loaded entity; this method never
                            // saves the context.
                            if (folhaFuncionario.codi_departamento_setor == 0)
                                folhaFuncionario.codi_departamento_setor = folhaFuncionario.geral_funcionario.codi_departamento_setor;
                            if (folhaFuncionario.codi_departamento_setor != 0)
                            {
                                var departamentoSetor = dbCash.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == folhaFuncionario.codi_departamento_setor);
                                if (departamentoSetor != null)
                                {
                                    itemFichaFuncionarioRelatorio.nomeDepartamentoSetor = departamentoSetor.nome_departamento_setor;
                                    // The cost center is looked up only when the department exists
                                    // and has a positive center code; otherwise both names stay
                                    // "NÃO INFORMADO".
                                    short codigoCentroDeCustos = (departamentoSetor.codi_centro_custo).GetValueOrDefault();
                                    if (codigoCentroDeCustos > 0)
                                    {
                                        var centroDeCustos = dbCash.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == codigoCentroDeCustos);
                                        itemFichaFuncionarioRelatorio.nomeCentroDeCustos = (centroDeCustos == null ? "NÃO INFORMADO" : centroDeCustos.nome_centro_custo);
                                    }
                                }
                            }

                            // Only "P" counts as a provento; any other value, null included, is
                            // recorded as a discount.
                            if (folhaFuncionario.tipo_provento_desconto == "P")
                                itemFichaFuncionarioRelatorio.valorProvento = folhaFuncionario.valo_lancamento.GetValueOrDefault();
                            else
                                itemFichaFuncionarioRelatorio.valorDesconto = folhaFuncionario.valo_lancamento.GetValueOrDefault();

                            if (folhaFuncionario.cash_evento_folha_pagamento != null)
                            {
                                // If the history already contains the event name, the history
                                // alone is the description. Otherwise the event name is used, with
                                // " - " and the history appended for non-internal events whose
                                // name differs from it. Without an event, no description is set
                                // here.
                                if (!(folhaFuncionario.hist_lancamento ?? "").Contains(folhaFuncionario.cash_evento_folha_pagamento.nome_evento))
                                {
                                    itemFichaFuncionarioRelatorio.descricaoLancamento = folhaFuncionario.cash_evento_folha_pagamento.nome_evento;
                                    if (!folhaFuncionario.cash_evento_folha_pagamento.stat_interno_sistema && folhaFuncionario.cash_evento_folha_pagamento.nome_evento != folhaFuncionario.hist_lancamento)
                                        itemFichaFuncionarioRelatorio.descricaoLancamento += " - " + folhaFuncionario.hist_lancamento;
                                }
                                else
                                    itemFichaFuncionarioRelatorio.descricaoLancamento = folhaFuncionario.hist_lancamento;
                            }
                            // Appends the document date when it differs from the posting date and
                            // is not already in the text; ToShortDateString follows the current
                            // culture.
                            if (folhaFuncionario.data_documento.HasValue && folhaFuncionario.data_documento != folhaFuncionario.data_lancamento && !(itemFichaFuncionarioRelatorio.descricaoLancamento ?? "").Contains(folhaFuncionario.data_documento.Value.ToShortDateString()))
                            {
                                if (!string.IsNullOrEmpty(itemFichaFuncionarioRelatorio.descricaoLancamento)) itemFichaFuncionarioRelatorio.descricaoLancamento += " - ";
                                itemFichaFuncionarioRelatorio.descricaoLancamento += folhaFuncionario.data_documento.Value.ToShortDateString();
                            }

                            // A placeholder keeps the description column from being empty in the
                            // report.
                            if (string.IsNullOrEmpty(itemFichaFuncionarioRelatorio.descricaoLancamento)) itemFichaFuncionarioRelatorio.descricaoLancamento = "? ? ?";
                            itemFichaFuncionarioRelatorio.numeroDocumento = folhaFuncionario.nume_documento ?? "";
                            ListaFolhaPagamento.Add(itemFichaFuncionarioRelatorio);
                        }
                    }
                    // The final order is by employee name, then date, then discount value, and the
                    // sorted copy replaces the shared list.
                    ListaFolhaPagamento = ListaFolhaPagamento.OrderBy(p => p.nomeFuncionario).ThenBy(p => p.dataLancamento).ThenBy(p => p.valorDesconto).ToList();
                }
            }
            catch (Exception exception)
            {
                // The flag is not cleared here; RunWorkerCompleted clears it.
                ErroOcorrido = exception;
                return "Erro";
            }

            GeracaoRptEmAndamento = false;
            return "Sucesso";
        }

        /// <summary>
        /// Keeps the numeric code box in step with the combo selection.
        /// </summary>
        private void funcionarioComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (funcionarioComboBox == null || funcionarioComboBox.SelectedValue == null) return;
            codigoNumericoFuncionario.Text = funcionarioComboBox.SelectedValue.ToString();
        }

        /// <summary>
        /// Text that does not parse yields 0, and that value is then selected in the combo.
        /// </summary>
        private void codigoNumericoFuncionario_LostFocus(object sender, RoutedEventArgs e)
        {
            if (funcionarioComboBox == null || funcionarioComboBox.SelectedValue == null) return;
            int.TryParse(codigoNumericoFuncionario.Text, out int codigoFuncionario);
            funcionarioComboBox.SelectedValue = codigoFuncionario;
        }
    }
}
