/*
 * Fills the data source of a Crystal Reports document for several management reports and returns a
 * status string: "Sucesso" once a path completes, or a no-data message. For the financial balance
 * and the financial map it opens one Entity Framework context and builds BDRItem rows for cash and
 * bank balances and receivables by due-date range. For the map only, it adds cheques, receivables
 * aging, receipts and payments per account, and sales by payment method and department.
 * Per-account, per-method and per-department rows are found again by their exact titulo and
 * accumulated, so titles act as keys. All rows are then sorted once by their grouping fields,
 * which fixes the printed order, while the other report types take ready collections from sibling
 * methods and check a minimum row count.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Windows.Threading;
using Titanium;

using System.Collections;
using System.Data;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Titanium.Utilitarios;
using Titanium.Controles;
using System.Data.Objects;
using System.Data.Objects.SqlClient;
using System.Data.Objects.DataClasses;
using Cash.Movimento.ContaCorrente;
using System.Data.Entity;
using Cash.Utilitarios;
using System.Drawing.Imaging;




namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync : Window, INotifyPropertyChanged
    {

        //Métodos de Cálculo do relatório
        object CarregaDadosRelatorio(RelatorioBase relatorio, bool relatorioAnalitico, DateTime dataInicial, DateTime dataFinal, short codigoContaOperacional, short codigoCentroDeCustos, short codigoSafra, short codigoMaquina, bool receitasDetalhadas, bool despesasDetalhadas, bool clientesVendasDetalhadas, bool produtosDetalhadosPorDepartamento)
        {
            DateTime inicio = DateTime.Now;

            // TarefaAtual is reassigned before each long step so the window can show progress; the
            // loops below also change it per account.
            TarefaAtual = "Minerando os Lançamentos relevantes...|";

            // The report kind is picked from the runtime type of relatorio.ClasseRelatorio. The
            // balance and the financial map share the cash, bank and total-availability block,
            // then diverge. A ClasseRelatorio matching none of the branches skips to the end and
            // returns "Sucesso" without binding anything.
            if ((relatorio.ClasseRelatorio is MapaFinanceiro) || (relatorio.ClasseRelatorio is BalancoFinanceiro))
            {
                // Colecao is replaced on every call, so rows never carry over from a previous
                // report. Everything below adds into this one list, and the later title lookups
                // search it for rows already created.
                Colecao = new List<BDRItem>();

                // The context lives for the whole balance/map block: every query and navigation
                // below runs inside it, and it is disposed before the final sort.
                using (CashEntidades bancoDados = new CashEntidades(Login.ConexaoStringCash))
                {
                    // CommandTimeout is in seconds, so 8 * 60 allows each command up to 480
                    // seconds.
                    bancoDados.CommandTimeout = 8 * 60;

                    //--Bloco essencial utilizado nos 02 relatórios----------------------------------------------------------------------

                    BDRItem linhaTD = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 1, subGrupo = 0, titulo = "TOTAL DAS DISPONIBILIDADES", valor = 0 };

                    #region SaldoCaixaDiario

                    // Only accounts flagged as daily cash boxes, loaded without change tracking.
                    // The list is reused later: in every flow section cxs.Count decides whether
                    // per-account detail rows are written at all.
                    var cxs = bancoDados.cash_banco_caixa.Where(p => p.stat_caixa_diario).AsNoTracking().ToList();

                    // Subtotal of the cash boxes at subGrupo 1; the per-box rows use subGrupo 2,
                    // so after the final sort they print below it.
                    BDRItem linhaSaldoCaixa = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 2, subGrupo = 1, titulo = "SALDO DO CAIXA DIÁRIO ", valor = 0 };
                    // Set when the latest control row of any cash box has no closing time. It only
                    // changes the subtotal's title after the loop.
                    bool temCaixaAberto = false;
                    foreach (cash_banco_caixa cx in cxs)
                    {
                        var codigoContaSelecionada = cx.codi_banco_caixa;
                        TarefaAtual = "Totalizando os Lançamentos do Caixa Diário " + cx.nume_codigo_reduzido + "...|"; ;
                        // The cancellation flag is checked only here, and it breaks just this
                        // loop; the rest of the method still runs and binds whatever rows were
                        // built.
                        if (OperacaoAsyncCancelada) break;

                        decimal saldoFinal = 0;
                        var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);
                        // Control rows with saldo_inicial set and a movement date up to dataFinal
                        // are fetched, then sorted in memory so that Last() is the most recent
                        // one. Its saldo_final, or 0 when null, is the box's balance at dataFinal.
                        // With three controls where only the newest falls after dataFinal, the
                        // middle one supplies the balance.
                        var ultimoControle = bancoDados.cash_caixa_diario_controle.Where(p => p.codi_banco_caixa == codigoContaSelecionada && p.data_movimento <= dataFinal && p.saldo_inicial != null).ToList().OrderBy(p => p.data_movimento);
                        // This empty default stands in when no control exists. The balance then
                        // stays 0, and because its closing time is null the detail title reads
                        // ABERTO while temCaixaAberto is not set.
                        var ultimoMovimento = new cash_caixa_diario_controle();

                        if (ultimoControle.Any())
                        {
                            ultimoMovimento = ultimoControle.Last();
                            saldoFinal = ultimoMovimento.saldo_final.GetValueOrDefault();

                            if (ultimoMovimento.data_hora_fechamento == null)
                                temCaixaAberto = true;
                        }

                        // With a single cash box only the subtotal row is written. Per-box rows
                        // with the open/closed tag appear only when there are two or more.
                        if (cxs.Count > 1)
                        {
                            BDRItem linhaSaldoCaixaDiario = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 2, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa + "(" + (ultimoMovimento.data_hora_fechamento == null ? "ABERTO" : "FECHADO") + ")", valor = saldoFinal };
                            Colecao.Add(linhaSaldoCaixaDiario);
                        }

                        // linhaTD, the total of availabilities, collects both the cash-box and the
                        // bank balances. It is added to Colecao only after the bank loop, and
                        // since rows are references its value is complete by then.
                        linhaTD.valor += saldoFinal;
                        linhaSaldoCaixa.valor += saldoFinal;

                    }
                    // The warning is appended to the subtotal's title before the row is added, so
                    // it reaches the report.
                    if (temCaixaAberto) linhaSaldoCaixa.titulo += " (Possui movimento aberto. Sujeito a alteração)";

                    Colecao.Add(linhaSaldoCaixa);

                    #endregion


                    #region SaldoBancario

                    // Bank accounts are the non-cash-box accounts whose impr_apuracao_resultado is
                    // exactly true; a null flag leaves the account out.
                    var bcos = bancoDados.cash_banco_caixa.Where(p => !p.stat_caixa_diario && p.impr_apuracao_resultado == true).AsNoTracking().ToList();

                    // Bank subtotal at grupo 3, subGrupo 1; each bank's own row is subGrupo 2 and
                    // prints below it.
                    BDRItem linhaSaldoBanco = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 3, subGrupo = 1, titulo = "SALDO DAS CONTAS BANCÁRIAS", valor = 0 };

                    GerenciadorContaCorrente gerenciadorContaCorrente = new GerenciadorContaCorrente();

                    foreach (cash_banco_caixa bco in bcos)
                    {
                        var codigoContaSelecionada = bco.codi_banco_caixa;
                        TarefaAtual = "Totalizando os Lançamentos do Caixa Diário " + bco.nume_codigo_reduzido + "...|"; ;

                        // The bank balance at dataFinal comes from GerenciadorContaCorrente, which
                        // receives this same context.
                        var saldoFinal = gerenciadorContaCorrente.ObterSaldoFinal(dataFinal, codigoContaSelecionada, bancoDados);
                        var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);

                        // Unlike the cash boxes, every bank gets a detail row even when there is
                        // only one bank.
                        BDRItem linhaSaldoBancarioDiario = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 3, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa, valor = saldoFinal };
                        Colecao.Add(linhaSaldoBancarioDiario);

                        linhaTD.valor += saldoFinal;
                        linhaSaldoBanco.valor += saldoFinal;
                    }
                    Colecao.Add(linhaSaldoBanco);
                    // After this row the two report kinds stop sharing code; only the sections
                    // below check the report type again.
                    Colecao.Add(linhaTD);

                    #endregion


                    #region Contas a Receber
                    // saldoCR is scratch space reused by each receivable bucket and by the cheque
                    // and aging sums in the map branch.
                    decimal saldoCR = 0;
                    if (relatorio.ClasseRelatorio is BalancoFinanceiro)
                    {

                        // Receivables total at subGrupo 0, so it sorts ahead of its bucket rows at
                        // subGrupo 1.
                        BDRItem linhaTCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 0, titulo = "CONTAS A RECEBER TOTAL ", valor = 0 };

                        // The previous two calendar months are derived from dataInicial. If
                        // dataInicial is the first day of month M, the first pair spans all of
                        // month M-1 and the second pair all of M-2. If dataInicial is day 15 of M,
                        // the first pair runs from day 1 to day 14 of M and the second covers all
                        // of M-1.
                        var ultimoDiaMesAntes = dataInicial.AddDays(-1);
                        var primeiroDiaMesAntes = new DateTime(ultimoDiaMesAntes.Year, ultimoDiaMesAntes.Month, 1);

                        var ultimoDiaMesAntes2 = primeiroDiaMesAntes.AddDays(-1);
                        var primeiroDiaMesAntes2 = new DateTime(ultimoDiaMesAntes2.Year, ultimoDiaMesAntes2.Month, 1);

                        #region 1.1-----------------------------------------------------------------------------------------

                        // Bucket rows differ only by item, which the final sort does not use, so
                        // they end up ordered by their titulo text.
                        BDRItem linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 1, item = 1, titulo = "  ---> VENCIMENTO de " + dataInicial.ToShortDateString() + " a " + dataFinal.ToShortDateString(), valor = 0 };

                        TarefaAtual = "Totalizando os Lançamentos de Contas a Receber...|";

                        // A receivable counts as open when it was emitted by dataFinal and not
                        // received by then: data_recebimento null, DateTime.MinValue or after
                        // dataFinal. This bucket takes those due within the report period itself.
                        // Each matching row must have valo_liquido, since .Value on null throws.
                        var contasFaixa = bancoDados.cash_conta_receber
                            .Where(p => p.data_emissao <= dataFinal && p.data_vencimento >= dataInicial && p.data_vencimento <= dataFinal && (p.data_recebimento == null || p.data_recebimento == DateTime.MinValue || p.data_recebimento > dataFinal))
                            .ToList();
                        saldoCR = contasFaixa.Sum(q => q.valo_liquido.Value);
                        linhaSCR.valor = saldoCR;
                        Colecao.Add(linhaSCR);
                        linhaTCR.valor += saldoCR;

                        #endregion

                        #region 1.2-----------------------------------------------------------------------------------------
                        // Due dates from primeiroDiaMesAntes through ultimoDiaMesAntes inclusive.
                        // When dataInicial is the first of a month, this is the whole previous
                        // month and ends right before the first bucket begins.
                        linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 1, item = 2, titulo = "  ---> VENCIDAS Aprox. 30 Dias (de  " + primeiroDiaMesAntes.ToShortDateString() + " a " + ultimoDiaMesAntes.AddDays(-1).ToShortDateString(), valor = 0 };

                        contasFaixa = bancoDados.cash_conta_receber
                            .Where(p => p.data_emissao <= dataFinal && p.data_vencimento >= primeiroDiaMesAntes && p.data_vencimento <= ultimoDiaMesAntes && (p.data_recebimento == null || p.data_recebimento == DateTime.MinValue || p.data_recebimento > dataFinal))
                            .ToList();
                        saldoCR = contasFaixa.Sum(q => q.valo_liquido.Value);

                        linhaSCR.valor = saldoCR;
                        Colecao.Add(linhaSCR);
                        linhaTCR.valor += saldoCR;

                        #endregion

                        #region 1.3------------------------------------------------------------------------------------------

                        // Same rule one month further back, from primeiroDiaMesAntes2 through
                        // ultimoDiaMesAntes2 inclusive.
                        linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 1, item = 3, titulo = "  ---> VENCIDAS Aprox. 60 Dias (de  " + primeiroDiaMesAntes2.ToShortDateString() + " a " + ultimoDiaMesAntes2.AddDays(-1).ToShortDateString(), valor = 0 };

                        contasFaixa = bancoDados.cash_conta_receber
                            .Where(p => p.data_emissao <= dataFinal && p.data_vencimento >= primeiroDiaMesAntes2 && p.data_vencimento <= ultimoDiaMesAntes2 && (p.data_recebimento == null || p.data_recebimento == DateTime.MinValue || p.data_recebimento > dataFinal))
                            .ToList();
                        saldoCR = contasFaixa.Sum(q => q.valo_liquido.Value);
                        linhaSCR.valor = saldoCR;
                        Colecao.Add(linhaSCR);
                        linhaTCR.valor += saldoCR;

                        #endregion

                        #region 1.4------------------------------------------------------------------------------------------

                        // No lower bound here: everything open and due before
                        // primeiroDiaMesAntes2, however old.
                        linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 1, item = 4, titulo = "  ---> VENCIDAS a +60 Dias (até " + primeiroDiaMesAntes2.AddDays(-1).ToShortDateString() + ")", valor = 0 };

                        contasFaixa = bancoDados.cash_conta_receber
                            .Where(p => p.data_emissao <= dataFinal && p.data_vencimento < primeiroDiaMesAntes2 && (p.data_recebimento == null || p.data_recebimento == DateTime.MinValue || p.data_recebimento > dataFinal))
                            .ToList();
                        saldoCR = contasFaixa.Sum(q => q.valo_liquido.Value);
                        linhaSCR.valor = saldoCR;
                        Colecao.Add(linhaSCR);
                        linhaTCR.valor += saldoCR;

                        #endregion

                        #region 1.5------------------------------------------------------------------------------------------

                        linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 1, item = 5, titulo = "  ---> A VENCER a partir de " + dataFinal.AddDays(1).ToShortDateString(), valor = 0 };

                        // Receivables due after dataFinal and not received by then. Unlike the
                        // buckets above there is no emission-date filter. They are sorted by due
                        // date for the detail rows below.
                        var contas = bancoDados.cash_conta_receber

                            .Where(p => p.data_vencimento > dataFinal && (p.data_recebimento == null || p.data_recebimento == DateTime.MinValue || p.data_recebimento > dataFinal))
                            .AsNoTracking()
                            .ToList().OrderBy(q => q.data_vencimento);

                        // The sum runs in memory, so an empty list simply gives 0.
                        saldoCR = contas.Sum(p => p.valo_liquido.Value);
                        linhaSCR.valor = saldoCR;
                        Colecao.Add(linhaSCR);
                        linhaTCR.valor += saldoCR;

                        // The marker row, whose descricaoItem holds a fixed tag instead of a name,
                        // is added only when at least one detail row follows.
                        if (contas.Any())
                        {
                            linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, descricaoItem = "#CABECALHO_LCR" };
                            Colecao.Add(linhaSCR);
                        }

                        // The detail rows share every sort key but descricaoItem, so the final
                        // sort orders them by client name. Because OrderBy is stable, the due-date
                        // order from above survives only among rows of the same client.
                        foreach (var c in contas)
                        {
                            // Detail rows use balancoDre "LCR", which the final sort places after
                            // every "B" and "F" row, so they never interleave with the balance
                            // lines.
                            linhaSCR = new BDRItem() { balancoDre = "LCR", ativoPassivo = "A", grupo = 4, subGrupo = 1, item = 5 };
                            linhaSCR.descricaoItem = c.geral_relacionamento != null ? c.geral_relacionamento.nome_razao_social : "Cliente não identificado";
                            // data_vencimento is always present here because it passed the date
                            // comparison. data_emissao is not filtered, and a row without one
                            // throws on .Value.
                            linhaSCR.emissao = c.data_emissao.Value;
                            linhaSCR.vencimento = c.data_vencimento.Value;
                            linhaSCR.documento = c.nume_documento;
                            linhaSCR.valor = c.valo_liquido.Value;
                            Colecao.Add(linhaSCR);
                        }

                        #endregion

                        // The total is added after its buckets, but only lookups depend on the
                        // order of Add; the printed order comes from the final sort.
                        Colecao.Add(linhaTCR);
                    }
                    #endregion


                    #region 2 - Contas a Receber
                    // Sections only for the financial map: pending cheques, receivables aging, the
                    // receipts and payments flow, and sales.
                    if (relatorio.ClasseRelatorio is MapaFinanceiro)
                    {
                        var dataFinalParam = dataFinal;
                        var dataInicialParam = dataInicial;


                        #region Cheques a Receber de ClientesRelatorio
                        saldoCR = 0;
                        // In LINQ to Entities, Sum over no rows gets NULL from SQL and throws when
                        // it is read as decimal. The Any() check therefore leaves saldoCR at 0
                        // when no cheque is pending, meaning emitted by dataFinal and not written
                        // off by then.
                        if (bancoDados.cash_cheque_recebido.Any(p => p.data_emissao <= dataFinalParam && (p.data_baixa == null || p.data_baixa == DateTime.MinValue || p.data_baixa > dataFinalParam)))
                        {
                            saldoCR = bancoDados.cash_cheque_recebido.Where(p => p.data_emissao <= dataFinalParam && (p.data_baixa == null || p.data_baixa == DateTime.MinValue || p.data_baixa > dataFinalParam)).Sum(q => q.valo_cheque.Value);
                        }

                        // Written even when zero, as grupo 4 of the "B" section.
                        BDRItem linhaTCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 4, subGrupo = 0, titulo = "CHEQUES A RECEBER", valor = saldoCR };
                        Colecao.Add(linhaTCR);
                        #endregion


                        #region Contas a Receber

                        TarefaAtual = "Totalizando os Lançamentos de Contas a Receber...|";

                        // Loads every receivable emitted by dataFinal once, then buckets them in
                        // memory by due date. It uses valo_aberto, the open amount, instead of the
                        // received-date test that the balance branch applies.
                        var contasEmitidas = bancoDados.cash_conta_receber
                            .Where(p => p.data_emissao <= dataFinal)
                            .AsNoTracking().ToList();

                        linhaTCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 5, subGrupo = 0, titulo = "CONTAS A RECEBER", valor = 0 };

                        // Three buckets pivot on dataFinal: due on or after it, due in the 60 days
                        // before it, and due earlier. A due date exactly 60 days before dataFinal
                        // falls in the middle bucket, and 61 days before falls in the last. A row
                        // without a due date fails all three comparisons and is left out. Matched
                        // rows need valo_aberto set.
                        saldoCR = contasEmitidas.Where(q => q.data_vencimento >= dataFinalParam).Sum(q => q.valo_aberto.Value);
                        linhaTCR.valor += saldoCR;
                        BDRItem linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 5, subGrupo = 1, titulo = "  ---> A VENCER a partir de " + dataFinalParam.ToShortDateString(), valor = saldoCR };
                        Colecao.Add(linhaSCR);

                        var data60Dias = dataFinalParam.AddDays(-60);
                        saldoCR = contasEmitidas.Where(q => q.data_vencimento >= data60Dias && q.data_vencimento < dataFinalParam).Sum(q => q.valo_aberto.Value);

                        linhaTCR.valor += saldoCR;
                        // The aging rows use subGrupo 1, 3 and 4, which gives their printed order
                        // under the grupo 5 total.
                        linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 5, subGrupo = 3, titulo = "  ---> VENCIDAS ATÉ 60 DIAS", valor = saldoCR };
                        Colecao.Add(linhaSCR);

                        saldoCR = contasEmitidas.Where(q => q.data_vencimento < data60Dias).Sum(q => q.valo_aberto.Value);
                        linhaTCR.valor += saldoCR;
                        linhaSCR = new BDRItem() { balancoDre = "B", ativoPassivo = "A", grupo = 5, subGrupo = 4, titulo = "  ---> VENCIDAS A + DE 60 DIAS", valor = saldoCR };
                        Colecao.Add(linhaSCR);

                        Colecao.Add(linhaTCR);
                        #endregion


                        #region FluxoDeCaixa

                        TarefaAtual = "Totalizando o Fluxo de Caixa...|";

                        // This is a substring test on the literal: it passes when the upper-cased
                        // system name occurs anywhere inside it, not only on an exact match. The
                        // cash-sales rows exist only when it passes.
                        if ("SUPRA_SAWER".Contains(Login.NomeSistema.ToUpper()))
                        {

                            #region VENDAS

                            // The upper bound is the day after dataFinal, used with <, so sales at
                            // any time of day on dataFinal are included.
                            var dataFinalComHora = dataFinal.AddDays(1);

                            BDRItem linhaTFCV = new BDRItem() { balancoDre = "F", grupo = 1, subGrupo = 0, titulo = "RECEBIMENTOS DE VENDAS", valor = 0 };


                            BDRItem linhaSFCV = new BDRItem() { balancoDre = "F", grupo = 2, subGrupo = 1, titulo = "-> NO CAIXA DIÁRIO ", valor = 0 };

                            // Sales of the logged-in company in the period that have at least one
                            // installment of modalidade 1.
                            var itensVenda = bancoDados.supra_venda
                                .Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa && p.data_venda >= dataInicialParam && p.data_venda < dataFinalComHora && p.supra_venda_parcela.Any(q => q.nume_modalidade == 1))
                                .ToList();

                            foreach (var iv in itensVenda)
                            {

                                // The amount comes from the linked cash-diary movement rather than
                                // from the installment, and the account comes from that movement's
                                // control row. Both navigations must exist or a
                                // NullReferenceException is thrown. A null code or value falls
                                // back to 0.
                                foreach (var ivp in iv.supra_venda_parcela.Where(p => p.nume_modalidade == 1).ToList())
                                {
                                    var codigoContaSelecionada = ivp.cash_caixa_diario.cash_caixa_diario_controle.codi_banco_caixa.GetValueOrDefault();
                                    decimal valorSelecionado = ivp.cash_caixa_diario.valo_movimento.GetValueOrDefault();

                                    if (cxs.Count > 1)
                                    {
                                        var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);
                                        // Per-account rows are found by their full title text,
                                        // which must be built identically at creation and at
                                        // lookup. The first sale for an account creates the row
                                        // and later ones add to it. The account must exist,
                                        // because its fields are read to build the title.
                                        BDRItem linhaProcura = Colecao.FirstOrDefault(p => p.balancoDre == "F" && p.grupo == 2 && p.subGrupo == 2 && p.titulo == "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa);
                                        if (linhaProcura == null)
                                        {
                                            BDRItem linhaSFCVI = new BDRItem() { balancoDre = "F", grupo = 2, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa, valor = valorSelecionado };
                                            Colecao.Add(linhaSFCVI);
                                        }
                                        else
                                        {
                                            linhaProcura.valor += valorSelecionado;
                                        }
                                    }

                                    // Totals grow whether or not a per-account row was written.
                                    linhaTFCV.valor += valorSelecionado;
                                    linhaSFCV.valor += valorSelecionado;
                                }
                            }

                            // The cash subtotal is added only when positive; the total row is
                            // added always.
                            if (linhaSFCV.valor > 0) Colecao.Add(linhaSFCV);
                            Colecao.Add(linhaTFCV);

                            #endregion
                        }

                        #region CONTASARECEBER

                        // Receipts use grupo 4 for the total, 5 for cash-box receipts, 6 for bank
                        // receipts and 7 for deductions.
                        BDRItem linhaTFCCR = new BDRItem() { balancoDre = "F", grupo = 4, subGrupo = 0, titulo = "RECEBIMENTOS DE CONTAS", valor = 0 };

                        BDRItem linhaSFCCR = new BDRItem() { balancoDre = "F", grupo = 5, subGrupo = 1, titulo = "-> NO CAIXA DIÁRIO ", valor = 0 };


                        #region Quem está no caixa

                        // Receipts dated from dataInicial through dataFinal inclusive, compared
                        // directly with dataFinal, without the next-day bound used for sales. The
                        // same list feeds both the cash loop and the bank loop.
                        var contasr = bancoDados.cash_conta_receber_recebimento
                            .Where(p => p.data_recebimento >= dataInicialParam && p.data_recebimento <= dataFinalParam)
                            .AsNoTracking()
                            .ToList();

                        // modalidade 1 receipts are counted as cash-box receipts. Only modalidades
                        // 1 and 13 are counted anywhere in this section.
                        foreach (var cr in contasr.Where(p => p.nume_modalidade == 1))
                        {
                            var codigoContaSelecionada = cr.codi_banco_caixa.GetValueOrDefault();
                            decimal valorSelecionado = cr.valo_recebimento.GetValueOrDefault();

                            // The Any() check keeps the lookup from returning null. A receipt
                            // whose account code matches no account gets no per-account row, but
                            // its value still enters both totals.
                            if (cxs.Count > 1 && bancoDados.cash_banco_caixa.Any(p => p.codi_banco_caixa == codigoContaSelecionada))
                            {
                                var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);
                                BDRItem linhaProcura = Colecao.FirstOrDefault(p => p.balancoDre == "F" && p.grupo == 5 && p.subGrupo == 2 && p.titulo == "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa);
                                if (linhaProcura == null)
                                {
                                    BDRItem linhaSFCCRI = new BDRItem() { balancoDre = "F", grupo = 5, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa, valor = valorSelecionado };
                                    Colecao.Add(linhaSFCCRI);
                                }
                                else
                                {
                                    linhaProcura.valor += valorSelecionado;
                                }
                            }
                            linhaTFCCR.valor += valorSelecionado;
                            linhaSFCCR.valor += valorSelecionado;
                        }

                        // The cash-box receipts subtotal is added even at zero.
                        Colecao.Add(linhaSFCCR);
                        #endregion


                        #region Quem está nas bcos

                        BDRItem linhaSFCCRB = new BDRItem() { balancoDre = "F", grupo = 6, subGrupo = 1, titulo = "-> NAS CONTAS BANCÁRIAS", valor = 0 };

                        // modalidade 13 receipts are counted as bank receipts.
                        foreach (var cr in contasr.Where(p => p.nume_modalidade == 13))
                        {
                            var codigoContaSelecionada = cr.codi_banco_caixa.GetValueOrDefault();
                            decimal valorSelecionado = cr.valo_recebimento.GetValueOrDefault();

                            // A receipt without a destination account (null or 0) shows one alert
                            // per receipt. Its value is kept out of both totals.
                            if (codigoContaSelecionada == 0)
                            {
                                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", atenção !!! O Recebimento do Contas a Receber nº " + cr.codi_conta_receber + " Nestá sem a Conta Caixa/Banco Destino");
                            }
                            else
                            {
                                // There is no existence check here, so a non-zero code must match
                                // an account, because its fields build the title.
                                var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);
                                BDRItem linhaProcura = Colecao.FirstOrDefault(p => p.balancoDre == "F" && p.grupo == 6 && p.subGrupo == 2 && p.titulo == "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa);
                                if (linhaProcura == null)
                                {
                                    BDRItem linhaSFCCRBI = new BDRItem() { balancoDre = "F", grupo = 6, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa, valor = valorSelecionado };
                                    Colecao.Add(linhaSFCCRBI);
                                }
                                else
                                {
                                    linhaProcura.valor += valorSelecionado;
                                }

                                linhaTFCCR.valor += valorSelecionado;
                                linhaSFCCRB.valor += valorSelecionado;
                            }
                        }

                        Colecao.Add(linhaSFCCRB);
                        #endregion

                        #region Deduções
                        // Deductions of type "D" or "U" dated in the period are summed into their
                        // own row. They are not subtracted from the receipts total.
                        decimal subtotalDeducoes = 0;
                        foreach (var dedu in bancoDados.cash_conta_receber_dedu_acres
                            .Where(p => (p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U") && (p.data_dedu_acres >= dataInicialParam && p.data_dedu_acres <= dataFinalParam))
                            .ToList())
                        {
                            subtotalDeducoes += dedu.valo_dedu_acres;
                        }

                        // The receipts total holds the cash loop's receipts plus the bank receipts
                        // that have an account.
                        Colecao.Add(linhaTFCCR);

                        BDRItem linhaTFD = new BDRItem() { balancoDre = "F", grupo = 7, subGrupo = 1, titulo = "DEDUÇÕES/DESCONTOS CONCEDIDOS", valor = subtotalDeducoes };
                        Colecao.Add(linhaTFD);
                        #endregion

                        #endregion

                        #region CONTASAPAGAR
                        // Payments use grupo 8 for the total, 9 and 10 for the cash-box subtotal
                        // and its per-account rows, and 11 for bank payments and theirs.
                        BDRItem linhaTFCCP = new BDRItem() { balancoDre = "F", grupo = 8, subGrupo = 0, titulo = "PAGAMENTOS DE CONTAS", valor = 0 };
                        BDRItem linhaSFCCP = new BDRItem() { balancoDre = "F", grupo = 9, subGrupo = 1, titulo = "-> PELO CAIXA DIÁRIO", valor = 0 };

                        // Payments dated in the period, inclusive. tipo_pagamento picks the path
                        // below: "D" goes through the cash box, while "C" or "H" go through banks.
                        // Other types are counted in neither.
                        var contapp = bancoDados.cash_conta_pagar_pagamento
                            .Where(p => p.data_pagamento >= dataInicialParam && p.data_pagamento <= dataFinalParam)
                            .ToList();

                        foreach (var cp in contapp.Where(p => p.tipo_pagamento == "D"))
                        {
                            var codigoContaSelecionada = cp.codi_banco_caixa.GetValueOrDefault();
                            decimal valorSelecionado = cp.valo_pagamento.GetValueOrDefault();

                            // As with sales, per-account rows exist only with two or more cash
                            // boxes. The payment's account code must then match an account, since
                            // its fields form the title.
                            if (cxs.Count > 1)
                            {
                                var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);
                                BDRItem linhaProcura = Colecao.FirstOrDefault(p => p.balancoDre == "F" && p.grupo == 10 && p.subGrupo == 2 && p.titulo == "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa);
                                if (linhaProcura == null)
                                {
                                    BDRItem linhaSFCCPI = new BDRItem() { balancoDre = "F", grupo = 10, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa, valor = valorSelecionado };
                                    Colecao.Add(linhaSFCCPI);
                                }
                                else
                                {
                                    linhaProcura.valor += valorSelecionado;
                                }
                            }

                            linhaTFCCP.valor += valorSelecionado;
                            linhaSFCCP.valor += valorSelecionado;
                        }

                        Colecao.Add(linhaSFCCP);


                        BDRItem linhaSFCCPB = new BDRItem() { balancoDre = "F", grupo = 11, subGrupo = 1, titulo = "-> PELAS CONTAS BANCÁRIAS", valor = 0 };

                        // "CH".Contains is a substring test that matches "C", "H" and "CH"; a null
                        // tipo_pagamento makes Contains throw ArgumentNullException.
                        foreach (var cp in contapp.Where(p => "CH".Contains(p.tipo_pagamento)))
                        {
                            var codigoContaSelecionada = cp.codi_banco_caixa.GetValueOrDefault();
                            decimal valorSelecionado = cp.valo_pagamento.GetValueOrDefault();

                            var contaSelecionada = bancoDados.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);
                            // When the payment has no account of its own, an own cheque ("H")
                            // takes the account of its cheque. Any other case with no account
                            // is listed under a placeholder account.
                            if (contaSelecionada == null && cp.tipo_pagamento == "H" && cp.cash_cheque_proprio != null) contaSelecionada = cp.cash_cheque_proprio.cash_banco_caixa;
                            if (contaSelecionada == null) contaSelecionada = new cash_banco_caixa() { nome_banco_caixa = "?? CONTA NÃO INFORMADA" };
                            // Every payment that falls back to the placeholder account builds the
                            // same title, so all of them collect into one row.
                            BDRItem linhaProcura = Colecao.FirstOrDefault(p => p.balancoDre == "F" && p.grupo == 11 && p.subGrupo == 2 && p.titulo == "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa);
                            if (linhaProcura == null)
                            {
                                BDRItem linhaSFCCPBI = new BDRItem() { balancoDre = "F", grupo = 11, subGrupo = 2, titulo = "  ---> " + contaSelecionada.nume_codigo_reduzido + " " + contaSelecionada.nome_banco_caixa, valor = valorSelecionado };
                                Colecao.Add(linhaSFCCPBI);
                            }
                            else
                            {
                                linhaProcura.valor += valorSelecionado;
                            }

                            linhaTFCCP.valor += valorSelecionado;
                            linhaSFCCPB.valor += valorSelecionado;
                        }

                        Colecao.Add(linhaSFCCPB);

                        // The payments total is added after both loops.
                        Colecao.Add(linhaTFCCP);

                        #endregion

                        #endregion

                        #region 3 - Vendas

                        // Same substring test as above. It decides whether the payment-method and
                        // department sections are built.
                        if ("SUPRA_SAWER".Contains(Login.NomeSistema.ToUpper()))
                        {

                            var dataFinalComHora = dataFinal.AddDays(1);

                            // Only finalized sales (situ_venda "F") of the logged-in company, with
                            // the same next-day upper bound. The same list drives both the
                            // payment-method pass and the department pass.
                            var itensVenda = bancoDados.supra_venda
                                .Where(p => p.data_venda >= dataInicialParam && p.data_venda < dataFinalComHora && p.situ_venda == "F" && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
                                .ToList();

                            #region Forma Pagamento

                            BDRItem linhaTFCP = new BDRItem() { balancoDre = "V", grupo = 12, subGrupo = 0, titulo = "POR FORMA DE PAGAMENTO", valor = 0 };

                            TarefaAtual = "Totalizando as Vendas...|";

                            foreach (var iv in itensVenda)
                            {
                                var codigoFormaPagamento = iv.codi_forma_pagamento.GetValueOrDefault();
                                decimal valorSelecionado = iv.valo_liquido.GetValueOrDefault();

                                // The payment method is looked up for each sale. Sales whose
                                // method is missing share the placeholder description and
                                // therefore one row.
                                var formaPagamento = bancoDados.cash_forma_pagamento.FirstOrDefault(p => p.codi_forma_pagamento == codigoFormaPagamento);
                                if (formaPagamento == null) formaPagamento = new cash_forma_pagamento() { desc_forma_pagamento = "?? FORMA DE PAGAMENTO NÃO INFORMADA" };
                                // This lookup also matches client rows, which share the method's
                                // title. FirstOrDefault still returns the method row, because for
                                // any method it is added before its first client row. For example,
                                // the first sale paid by method X adds the X row and then an X
                                // client row, and the next X sale finds the X row first.
                                BDRItem linhaProcura = Colecao.FirstOrDefault(p => p.balancoDre == "V" && p.grupo == 12 && p.subGrupo == 1 && p.titulo == "  ---> " + formaPagamento.desc_forma_pagamento);
                                if (linhaProcura == null)
                                {
                                    BDRItem linhaSFCP = new BDRItem() { balancoDre = "V", grupo = 12, subGrupo = 1, titulo = "  ---> " + formaPagamento.desc_forma_pagamento, valor = valorSelecionado };
                                    Colecao.Add(linhaSFCP);
                                }
                                else
                                {
                                    linhaProcura.valor += valorSelecionado;
                                }
                                linhaTFCP.valor += valorSelecionado;


                                #region Clietes

                                if (clientesVendasDetalhadas)
                                {

                                    // Client rows share the title of their payment-method row and
                                    // are told apart by codigoCliente. After sorting by title and
                                    // then descricaoItem, they appear under that method.
                                    // A sale with no client is grouped under code zero.
                                    BDRItem linhaProcura2 = Colecao.FirstOrDefault(p => p.balancoDre == "V" && p.grupo == 12 && p.subGrupo == 1 && p.titulo == "  ---> " + formaPagamento.desc_forma_pagamento && p.descricaoItem != null && p.codigoCliente == iv.codi_relacionamento_cliente.GetValueOrDefault());

                                    if (linhaProcura2 == null)
                                    {
                                        // The client name comes from geral_relacionamento; a
                                        // missing client gets a placeholder name.
                                        var relacionamento = bancoDados.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == iv.codi_relacionamento_cliente);
                                        BDRItem linhaSFCPC = new BDRItem() { balancoDre = "V", grupo = 12, subGrupo = 1, titulo = "  ---> " + formaPagamento.desc_forma_pagamento, codigoCliente = iv.codi_relacionamento_cliente.GetValueOrDefault(), descricaoItem = "\u00A0            " + (relacionamento == null ? "?? Cliente" : relacionamento.nome_razao_social), valor = valorSelecionado };
                                        Colecao.Add(linhaSFCPC);
                                    }
                                    else
                                    {
                                        linhaProcura2.valor += valorSelecionado;
                                    }

                                }
                                #endregion
                            }

                            Colecao.Add(linhaTFCP);

                            #endregion

                            #region Departamentos

                            BDRItem linhaTFCD = new BDRItem() { balancoDre = "V", grupo = 13, subGrupo = 0, titulo = "POR DEPARTAMENTO", valor = 0 };

                            // Department pass: each sale's registered items and non-registered
                            // items are loaded separately, and both lists share the discount state
                            // below.
                            foreach (var iv in itensVenda)
                            {
                                var itens = bancoDados.supra_venda_item.Where(p => p.codi_venda == iv.codi_venda).AsNoTracking().ToList();
                                var itensNaoCad = bancoDados.supra_venda_item_nao_cad.Where(p => p.codi_venda == iv.codi_venda).AsNoTracking().ToList();

                                // A header discount is spread over the items only when the sale
                                // has one and its registered items carry none. Discounts on
                                // non-registered items play no part in this test.
                                bool descontoNoCabecalho = iv.valo_desconto > 0 && itens.Sum(p => p.valo_desconto) == 0;

                                // acumuladoDesconto and posicao span both item loops, so the
                                // remainder step below fires on the very last item across both
                                // lists.
                                decimal acumuladoDesconto = default(decimal);
                                int posicao = 1;
                                foreach (var ivi in itens)
                                {
                                    // A missing product sends the item to a placeholder department
                                    // and skips product detail. A product without a department
                                    // keeps the placeholder name but can still get detail rows.
                                    var produto = bancoDados.supra_produto.FirstOrDefault(p => p.codi_produto == ivi.codi_produto);
                                    string nomeDepartamento = " ?? PRODUTO SEM DEPARTAMENTO";
                                    if (produto != null)
                                    {
                                        var departamento = bancoDados.supra_departamento_produto.FirstOrDefault(p => p.codi_departamento_produto == produto.codi_departamento_produto);
                                        if (departamento != null)
                                        {
                                            nomeDepartamento = departamento.nome_departamento_produto;
                                        }

                                        // Product-detail rows carry descricaoItem and quantidade
                                        // but no valor. The department's value row is the one
                                        // whose descricaoItem is null.
                                        if (produtosDetalhadosPorDepartamento)
                                        {
                                            BDRItem linhaProcura3 = Colecao.FirstOrDefault(p => p.balancoDre == "V" && p.grupo == 13 && p.subGrupo == 1 && p.titulo == "  ---> " + nomeDepartamento && p.descricaoItem != null);
                                            if (linhaProcura3 == null)
                                            {
                                                BDRItem linhaSFCD = new BDRItem() { balancoDre = "V", grupo = 13, subGrupo = 1, titulo = "  ---> " + nomeDepartamento, codigoProduto = produto.codi_produto };
                                                // PadRight(200, '.') fills the text with dots up to
                                                // 200 characters; longer text is left unchanged.
                                                linhaSFCD.descricaoItem = ("\u00A0            " + produto.codi_barras.ToString() + "-" + produto.nome_produto).PadRight(200, '.');
                                                linhaSFCD.quantidade = ivi.qtde_produto.GetValueOrDefault();
                                                Colecao.Add(linhaSFCD);
                                            }
                                            else
                                            {
                                                linhaProcura3.quantidade += ivi.qtde_produto.GetValueOrDefault();
                                            }
                                        }
                                    }

                                    // The item starts at its gross value, valo_total plus its own
                                    // discount, and then loses either that same discount or a
                                    // share of the header discount. With valo_total 12 and an own
                                    // discount of 2, this gives 14 - 2 = 12. With no own discount
                                    // and a header share of 3.33, it gives 12 - 3.33 = 8.67.
                                    decimal valorDescontoItem = ivi.valo_desconto.GetValueOrDefault();
                                    decimal valorSelecionado = ivi.valo_total.GetValueOrDefault() + valorDescontoItem;

                                    if (descontoNoCabecalho)
                                    {
                                        // Each item's share of the header discount is its
                                        // valo_total over the sale's valo_bruto, rounded to two
                                        // places with halves to even. valo_bruto must be non-zero,
                                        // because decimal division by zero throws. A discount of
                                        // 10.00 on a bruto of 30.00 with three 10.00 items gives
                                        // 3.33 for each item before the last-item step.
                                        var percetualItem = (decimal)(ivi.valo_total / iv.valo_bruto);
                                        valorDescontoItem = Math.Round((decimal)(iv.valo_desconto * percetualItem), 2);

                                        // On the last item across both lists, the discount becomes
                                        // the header discount minus what was already spread, so
                                        // the parts add up exactly. In the example, the third item
                                        // gets 10.00 - 6.66 = 3.34.
                                        if (posicao == itens.Count + itensNaoCad.Count)
                                        {
                                            if (acumuladoDesconto != iv.valo_desconto)
                                                valorDescontoItem = (decimal)(iv.valo_desconto - acumuladoDesconto);
                                        }

                                        acumuladoDesconto += valorDescontoItem;
                                        posicao++;
                                    }


                                    valorSelecionado -= valorDescontoItem;

                                    // The value row is the one whose descricaoItem is null, which
                                    // keeps it apart from the product-detail rows under the same
                                    // title.
                                    BDRItem linhaProcura2 = Colecao.FirstOrDefault(p => p.balancoDre == "V" && p.grupo == 13 && p.subGrupo == 1 && p.titulo == "  ---> " + nomeDepartamento && p.descricaoItem == null);
                                    if (linhaProcura2 == null)
                                    {
                                        BDRItem linhaSFCD = new BDRItem() { balancoDre = "V", grupo = 13, subGrupo = 1, titulo = "  ---> " + nomeDepartamento, valor = valorSelecionado };
                                        linhaSFCD.quantidade = ivi.qtde_produto.GetValueOrDefault();
                                        Colecao.Add(linhaSFCD);
                                    }
                                    else
                                    {
                                        linhaProcura2.valor += valorSelecionado;
                                        linhaProcura2.quantidade += ivi.qtde_produto.GetValueOrDefault();
                                    }
                                    linhaTFCD.valor += valorSelecionado;
                                }

                                #region Produtos Não Cadastrados

                                foreach (var ivi in itensNaoCad)
                                {
                                    // All non-registered items go to one fixed department name.
                                    var nomeDepartamento = " **PRODUTOS/SERVIÇOS NÃO CADASTRADOS";

                                    decimal valorDescontoItem = ivi.valo_desconto;
                                    decimal valorSelecionado = (ivi.valo_total) + valorDescontoItem;

                                    if (descontoNoCabecalho)
                                    {
                                        // Same proportional split and last-item remainder as for
                                        // registered items, continuing the shared posicao and
                                        // acumuladoDesconto.
                                        var percetualItem = (decimal)ivi.valo_total / iv.valo_bruto;
                                        valorDescontoItem = Math.Round((decimal)(iv.valo_desconto * percetualItem), 2);

                                        if (posicao == itens.Count + itensNaoCad.Count)
                                        {
                                            if (acumuladoDesconto != iv.valo_desconto)
                                                valorDescontoItem = (decimal)(iv.valo_desconto - acumuladoDesconto);
                                        }
                                        acumuladoDesconto += valorDescontoItem;
                                        posicao++;
                                    }


                                    valorSelecionado -= valorDescontoItem;

                                    // No descricaoItem filter is needed, since no product-detail
                                    // row is ever created with this title.
                                    BDRItem linhaProcura3 = Colecao.FirstOrDefault(p => p.balancoDre == "V" && p.grupo == 13 && p.subGrupo == 1 && p.titulo == "  ---> " + nomeDepartamento);
                                    if (linhaProcura3 == null)
                                    {
                                        BDRItem linhaSFCD = new BDRItem() { balancoDre = "V", grupo = 13, subGrupo = 1, titulo = "  ---> " + nomeDepartamento, valor = valorSelecionado, quantidade = ivi.qtde_produto };
                                        Colecao.Add(linhaSFCD);
                                    }
                                    else
                                    {
                                        linhaProcura3.valor += valorSelecionado;
                                        linhaProcura3.quantidade += ivi.qtde_produto;
                                    }

                                    linhaTFCD.valor += valorSelecionado;
                                }

                                #endregion
                            }
                            // The department total is added once, after every sale has been
                            // processed.
                            Colecao.Add(linhaTFCD);

                            #endregion

                        }
                        #endregion
                    }
                    #endregion
                }

                // This single sort fixes the printed order: section letter, asset/liability side,
                // group, subgroup, title, then item description. Because of it, the order in which
                // rows were added above matters only to the lookups that search Colecao.
                Colecao = Colecao.OrderBy(p => p.balancoDre).ThenBy(p => p.ativoPassivo).ThenBy(p => p.grupo).ThenBy(p => p.subGrupo).ThenBy(p => p.titulo).ThenBy(p => p.descricaoItem).ToList();
                // An empty list returns the no-data message instead of binding. Otherwise the
                // sorted rows become the report's data source.
                if (!Colecao.Any()) { return "Sem lançamentos para Imprimir."; } else
                    ((ReportDocument)relatorio.ClasseRelatorio).SetDataSource(Colecao);
            }

            else if (relatorio.ClasseRelatorio is DFCGeral)
            {
                ((ReportDocument)relatorio.ClasseRelatorio).SetDataSource(ColecaoDFCGeral(dataInicial, dataFinal, codigoSafra));
            }

            else if (relatorio.ClasseRelatorio is DFCPorMaquina)
            {
                // The DFC by machine comes from ColecaoDFCPorMaquina. A result of seven or fewer
                // lines returns the no-data message.
                IEnumerable<LinhaRelatorio> colecao = ColecaoDFCPorMaquina(codigoSafra, codigoMaquina, dataInicial, dataFinal, relatorioAnalitico);
                if (colecao.Count() <= 7) { return "Sem lançamentos para Imprimir."; } else
                    ((ReportDocument)relatorio.ClasseRelatorio).SetDataSource(colecao);

            }

            else if ((relatorio.ClasseRelatorio is DFCPorCentroDeCustos || relatorio.ClasseRelatorio is DREPorCentroDeCustos))
            {
                IEnumerable<LinhaRelatorio> colecao = null;

                if (relatorio.ClasseRelatorio is DFCPorCentroDeCustos)
                {
                    colecao = ColecaoDFCPorCentroDeCustoss(codigoSafra, codigoCentroDeCustos, codigoContaOperacional, dataInicial, dataFinal, receitasDetalhadas, despesasDetalhadas);
                }
                else
                {
                    colecao = ColecaoDREPorCentroDeCustoss(codigoSafra, codigoCentroDeCustos, codigoContaOperacional, dataInicial, dataFinal, receitasDetalhadas, despesasDetalhadas);
                }

                // Four or fewer lines always return the no-data message, and with
                // codigoContaOperacional 0 the limit rises to seven. For example, six lines print
                // for account 5 but not for account 0.
                if (colecao.Count() <= 4 || (codigoContaOperacional == 0 && colecao.Count() <= 7)) { return "Sem lançamentos para imprimir."; } else
                    ((ReportDocument)relatorio.ClasseRelatorio).SetDataSource(colecao);
            }
            // Only the paths that reach this point clear GeracaoRptEmAndamento; the no-data
            // returns above leave it unchanged.
            GeracaoRptEmAndamento = false;
            return "Sucesso";
        }
    }
}
