/*
 * Builds and shows the cash-register reports available for the current configuration. The
 * constructor fills the report list and every filter control. Changing the cash account reloads
 * its sessions, and choosing a report shows only the filter panels it uses. The report button, F9
 * and a double click all run relatorioButton_OnClick. That method branches on the Crystal Reports
 * class of the chosen entry, fills one or two lists of rows plus named parameters, and hands them
 * to the viewer; two paths print straight to the receipt printer instead. Escape and the exit
 * button only hide the window, so the instance and its filter values stay for the next time it is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;
using Cash.Utilitarios;
using Keys = System.Windows.Forms.Keys;
using Parametros = Titanium.Parametros;
using Impressoras = Titanium.Utilitarios.Impressoras;

namespace Cash.Movimento.CaixaDiario.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        /// <summary>
        /// Entries bound to selecaoRelatorioListBox, created once in the constructor and reused on
        /// every click. Their order matters: caixaDiarioControleComboBox_SelectionChanged treats
        /// list index 0 as the analytical report, which is always added first.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        public ResumoCaixaDiario resumoCaixaDiario { get; set; }

        /// <summary>
        /// Display text of the printer model, set once in the constructor. Substring checks on it
        /// decide whether the direct-print summary entry is offered and whether the stock report
        /// may print straight to the printer.
        /// </summary>
        public string ModeloImpressoraCaixaDiario = "";

        public RelatorioWindow()
        {
            InitializeComponent();

            // A cash-register printer model of 0 means none is configured, so the ticket printer's
            // model is used instead. The converter turns the numeric model into the text that the
            // later checks search.
            ModeloImpressoraCaixaDiario = new ConversorModeloImpressora().Convert(PontoDeAcesso.mode_impressora_caixa_diario == 0 ? PontoDeAcesso.mode_impressora_ticket : PontoDeAcesso.mode_impressora_caixa_diario, null, null, null).ToString();

            Relatorios = new List<RelatorioBase>();
            // Added before any conditional entry, so the analytical report is always index 0 of
            // the list and is the only report offered in clinic mode.
            Relatorios.Add(new RelatorioBase("Caixa Diário por Movimento ou Período", "Lista os LANÇAMENTOS e Resumo do Caixa Diário.", new CaixaDiarioAnalitico(), false));
            // In clinic mode only the analytical report exists, so the department and
            // payment-method panels are hidden for good in the else branch below.
            if (!PontoDeAcesso.stat_clinica_medica)
            {
                Relatorios.Add(new RelatorioBase("Resumo do Caixa Diário (A4)", "Visualiza/Imprime Resumo (totais por forma de pagamento) do Caixa Diário", new CaixaDiarioResumo(), false));
                Relatorios.Add(new RelatorioBase("Lançamentos por Origem e Período", "Visualiza/Imprime a Lista os LANÇAMENTOS em determinado período.", new CaixaDiarioOrigemLancto(), false));
                Relatorios.Add(new RelatorioBase("Resumo do Caixa Diário (80mm)", "Visualiza/Imprime Resumo (totais por forma de pagamento) do Caixa Diário", new CaixaDiarioResumo80mm(), false));
                Relatorios.Add(new RelatorioBase("Resumo de Vendas por Forma de Pagamento (80mm)", "Visualiza/Imprime o Resumo de Vendas por Forma de Pagamento em Bobina de 80mm", new ResumoVendasPorFormaPagamento80mm(), false));
                Relatorios.Add(new RelatorioBase("Resumo de Vendas por Modalidade das Parcelas(80mm)", "Visualiza/Imprime o Resumo de Vendas por Modalidade das Parcelas em Bobina de 80mm", new ResumoVendasPorModalidadeParcela80mm(), false));
                // The stock summary is offered only when the company parameter holds exactly "S";
                // any other value, empty included, leaves it out.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CONTROLE_DE_ESTOQUE_POR_CAIXA_DIARIO_SN) == "S")
                    Relatorios.Add(new RelatorioBase("Resumo de Estoque no Caixa Diário (80mm)", "Visualiza/Imprime o Resumo de Vendas por Forma de Pagamento em Bobina de 80mm", new ResumoEstoquePorDepartamento80mm(), false));

                // These direct-print entries use the two-argument constructor.
                // relatorioButton_OnClick recognises them only by the title prefix "Resumo do
                // Caixa Diário 80mm - ", so that prefix must stay as written here.
                if (ModeloImpressoraCaixaDiario.Contains("BEMATECH")) Relatorios.Add(new RelatorioBase("Resumo do Caixa Diário 80mm - " + ModeloImpressoraCaixaDiario, "Impressão direta"));
                else if (ModeloImpressoraCaixaDiario.Equals("SOMENTE TEXTO"))
                {
                    // For a text-only model the entry is named after the installed text printer
                    // and is skipped when no such printer name is returned.
                    string nomeImpressora = GerenciadorImpressoras.NomeImpressoraTextoInstalada();
                    if (!string.IsNullOrEmpty(nomeImpressora))
                        Relatorios.Add(new RelatorioBase("Resumo do Caixa Diário 80mm - " + nomeImpressora, "Impressão direta"));
                }
            }
            else
                departamentoStackPanel.Visibility = formaPagamentoStackPanel.Visibility = Visibility.Collapsed;

            // Binding happens after every conditional Add, so the list box shows exactly the
            // entries allowed for this configuration.
            selecaoRelatorioListBox.ItemsSource = Relatorios;
           
            // The cash accounts the user may see. The current account from the shared filter is
            // preselected, and the handler is called by hand so the session combo is filled even
            // if setting SelectedValue raised no selection change.
            bancoCaixaComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
            bancoCaixaComboBox.SelectedValue = SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual;            
            bancoCaixaComboBox_SelectionChanged(null, null);

            // Set after the handler ran, because the handler always selects the last session of
            // the list; this replaces that default with the session held in the shared filter.
            caixaDiarioControleComboBox.SelectedValue = SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual;

            // The default period is the whole current month: day 1 here and DaysInMonth on the
            // next line, so a 30-day month ends on day 30.
            diaInicialTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("dd/MM/yyyy");
            diaFinalTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month)).ToString("dd/MM/yyyy");

            //TIPOS DE LANCTOS
            List<ItemCaixaCombinacao> lOrigens = new OrigemCaixaDiarioItem().ListaItens;
            // A "TODAS" entry is put first and selected. The origin query in
            // relatorioButton_OnClick treats an origin code of 0 as no filter.
            lOrigens.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));
            tipoOrigemMovimentoComboBox.ItemsSource = lOrigens;
            tipoOrigemMovimentoComboBox.SelectedIndex = 0;

            //CONTAS OPERADORA
            List<ItemCaixaCombinacao> lConta = new ContaOperacionalItem().ListaItens;
            // Same "TODAS" first entry for operational accounts. A code of 0 makes the
            // entries-by-origin report ignore accounts, while a null selected value stops that
            // report with an alert.
            lConta.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));
            contaOperacionalComboBox.ItemsSource = lConta;
            contaOperacionalComboBox.SelectedIndex = 0;
            
            //FORMAS DE PAGAMENTO
            Func<cash_forma_pagamento, bool> expWhereFormaPgto = p => p.codi_forma_pagamento > 0;
            formaPagamentoComboBox.ItemsSource = new FormasPagamentoItem(expWhereFormaPgto, "TODAS").ListaItens;  
            formaPagamentoComboBox.SelectedIndex = 0;

            //DEPARTAMENTO DE PRODUTOS
            Expression<Func<supra_departamento_produto, bool>> expWhereDepartamentoProduto = p => p.codi_departamento_produto > 0;                                        
            departamentoComboBox.ItemsSource = new DepartamentoProdutoItem(expWhereDepartamentoProduto, "TODOS").ListaItens;
            departamentoComboBox.SelectedIndex = 0;

            // Sends a real Tab keystroke through the keyboard simulator so focus leaves the first
            // control; RelatorioWindow_OnLoaded does the same again once the window is loaded.
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        /// <summary>
        /// Shows only the filter panels the chosen report reads, keyed by the bare class name of
        /// its report object.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every optional panel is collapsed first, so each case below only turns on what it
            // needs. The department and payment panels are not part of this reset, so each case
            // sets them itself. ResumoVendasPorModalidadeParcela80mm has no case and keeps
            // whatever those two panels showed for the previous selection.
            origemLanctoStackPanel.Visibility = periodoStackPanel.Visibility = contaOperacionalStackPanel.Visibility = imprimirItensVendidosStackPanel.Visibility = imprimirSomenteResumoStackPanel.Visibility = Visibility.Collapsed;

            numeroMovimentoStackPanel.Visibility = Visibility.Visible;

            RelatorioBase relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // No selection, or an entry whose report class is null, stops here, after only the
            // shared panels have been reset.
            if (relatorioSelecionado?.ClasseRelatorio == null) return;

            // The report object's text is its namespace-qualified type name. Keeping only the part
            // after the last dot leaves the bare class name, for example "CaixaDiarioResumo", that
            // the cases below compare.
            string nomeRelatorio = relatorioSelecionado.ClasseRelatorio.ToString();
            if (nomeRelatorio.Contains(".")) nomeRelatorio = nomeRelatorio.Split('.').Last();

            switch (nomeRelatorio)
            {
                case "CaixaDiarioAnalitico":
                    imprimirSomenteResumoStackPanel.Visibility = Visibility.Visible;
                    formaPagamentoStackPanel.Visibility = departamentoStackPanel.Visibility = Visibility.Collapsed;
                    // The handler is run so the period panel follows the session combo: it is
                    // shown only while the first session entry is selected, which is the case
                    // where the analytical query filters by period.
                    caixaDiarioControleComboBox_SelectionChanged(null, null);
                    break;
                case "CaixaDiarioResumo":
                    formaPagamentoStackPanel.Visibility = departamentoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case "CaixaDiarioResumo80mm":
                    imprimirItensVendidosStackPanel.Visibility = Visibility.Visible;
                    formaPagamentoStackPanel.Visibility = departamentoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case "CaixaDiarioOrigemLancto":
                    // This report filters by period, origin and operational account rather than by
                    // session, so the session-number panel is hidden.
                    origemLanctoStackPanel.Visibility = periodoStackPanel.Visibility = contaOperacionalStackPanel.Visibility = Visibility.Visible;
                    numeroMovimentoStackPanel.Visibility = departamentoStackPanel.Visibility = formaPagamentoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case "ResumoVendasPorFormaPagamento80mm":
                    origemLanctoStackPanel.Visibility = periodoStackPanel.Visibility = contaOperacionalStackPanel.Visibility = departamentoStackPanel.Visibility = Visibility.Collapsed;
                    formaPagamentoStackPanel.Visibility = Visibility.Visible;
                    break;
                case "ResumoEstoquePorDepartamento80mm":
                    origemLanctoStackPanel.Visibility = periodoStackPanel.Visibility = contaOperacionalStackPanel.Visibility = formaPagamentoStackPanel.Visibility = Visibility.Collapsed;
                    departamentoStackPanel.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Runs the chosen report. It validates the selection, takes the session code, and either
        /// prints the summary directly or fills lRetorno/lResumo and the report parameters in the
        /// branch for the report's class. It then opens the viewer unless no rows were produced.
        /// Some branches return early and hide the loading image themselves.
        /// </summary>
        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (selecaoRelatorioListBox.SelectedIndex < 0)
            {
                // Only the loading image is reset on the paths below; the status message shown
                // next is left as it is.
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                return;
            }

            MensagemStatus.ExibeStatus("Processando o Relatório... Aguarde.", CorFundo.AZUL);
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;

            // An empty session combo gives code 0. In the analytical report 0 switches the query
            // from one session to bank plus period.
            int caixaDiarioControleSelecionado = caixaDiarioControleComboBox.SelectedIndex < 0 ? 0 : int.Parse(caixaDiarioControleComboBox.SelectedValue.ToString());

            // Direct-print entries are recognised only by this title prefix. This path prints
            // straight to the receipt printer and never opens the viewer.
            if ((selecaoRelatorioListBox.SelectedItem as RelatorioBase).Titulo.StartsWith("Resumo do Caixa Diário 80mm - "))
            {
                // The summary is printed for the selected session code only; bank and period
                // filters play no part here.
                new GeradorResumoCaixaDiario().ImprimeResumo(caixaDiarioControleSelecionado);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                return;
            }

            RelatorioBase relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            ReportClass report = relatorio.ClasseRelatorio;

            // The RelatorioBase instance is shared by every run of this report, so parameters from
            // an earlier run must be removed before the new ones are defined.
            relatorio.Parametros.Clear();

            // An empty bank combo gives 0. Dates that do not parse fall back to fixed, very
            // distant bounds, so a blank date field leaves that end of the period open.
            int bancoCaixaSelecionado = bancoCaixaComboBox.SelectedIndex < 0 ? 0 : int.Parse(bancoCaixaComboBox.SelectedValue.ToString());
            if (!DateTime.TryParse(diaInicialTextBox.Text, out DateTime dataInicial)) dataInicial = new DateTime(1901, 1, 1);
            if (!DateTime.TryParse(diaFinalTextBox.Text, out DateTime dataFinal)) dataFinal = new DateTime(2100, 1, 1);

            // lRetorno holds detail rows for most reports, and lResumo holds the one summary row
            // of the session-summary reports. Both are checked at the end to decide whether there
            // is anything to show.
            List<caixaDiario> lRetorno = new List<caixaDiario>();
            var lResumo = new List<ResumoCaixaDiario>();

            if (report is CaixaDiarioAnalitico)
            {
                using (var entDb = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Session code 0 selects every entry of the bank inside the period. Any other
                    // code selects every entry of that one session and ignores the dates.
                    var lista = caixaDiarioControleSelecionado == 0
                        ? entDb.cash_caixa_diario.AsNoTracking().Where(p => p.cash_caixa_diario_controle.codi_banco_caixa == bancoCaixaSelecionado && p.data_movimento >= dataInicial && p.data_movimento <= dataFinal).ToList()
                        : entDb.cash_caixa_diario.AsNoTracking().Where(p => p.codi_caixa_diario_controle == caixaDiarioControleSelecionado).ToList();

                    // With session code 0 this normally finds no row. The null check at the
                    // movimentoAnteriorAberto parameter allows for that, and the session-specific
                    // text below is built only when a session is chosen.
                    var movimentoDb = entDb.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == caixaDiarioControleSelecionado);

                    var bancoCaixaDb = entDb.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == bancoCaixaSelecionado);
                    // Manual cash accounts get the per-modality split of entries and the
                    // allocation listing further down.
                    bool caixaManual = bancoCaixaDb.stat_caixa_manual;

                    var filtroUsado = "";
                    decimal saldoInicial = 0;
                    // Filter text printed in the report header. With equal start and end dates
                    // only one date appears after "Período :".
                    if (caixaDiarioControleSelecionado == 0)
                    {
                        filtroUsado = "Caixa Diario " + bancoCaixaDb.nome_banco_caixa + " ";
                        filtroUsado += "\n";
                        filtroUsado += "Período :" + dataInicial.ToShortDateString();
                        if (dataFinal != dataInicial)
                            filtroUsado += " a " + dataFinal.ToShortDateString();
                    }
                    else
                    {
                        filtroUsado = "Caixa Diario " + bancoCaixaDb.nome_banco_caixa + "  Nº " + movimentoDb.nume_caixa_diario_controle.ToString(CultureInfo.InvariantCulture);
                        // With the single-day company parameter set to "S", the session's day is
                        // appended, or "?" when it is unset.
                        if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                            if (GerenciadorObjetos.EstaNullOuMinValue(movimentoDb.data_movimento))
                                filtroUsado += " de ?";
                            else
                                filtroUsado += " de " + movimentoDb.data_movimento.Value.ToShortDateString();
                        filtroUsado += "\n";
                        // The literal "PENDENTE" written here is searched for again when the entry
                        // list comes back empty, to choose the placeholder row's wording.
                        if (GerenciadorObjetos.EstaNullOuMinValue(movimentoDb.data_hora_abertura))
                            filtroUsado += "Abertura PENDENTE ";
                        else
                            filtroUsado += "Aberto em " + movimentoDb.data_hora_abertura.Value.ToString() + "  ";
                        // The closing time is shown only when both the closing user and the
                        // closing time are filled.
                        if (movimentoDb.usua_fechamento != null && movimentoDb.data_hora_fechamento != null)
                            filtroUsado += "fechado em " + movimentoDb.data_hora_fechamento.Value.ToString();

                        // A null initial balance counts as 0 in the totals, while the
                        // movimentoAnteriorAberto parameter still reports that it was null.
                        saldoInicial = movimentoDb.saldo_inicial.GetValueOrDefault();
                    }

                    // saldoCalculado is the running balance, starting at the session's initial
                    // balance. Every counted entry first goes into entradasDinheiro, and the
                    // manual-cash branch below moves card and other modalities out of it.
                    var lRateios = new List<CaixaManualRateioItem>();
                    var saldoCalculado = saldoInicial;
                    var entradas = decimal.Zero;
                    var saidas = decimal.Zero;
                    var entradasDinheiro = decimal.Zero;
                    var entradasCartaoDebito = decimal.Zero;
                    var entradasCartaoCredito = decimal.Zero;
                    var entradasOutras = decimal.Zero;
                    foreach (var itemDb in lista)
                    {
                        var reg = new caixaDiario();

                        reg.codiLancamento = itemDb.codi_caixa_diario;
                        reg.codiCaixaDiario = itemDb.cash_caixa_diario_controle.codi_banco_caixa.Value;
                        reg.nomeCaixaDiario = itemDb.cash_caixa_diario_controle.cash_banco_caixa.nome_banco_caixa;
                        reg.dataMovimento = itemDb.data_movimento.Value;
                        reg.numeDocumento = itemDb.nume_documento;
                        // Any movement type other than "E" is treated as an exit.
                        reg.tipoMovimento = (itemDb.tipo_movimento == "E" ? "ENTRADA" : "SAIDA");
                        reg.utilizaCreditoCliente = itemDb.stat_nao_altera_saldo ? "S" : "N";

                        var origem = itemDb.tipo_origem_movimento.ToString();
                        // The origin description is set only for a nonzero value; rows with a null
                        // or zero value keep no origin text unless the manual-cash branch labels
                        // them.
                        if (!GerenciadorObjetos.EstaNuloOuZero(itemDb.valo_movimento))
                            reg.origemMovimento = new ConversorOrigemCaixaDiario().Convert(origem, null, null, null);
                                
                        reg.valorMovimentoEntrada = itemDb.tipo_movimento == "E"
                            ? itemDb.valo_movimento ?? 0
                            : 0;
                        reg.valorMovimentoSaida = itemDb.tipo_movimento != "E"
                            ? itemDb.valo_movimento ?? 0
                            : 0;
                        reg.historicoMovimento = itemDb.hist_movimento;

                        // Entries flagged as not changing the balance are left out of the balance
                        // and totals here. Example: initial balance 100, entry 50, exit 20 gives
                        // running balances 150 and 130, entries 50 and exits 20.
                        if (!itemDb.stat_nao_altera_saldo)
                        {
                            if (reg.tipoMovimento == "ENTRADA")
                            {
                                saldoCalculado += decimal.Parse(itemDb.valo_movimento.ToString());
                                entradas += itemDb.valo_movimento ?? 0;
                                entradasDinheiro += itemDb.valo_movimento ?? 0;
                            }
                            else
                            {
                                saldoCalculado -= decimal.Parse(itemDb.valo_movimento.ToString());
                                saidas += itemDb.valo_movimento ?? 0;
                            }
                        }

                        // Applies only to manual cash accounts, for movements with a value that
                        // are neither reversed nor reversals (both reversal codes are 0).
                        if (caixaManual && !GerenciadorObjetos.EstaNuloOuZero(itemDb.valo_movimento) && itemDb.codi_caixa_diario_estornado == 0 && itemDb.codi_caixa_diario_estorno == 0)
                        {
                            // Only entries go to a modality. An entry counted above moves out of
                            // the cash total; one that does not change the balance (any modality
                            // above 1, see GridDetalheCaixaDiario) is added to the total entries here.
                            var valorEntradaManual = reg.tipoMovimento == "ENTRADA" ? itemDb.valo_movimento ?? 0 : 0;
                            // Modality mapping: 1 is cash, 2 and 19 debit card, 3 and 20 credit
                            // card, anything else "Outras". Example: an 80 entry of modality 2
                            // that changes the balance was added to cash above; here cash loses 80
                            // and debit gains 80. Had it been flagged as not changing the balance,
                            // cash stays untouched and total entries gain 80 here instead. Exits
                            // carry 0, so only their label changes.
                            switch (itemDb.codi_modalidade)
                            {
                                case 1:
                                    // Modality 1 changes only the label; the value counted as cash
                                    // above stays in cash.
                                    reg.origemMovimento = "Dinheiro";
                                    break;
                                case 2:
                                case 19:
                                    entradasCartaoDebito += valorEntradaManual;
                                    if (itemDb.stat_nao_altera_saldo) entradas += valorEntradaManual; else entradasDinheiro -= valorEntradaManual;
                                    reg.origemMovimento = "Cartão Déb";
                                    break;
                                case 3:
                                case 20:
                                    entradasCartaoCredito += valorEntradaManual;
                                    if (itemDb.stat_nao_altera_saldo) entradas += valorEntradaManual; else entradasDinheiro -= valorEntradaManual;
                                    reg.origemMovimento = "Cartão Créd";
                                    break;
                                default:
                                    entradasOutras += valorEntradaManual;
                                    if (itemDb.stat_nao_altera_saldo) entradas += valorEntradaManual; else entradasDinheiro -= valorEntradaManual;
                                    reg.origemMovimento = "Outras";
                                    break;
                            }

                            // Every allocation of the entry is listed with its account name, or
                            // "Não informado" when the account row is missing, and their values
                            // are summed for the check below.
                            var totalRateio = 0m;
                            foreach (var itemRateio in itemDb.cash_caixa_diario_manual_rateio.ToList())
                            {
                                var contaOperacional =
                                    entDb.cash_caixa_diario_manual_conta_rateio.FirstOrDefault(
                                        p => p.codi_conta == itemRateio.codi_conta_rateio);
                                lRateios.Add(new CaixaManualRateioItem
                                {
                                    codiLancamento = itemDb.codi_caixa_diario,
                                    nomeContaRateio = contaOperacional == null ? "Não informado" : contaOperacional.nome_conta,
                                    valorLancamento = itemRateio.valo_rateio
                                });
                                totalRateio += itemRateio.valo_rateio;
                            }


                            // When the bank requires allocation of manual entries and the
                            // allocations do not add up to the entry, the origin becomes "?
                            // Rateio". Example: an entry of 100 allocated 60 and 30 sums to 90 and
                            // is marked.
                            if (bancoCaixaDb.exig_rateio_entrada_caixa_manual && reg.tipoMovimento == "ENTRADA" && totalRateio != itemDb.valo_movimento)
                                reg.origemMovimento = "? Rateio";
                        }

                        // Each row carries the balance after itself; a row that does not change
                        // the balance repeats the previous value.
                        reg.valorSaldo = saldoCalculado;

                        lRetorno.Add(reg);
                    }

                    // The report always receives at least one row: a placeholder naming the
                    // pending opening or the lack of movement. This also means the empty check at
                    // the end never stops the analytical report.
                    if (!lRetorno.Any())
                    {
                        // "PENDENTE" can only be in the text when a session was chosen and its
                        // opening time is unset.
                        if (filtroUsado.Contains("PENDENTE"))
                            lRetorno.Add(new caixaDiario
                            {
                                nomeCaixaDiario = bancoCaixaDb.nome_banco_caixa,
                                historicoMovimento = "A B E R T U R A   P E N D E N T E",
                                dataMovimento = (GerenciadorObjetos.EstaNullOuMinValue(movimentoDb.data_movimento)) ? movimentoDb.data_hora_abertura.GetValueOrDefault() : movimentoDb.data_movimento.GetValueOrDefault()
                            });
                        else
                            lRetorno.Add(new caixaDiario
                            {
                                nomeCaixaDiario = bancoCaixaDb.nome_banco_caixa,
                                historicoMovimento = "S E M   M O V I M E N T O",
                                dataMovimento = caixaDiarioControleSelecionado != 0
                                                    ? (GerenciadorObjetos.EstaNullOuMinValue(movimentoDb.data_movimento)
                                                            ? movimentoDb.data_hora_abertura.GetValueOrDefault()
                                                            : movimentoDb.data_movimento.GetValueOrDefault())
                                                    : dataInicial
                            });
                    }

                    // Table 0 gets the entry rows and table 1 the allocation rows; this order has
                    // to match the tables defined in the report.
                    report.Database.Tables[0].SetDataSource(lRetorno);
                    report.Database.Tables[1].SetDataSource(lRateios);

                    // Sales and receipt totals for the same session, bank and period, used for the
                    // parameters set below.
                    var resumo = GeradorResumoCaixaDiario.ResumoCaixa(caixaDiarioControleSelecionado, bancoCaixaDb, dataInicial, dataFinal);

                    relatorio.DefineParametro("filtroRelatorio", filtroUsado);
                    relatorio.DefineParametro("saldoInicial", saldoInicial);
                    // True only when a session was chosen and its initial balance is null.
                    relatorio.DefineParametro("movimentoAnteriorAberto", movimentoDb != null && movimentoDb.saldo_inicial == null);
                    relatorio.DefineParametro("saldoFinal", saldoCalculado);
                    // Cash entries after the manual-cash branch moved card and other modalities
                    // out of them.
                    relatorio.DefineParametro("entradaDinheiro", entradasDinheiro);
                    relatorio.DefineParametro("entradaCartaoDeb", entradasCartaoDebito);
                    relatorio.DefineParametro("entradaCartaoCre", entradasCartaoCredito);
                    relatorio.DefineParametro("entradaOutras", entradasOutras);
                    relatorio.DefineParametro("totalEntradas", entradas);
                    relatorio.DefineParametro("totalSaidas", saidas);

                    relatorio.DefineParametro("vendasDinheiro", resumo.VendaDinheiro);
                    relatorio.DefineParametro("vendasCheqVista", resumo.VendaChequeAVista);
                    relatorio.DefineParametro("vendasCheqPrazo", resumo.VendaChequePrazo);
                    // Debit and credit totals add the machine and the TEF amounts together.
                    relatorio.DefineParametro("vendasCartaoDeb", resumo.VendaCartaoDebitoMaq + resumo.VendaCartaoDebitoTef);
                    relatorio.DefineParametro("vendasCartaoCre", resumo.VendaCartaoCreditoMaq + resumo.VendaCartaoCreditoTef);
                    relatorio.DefineParametro("vendasValeHaver", resumo.VendaValeHaver);
                    relatorio.DefineParametro("vendasAPrazo", resumo.VendaAprazoCredLoja);

                    relatorio.DefineParametro("totalTroco", resumo.TrocoDeChequeEmDinheiro);

                    relatorio.DefineParametro("recebtoContaDinheiro", resumo.RecebtoContaDinheiro);
                    relatorio.DefineParametro("recebtoContaCheqVista", resumo.RecebtoContaChequeAVista);
                    relatorio.DefineParametro("recebtoContaCheqPrazo", resumo.RecebtoContaChequePrazo);
                    relatorio.DefineParametro("recebtoContaCartaoDeb", resumo.RecebtoContaCartaoDebitoMaq + resumo.RecebtoContaCartaoDebitoTef);
                    relatorio.DefineParametro("recebtoContaCartaoCre", resumo.RecebtoContaCartaoCreditoMaq + resumo.RecebtoContaCartaoCreditoTef);
                    relatorio.DefineParametro("recebtoContaValeHaver", resumo.RecebtoContaValeHaver);
                    // For manual cash accounts the report receives true here to hide its sales and
                    // receipts section.
                    relatorio.DefineParametro("ocultaResumoVendasRecebtos", caixaManual);
                    relatorio.DefineParametro("descricaoRateioEntradas", bancoCaixaDb.desc_rateio_entrada_caixa_manual ?? "");
                    // The allocation summary is requested only when at least one allocation row
                    // was collected.
                    relatorio.DefineParametro("imprimeResumoRateioCaixamanual", lRateios.Any());
                    relatorio.DefineParametro("imprimeSomenteQuadroResumo", imprimeSomenteQuadroResumoCheckBox.IsChecked);
                }
            }
            else if (report is CaixaDiarioResumo || report is CaixaDiarioResumo80mm)
            {
                // The summary comes from the session code alone; no bank and DateTime.MinValue for
                // both dates are passed to the generator.
                var resumo = GeradorResumoCaixaDiario.ResumoCaixa(caixaDiarioControleSelecionado, null, DateTime.MinValue, DateTime.MinValue);
                lResumo.Add(resumo);

                if (report is CaixaDiarioResumo)
                {
                    report.SetDataSource(lResumo);
                }
                else //CaixaDiarioResumo80mm
                {
                    // The 80mm layout needs at least one item row for its detail section. When the
                    // sale-item list is empty, a placeholder with quantity 0 and the session
                    // number is added.
                    if (lResumo[0].TicketVendaItemLista.Count == 0)
                        lResumo[0].TicketVendaItemLista.Add(new TicketVendaItem { NomeProduto = "OBRIGATÓRIO PARA A SEÇÃO DETALHES", QuantidadeItemVendido = 0, NumeroMovimento = lResumo[0].NumeroMovimento });
                    // Table 0 gets the single summary row and table 1 its sale items.
                    report.Database.Tables[0].SetDataSource(lResumo);
                    report.Database.Tables[1].SetDataSource(lResumo[0].TicketVendaItemLista);
                }

                var filtroUsado = "Caixa Diario " + resumo.NomeCaixa + "  Nº " + resumo.NumeroMovimento;
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                    if (resumo.DataMovimentoCaixaUnico.ToString() == "01/01/0001 00:00:00")
                        filtroUsado += " de ?";
                    else
                        filtroUsado += " de " + resumo.DataMovimentoCaixaUnico.ToShortDateString();
                // Separator between the session line and the opening/closing text.
                filtroUsado += "  -   ";
                if (resumo.DataHoraAbertura.ToString() == "01/01/0001 00:00:00")
                    filtroUsado += "Abertura PENDENTE ";
                else
                    filtroUsado += "Aberto em " + resumo.DataHoraAbertura.ToString() + "  ";
                // The closing time is added only when it differs from the unset value.
                if (resumo.DataHoraFechamento.ToString() != "01/01/0001 00:00:00")
                    filtroUsado += "Fechado em " + resumo.DataHoraFechamento.ToString();

                relatorio.DefineParametro("filtroRelatorio", filtroUsado);
                // Parameter names must match those defined in the report; the values are copied
                // straight from the summary.
                relatorio.DefineParametro("saldoInicial", resumo.SaldoInicial);
                relatorio.DefineParametro("movimentoAnteriorAberto", resumo.MovimentoAnteriorAberto);
                relatorio.DefineParametro("valorVendaDinheiro", resumo.VendasDinheiro);
                relatorio.DefineParametro("valorSuprimentoCaixa", resumo.SuprimentosCaixa);
                relatorio.DefineParametro("valorTrocoAbertura", resumo.TrocoAberturaCaixa);
                relatorio.DefineParametro("valorRecebimConta", resumo.RecebimContasDinheiro);
                relatorio.DefineParametro("valorRecebimDiferencaTroca", resumo.RecebimDiferencaTroca);
                relatorio.DefineParametro("valorEntradaTransFin", resumo.EntradaTransFinanceiras);
                relatorio.DefineParametro("valorOutrasEntradasManual", resumo.OutrasEntradasManual);
                relatorio.DefineParametro("valorEntradaCreditoCliente", resumo.EntradaCreditoCliente);
                relatorio.DefineParametro("valorEstornoSaida", resumo.EstornoSaidas);
                relatorio.DefineParametro("valorTotalEntrada", resumo.TotalEntradas);
                relatorio.DefineParametro("valorSangriaRemessa", resumo.SangriasRemessas);
                relatorio.DefineParametro("valorPagtoContaNP", resumo.PagamentoContasNP);
                relatorio.DefineParametro("valorPagtoContaProv", resumo.PagamentoContasProv);
                relatorio.DefineParametro("valorPagtoDiferencaTroca", resumo.PagamentoDiferencaTroca);
                relatorio.DefineParametro("valorSaidaTransFin", resumo.SaidaTransFinanceiras);
                relatorio.DefineParametro("valorEstornoEntrada", resumo.EstornoEntradas);
                relatorio.DefineParametro("valorTotalSaida", resumo.TotalSaidas);
                relatorio.DefineParametro("saldoFinal", resumo.SaldoFinal);

                relatorio.DefineParametro("imprimeItensVendidos", imprimeItensVendidosCheckBox.IsChecked);
                relatorio.DefineParametro("dinheiro", resumo.VendaDinheiro);
                // Only the machine card values go here, while the analytical report adds machine
                // and TEF together.
                relatorio.DefineParametro("cartaoDebito", resumo.VendaCartaoDebitoMaq);
                relatorio.DefineParametro("cartaoCredito", resumo.VendaCartaoCreditoMaq);
                relatorio.DefineParametro("AprazoCredLoja", resumo.VendaAprazoCredLoja);
                relatorio.DefineParametro("totalVenda", resumo.TotalVendas);
                relatorio.DefineParametro("trocaDevolucao", resumo.VendaTrocaDevolucao);
                relatorio.DefineParametro("creditoCliente", resumo.VendaCreditoCliente);
            }
            else if (report is CaixaDiarioOrigemLancto)
            {
                // A null operational account stops the report with an alert and puts focus back on
                // the combo; only the loading image is reset.
                if (contaOperacionalComboBox.SelectedValue == null)
                {
                    carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Conta Operacional NÃO foi selecionada corretamente.", CorFundo.LARANJA);
                    contaOperacionalComboBox.Focus();
                    return;
                }

                // Account code 0 (the "TODAS" entry) means no account filter.
                var codigoContaOperacional = Convert.ToInt16(contaOperacionalComboBox.SelectedValue);
                short origemSelecionada = 0;
                // When the origin value does not parse, origemSelecionada stays 0, which the query
                // below reads as every origin.
                short.TryParse(tipoOrigemMovimentoComboBox.SelectedValue.ToString(), out origemSelecionada);

                using (var entDb = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Filters by company, period, cash account, origin and, when an account is
                    // chosen, entries with at least one allocation to it. The session combo plays
                    // no part in this report.
                    var lista = entDb.cash_caixa_diario.AsNoTracking().Where(p => p.cash_caixa_diario_controle.codi_empresa == Login.EmpresaRegistrada.codi_empresa
                        && p.data_movimento >= dataInicial
                        && p.data_movimento <= dataFinal
                        && p.cash_caixa_diario_controle.cash_banco_caixa.codi_banco_caixa == bancoCaixaSelecionado
                        && (codigoContaOperacional == 0 || p.cash_caixa_diario_rateio.Any(q => q.codi_conta_operacional == codigoContaOperacional))
                        && (origemSelecionada == 0 || p.tipo_origem_movimento == origemSelecionada)
                        ).ToList();
                    foreach (var itemDb in lista)
                    {
                        var reg = new caixaDiario();

                        reg.codiLancamento = itemDb.codi_caixa_diario;
                        reg.codiCaixaDiario = itemDb.cash_caixa_diario_controle.codi_banco_caixa.Value;
                        reg.nomeCaixaDiario = itemDb.cash_caixa_diario_controle.cash_banco_caixa.nome_banco_caixa;
                        reg.dataMovimento = itemDb.data_movimento.Value;
                        reg.numeDocumento = itemDb.nume_documento;
                        reg.tipoMovimento = itemDb.tipo_movimento == "E" ? "ENTRADA" : "SAIDA";
                        reg.historicoMovimento = itemDb.hist_movimento;
                        var origem = itemDb.tipo_origem_movimento.ToString();
                        // The origin is shown as its code, " . " and its description.
                        reg.origemMovimento = origem + " . " + new ConversorOrigemCaixaDiario().Convert(origem, null, null, null);
                        reg.nomeContaOperacional = "";
                        // With an account chosen, the row's amount is only that account's share.
                        // Example: an entry of 100 split 60 to account A and 40 to B appears as 60
                        // when A is filtered.
                        if (codigoContaOperacional > 0)
                        {
                            reg.nomeContaOperacional = contaOperacionalComboBox.Text;
                            var valorRateado = itemDb.cash_caixa_diario_rateio
                                .Where(p => (int?)p.codi_conta_operacional == codigoContaOperacional)
                                .Sum(p => p.valo_rateio);

                            if (itemDb.tipo_movimento == "E")
                            {
                                // Origin 17 entries show their amount only in the history text;
                                // their entry and exit columns stay 0.
                                if (origem == "17") //Primeiro Rateio da Conciliaçõa
                                    reg.historicoMovimento += @" Valor " + valorRateado.GetValueOrDefault().ToString("c2");
                                else
                                    reg.valorMovimentoEntrada = valorRateado.GetValueOrDefault();
                            }
                            else
                            {
                                // Exits always take the allocated amount, whatever their origin.
                                reg.valorMovimentoSaida = valorRateado.GetValueOrDefault();
                            }
                        }
                        else
                        {
                            // Without an account filter, origin 17 entries again show the full
                            // value only in the history text.
                            if (origem == "17") //Primeiro Rateio da Conciliaçõa
                                reg.historicoMovimento += @" Valor " + itemDb.valo_movimento.GetValueOrDefault().ToString("c2");
                            else
                            {
                                // The full entry value goes into the entry or exit column by
                                // movement type.
                                reg.valorMovimentoEntrada = itemDb.tipo_movimento == "E"
                                ? itemDb.valo_movimento.GetValueOrDefault()
                                : 0;
                                reg.valorMovimentoSaida = itemDb.tipo_movimento != "E"
                                    ? itemDb.valo_movimento.GetValueOrDefault()
                                    : 0;

                                // Each allocation sets the account name, so an entry with
                                // allocations shows its last allocation's account with its full
                                // value.
                                foreach (var itemRateio in itemDb.cash_caixa_diario_rateio.ToList())
                                {
                                    // The same full values are assigned on every pass; only the
                                    // account name changes from one allocation to the next.
                                    reg.valorMovimentoEntrada = itemDb.tipo_movimento == "E"
                                    ? itemDb.valo_movimento.GetValueOrDefault()
                                    : 0;
                                    reg.valorMovimentoSaida = itemDb.tipo_movimento != "E"
                                        ? itemDb.valo_movimento.GetValueOrDefault()
                                        : 0;

                                    if (itemRateio.cash_conta_operacional != null)
                                        reg.nomeContaOperacional = itemRateio.cash_conta_operacional.nome_conta_operacional;
                                }
                            }
                        }

                        lRetorno.Add(reg);
                    }

                    // Single-table report, so the row list is set as the source of the whole
                    // report.
                    report.SetDataSource(lRetorno);

                    // Header text listing origin, period (one date when start equals end) and,
                    // when one is chosen, the account.
                    var filtroUsado = "Origem: " + tipoOrigemMovimentoComboBox.Text;
                    filtroUsado += "  - Período: ";
                    filtroUsado += dataFinal == dataInicial
                            ? dataInicial.ToString("dd/MM/yyyy")
                            : dataInicial.ToString("dd/MM/yyyy") + " a " + dataFinal.ToString("dd/MM/yyyy");
                    if (codigoContaOperacional > 0)
                        filtroUsado += "\nConta Operacional: " + contaOperacionalComboBox.Text;

                    relatorio.DefineParametro("filtroRelatorio", filtroUsado);
                }
            }
            else if (report is ResumoVendasPorFormaPagamento80mm || report is ResumoVendasPorModalidadeParcela80mm)
            {
                // Payment method 0 means every method.
                var formaPagamentoSelecionado = formaPagamentoComboBox.SelectedIndex < 0 ? 0 : int.Parse(formaPagamentoComboBox.SelectedValue.ToString());
                // Display text of the chosen session, repeated on every row.
                var nomeCaixaDiario = new ConversorCaixaDiarioAberturaFechamento().Convert(caixaDiarioControleSelecionado, null, null, null).ToString();

                using (var entDb = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Sales of the chosen session whose situation is not "C", optionally filtered
                    // by payment method.
                    var vendasDb = entDb.supra_venda.Where(p => p.codi_caixa_diario_controle == caixaDiarioControleSelecionado && p.situ_venda != "C" && (formaPagamentoSelecionado == 0 || formaPagamentoSelecionado == p.codi_forma_pagamento)).ToList();

                    // The payment-method report gets one row per sale; the modality report gets
                    // one row per instalment of each sale.
                    foreach (var ixleTia in vendasDb)
                    {
                        if (report is ResumoVendasPorFormaPagamento80mm)
                        {
                            var reg = new caixaDiario();
                            // Method and customer are looked up per sale; "???" marks a missing
                            // row.
                            var forma = entDb.cash_forma_pagamento.FirstOrDefault(p => p.codi_forma_pagamento == ixleTia.codi_forma_pagamento);
                            reg.nomeCaixaDiario = nomeCaixaDiario;
                            reg.nomeFormaDePagamento = (forma != null) ? forma.desc_forma_pagamento : "???";
                            reg.valorMovimentoEntrada = (ixleTia.valo_liquido).GetValueOrDefault();
                            var relacionamento = entDb.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == ixleTia.codi_relacionamento_cliente);
                            reg.historicoMovimento = ixleTia.nume_venda_empresa + "-" + (relacionamento != null ? relacionamento.nome_razao_social : "???");
                            lRetorno.Add(reg);
                        }

                        if (report is ResumoVendasPorModalidadeParcela80mm)
                        {
                            //supra_venda_parcela
                            var resultParcelas = entDb.supra_venda_parcela.Where(p => p.codi_venda == ixleTia.codi_venda).ToList();
                            decimal totalParcelas = resultParcelas.Sum(p => p.valo_parcela.GetValueOrDefault());
                            // Excess of the instalments over the sale's net value. Example:
                            // instalments totalling 130 on a net value of 100 give 30.
                            decimal valoParcelaCarne = (totalParcelas - ixleTia.valo_liquido).GetValueOrDefault();
                            foreach (var vendaParcelaSupra in resultParcelas)
                            {
                                var reg = new caixaDiario();

                                reg.nomeCaixaDiario = nomeCaixaDiario;
                                var relacionamento = entDb.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == vendaParcelaSupra.codi_cliente);
                                reg.historicoMovimento = ixleTia.nume_venda_empresa + "-" + (relacionamento != null ? relacionamento.nome_razao_social : "???");
                                // The instalment's modality number is turned into the payment
                                // description shown on the row.
                                reg.nomeFormaDePagamento = (string)new ConversorMeioDePagamentoDescricao().Convert(vendaParcelaSupra.nume_modalidade, null, null, null);
                                reg.valorMovimentoEntrada = vendaParcelaSupra.valo_parcela.GetValueOrDefault();
                                // Only modality-1 instalments absorb the excess, and only while it
                                // is positive. With the numbers above, the 40 instalment is listed
                                // as 40 - 30 = 10 and the excess then drops to 30 - 30 = 0 for
                                // any later modality-1 instalment.
                                if (valoParcelaCarne > 0 && vendaParcelaSupra.nume_modalidade == 1) //SE TIVER TOTAL DE PARCELAS MAIOR DO QUE O VALO LIQUIDO SUBTRAI OD VALO DA PRIMEIRA PARCELA(1+X) X PARCELAS  ... 1) O QUE SOBRE CAI DIREO NA PRIMEIRA PARCELA
                                {
                                    // The update on the next line always brings the excess to
                                    // zero, so only the first modality-1 instalment absorbs it. An
                                    // instalment smaller than the excess goes negative: 20 with an
                                    // excess of 30 is listed as -10.
                                    reg.valorMovimentoEntrada = vendaParcelaSupra.valo_parcela.GetValueOrDefault() - valoParcelaCarne;
                                    // The excess is reduced by the amount subtracted.
                                    valoParcelaCarne -= vendaParcelaSupra.valo_parcela.GetValueOrDefault() - reg.valorMovimentoEntrada;
                                }
                                lRetorno.Add(reg);
                            }
                        }
                    }
                    // "F" is the closed status; the report receives true while the session is not
                    // closed.
                    report.SetDataSource(lRetorno);
                    relatorio.DefineParametro("caixaAindaAberto", GerenciadorCaixaDiario.VerificarStatusCaixa(caixaDiarioControleSelecionado) != "F");
                }
            }
            else if (report is ResumoEstoquePorDepartamento80mm)
            {
                // Department 0 means every department.
                var departamentoSelecionado = departamentoComboBox.SelectedIndex < 0 ? 0 : int.Parse(departamentoComboBox.SelectedValue.ToString());
                var nomeCaixaDiario = new ConversorCaixaDiarioAberturaFechamento().Convert(caixaDiarioControleSelecionado, null, null, null).ToString();
                int nomeCaixaDiarioControle = 0;
                // Header texts for the direct print; the opening line gets time and user or
                // "PENDENTE".
                string dataAbertura = " Abertura: ", dataFechamento = " Fechamento: ";
                using (var entDb = new CashEntidades(Login.ConexaoStringCash))
                {
                    var estoqueCadaCaixa = entDb.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == caixaDiarioControleSelecionado);
                    // Without a session row the number stays 0 and the opening shows as pending.
                    nomeCaixaDiarioControle = estoqueCadaCaixa?.nume_caixa_diario_controle ?? 0;
                    if (estoqueCadaCaixa?.data_hora_abertura != null)
                    {
                        // The closing line is filled only for an opened session that also has a
                        // closing time.
                        dataAbertura += estoqueCadaCaixa.data_hora_abertura + " - " + estoqueCadaCaixa.usua_abertura;
                        if (estoqueCadaCaixa.data_hora_fechamento != null)
                            dataFechamento += estoqueCadaCaixa.data_hora_fechamento + " - " + estoqueCadaCaixa.usua_fechamento;
                    }
                    else
                    {
                        dataAbertura += "PENDENTE";
                    }

                    // A closed session reads the stock recorded for it. Any other status reads the
                    // current counter stock of every product, so the figures change until the
                    // session is closed.
                    if (GerenciadorCaixaDiario.VerificarStatusCaixa(caixaDiarioControleSelecionado) == "F")
                    {
                        var caixaDiarioEstoqueProduto = entDb.cash_caixa_diario_estoque_produto.Where(p => (departamentoSelecionado == 0 || p.codi_departamento_produto == departamentoSelecionado) && p.codi_caixa_diario_controle == caixaDiarioControleSelecionado).ToList();
                        foreach (var produto in caixaDiarioEstoqueProduto)
                        {
                            var supraDepartamento = entDb.supra_departamento_produto.FirstOrDefault(p => p.codi_departamento_produto == produto.codi_departamento_produto);
                            var departamentoProduto = supraDepartamento != null ? supraDepartamento.nome_departamento_produto : "???";
                            var reg = new caixaDiario();
                            var supraProduto = entDb.supra_produto.FirstOrDefault(p => p.codi_produto == produto.codi_produto);
                            reg.nomeCaixaDiario = nomeCaixaDiario;
                            reg.nomeDepartamento = departamentoProduto;
                            // The stock quantity travels in the valorSaldo field, which the report
                            // and the printed lines read.
                            reg.valorSaldo = (produto.qtde_estoque).GetValueOrDefault();
                            if (supraProduto != null)
                            {
                                reg.codigoProduto = supraProduto.codi_barras.ToString();
                                reg.nomeProduto = supraProduto.nome_produto;
                            }
                            else
                            {
                                // A recorded product with no product row still gets a line, marked
                                // as not registered.
                                reg.codigoProduto = "???";
                                reg.nomeProduto = "??? PRODUTO NÃO CADASTRADO";
                            }
                            lRetorno.Add(reg);
                        }
                    }
                    else
                    {
                        var supraProdutoDepartamento = entDb.supra_produto.Where(p => departamentoSelecionado == 0 || p.codi_departamento_produto == departamentoSelecionado).ToList();
                        foreach (var produto in supraProdutoDepartamento)
                        {
                            var supraDepartamento = entDb.supra_departamento_produto.FirstOrDefault(p => p.codi_departamento_produto == produto.codi_departamento_produto);
                            var departamentoProduto = supraDepartamento != null ? supraDepartamento.nome_departamento_produto : "???";
                            var reg = new caixaDiario();
                            reg.nomeCaixaDiario = nomeCaixaDiario;
                            reg.nomeDepartamento = departamentoProduto;
                            reg.nomeProduto = produto.nome_produto;
                            // Open sessions show the product's current counter stock.
                            reg.valorSaldo = produto.qtde_estoque_balcao;
                            reg.codigoProduto = produto.codi_barras.ToString();
                            lRetorno.Add(reg);
                        }
                    }
                    report.SetDataSource(lRetorno);
                    // Same open/closed flag as the sales report: true while the session is not
                    // closed.
                    relatorio.DefineParametro("caixaAindaAberto", GerenciadorCaixaDiario.VerificarStatusCaixa(caixaDiarioControleSelecionado) != "F");
                    // The ticket printer port as text; an empty result keeps the stock report on
                    // the viewer.
                    var printerPort = new ConversorPortaImpressora().Convert(PontoDeAcesso.port_impressora_ticket, null, null, null);
                    // With a Bematech model and a configured ticket port, the stock report goes
                    // straight to the printer and the viewer is skipped when it can print there.
                    if (ModeloImpressoraCaixaDiario.Contains("BEMATECH") && !string.IsNullOrEmpty(printerPort.ToString()))
                    {
                        // Emulation name for the cash-register printer configuration. Its
                        // contents, together with the 64-bit check, decide whether printing
                        // happens here.
                        var emulador = GerenciadorImpressoras.AcionaImpressora("CaixaDiario");
                        var imagePath = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CAMINHO_LOGOTIPO_CABECALHO_DIREITA);
                        // Issue line with date, time and user, cut to 62 characters.
                        var dataMovimentacao = TrataString.Trunca("Emissão:" + DateTime.Now.ToShortDateString() + " as " + DateTime.Now.ToShortTimeString() + " - " + Login.UsuarioRegistrado.nome_usuario, 62);
                        // Direct printing runs only for a Bematech emulation on a 64-bit client.
                        // Otherwise the report opens in the viewer, as the other reports do.
                        if (emulador.Contains("BEMATECH") && Login.Versao64Bits)
                        {
                            // Header sequence: logo, the ticket header, a separator, the title
                            // with the session number, opening and closing lines, then the issue
                            // line between separators.
                            Impressoras.MP2064.ImprimeBmpEspecial(imagePath, -1, 100, 0);
                            GerenciadorImpressoras.ImprimeCabecalhoTicket(emulador);
                            Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            Impressoras.MP2064.FormataTX(" RESUMO DE ESTOQUES NO CAIXA DIÁRIO nº " + nomeCaixaDiarioControle.ToString() + "\n", 3, 0, 0, 0, 1);
                            Impressoras.MP2064.FormataTX(dataAbertura + "\n", 1, 0, 0, 0, 0);
                            Impressoras.MP2064.FormataTX(dataFechamento + "\n", 1, 0, 0, 0, 0);
                            Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            Impressoras.MP2064.FormataTX(dataMovimentacao + "\n", 1, 0, 0, 0, 0);
                            Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            var departamentoAtual = "";
                            // Sorting by department and then product keeps each department
                            // together, so its header is printed once. Rows in departments X, X, Y
                            // print the X header, two lines, then the Y header.
                            foreach (var item in lRetorno.OrderBy(p => p.nomeDepartamento).ThenBy(q => q.nomeProduto))
                            {
                                if (departamentoAtual != item.nomeDepartamento)
                                {
                                    departamentoAtual = item.nomeDepartamento;
                                    // Department name padded to 40 characters, followed by the
                                    // column title.
                                    Impressoras.MP2064.FormataTX("\n" + departamentoAtual.PadRight(40) + "Estoque\n", 3, 0, 0, 0, 1);
                                    Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                                }
                                // Code and name are padded with dots to 38 characters and cut to
                                // 38; the quantity is formatted without decimals using culture
                                // group separators and left-padded with dots to 10. Example: 1234
                                // becomes ".....1,234" where the culture uses a comma.
                                Impressoras.MP2064.FormataTX(TrataString.Trunca((item.codigoProduto + "-" + item.nomeProduto).PadRight(38, '.'), 38) + string.Format("{0:###,###,##0}", item.valorSaldo).PadLeft(10, '.') + "\n", 3, 0, 0, 0, 1);

                            }
                            // Footer, paper cut and port close end each print.
                            Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            GerenciadorImpressoras.ImprimeRodapeValrazo(emulador);
                            Impressoras.MP2064.AcionaGuilhotina(0);
                            Impressoras.MP2064.FechaPorta();
                            carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                            // Returning here skips the viewer, since the report has already been
                            // printed.
                            return;
                        }
                    }
                }
            }

            // Only the origin, sales and stock reports can reach this with no rows: the analytical
            // report always adds a placeholder and the summary reports always add one summary row.
            if (!lRetorno.Any() && !lResumo.Any())
            {
                carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.VERMELHO);
                return;
            }

            // Set on the shared RelatorioBase before the viewer is created, after the data sources
            // and parameters above.
            relatorio.FonteDeDadosLocal = true;
            // The viewer is built from the shared RelatorioBase with its data sources and
            // parameters already set.
            new Report(relatorio, true, false, "", false, "", 1);
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Escape hides the window instead of closing it, so the same instance and its filters can
        /// be shown again. F9 runs the report with null sender and arguments.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Moves focus one control forward once the window is loaded, as the constructor also does.
        /// </summary>
        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        /// <summary>
        /// Enter is marked handled so the list box does not process it and focus moves to the next
        /// control; the report itself runs on F9 or a double click.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(Keys.Tab);
            }
        }

        /// <summary>
        /// Reloads the sessions of the selected cash account for the logged company. It is also
        /// called from the constructor with null arguments, and expects the selected value to hold
        /// a short.
        /// </summary>
        private void bancoCaixaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bancoCaixaComboBox != null && bancoCaixaComboBox.SelectedValue != null)
            {
                short codigoCaixaBancoSelecionado = (short)bancoCaixaComboBox.SelectedValue;
                Func<cash_caixa_diario_controle, bool> expWhereCaixaDiarioControle = p =>
                    (p.codi_banco_caixa == codigoCaixaBancoSelecionado && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa);

                // Builds the session list for that account and company, using "Nenhum" as the
                // label of its empty option.
                List<ItemCaixaCombinacao> lCaixaDiario = new CaixaDiarioControleItem(expWhereCaixaDiarioControle, "Nenhum").ListaItens;
                caixaDiarioControleComboBox.ItemsSource = lCaixaDiario;
                // Selects the last entry of the list. An empty list gives index -1, which leaves
                // nothing selected.
                caixaDiarioControleComboBox.SelectedIndex = lCaixaDiario.Count - 1;
            }
        }

        /// <summary>
        /// A double click runs the selected report just like the button, with null sender and
        /// arguments.
        /// </summary>
        private void selecaoRelatorioListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            relatorioButton_OnClick(null, null);
        }

        /// <summary>
        /// Only the analytical report, always at list index 0, uses the period panel. It is shown
        /// while the first session entry is selected and hidden for a specific session, matching
        /// how that report's query picks period or session.
        /// </summary>
        private void caixaDiarioControleComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (caixaDiarioControleComboBox.SelectedValue == null)
                return;
            if (selecaoRelatorioListBox.SelectedIndex == 0)
            {
                periodoStackPanel.Visibility = caixaDiarioControleComboBox.SelectedIndex == 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
