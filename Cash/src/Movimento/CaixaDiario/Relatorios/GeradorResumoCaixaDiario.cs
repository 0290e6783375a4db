/*
 * Builds the summary of a daily cash session and prints it. ResumoCaixa loads the session's cash
 * entries, its finished sales with their parcels and items, and its account receipts through one
 * database context. It folds them into a ResumoCaixaDiario, stores that in the static
 * resumoCaixaDiario and returns it. ImprimeResumo picks an output from the configured printer
 * name: a bound report filled on a background worker, a raw 50-column text ticket, or one of two
 * receipt-printer helpers chosen by process bitness. Every printing path reads the shared summary,
 * so it runs only after ResumoCaixa has filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Titanium;
using System.Windows;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Globalization;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using com.epson.pos.driver;
using System.Data.Entity;
using System.Windows.Forms;


namespace Cash.Movimento.CaixaDiario.Relatorios
{
    /// <summary>
    /// Has no instance state that the shown code uses. A new instance is only needed to call
    /// ImprimeResumo, and ResumoCaixa is static and can be called without one.
    /// </summary>
    public class GeradorResumoCaixaDiario
    {
        /// <summary>
        /// Shared by every instance and thread, and overwritten by each ResumoCaixa call.
        /// ImprimeResumo reads it after calling ResumoCaixa, either directly or in the worker's
        /// completion handler. A second summary started in between would replace the one being
        /// printed.
        /// </summary>
        public static ResumoCaixaDiario resumoCaixaDiario { get; set; }
        private StatusAPI EpsonStatusApi { get; set; }

        /// <summary>
        /// Takes the code of a cash session control record and prints its summary. Because that
        /// code is nonzero, ResumoCaixa always takes its per-session branch here. The date and bank
        /// arguments passed to it are only placeholders. Which output is used depends only on the
        /// string GerenciadorImpressoras.AcionaImpressora returns for the "CaixaDiario" role.
        /// </summary>
        public void ImprimeResumo(int caixaDiarioControleSelecionado)
        {
            // The returned name drives every later branch. Empty or "INSTALADA NO WINDOWS" selects
            // the bound report. Any other value is searched for substring markers that choose the
            // text ticket or a receipt-printer helper.
            string nomeImpReport = GerenciadorImpressoras.AcionaImpressora("CaixaDiario");

            // Report path. The summary is built on a BackgroundWorker so the status message stays
            // visible while the database is read. The rest of the report setup waits for the
            // worker's completion.
            if (nomeImpReport == "" || nomeImpReport == "INSTALADA NO WINDOWS")
            {
                MensagemStatus.ExibeStatus("Processando o Relatório... Aguarde.", CorFundo.CINZA);
                // Wraps the 80 mm summary report class titled "Resumo de Caixa". FonteDeDadosLocal
                // is set here and set again in the completion handler before the tables are bound.
                RelatorioBase relatorio = new RelatorioBase("Resumo de Caixa", "", new Cash.Movimento.CaixaDiario.Relatorios.CaixaDiarioResumo80mm());
                relatorio.FonteDeDadosLocal = true;
                
                // DoWork runs ResumoCaixa on a pool thread. RunWorkerCompleted then binds the data
                // and defines the parameters. The handler reads the static resumoCaixaDiario
                // instead of e.Result, so it relies on the static having been assigned by DoWork.
                BackgroundWorker BackGroundRelatorio = new BackgroundWorker();
                BackGroundRelatorio.DoWork += new DoWorkEventHandler((c, e) =>
                {
                   // Only the database work runs here. ResumoCaixa catches its own exceptions and
                   // returns whatever the static holds, so the completion handler still runs after
                   // a failed load.
                   resumoCaixaDiario = ResumoCaixa(caixaDiarioControleSelecionado, null, DateTime.MinValue, DateTime.MinValue);
                });
                // Runs after DoWork has finished. It wraps the single summary in a list because
                // the report's first table needs an enumerable source, then fills the remaining
                // parameters and hands the report on.
                BackGroundRelatorio.RunWorkerCompleted += new RunWorkerCompletedEventHandler((c, e) =>
                {
                    relatorio.FonteDeDadosLocal = true;
                    List<ResumoCaixaDiario> resumoDiario = new List<ResumoCaixaDiario>();
                    resumoDiario.Add(resumoCaixaDiario);

                    // Adds a placeholder row with quantity 0 and the session number when no items
                    // were sold. Per its text, the report's detail section needs at least one row
                    // in the second table. Without it that section would have nothing to bind.
                    if (resumoDiario[0].TicketVendaItemLista.Count == 0)
                        resumoDiario[0].TicketVendaItemLista.Add(new TicketVendaItem { NomeProduto = "OBRIGATÓRIO PARA A SEÇÃO DETALHES", QuantidadeItemVendido = 0, NumeroMovimento = resumoDiario[0].NumeroMovimento });

                    // Table 0 gets the one-element summary list and table 1 gets the item list of
                    // that same summary. The order matches the tables inside the report class, so
                    // swapping them would bind the wrong shapes.
                    relatorio.ClasseRelatorio.Database.Tables[0].SetDataSource(resumoDiario);
                    relatorio.ClasseRelatorio.Database.Tables[1].SetDataSource(resumoDiario[0].TicketVendaItemLista);
                    // Builds the header line piece by piece. Example: cash "LOJA", movement 12,
                    // single-day mode on with no movement date, opened but not closed. This yields
                    // "Caixa Diario LOJA  Nº 12 de ?  -   Aberto em <abertura>  ". A closed
                    // session then appends "Fechado em <fechamento>".
                    string filtroRelatorio = "Caixa Diario " + resumoCaixaDiario.NomeCaixa + "  Nº " + resumoCaixaDiario.NumeroMovimento;
                    // The else under the inner if belongs to that inner if. When the single-day
                    // parameter is not "S", no date text is appended at all. The literal compared
                    // is how DateTime.MinValue prints under a day/month/year culture, so it stands
                    // for a date the summary left unset.
                    if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                        if (resumoCaixaDiario.DataMovimentoCaixaUnico.ToString() == "01/01/0001 00:00:00")
                            filtroRelatorio += " de ?";
                        else filtroRelatorio += " de " + resumoCaixaDiario.DataMovimentoCaixaUnico.ToShortDateString();
                    filtroRelatorio += "  -   ";
                    // An opening time left at its default prints "Abertura PENDENTE ". The closing
                    // part is appended only when DataHoraFechamento differs from the default, so
                    // an open session shows no closing text.
                    if (resumoCaixaDiario.DataHoraAbertura.ToString() == "01/01/0001 00:00:00")
                        filtroRelatorio += "Abertura PENDENTE ";
                    else filtroRelatorio += "Aberto em " + resumoCaixaDiario.DataHoraAbertura.ToString() + "  ";
                    if (resumoCaixaDiario.DataHoraFechamento.ToString() != "01/01/0001 00:00:00")
                        filtroRelatorio += "Fechado em " + resumoCaixaDiario.DataHoraFechamento.ToString();

                    // Parameter names must match the ones declared in the report class. Each value
                    // is copied straight from the summary, and none of them are derived here.
                    relatorio.DefineParametro("filtroRelatorio", filtroRelatorio);

                    relatorio.DefineParametro("saldoInicial", resumoCaixaDiario.SaldoInicial);
                    relatorio.DefineParametro("movimentoAnteriorAberto", resumoCaixaDiario.MovimentoAnteriorAberto);
                    relatorio.DefineParametro("valorVendaDinheiro", resumoCaixaDiario.VendasDinheiro);
                    relatorio.DefineParametro("valorSuprimentoCaixa", resumoCaixaDiario.SuprimentosCaixa);
                    relatorio.DefineParametro("valorOutrasEntradasManual", resumoCaixaDiario.OutrasEntradasManual);
                    relatorio.DefineParametro("valorTrocoAbertura", resumoCaixaDiario.TrocoAberturaCaixa);
                    relatorio.DefineParametro("valorRecebimDiferencaTroca", resumoCaixaDiario.RecebimDiferencaTroca);
                    relatorio.DefineParametro("valorEntradaTransFin", resumoCaixaDiario.EntradaTransFinanceiras);
                    relatorio.DefineParametro("valorEntradaCreditoCliente", resumoCaixaDiario.EntradaCreditoCliente);
                    relatorio.DefineParametro("valorEstornoSaida", resumoCaixaDiario.EstornoSaidas);
                    relatorio.DefineParametro("valorTotalEntrada", resumoCaixaDiario.TotalEntradas);
                    relatorio.DefineParametro("valorSangriaRemessa", resumoCaixaDiario.SangriasRemessas);
                    relatorio.DefineParametro("valorPagtoContaNP", resumoCaixaDiario.PagamentoContasNP);
                    relatorio.DefineParametro("valorPagtoContaProv", resumoCaixaDiario.PagamentoContasProv);
                    relatorio.DefineParametro("valorPagtoDiferencaTroca", resumoCaixaDiario.PagamentoDiferencaTroca);
                    relatorio.DefineParametro("valorSaidaTransFin", resumoCaixaDiario.SaidaTransFinanceiras);
                    relatorio.DefineParametro("valorEstornoEntrada", resumoCaixaDiario.EstornoEntradas);
                    relatorio.DefineParametro("valorTotalSaida", resumoCaixaDiario.TotalSaidas);
                    relatorio.DefineParametro("saldoFinal", resumoCaixaDiario.SaldoFinal);
                    relatorio.DefineParametro("dinheiro", resumoCaixaDiario.VendaDinheiro);
                    relatorio.DefineParametro("cartaoDebitoMaq", resumoCaixaDiario.VendaCartaoDebitoMaq);
                    relatorio.DefineParametro("cartaoDebitoTef", resumoCaixaDiario.VendaCartaoDebitoTef);
                    relatorio.DefineParametro("cartaoCreditoMaq", resumoCaixaDiario.VendaCartaoCreditoMaq);
                    relatorio.DefineParametro("cartaoCreditoTef", resumoCaixaDiario.VendaCartaoCreditoTef);
                    relatorio.DefineParametro("AprazoCredLoja", resumoCaixaDiario.VendaAprazoCredLoja);
                    relatorio.DefineParametro("totalVenda", resumoCaixaDiario.TotalVendas);

                    relatorio.DefineParametro("trocaDevolucao", resumoCaixaDiario.VendaTrocaDevolucao);
                    relatorio.DefineParametro("creditoCliente", resumoCaixaDiario.VendaCreditoCliente);

                    // Turns off the report's item listing even though table 1 was bound above. The
                    // placeholder row therefore only has to satisfy the detail section's binding.
                    relatorio.DefineParametro("imprimeItensVendidos", false);
                    // Hands the prepared RelatorioBase to Titanium.Controles.Report with fixed
                    // options. The new instance is not stored, so whatever output it produces
                    // comes from its constructor.
                    new Titanium.Controles.Report(relatorio, true, false, "", false, "", 1);

                    // Clears the status message shown at the start, after the report has been
                    // handed on.
                    MensagemStatus.LimpaMensagemStatus();
                });
                // Starts the worker and returns at once. ImprimeResumo finishes before the report
                // appears, and nothing here waits for the completion handler.
                BackGroundRelatorio.RunWorkerAsync();
            }
            else
            {
                // Stays empty unless the name has one of the three receipt-printer markers. The
                // network check below compares it with "REDE".
                string utilizarModo64 = "";

                // For these three markers the access point's cash-report port setting is converted
                // to text. An empty result stops printing with an alert asking for the port. Other
                // names skip this step.
                if (nomeImpReport.Contains("EPSON TM") || nomeImpReport.Contains("BEMATECH") || nomeImpReport.Contains("SWEDA"))
                {
                    utilizarModo64 = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_caixa_diario, null, null, null).ToString();
                    if (string.IsNullOrEmpty(utilizarModo64) && !string.IsNullOrEmpty(nomeImpReport))
                    {
                        MensagemAlerta.Exibe("Opa! Falta informar a PORTA da Impressora de Caixa deste Ponto de Acesso/Pdv."); return;
                    }
                }

                string nomeImpressora = nomeImpReport;
                // Runs for the first marker or when the converted port is "REDE". The configured
                // name must then match a printer installed on this machine, and the search ignores
                // case.
                if (nomeImpReport.Contains("EPSON TM") || utilizarModo64 == "REDE")
                {
                    bool EncontrouImp64 = false;
                    // Matches by substring and does not stop at the first hit, so the last
                    // installed printer whose name contains the configured one wins. Example:
                    // configured "ABC" with "ABC Receipt" and then "ABC Receipt (2)" installed.
                    // nomeImpressora ends as "ABC Receipt (2)".
                    foreach (string isntal in PrinterSettings.InstalledPrinters)
                        if (isntal.ToUpper().Contains(nomeImpressora.ToUpper()))
                        {
                            EncontrouImp64 = true;
                            nomeImpressora = isntal;
                        }

                    // No installed printer contains the configured name, so an alert naming it is
                    // shown and nothing is printed.
                    if (!EncontrouImp64)
                    {
                        MensagemAlerta.Exibe("Opa ! A Impressora " + nomeImpressora + " não está instalada NESSE PONTO DE ACESSO"); return;
                    }
                }

                // Unlike the report path, this load runs on the calling thread. It must finish
                // before the ticket text below reads the summary fields.
                resumoCaixaDiario = ResumoCaixa(caixaDiarioControleSelecionado, null, DateTime.MinValue, DateTime.MinValue);

                // The company logo parameter is passed only to the two helper branches, as their
                // first printed item.
                String logoFundo = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_LOGOTIPO_EMPRESA);
                // Pads the movement number to five characters. Movement "12" prints as "   12",
                // which keeps the line the same width for numbers of up to five digits.
                String numeroMovimento = "Caixa Diário: " + resumoCaixaDiario.NomeCaixa + "  Nº do Movimento: " + resumoCaixaDiario.NumeroMovimento.PadLeft(5, ' ');
                // In single-day mode the movement date is appended in short format. Here it is
                // appended whether or not the date was set.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                    numeroMovimento += " de " + resumoCaixaDiario.DataMovimentoCaixaUnico.ToShortDateString();

                // Text-only ticket for the installed text printer. This block and the two helper
                // branches below are independent checks on the same name. A name holding this
                // marker and a helper marker prints through both.
                if (nomeImpReport.Contains("SOMENTE TEXTO"))
                {
                    string nomeImpES = GerenciadorImpressoras.NomeImpressoraTextoInstalada();
                    // Without an installed text printer name nothing is sent, and the method ends
                    // silently.
                    if (string.IsNullOrEmpty(nomeImpES)) return;
                                        
                    // Builds a 50-column ticket. Each value row is label + " R$" padded + amount
                    // padded to 13, with the pads chosen so " R$" ends at column 35 and the amount
                    // at 48. Example: "Saldo Inicial" (13) + 22 + 13 = 48. Accents are removed
                    // from company data because the text printer takes plain text.
                    StringBuilder detalhe = new StringBuilder();
                    detalhe.Append("==================================================\n");
                    detalhe.Append(TrataString.RemoveAcentos(Login.EmpresaRegistrada.nome_fantasia, null) + "  -  Fone:" + TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario) + "\n");
                    string endEmpresa = TrataString.RemoveAcentos(Login.EmpresaRegistrada.ende_logradouro, null);
                    // The number and district are appended only when non-empty, with their own
                    // separators. The joined address is then truncated to 50 characters so it fits
                    // on one line.
                    endEmpresa += Login.EmpresaRegistrada.ende_numero != "" ? ", " + TrataString.RemoveAcentos(Login.EmpresaRegistrada.ende_numero, null) : "";
                    endEmpresa += Login.EmpresaRegistrada.ende_bairro != "" ? " - " + TrataString.RemoveAcentos(Login.EmpresaRegistrada.ende_bairro, null) : "";
                    detalhe.Append(TrataString.Trunca(TrataString.RemoveAcentos(endEmpresa, null), 50) + "\n");
                    string cidadeCEP = Login.EmpresaRegistrada.sistema_municipio.nome_municipio.ToUpper() + "/" + Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
                    // Formats the postal code by position and needs at least eight characters.
                    // "12345678" becomes "12.345-678". A blank code adds nothing. City and state
                    // come from the linked municipality record, which must be loaded on the
                    // registered company.
                    cidadeCEP += !string.IsNullOrWhiteSpace(Login.EmpresaRegistrada.ende_cep) ? " - CEP " + Login.EmpresaRegistrada.ende_cep.Substring(0, 2) + "." + Login.EmpresaRegistrada.ende_cep.Substring(2, 3) + "-" + Login.EmpresaRegistrada.ende_cep.Substring(5, 3) : "";
                    detalhe.Append(TrataString.Trunca(TrataString.RemoveAcentos(cidadeCEP, null), 50) + "\n");
                    // Stamps the current local time and the logged user. The line is truncated to
                    // 50 so a long user name cannot wrap.
                    detalhe.Append(TrataString.Trunca("Emissao:" + DateTime.Now.ToString() + " hrs - " + Login.UsuarioRegistrado.nome_usuario, 50) + "\n");
                    detalhe.Append("==================================================\n");
                    detalhe.Append("           ***RESUMO DE CAIXA DIARIO***           \n");
                    detalhe.Append(numeroMovimento + "\n");
                    // Uses the same default-date literal as the report path to detect a missing
                    // opening. Otherwise it prints date, time and opening user.
                    if (resumoCaixaDiario.DataHoraAbertura.ToString() == "01/01/0001 00:00:00")
                        detalhe.Append("Abertura: PENDENTE\n");
                    else detalhe.Append("Abertura: " + resumoCaixaDiario.DataHoraAbertura.ToShortDateString() + " ás " + resumoCaixaDiario.DataHoraAbertura.ToLongTimeString() + " por " + resumoCaixaDiario.NomeUsuarioAbertura +"\n");
                    // The closing line depends on the closing user name, not the date. ResumoCaixa
                    // sets both only together, so an empty name means the session was not closed.
                    if (!String.IsNullOrEmpty(resumoCaixaDiario.NomeUsuarioFechamento) )
                    {
                        detalhe.Append("Fechamento: " + resumoCaixaDiario.DataHoraFechamento.ToShortDateString() + " ás " + resumoCaixaDiario.DataHoraFechamento.ToLongTimeString() + " por " + resumoCaixaDiario.NomeUsuarioFechamento + "\n");                    
                    }
                    else{ detalhe.Append("Fechamento: Pendente\n");}
                    detalhe.Append("==================================================\n");
                    // When the session had no starting balance, ResumoCaixa flags the previous
                    // session as open. That message then replaces the starting balance row.
                    if (resumoCaixaDiario.MovimentoAnteriorAberto)
                        detalhe.Append("Saldo Anterior: CAIXA ANTERIOR ESTA ABERTO\n");
                    else detalhe.Append("Saldo Inicial" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaldoInicial).PadLeft(13, ' ') + "\n");

                    // Right-aligns a 20-dash rule under the amount column (50 - 20 = 30 leading
                    // spaces).
                    detalhe.Append("--------------------".PadLeft(50, ' ') + "\n");
                    // Amounts use "###,###,##0.00" under the current culture. 1234.5 renders as
                    // "1.234,50" or "1,234.50", depending on that culture, and is right-aligned in
                    // 13 characters. These five inflow rows always print, even when zero.
                    detalhe.Append("(+)Troco/Abertura de Caixa" + " R$".PadLeft(9, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TrocoAberturaCaixa).PadLeft(13, ' ') + "\n");
                    detalhe.Append("(+)Suprimentos de Caixa" + " R$".PadLeft(12, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SuprimentosCaixa).PadLeft(13, ' ') + "\n");
                    detalhe.Append("(+)Vendas em Dinheiro" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendasDinheiro).PadLeft(13, ' ') + "\n");
                    detalhe.Append("(+)Recebim.Diferença Troca/Dev." + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebimDiferencaTroca).PadLeft(13, ' ') + "\n");
                    detalhe.Append("(+)Recebim. de Contas(dinheiro)" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebimContasDinheiro).PadLeft(13, ' ') + "\n");
                    // Manual entries, transfer entries and reversed outflows print only when
                    // positive. Their labels are 32 characters long, so " R$".PadLeft(1) keeps "
                    // R$" unchanged and the amount column still ends at 48.
                    if (resumoCaixaDiario.OutrasEntradasManual > 0) detalhe.Append("(+)Outras Entradas-Lancto.Manual" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.OutrasEntradasManual).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.EntradaTransFinanceiras > 0) detalhe.Append("(+)Entrada de Transf. Financeira" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EntradaTransFinanceiras).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.EstornoSaidas > 0) detalhe.Append("(+)Entrada de Estorno de Saidas " + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EstornoSaidas).PadLeft(13, ' ') + "\n");

                    // The entries total and all outflow rows sit inside this check. With no
                    // outflows, neither "Total de Entradas" nor any "(-)" row is printed, only the
                    // final balance.
                    if (resumoCaixaDiario.TotalSaidas > 0)
                    {
                        detalhe.Append("--------------------".PadLeft(50, ' ') + "\n");
                        // "Total de Entradas" padded to 32 plus " R$" gives the same 35-column R$
                        // position as the labelled rows. The extra newline separates the inflow
                        // block from the outflows.
                        detalhe.Append("Total de Entradas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalEntradas).PadLeft(13, ' ') + "\n\n");

                        // Each outflow row prints only when positive. PagamentoContasProv,
                        // computed by ResumoCaixa, has no row in this layout.
                        if (resumoCaixaDiario.PagamentoContasNP > 0)
                        {
                            detalhe.Append("(-)Pagamento de Contas" + " R$".PadLeft(13, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.PagamentoContasNP).PadLeft(13, ' ') + "\n");
                        }
                        if (resumoCaixaDiario.PagamentoDiferencaTroca > 0)
                        {
                            detalhe.Append("(-)Pagto. Diferença Troca/Devol." + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.PagamentoDiferencaTroca).PadLeft(13, ' ') + "\n");
                        }
                        if (resumoCaixaDiario.SangriasRemessas > 0)
                        {
                            detalhe.Append("(-)Sangrias/Remessas" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SangriasRemessas).PadLeft(13, ' ') + "\n");
                        }
                        if (resumoCaixaDiario.SaidaTransFinanceiras > 0)
                        {
                            detalhe.Append("(-)Saida p/ Transf. Financeiras" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaidaTransFinanceiras).PadLeft(13, ' ') + "\n");
                        }
                        if (resumoCaixaDiario.EstornoEntradas > 0)
                        {
                            detalhe.Append("(-)Saida de Estorno de Entradas" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EstornoEntradas).PadLeft(13, ' ') + "\n");
                        }
                        detalhe.Append("--------------------".PadLeft(50, ' ') + "\n");
                        detalhe.Append("Total de Saidas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalSaidas).PadLeft(13, ' ') + "\n");
                    }
                    detalhe.Append("\n");
                    // The final balance always prints, whether or not the outflow block appeared
                    // above.
                    detalhe.Append("= SALDO FINAL".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaldoFinal).PadLeft(13, ' ') + "\n\n");
                    detalhe.Append("--------------------------------------------------\n");
                    // The heading is padded to 41 so the 34-character title sits roughly centred
                    // in 50 columns.
                    detalhe.Append("VENDAS POR MODALIDADE DE PAGAMENTO".PadLeft(41, ' ') + "\n\n");
                    // Card and cash sales always print. Cheques, store credit, the vouchers and
                    // customer credit print only when positive. PIX and bank-credit sales have no
                    // row in this text layout.
                    detalhe.Append("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaDinheiro).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTAO DE DEBITO MAQ" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoDebitoMaq).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTAO DE DEBITO TEF" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoDebitoTef).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTAO DE CREDITO MAQ" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoCreditoMaq).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTAO DE CREDITO TEF" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoCreditoTef).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaChequeAVista > 0)
                        detalhe.Append("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaChequeAVista).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaChequePrazo > 0)
                        detalhe.Append("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaChequePrazo).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaAprazoCredLoja > 0)
                        detalhe.Append("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaAprazoCredLoja).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaValeHaver > 0)
                        detalhe.Append("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeHaver).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaValeAlimentacao > 0)
                        detalhe.Append("VALE ALIMENTACAO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeAlimentacao).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaValePresente > 0)
                        detalhe.Append("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValePresente).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaValeCombustivel > 0)
                        detalhe.Append("VALE COMBUSTIVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeCombustivel).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.VendaCreditoCliente > 0)
                        detalhe.Append("CREDITO DE CLIENTE" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCreditoCliente).PadLeft(13, ' ') + "\n");
                    detalhe.Append("--------------------".PadLeft(50, ' ') + "\n");
                    // TotalVendas is computed by the summary's CalculaTotalVendasMovimentos call.
                    // The ticket prints the total as given, not the sum of the rows shown.
                    detalhe.Append("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalVendas).PadLeft(13, ' ') + "\n");
                    detalhe.Append("--------------------------------------------------\n");

                    // Exchange/return amounts from sale parcels print after the sales total. They
                    // sit outside the rows above the total.
                    if (resumoCaixaDiario.VendaTrocaDevolucao > 0)
                        detalhe.Append("TROCA/DEVOLUCAO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaTrocaDevolucao).PadLeft(13, ' ') + "\n");

                    detalhe.Append("--------------------------------------------------\n");
                    // Receipts of account payments by payment type, laid out like the sales
                    // section. Their values come from the receipt records ResumoCaixa loads last.
                    detalhe.Append("RECEBIMENTOS DE CONTAS POR MODALIDADE".PadLeft(41, ' ') + "\n\n");
                    detalhe.Append("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaDinheiro).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTAO DE DEBITO MAQ" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoDebitoMaq).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTAO DE DEBITO TEF" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoDebitoTef).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTÃO DE CREDITO MAQ" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoCreditoMaq).PadLeft(13, ' ') + "\n");
                    detalhe.Append("CARTÃO DE CREDITO TEF" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoCreditoTef).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaChequeAVista > 0)
                        detalhe.Append("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaChequeAVista).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaChequePrazo > 0)
                        detalhe.Append("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaChequePrazo).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaAprazoCredLoja > 0)
                        detalhe.Append("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaAprazoCredLoja).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaValeHaver > 0)
                        detalhe.Append("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeHaver).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaValeAlimentacao > 0)
                        detalhe.Append("VALE ALIMENTACAO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeAlimentacao).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaValePresente > 0)
                        detalhe.Append("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValePresente).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaValeCombustivel > 0)
                        detalhe.Append("VALE COMBUSTIVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeCombustivel).PadLeft(13, ' ') + "\n");
                    if (resumoCaixaDiario.RecebtoContaCreditoCliente > 0)
                        detalhe.Append("CREDITO DE CLIENTE" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCreditoCliente).PadLeft(13, ' ') + "\n");
                    
                    detalhe.Append("--------------------".PadLeft(50, ' ') + "\n");
                    // Prints the summary's receipts total, TotalRecebtoContas, set by
                    // CalculaTotalRecebtoContas at the end of ResumoCaixa.
                    detalhe.Append("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalRecebtoContas).PadLeft(13, ' ') + "\n");
                    detalhe.Append("--------------------------------------------------\n");

                    if (resumoCaixaDiario.RecebtoContaTrocaDevolucao > 0)
                        detalhe.Append("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaTrocaDevolucao).PadLeft(13, ' ') + "\n");

                    detalhe.Append("==================================================\n");

                    // Takes the system version text up to its first 'd' and replaces "Versão "
                    // with "v". The result is placed after the system name for the footer.
                    string marcaValrazo = Login.NomeSistema + " Titanium " + Login.VersaoSistema.Split('d')[0].Replace("Versão ", "v");
                    // The footer is truncated to 50 characters, so on a long version string its
                    // last part is cut off.
                    detalhe.Append(TrataString.Trunca(marcaValrazo + " www.fornecedor.example - (00)0000-0000", 50));
                    // Ten blank lines and a final dot feed the paper past the cutter before the
                    // job ends.
                    detalhe.Append("\n\n\n\n\n\n\n\n\n\n.\n");
                        
                    // Sends the whole ticket as one raw string to the text printer found above.
                    RawPrinterHelper.SendStringToPrinter(nomeImpES, detalhe.ToString());
                }

                
                // Helper branch for the second marker. The 64-bit process uses MP2064 and the
                // 32-bit one uses MP2032, and both branches print the same sections in the same
                // order. Separators are padded to 64 columns here instead of 50. Value rows keep
                // the 48-character layout of the text ticket.
                if (nomeImpReport.Contains("BEMATECH") && Login.Versao64Bits)
                {
                    // The logo goes out first and then the shared ticket header, before any
                    // summary line. The header helper gets the printer name to select its own
                    // output.
                    Titanium.Utilitarios.Impressoras.MP2064.ImprimeBmpEspecial(logoFundo, -1, 100, 0);
                    GerenciadorImpressoras.ImprimeCabecalhoTicket(nomeImpReport);
                    
                    // FormataTX takes fixed argument sets: one for separators and headings,
                    // another for value rows. Keeping each new line on the set its neighbours use
                    // preserves the look of the ticket.
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("           ***RESUMO DE CAIXA DIÁRIO***  \n\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX(numeroMovimento + "\n", 1, 0, 0, 0, 0);
                    // Opening and closing follow the same rules as the text ticket: the
                    // default-date literal marks a missing opening and the closing user name marks
                    // a closed session.
                    if (resumoCaixaDiario.DataHoraAbertura.ToString() == "01/01/0001 00:00:00")
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Abertura: PENDENTE\n", 1, 0, 0, 0, 0);
                    else Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Abertura: " + resumoCaixaDiario.DataHoraAbertura.ToShortDateString() + " ás " + resumoCaixaDiario.DataHoraAbertura.ToLongTimeString() + " por " + resumoCaixaDiario.NomeUsuarioAbertura + "\n", 1, 0, 0, 0, 0);
                    if (!String.IsNullOrEmpty(resumoCaixaDiario.NomeUsuarioFechamento))
                    {
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Fechamento: " + resumoCaixaDiario.DataHoraFechamento.ToShortDateString() + " ás " + resumoCaixaDiario.DataHoraFechamento.ToLongTimeString() + " por " + resumoCaixaDiario.NomeUsuarioFechamento + "\n", 1, 0, 0, 0, 0);
                    }
                    else { Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Fechamento: Pendente\n", 1, 0, 0, 0, 0); }
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                    if (resumoCaixaDiario.MovimentoAnteriorAberto)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Saldo Anterior: CAIXA ANTERIOR ESTA ABERTO\n", 3, 0, 0, 0, 1);
                    else Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Saldo Inicial" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaldoInicial).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Troco/Abertura de Caixa" + " R$".PadLeft(9, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TrocoAberturaCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Suprimentos de Caixa" + " R$".PadLeft(12, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SuprimentosCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Vendas em Dinheiro" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Recebim.Diferença Troca/Dev." + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebimDiferencaTroca).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Recebim. de Contas(dinheiro)" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebimContasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.OutrasEntradasManual > 0)  Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Outras Entradas-Lancto.Manual" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.OutrasEntradasManual).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.EntradaTransFinanceiras > 0) Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Entrada de Transf. Financeira" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EntradaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.EstornoSaidas > 0) Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(+)Entrada de Estorno de Saidas " + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EstornoSaidas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    // As in the text ticket, the entries total and outflow rows appear only when
                    // TotalSaidas is positive.
                    if (resumoCaixaDiario.TotalSaidas > 0)
                    {
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Total de Entradas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalEntradas).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                        
                        if (resumoCaixaDiario.PagamentoContasNP > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(-)Pagamento de Contas" + " R$".PadLeft(13, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.PagamentoContasNP).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.PagamentoDiferencaTroca > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(-)Pagto. Diferença Troca/Devol." + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.PagamentoDiferencaTroca).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.SangriasRemessas > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(-)Sangrias/Remessas" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SangriasRemessas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.SaidaTransFinanceiras > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(-)Saída p/ Transf. Financeiras" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaidaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.EstornoEntradas > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2064.FormataTX("(-)Saída de Estorno de Entradas" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EstornoEntradas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("Total de Saídas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalSaidas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    }
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("= SALDO FINAL".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaldoFinal).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                    // Unlike the text layout, this section always prints a PIX row and prints the
                    // bank-credit row when positive. Both come from the PIX and bank-credit parcel
                    // types summed in ResumoCaixa.
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VENDAS POR MODALIDADE DE PAGAMENTO".PadLeft(41, ' ') + "\n\n", 2, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE DÉBITO MAQ" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoDebitoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE DÉBITO TEF" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoDebitoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE CRÉDITO MAQ" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoCreditoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE CRÉDITO TEF" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoCreditoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    // The label is padded with spaces inside the literal to 17 characters. With "
                    // R$".PadLeft(18) the R$ column still ends at 35.
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("PIX              " + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaPix).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaCredBancoCaixa > 0) Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CRÉDITO BANCO/CTA." + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCredBancoCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaChequeAVista > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaChequeAVista).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaChequePrazo > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaChequePrazo).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaAprazoCredLoja > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaAprazoCredLoja).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValeHaver > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeHaver).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValeAlimentacao > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE ALIMENTAÇÃO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeAlimentacao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValePresente > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValePresente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValeCombustivel > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE COMBUSTÍVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeCombustivel).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaCreditoCliente > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CRÉDITO DE CLIENTE" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCreditoCliente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalVendas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);

                    if (resumoCaixaDiario.VendaTrocaDevolucao > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaTrocaDevolucao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);

                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("\n----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("RECEBIMENTOS DE CONTAS POR MODALIDADE".PadLeft(41, ' ') + "\n\n", 2, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE DÉBITO MAQ" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoDebitoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE DÉBITO TEF" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoDebitoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE CRÉDITO MAQ" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoCreditoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CARTÃO DE CRÉDITO TEF" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoCreditoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaChequeAVista > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaChequeAVista).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaChequePrazo > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaChequePrazo).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaAprazoCredLoja > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaAprazoCredLoja).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValeHaver > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeHaver).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValeAlimentacao > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE ALIMENTAÇÃO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeAlimentacao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValePresente > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValePresente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValeCombustivel > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("VALE COMBUSTÍVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeCombustivel).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaCreditoCliente > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("CRÉDITO DE CLIENTE" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCreditoCliente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalRecebtoContas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);

                    if (resumoCaixaDiario.RecebtoContaTrocaDevolucao > 0)
                        Titanium.Utilitarios.Impressoras.MP2064.FormataTX("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaTrocaDevolucao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);

                    // The shared footer comes first. The helper then cuts the paper and closes its
                    // port, and that order keeps the cut below the footer. Closing last releases
                    // the port for the next print job.
                    GerenciadorImpressoras.ImprimeRodapeValrazo(nomeImpReport);
                    Titanium.Utilitarios.Impressoras.MP2064.AcionaGuilhotina(0);
                    Titanium.Utilitarios.Impressoras.MP2064.FechaPorta();
                }
                else if (nomeImpReport.Contains("BEMATECH") && !Login.Versao64Bits)
                {
                    Titanium.Utilitarios.Impressoras.MP2032.ImprimeBmpEspecial(logoFundo, -1, 100, 0);
                    GerenciadorImpressoras.ImprimeCabecalhoTicket(nomeImpReport);

                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("           ***RESUMO DE CAIXA DIÁRIO***  \n\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX(numeroMovimento + "\n", 1, 0, 0, 0, 0);
                    if (resumoCaixaDiario.DataHoraAbertura.ToString() == "01/01/0001 00:00:00")
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Abertura: PENDENTE\n", 1, 0, 0, 0, 0);
                    else Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Abertura: " + resumoCaixaDiario.DataHoraAbertura.ToShortDateString() + " ás " + resumoCaixaDiario.DataHoraAbertura.ToLongTimeString() + " por " + resumoCaixaDiario.NomeUsuarioAbertura + "\n", 1, 0, 0, 0, 0);
                    if (!String.IsNullOrEmpty(resumoCaixaDiario.NomeUsuarioFechamento))
                    {
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Fechamento: " + resumoCaixaDiario.DataHoraFechamento.ToShortDateString() + " ás " + resumoCaixaDiario.DataHoraFechamento.ToLongTimeString() + " por " + resumoCaixaDiario.NomeUsuarioFechamento + "\n", 1, 0, 0, 0, 0);
                    }
                    else { Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Fechamento: Pendente\n", 1, 0, 0, 0, 0); }
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                    if (resumoCaixaDiario.MovimentoAnteriorAberto)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Saldo Anterior: CAIXA ANTERIOR ESTA ABERTO\n", 3, 0, 0, 0, 1);
                    else Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Saldo Inicial" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaldoInicial).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Troco/Abertura de Caixa" + " R$".PadLeft(9, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TrocoAberturaCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Suprimentos de Caixa" + " R$".PadLeft(12, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SuprimentosCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Vendas em Dinheiro" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Recebim.Diferença Troca/Dev." + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebimDiferencaTroca).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Recebim. de Contas(dinheiro)" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebimContasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.OutrasEntradasManual > 0) Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Outras Entradas-Lancto.Manual" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.OutrasEntradasManual).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.EntradaTransFinanceiras > 0) Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Entrada de Transf. Financeira" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EntradaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.EstornoSaidas > 0) Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(+)Entrada de Estorno de Saidas " + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EstornoSaidas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    if (resumoCaixaDiario.TotalSaidas > 0)
                    {
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Total de Entradas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalEntradas).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                        
                        if (resumoCaixaDiario.PagamentoContasNP > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(-)Pagamento de Contas" + " R$".PadLeft(13, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.PagamentoContasNP).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.PagamentoDiferencaTroca > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(-)Pagto. Diferença Troca/Devol." + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.PagamentoDiferencaTroca).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.SangriasRemessas > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(-)Sangrias/Remessas" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SangriasRemessas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.SaidaTransFinanceiras > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(-)Saída p/ Transf. Financeiras" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaidaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        if (resumoCaixaDiario.EstornoEntradas > 0)
                        {
                            Titanium.Utilitarios.Impressoras.MP2032.FormataTX("(-)Saída de Estorno de Entradas" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.EstornoEntradas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                        }
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("Total de Saídas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalSaidas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    }
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("= SALDO FINAL".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.SaldoFinal).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VENDAS POR MODALIDADE DE PAGAMENTO".PadLeft(41, ' ') + "\n\n", 2, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE DÉBITO MAQ" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoDebitoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE DÉBITO TEF" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoDebitoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE CRÉDITO MAQ" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoCreditoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE CRÉDITO TEF" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCartaoCreditoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    // "PIX" is padded inside the literal to 8 characters and " R$" to 27. 8 + 27 =
                    // 35 keeps the amount column aligned.
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("PIX     " + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaPix).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    // This branch labels the same VendaCredBancoCaixa value with a different text
                    // than the 64-bit branch, with padding 18 to reach column 35.
                    if (resumoCaixaDiario.VendaCredBancoCaixa > 0) Titanium.Utilitarios.Impressoras.MP2032.FormataTX("TRANSF/CRÉD.CONTA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCredBancoCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaChequeAVista > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaChequeAVista).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaChequePrazo > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaChequePrazo).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaAprazoCredLoja > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaAprazoCredLoja).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValeHaver > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeHaver).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValeAlimentacao > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE ALIMENTAÇÃO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeAlimentacao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValePresente > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValePresente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaValeCombustivel > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE COMBUSTÍVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaValeCombustivel).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.VendaCreditoCliente > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CRÉDITO DE CLIENTE" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaCreditoCliente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalVendas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);

                    if (resumoCaixaDiario.VendaTrocaDevolucao > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.VendaTrocaDevolucao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);

                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("\n----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("RECEBIMENTOS DE CONTAS POR MODALIDADE".PadLeft(41, ' ') + "\n\n", 2, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE DÉBITO MAQ" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoDebitoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE DÉBITO TEF" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoDebitoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE CRÉDITO MAQ" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoCreditoMaq).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CARTÃO DE CRÉDITO TEF" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCartaoCreditoTef).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaChequeAVista > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaChequeAVista).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaChequePrazo > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaChequePrazo).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaAprazoCredLoja > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaAprazoCredLoja).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValeHaver > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeHaver).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValeAlimentacao > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE ALIMENTAÇÃO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeAlimentacao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValePresente > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValePresente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaValeCombustivel > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("VALE COMBUSTÍVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaValeCombustivel).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    if (resumoCaixaDiario.RecebtoContaCreditoCliente > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("CRÉDITO DE CLIENTE" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaCreditoCliente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.TotalRecebtoContas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                    Titanium.Utilitarios.Impressoras.MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);

                    if (resumoCaixaDiario.RecebtoContaTrocaDevolucao > 0)
                        Titanium.Utilitarios.Impressoras.MP2032.FormataTX("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCaixaDiario.RecebtoContaTrocaDevolucao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);

                    // Footer, cut and port close follow the same order as in the 64-bit branch.
                    GerenciadorImpressoras.ImprimeRodapeValrazo(nomeImpReport);
                    Titanium.Utilitarios.Impressoras.MP2032.AcionaGuilhotina(0);
                    Titanium.Utilitarios.Impressoras.MP2032.FechaPorta();
                }

            }
        }

        /// <summary>
        /// With a nonzero control code it summarises that one session and ignores the bank and
        /// dates. With zero it summarises every session of the given bank inside the date range. It
        /// assigns the static resumoCaixaDiario and returns it. Any exception is shown through
        /// ExcecaoValrazo and swallowed. The method then returns whatever the static holds: a
        /// partly filled new summary, or the previous one if the failure came before the new one
        /// was created.
        /// </summary>
        public static ResumoCaixaDiario ResumoCaixa(int codigoControleSelecionado, cash_banco_caixa bancoCaixaSelecionado, DateTime dataInicial, DateTime datafinal)
        {
            // One context serves every query, including the per-item lookups inside the loops.
            // Lists are loaded with AsNoTracking, since the summary only reads them.
            using (CashEntidades bancoDados = new CashEntidades(Login.ConexaoStringCash))
            {
                try
                {
                    List<cash_caixa_diario> listaCaixaDiario;
                    // A nonzero code loads that session's cash entries. A zero code loads entries
                    // whose session belongs to the selected bank, with movement dates from
                    // dataInicial to datafinal inclusive. The zero branch reads
                    // bancoCaixaSelecionado, so callers passing 0 must supply the bank.
                    if (codigoControleSelecionado != 0)
                        listaCaixaDiario = bancoDados.cash_caixa_diario.Where(p => p.codi_caixa_diario_controle == codigoControleSelecionado).AsNoTracking().ToList();
                    else listaCaixaDiario = bancoDados.cash_caixa_diario.Where(p => p.cash_caixa_diario_controle.codi_banco_caixa == (codigoControleSelecionado == 0 ? (int?)bancoCaixaSelecionado.codi_banco_caixa : null) && p.data_movimento >= dataInicial && p.data_movimento <= datafinal).AsNoTracking().ToList();

                    // The lists start empty, so for other systems the sale loops below do nothing.
                    // All sale totals and the item list then stay at their initial values.
                    List<supra_venda> listaVendasF = new List<supra_venda>();
                    List<supra_venda_parcela> listaVendaFinalizadaParcela = new List<supra_venda_parcela>();
                    List<supra_venda_item> listaVendasItensF = new List<supra_venda_item>();
                    // The check passes when the upper-cased system name occurs inside the fixed
                    // name list, not when it equals one entry. Only then are sales, parcels and
                    // items read.
                    if ("GOURMET_SUPRA_SUPRAPDV".Contains(Login.NomeSistema.ToUpper()))
                    {
                        // Sales are filtered with < datafinal + 1 day, so sales at any time on the
                        // final day are included. A datafinal at midnight covers the whole day.
                        DateTime dataFinalComHora = datafinal.AddDays(1);
                        if (codigoControleSelecionado != 0)
                            listaVendasF = bancoDados.supra_venda.Where(p => p.codi_caixa_diario_controle == codigoControleSelecionado && p.situ_venda == "F").AsNoTracking().ToList();
                        else listaVendasF = bancoDados.supra_venda.Where(p => p.cash_caixa_diario_controle.codi_banco_caixa == (codigoControleSelecionado == 0 ? (int?)bancoCaixaSelecionado.codi_banco_caixa : null) && (p.data_venda >= dataInicial && p.data_venda < dataFinalComHora) && p.situ_venda == "F").AsNoTracking().ToList();
                        // Parcels and items are selected like the sales above, and only for
                        // finished sales ("F").
                        if (codigoControleSelecionado != 0)
                        {
                            listaVendaFinalizadaParcela = bancoDados.supra_venda_parcela.Where(p => p.supra_venda.codi_caixa_diario_controle == codigoControleSelecionado && p.supra_venda.situ_venda == "F").AsNoTracking().ToList();
                            listaVendasItensF = bancoDados.supra_venda_item.Where(p => p.supra_venda.codi_caixa_diario_controle == codigoControleSelecionado && p.supra_venda.situ_venda == "F").AsNoTracking().ToList();
                        }
                        else
                        {
                            listaVendaFinalizadaParcela = bancoDados.supra_venda_parcela.Where(p => p.supra_venda.cash_caixa_diario_controle.codi_banco_caixa == (codigoControleSelecionado == 0 ? (int?)bancoCaixaSelecionado.codi_banco_caixa : null) && (p.supra_venda.data_venda >= dataInicial && p.supra_venda.data_venda < dataFinalComHora) && p.supra_venda.situ_venda == "F").AsNoTracking().ToList();
                            listaVendasItensF = bancoDados.supra_venda_item.Where(p => p.supra_venda.cash_caixa_diario_controle.codi_banco_caixa == (codigoControleSelecionado == 0 ? (int?)bancoCaixaSelecionado.codi_banco_caixa : null) && (p.supra_venda.data_venda >= dataInicial && p.supra_venda.data_venda < dataFinalComHora) && p.supra_venda.situ_venda == "F").AsNoTracking().ToList();
                        }
                    }
                    // A new summary replaces the static before any field is set. From here on a
                    // failure leaves a partly filled summary in place of the old one.
                    resumoCaixaDiario = new ResumoCaixaDiario();
                    // Header fields are filled only for positive codes. With a zero code, name,
                    // number, dates, users and starting balance keep their defaults. The print
                    // paths then show them as pending.
                    if (codigoControleSelecionado > 0)
                    {
                        // First throws when the control record is missing. The catch below turns
                        // that into a message, with the header left empty.
                        cash_caixa_diario_controle itemCaixa = bancoDados.cash_caixa_diario_controle.First(p => p.codi_caixa_diario_controle == codigoControleSelecionado);
                        cash_banco_caixa caixaSelecionado = itemCaixa.cash_banco_caixa;
                        resumoCaixaDiario.CodiCaixa = caixaSelecionado.codi_banco_caixa.ToString();
                        resumoCaixaDiario.NomeCaixa = caixaSelecionado.nome_banco_caixa;
                        // The number is converted with the invariant culture, so it has no group
                        // separators. It is copied onto every item row and the report placeholder.
                        resumoCaixaDiario.NumeroMovimento = itemCaixa.nume_caixa_diario_controle.ToString(CultureInfo.InvariantCulture);
                        resumoCaixaDiario.NomeUsuarioAbertura = itemCaixa.usua_abertura ?? "";
                        // Opening and movement dates are copied only when
                        // GerenciadorObjetos.EstaNullOuMinValue returns false. Otherwise they keep
                        // the default the print paths compare against.
                        if (!GerenciadorObjetos.EstaNullOuMinValue(itemCaixa.data_hora_abertura))
                            resumoCaixaDiario.DataHoraAbertura = itemCaixa.data_hora_abertura.Value;
                        if (!GerenciadorObjetos.EstaNullOuMinValue(itemCaixa.data_movimento))                            
                            resumoCaixaDiario.DataMovimentoCaixaUnico = itemCaixa.data_movimento.Value;
                        // Closing user and time are set together, and only when both exist. The
                        // tickets use the user name alone to decide whether the session is closed.
                        if (itemCaixa.usua_fechamento != null && itemCaixa.data_hora_fechamento != null)
                        {
                            resumoCaixaDiario.NomeUsuarioFechamento = itemCaixa.usua_fechamento;
                            resumoCaixaDiario.DataHoraFechamento = itemCaixa.data_hora_fechamento.Value;
                        }
                        // A null starting balance becomes 0 and raises MovimentoAnteriorAberto.
                        // The tickets then print the open-previous-session message instead of the
                        // balance.
                        resumoCaixaDiario.SaldoInicial = itemCaixa.saldo_inicial.GetValueOrDefault();
                        resumoCaixaDiario.MovimentoAnteriorAberto = (itemCaixa.saldo_inicial == null);
                    }

                    // Items are grouped by product code into this list as the sales are walked.
                    resumoCaixaDiario.TicketVendaItemLista = new List<TicketVendaItem>();
                    foreach (supra_venda vendaFinalizada in listaVendasF)
                    {

                        // totalParcelas sums this sale's parcels. Enumerable.Sum over decimal?
                        // skips nulls and returns 0 for no rows, so .Value does not throw. A
                        // missing net value counts as 0.
                        decimal valorVenda = vendaFinalizada.valo_liquido.GetValueOrDefault();
                        decimal totalParcelas = listaVendaFinalizadaParcela.Where(p => p.codi_venda == vendaFinalizada.codi_venda).Sum(p => p.valo_parcela).Value;
                        decimal troco = 0;
                        decimal trocoEmVale = 0;
                        // Parcels above the net value are change. If a credit voucher record
                        // (cash_vale_haver) points back to the sale, the surplus is voucher
                        // change, otherwise cash change. Example: net 90, parcels 100, no voucher:
                        // troco = 10 and trocoEmVale = 0.
                        if (totalParcelas > valorVenda)
                        {
                            if (bancoDados.cash_vale_haver.Any(p => p.codi_venda_origem == vendaFinalizada.codi_venda))
                                trocoEmVale = totalParcelas - valorVenda;
                            else troco = totalParcelas - valorVenda;
                            // When the sale has a modality 4 or 5 parcel its change counts as
                            // cheque change. Otherwise, with a modality 15 or 21 parcel, it counts
                            // as PIX change. Cheque wins if both are present. Sales with neither
                            // add their change to neither counter.
                            if(vendaFinalizada.supra_venda_parcela.Any(p => p.nume_modalidade == 4 || p.nume_modalidade == 5))
                            {
                                resumoCaixaDiario.TrocoDeChequeEmDinheiro += troco;
                                resumoCaixaDiario.TrocoDeChequeEmValeHaver += trocoEmVale;
                            }
                            else if (vendaFinalizada.supra_venda_parcela.Any(p => p.nume_modalidade == 15 || p.nume_modalidade == 21))
                            {
                                resumoCaixaDiario.TrocoDePixEmDinheiro += troco;
                                resumoCaixaDiario.TrocoDePixEmValeHaver += trocoEmVale;
                            }
                        }

                        // Each parcel except modality 1 is capped at the sale's net value. A 120
                        // card parcel on a 90 sale adds 90. Modality codes not listed in the
                        // switch are ignored.
                        foreach (supra_venda_parcela vendaParcela in listaVendaFinalizadaParcela.Where(p => p.codi_venda == vendaFinalizada.codi_venda).ToList())
                        {
                            decimal valorParcela = vendaParcela.valo_parcela.GetValueOrDefault();
                            valorParcela = valorParcela > valorVenda ? valorVenda : valorParcela;
                            switch (vendaParcela.nume_modalidade)
                            {
                                case 1:
                                    // The cash parcel adds its raw value minus the cash change,
                                    // then clears the change so a second cash parcel is not
                                    // reduced again. Example: net 90, cash 100, troco 10, so 90 is
                                    // added. With voucher change, troco is 0 and the full 100 is
                                    // added.
                                    resumoCaixaDiario.VendaDinheiro += vendaParcela.valo_parcela.GetValueOrDefault() - troco;
                                    troco = 0;
                                    break;
                                case 2:
                                    resumoCaixaDiario.VendaCartaoDebitoMaq += valorParcela;
                                    break;
                                case 19:
                                    resumoCaixaDiario.VendaCartaoDebitoTef += valorParcela;
                                    break;
                                case 3:
                                    resumoCaixaDiario.VendaCartaoCreditoMaq += valorParcela;
                                    break;
                                case 20:
                                    resumoCaixaDiario.VendaCartaoCreditoTef += valorParcela;
                                    break;
                                // Example for cheque change: net 90, cheque parcel 100, no
                                // voucher. TrocoDeChequeEmDinheiro gains 10 and VendaChequeAVista
                                // gains the capped 90. VendasDinheiro later has the 10 taken off
                                // VendaDinheiro.
                                case 4:
                                    resumoCaixaDiario.VendaChequeAVista += valorParcela;
                                    break;
                                case 5:
                                    resumoCaixaDiario.VendaChequePrazo += valorParcela;
                                    break;
                                case 13:
                                    resumoCaixaDiario.VendaCredBancoCaixa += valorParcela;
                                    break;
                                // Modalities 15 and 21 both add to VendaPix. The first parcel
                                // whose current account is found sets CodigoBancoPix from that
                                // account's bank. Later parcels keep it once it is nonzero.
                                case 15:
                                case 21:
                                    resumoCaixaDiario.VendaPix += valorParcela;
                                    // This runs one database lookup per PIX parcel, through the
                                    // same context as the sale lists.
                                    cash_conta_corrente contaCorrente = bancoDados.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_corrente == vendaParcela.codi_conta_corrente);
                                    if (contaCorrente != null && resumoCaixaDiario.CodigoBancoPix == 0)
                                        resumoCaixaDiario.CodigoBancoPix = contaCorrente.codi_banco_caixa.GetValueOrDefault();
                                    break;
                                case 6:
                                    resumoCaixaDiario.VendaAprazoCredLoja += valorParcela;
                                    break;
                                case 7:
                                    resumoCaixaDiario.VendaValeHaver += valorParcela;
                                    break;
                                case 8:
                                    resumoCaixaDiario.VendaValeAlimentacao += valorParcela;
                                    break;
                                case 9:
                                    resumoCaixaDiario.VendaTrocaDevolucao += valorParcela;
                                    break;
                                case 10:
                                    resumoCaixaDiario.VendaValePresente += valorParcela;
                                    break;
                                case 11:
                                    resumoCaixaDiario.VendaValeCombustivel += valorParcela;
                                    break;
                                case 14:
                                    resumoCaixaDiario.VendaCreditoCliente += valorParcela;
                                    break;
                            }
                        }

                        // The first item of a product adds a row with its sale's counter or
                        // delivery tag, name, quantity and total. Later items only add quantity
                        // and value. Example: two sales of product 5 with 2 and 3 units give one
                        // row of 5 units, tagged from the first sale.
                        foreach (supra_venda_item itemVendido in listaVendasItensF.Where(p => p.codi_venda == vendaFinalizada.codi_venda).ToList())
                        {
                            TicketVendaItem itemEncontrado = resumoCaixaDiario.TicketVendaItemLista.FirstOrDefault(p => p.CodigoProduto == itemVendido.codi_produto);
                            if (itemEncontrado == null)
                            {
                                // The name is looked up once per product, on its first occurrence.
                                // A missing product is listed as "NÃO CADASTRADO" and keeps its
                                // code.
                                supra_produto produNome = bancoDados.supra_produto.FirstOrDefault(p => p.codi_produto == itemVendido.codi_produto);
                                string nomeProduto = produNome == null ? "NÃO CADASTRADO" : produNome.nome_produto;
                                resumoCaixaDiario.TicketVendaItemLista.Add(new TicketVendaItem
                                {
                                    BalcaoOuDelivery = (vendaFinalizada.tipo_atend_balcao_delivery == "D" ? "DELIVERY" : "BALCÃO"),
                                    NomeProduto = nomeProduto,
                                    NumeroMovimento = resumoCaixaDiario.NumeroMovimento,
                                    CodigoProduto = itemVendido.codi_produto.GetValueOrDefault(),
                                    ValorLiquido = itemVendido.valo_total.GetValueOrDefault(),
                                    QuantidadeItemVendido = itemVendido.qtde_produto.GetValueOrDefault(),
                                });
                            }
                            else
                            {
                                itemEncontrado.QuantidadeItemVendido += itemVendido.qtde_produto.GetValueOrDefault();
                                itemEncontrado.ValorLiquido += itemVendido.valo_total.GetValueOrDefault();
                            }
                        }
                    }
                    // Each inflow total sums cash entries of type "E" with one origin code. The
                    // in-memory Sum over nullable values returns 0 when nothing matches, so .Value
                    // does not throw on an empty session.
                    resumoCaixaDiario.TrocoAberturaCaixa = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoAbertura).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.SuprimentosCaixa = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.SuprimentoCaixa).Sum(p => p.valo_movimento).Value;
                    // Account receipts in cash combine partial and full receipt origins into one
                    // value. It prints as "(+)Recebim. de Contas(dinheiro)".
                    resumoCaixaDiario.RecebimContasDinheiro = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && (p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.RecebtoParcialConta || p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.RecebtoTotalConta)).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.RecebimDiferencaTroca = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.DiferencaTroca).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.EntradaTransFinanceiras = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TransferenciaFinanceira).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.EntradaCreditoCliente = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.CreditoCliente).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.OutrasEntradasManual = listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.EstornoSaidas = 0;
                    // Counts reversal entries of type "E" that change the balance. A reversal is
                    // skipped only when its reversed entry is in the loaded list and in the same
                    // session. Example: a reversal in session 7 pointing at an entry of session 7
                    // is skipped. One pointing at session 6, or at an entry outside the loaded
                    // range, is counted.
                    listaCaixaDiario.Where(p => p.tipo_movimento == "E" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Estorno && p.stat_nao_altera_saldo == false).ToList().ForEach(q =>
                    {
                        cash_caixa_diario itemEncontrado = listaCaixaDiario.FirstOrDefault(r => r.codi_caixa_diario == q.codi_caixa_diario_estornado);
                        if (!(itemEncontrado != null && itemEncontrado.codi_caixa_diario_controle == q.codi_caixa_diario_controle))
                        {
                            resumoCaixaDiario.EstornoSaidas += q.valo_movimento.GetValueOrDefault();
                        }
                    });

                    resumoCaixaDiario.SangriasRemessas = 0;
                    // A cash withdrawal is excluded when its codi_caixa_diario_estorno points at a
                    // loaded entry of the same session. The reversal link is read from the
                    // withdrawal itself, unlike the entry reversals above.
                    listaCaixaDiario.Where(p => p.tipo_movimento == "S" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Sangria).ToList().ForEach(q =>
                    {
                        cash_caixa_diario itemEncontrado = listaCaixaDiario.FirstOrDefault(r => r.codi_caixa_diario == q.codi_caixa_diario_estorno);
                        if (!(itemEncontrado != null && itemEncontrado.codi_caixa_diario_controle == q.codi_caixa_diario_controle))
                        {
                            resumoCaixaDiario.SangriasRemessas += q.valo_movimento.GetValueOrDefault();
                        }
                    });
                    // Unprovisioned payments and then partial or full account payments use the
                    // same same-session exclusion. The second group adds into PagamentoContasProv
                    // of the new summary without a reset here.
                    resumoCaixaDiario.PagamentoContasNP = 0;
                    listaCaixaDiario.Where(p => p.tipo_movimento == "S" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.PagtoSemProvisao).ToList().ForEach(q =>
                    {
                        cash_caixa_diario itemEncontrado = listaCaixaDiario.FirstOrDefault(r => r.codi_caixa_diario == q.codi_caixa_diario_estorno);
                        if (!(itemEncontrado != null && itemEncontrado.codi_caixa_diario_controle == q.codi_caixa_diario_controle))
                        {
                            resumoCaixaDiario.PagamentoContasNP += q.valo_movimento.GetValueOrDefault();
                        }
                    });
                    listaCaixaDiario.Where(p => p.tipo_movimento == "S" && (p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.PagtoParcialConta || p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.PagtoTotalConta)).ToList().ForEach(q =>
                    {
                        cash_caixa_diario itemEncontrado = listaCaixaDiario.FirstOrDefault(r => r.codi_caixa_diario == q.codi_caixa_diario_estorno);
                        if (!(itemEncontrado != null && itemEncontrado.codi_caixa_diario_controle == q.codi_caixa_diario_controle))
                        {
                            resumoCaixaDiario.PagamentoContasProv += q.valo_movimento.GetValueOrDefault();
                        }
                    });
                   
                    // Sale-return payouts and outgoing transfers are plain sums over their origin
                    // with type "S", with no reversal exclusion.
                    resumoCaixaDiario.PagamentoDiferencaTroca = listaCaixaDiario.Where(p => p.tipo_movimento == "S" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.DevolucaoVenda).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.SaidaTransFinanceiras = listaCaixaDiario.Where(p => p.tipo_movimento == "S" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TransferenciaFinanceira).Sum(p => p.valo_movimento).Value;
                    resumoCaixaDiario.EstornoEntradas = 0;
                    // Covers balance-changing "S" reversals plus every entry with the
                    // credit-reduction origin, whatever its type. Each one looks up its reversed
                    // entry in the database, not in the loaded list, so entries outside the range
                    // are found. It counts only when that entry exists and did not come from a
                    // sale. This issues one query per matching entry.
                    foreach (cash_caixa_diario itemCaixaDiario in listaCaixaDiario.Where(p => (p.tipo_movimento == "S" && p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Estorno && p.stat_nao_altera_saldo == false) || p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.ReducaoCreditoCliente))
                    {
                        cash_caixa_diario itemEncontrado = bancoDados.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario == itemCaixaDiario.codi_caixa_diario_estornado);
                        if ((itemEncontrado != null) && itemEncontrado.tipo_origem_movimento != (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Venda)
                        {
                            resumoCaixaDiario.EstornoEntradas += itemCaixaDiario.valo_movimento.GetValueOrDefault();
                        }
                    }

                    // Cash sales for the inflow block are cash parcels minus the cash change given
                    // back on cheque sales. Example: VendaDinheiro 500 with 10 of cheque change
                    // gives VendasDinheiro 490.
                    resumoCaixaDiario.VendasDinheiro = resumoCaixaDiario.VendaDinheiro - resumoCaixaDiario.TrocoDeChequeEmDinheiro;
                    // These totals run only after every sale and movement field above is set.
                    // Receipts are loaded afterwards and get their own total call at the end.
                    resumoCaixaDiario.CalculaTotalEntradas();
                    resumoCaixaDiario.CalculaTotalSaidas();
                    resumoCaixaDiario.CalculaSaldoFinal();
                    resumoCaixaDiario.CalculaTotalVendasMovimentos();

                    // Account receipts are selected like the entries: by the session code, or with
                    // a code of 0 by the bank of their session and the receipt date.
                    List<cash_conta_receber_recebimento> listaRecebimentos;
                    if (codigoControleSelecionado != 0)
                        listaRecebimentos = bancoDados.cash_conta_receber_recebimento.Where(p => p.codi_caixa_diario_controle == codigoControleSelecionado).AsNoTracking().ToList();
                    else listaRecebimentos = bancoDados.cash_conta_receber_recebimento.Where(p => bancoDados.cash_caixa_diario_controle.Any(q => q.codi_caixa_diario_controle == p.codi_caixa_diario_controle && q.codi_banco_caixa == bancoCaixaSelecionado.codi_banco_caixa) && p.data_recebimento >= dataInicial && p.data_recebimento <= datafinal).AsNoTracking().ToList();

                    // Each receipt field sums receipt values of one modality code, with the same
                    // codes the sale switch uses. Sum over the nullable values returns 0 for none,
                    // so .Value does not throw.
                    resumoCaixaDiario.RecebtoContaDinheiro = listaRecebimentos.Where(p => p.nume_modalidade == 1).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaAprazoCredLoja = listaRecebimentos.Where(p => p.nume_modalidade == 6).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaCartaoCreditoMaq = listaRecebimentos.Where(p => p.nume_modalidade == 3).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaCartaoCreditoTef = listaRecebimentos.Where(p => p.nume_modalidade == 20).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaCartaoDebitoMaq = listaRecebimentos.Where(p => p.nume_modalidade == 2).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaCartaoDebitoTef = listaRecebimentos.Where(p => p.nume_modalidade == 19).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaChequePrazo = listaRecebimentos.Where(p => p.nume_modalidade == 5).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaChequeAVista = listaRecebimentos.Where(p => p.nume_modalidade == 4).Sum(p => p.valo_recebimento).Value;
                    // Receipts with modality 13, 15 or 21 go into one field,
                    // RecebtoCredBancoCaixa. Sales keep modality 13 apart from 15 and 21.
                    resumoCaixaDiario.RecebtoCredBancoCaixa = listaRecebimentos.Where(p => p.nume_modalidade == 13 || p.nume_modalidade == 15 || p.nume_modalidade == 21).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaCreditoCliente = listaRecebimentos.Where(p => p.nume_modalidade == 14).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaTrocaDevolucao = listaRecebimentos.Where(p => p.nume_modalidade == 9).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaValeAlimentacao = listaRecebimentos.Where(p => p.nume_modalidade == 8).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaValeCombustivel = listaRecebimentos.Where(p => p.nume_modalidade == 11).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaValePresente = listaRecebimentos.Where(p => p.nume_modalidade == 10).Sum(p => p.valo_recebimento).Value;
                    resumoCaixaDiario.RecebtoContaValeHaver = listaRecebimentos.Where(p => p.nume_modalidade == 7).Sum(p => p.valo_recebimento).Value;
                    // Must follow the receipt fields so the receipts total reflects them. The
                    // ticket's receipts section prints this total.
                    resumoCaixaDiario.CalculaTotalRecebtoContas();
                }
                catch (Exception ex) { ExcecaoValrazo.mostrarMensagem(null, null, ex); }
                // Returns the static itself, so the caller and later readers of resumoCaixaDiario
                // share the same object.
                return resumoCaixaDiario;
            }
        }
    }
}
