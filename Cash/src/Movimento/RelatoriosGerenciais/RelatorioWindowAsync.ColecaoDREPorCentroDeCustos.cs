/*
 * Builds the lines of an income-and-expense report (DRE) for one cost center over a date range,
 * optionally narrowed to one operational account and one harvest. One database context is opened,
 * and each source of money is read into a flat list of account-and-value pairs: sale parcels and
 * the cash-book, receivable, account and check records behind them, manual cash-book and account
 * credits, payable allocations, and cash-book and account debits not tied to a payable payment.
 * Those pairs are grouped per account, and each group's value is rolled up into its parents at
 * levels 3, 2 and 1. The top accounts of first level 1 and 2 then give the revenue and expense
 * totals. The report is written as pipe-separated text lines with @ formatting tags, with optional
 * per-entry detail lines under leaf accounts, a result line, and per-hectare and per-sack figures
 * when a harvest is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Utilitarios;

namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync
    {
        /// <summary>
        /// Returns a list that is fully built before the method returns, so nothing is deferred to
        /// the caller. A codigoContaOperacional or codigoSafra of zero means no filter on that
        /// field. The harvest filter is applied in the expense allocation queries and in the
        /// expense detail lines. Along the way the method writes the progress, filter and
        /// inconsistency texts kept as members of this partial class.
        /// </summary>
        private IEnumerable<LinhaRelatorio> ColecaoDREPorCentroDeCustoss(short codigoSafra,
            short codigoCentroDeCustos, short codigoContaOperacional, DateTime diaInicial, DateTime diaFinal,
            bool receitasDetalhadas, bool despesasDetalhadas)
        {
            // Start time for the elapsed-time text shown in the progress message of the sales
            // loop.
            var inicioConsulta = DateTime.Now;
            var listaDre = new List<LinhaRelatorio>();


            // The trailing space here and the leading space of the next part put two spaces before
            // "ATÉ" in the filter text.
            var periodo = "DE " + diaInicial.ToString("dd/MM/yyyy") + " ";
            periodo += " ATÉ " + diaFinal.ToString("dd/MM/yyyy");

            // Shared accumulator for every source, revenue and expense alike. Each item is a new
            // payable-allocation object used only as a carrier: just the account navigation and
            // the value are set. The grouping further down reads only those two fields.
            var conta = new List<cash_conta_pagar_rateio>();
            using (var entidade = new CashEntidades(Login.ConexaoStringCash))
            {
                // CommandTimeout is in seconds, so every query on this context may run for up to
                // eight minutes before it fails.
                entidade.CommandTimeout = 480;
                // The cost center is assumed to exist. Its name is read without a null check, so a
                // missing code throws a NullReferenceException. The account name read below
                // behaves the same way when an account filter is set.
                var centroDeCusto = entidade.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == codigoCentroDeCustos);
                TextoFiltro = "Centro de Custos: " + codigoCentroDeCustos + ". " + centroDeCusto.nome_centro_custo + "  Período: " + periodo + "\n";
                if (codigoContaOperacional > 0)
                {
                    var contaOperacional = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == codigoContaOperacional);
                    TextoFiltro += "   Conta Operacional: " + contaOperacional.nome_conta_operacional + "\n";
                }

                // Sales use an exclusive upper bound one day after diaFinal. When diaFinal is a
                // midnight value, a sale at 15:00 on that day is still below the bound and is
                // counted.
                var dataFinalComHora = diaFinal.AddDays(1);
                // Only sales with situ_venda "F" are read. The list is kept in memory because the
                // revenue detail lines later look up a sale by its code in this same list.
                var receitasVendas = entidade.supra_venda.Where(p => p.data_venda >= diaInicial && p.data_venda < dataFinalComHora && p.situ_venda == "F").ToList();
                var listaLanctosRateio = new List<LanctosRateio>();
                // The counter and total are decimals so the ratio is not integer division. For 3
                // of 8 sales, 0.375 × 100 = 37.5, and Math.Round's default to-even rounding shows
                // 38. With no sales the loop never runs, so the zero divisor is never used.
                var contador = 0m;
                var totalRegistros = (decimal)receitasVendas.Count();
                foreach (var itemVenda in receitasVendas)
                {
                    var tempoDecorrido = Titanium.Utilitarios.GerenciadorTempo.TempoDecorridoHhMmSs(inicioConsulta, DateTime.Now);
                    // The percentage is taken before the counter moves on. With 4 sales it shows
                    // 0, 25, 50 and 75, and this loop never shows 100.
                    PercentualProgresso = (int)Math.Round((contador / totalRegistros) * 100, 0);
                    TarefaAtual = "Totalizando Vendas..." + itemVenda.nume_venda_empresa + "|" + tempoDecorrido + "  Processando " + contador + " de " + totalRegistros + " itens";
                    contador++;
                    // Each parcel takes its allocations from exactly one origin. That origin is
                    // the first link that GerenciadorObjetos.EstaNuloOuZero does not flag, checked
                    // in this order: cash-book entry, receivable, account entry, received check. A
                    // parcel where all four are flagged adds nothing.
                    foreach (var itemParcela in itemVenda.supra_venda_parcela.ToList())
                    {
                        if (!GerenciadorObjetos.EstaNuloOuZero(itemParcela.codi_caixa_diario))
                        {
                            var caixa = entidade.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario == itemParcela.codi_caixa_diario);
                            // continue here moves to the next parcel of the same sale, not to the
                            // next sale.
                            if (caixa == null) continue;
                            foreach (var itemRateio in caixa.cash_caixa_diario_rateio.ToList())
                            {
                                // An allocation row counts only for the chosen cost center and,
                                // when an account filter is set, only for that account. Each
                                // origin branch repeats this test.
                                if (itemRateio.codi_centro_custo != codigoCentroDeCustos ||
                                    (codigoContaOperacional > 0 && itemRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                                // The account comes straight from the row's navigation property.
                                // If it is null, the pair falls into a null group, which the
                                // roll-up below skips. The receivable and check branches look the
                                // account up by code instead and drop the row when it is not
                                // found.
                                conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = itemRateio.cash_conta_operacional, valo_rateio = itemRateio.valo_rateio });
                                // The detail record is keyed by the parcel's sale code and has no
                                // historicoLancamento. The revenue detail later reads a record
                                // without historicoLancamento as a sale. A missing sale code
                                // becomes 0.
                                listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemParcela.codi_venda.GetValueOrDefault(), valorRateio = itemRateio.valo_rateio.GetValueOrDefault(), codigoContaOperacional = itemRateio.codi_conta_operacional.GetValueOrDefault() });
                            }
                        }
                        else if (!GerenciadorObjetos.EstaNuloOuZero(itemParcela.codi_conta_receber))
                        {
                            // Despite its name, contaCorrente holds a receivable in this branch.
                            var contaCorrente = entidade.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == itemParcela.codi_conta_receber);
                            if (contaCorrente == null) continue;
                            foreach (var itemRateio in contaCorrente.cash_conta_receber_rateio.ToList())
                            {
                                if (itemRateio.codi_centro_custo != codigoCentroDeCustos ||
                                    (codigoContaOperacional > 0 && itemRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                                var operacional =
                                    entidade.cash_conta_operacional.FirstOrDefault(
                                        p => p.codi_conta_operacional == (int?)itemRateio.codi_conta_operacional);
                                // A row whose account code matches no account is left out of both
                                // the total and the detail list.
                                if (operacional == null) continue;
                                conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = operacional, valo_rateio = itemRateio.valo_rateio });
                                listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemParcela.codi_venda.GetValueOrDefault(), valorRateio = itemRateio.valo_rateio.GetValueOrDefault(), codigoContaOperacional = itemRateio.codi_conta_operacional.GetValueOrDefault() });
                            }

                        }
                        else if (!GerenciadorObjetos.EstaNuloOuZero(itemParcela.codi_conta_corrente))
                        {
                            var contaCorrente = entidade.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_corrente == itemParcela.codi_conta_corrente);
                            if (contaCorrente == null) continue;
                            foreach (var itemRateio in contaCorrente.cash_conta_corrente_rateio.ToList())
                            {
                                if (itemRateio.codi_centro_custo != codigoCentroDeCustos ||
                                    (codigoContaOperacional > 0 && itemRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                                conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = itemRateio.cash_conta_operacional, valo_rateio = itemRateio.valo_rateio });
                                listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemParcela.codi_venda.GetValueOrDefault(), valorRateio = itemRateio.valo_rateio.GetValueOrDefault(), codigoContaOperacional = itemRateio.codi_conta_operacional.GetValueOrDefault() });
                            }
                        }
                        else if (!GerenciadorObjetos.EstaNuloOuZero(itemParcela.codi_cheque_recebido))
                        {
                            // Checks are matched on their codi_cheque column.
                            var chequeRecebido = entidade.cash_cheque_recebido.FirstOrDefault(p => p.codi_cheque == itemParcela.codi_cheque_recebido);
                            if (chequeRecebido == null) continue;
                            foreach (var itemRateio in chequeRecebido.cash_cheque_recebido_rateio.ToList())
                            {
                                if (itemRateio.codi_centro_custo != codigoCentroDeCustos ||
                                    (codigoContaOperacional > 0 && itemRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                                var operacional =
                                    entidade.cash_conta_operacional.FirstOrDefault(
                                        p => p.codi_conta_operacional == (int?)itemRateio.codi_conta_operacional);
                                if (operacional == null) continue;
                                conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = operacional, valo_rateio = itemRateio.valo_rateio });
                                listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemParcela.codi_venda.GetValueOrDefault(), valorRateio = itemRateio.valo_rateio.GetValueOrDefault(), codigoContaOperacional = itemRateio.codi_conta_operacional.GetValueOrDefault() });
                            }
                        }
                    }
                }

                // Manual cash-book credits are entries of type "E" in the period whose cash box is
                // flagged stat_caixa_manual. Unlike the sales bound, this date test is inclusive
                // at diaFinal.
                var recebimentosManuais = entidade.cash_caixa_diario.Where(p => p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.tipo_movimento == "E" && p.cash_caixa_diario_controle.cash_banco_caixa.stat_caixa_manual).ToList();
                foreach (var itemCaixaDiario in recebimentosManuais)
                {
                    // Entries with either reversal link above zero are skipped entirely.
                    if (itemCaixaDiario.codi_caixa_diario_estorno > 0 || itemCaixaDiario.codi_caixa_diario_estornado > 0) continue;
                    foreach (var itemRateio in itemCaixaDiario.cash_caixa_diario_manual_rateio.ToList())
                    {
                        // The cost center and account filters are read from the manual
                        // rateio-account record, not from the allocation row. That record is read
                        // without a null check, so it is assumed to exist for every row.
                        var contaRateio = entidade.cash_caixa_diario_manual_conta_rateio.FirstOrDefault(p => p.codi_conta == (int?)itemRateio.codi_conta_rateio);
                        if (contaRateio.codi_centro_custo != codigoCentroDeCustos || (codigoContaOperacional > 0 && contaRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                        var operacional = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == (int?)contaRateio.codi_conta_operacional);
                        if (operacional == null) continue;
                        conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = operacional, valo_rateio = itemRateio.valo_rateio });
                        // Detail records from here carry the cash-book entry code and the tag
                        // "Cx.Diário" instead of a sale code.
                        listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemCaixaDiario.codi_caixa_diario, valorRateio = itemRateio.valo_rateio, codigoContaOperacional = contaRateio.codi_conta_operacional, historicoLancamento = "Cx.Diário" });
                    }
                }
                // Type "E" entries on non-manual boxes are taken only when they are not linked to
                // a sale and only with the OutrasEntradasManual origin.
                var recebimentosManuaisSemDocumentoDeOrigem = entidade.cash_caixa_diario.Where(p => p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.tipo_movimento == "E" && !p.cash_caixa_diario_controle.cash_banco_caixa.stat_caixa_manual).ToList();
                foreach (var itemCaixaDiario in recebimentosManuaisSemDocumentoDeOrigem)
                {
                    if (itemCaixaDiario.codi_caixa_diario_estorno > 0 || itemCaixaDiario.codi_caixa_diario_estornado > 0) continue;
                    if (!GerenciadorObjetos.EstaNuloOuZero(itemCaixaDiario.codi_venda)) continue;
                    if (itemCaixaDiario.tipo_origem_movimento != (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual)
                    {
                        continue;
                    }
                    foreach (var itemRateio in itemCaixaDiario.cash_caixa_diario_rateio.ToList())
                    {
                        var contaRateio = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == (int?)itemRateio.codi_conta_operacional);
                        // Here the cost center test uses the account's default cost center,
                        // codi_centro_custo_padrao, not a cost center stored on the allocation
                        // row.
                        if (contaRateio == null || contaRateio.codi_centro_custo_padrao != codigoCentroDeCustos || (codigoContaOperacional > 0 && contaRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                        var operacional = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == (int?)contaRateio.codi_conta_operacional);
                        if (operacional == null) continue;
                        conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = operacional, valo_rateio = itemRateio.valo_rateio });
                        listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemCaixaDiario.codi_caixa_diario, valorRateio = itemRateio.valo_rateio.GetValueOrDefault(), codigoContaOperacional = contaRateio.codi_conta_operacional, historicoLancamento = "Cx.Diário" });
                    }
                }

                // Manual account credits are entries of type "C" with origin type "M" in the
                // period.
                var lancamentosContasCorrentesManuaisCreditados = entidade.cash_conta_corrente.Where(p => p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.tipo_movimento == "C" && p.tipo_conta_origem == "M").ToList();
                foreach (var itemContaCorrente in lancamentosContasCorrentesManuaisCreditados)
                {
                    if (itemContaCorrente.codi_conta_corrente_estorno > 0 || itemContaCorrente.codi_conta_corrente_estornado > 0) continue;
                    foreach (var itemRateio in itemContaCorrente.cash_conta_corrente_rateio.ToList())
                    {
                        var contaRateio = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == (int?)itemRateio.codi_conta_operacional);
                        // The cost center comes from the allocation row. The account filter
                        // compares the looked-up account, which is read without a null check
                        // whenever the filter is set.
                        var centro = itemRateio.codi_centro_custo;
                        if (centro != codigoCentroDeCustos || (codigoContaOperacional > 0 && contaRateio.codi_conta_operacional != codigoContaOperacional)) continue;
                        var operacional = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == (int?)contaRateio.codi_conta_operacional);
                        // Only a fourth-level account (nume_nivel_quarto not zero) of revenue
                        // nature "R" is counted. Any other allocation, including one whose account
                        // is missing, is listed as inconsistent and left out of the totals.
                        if (operacional != null && (operacional.nume_nivel_quarto != 0 && operacional.tipo_natureza_conta == ("R")))
                        {
                            conta.Add(new cash_conta_pagar_rateio { cash_conta_operacional = operacional, valo_rateio = itemRateio.valo_rateio });
                            listaLanctosRateio.Add(new LanctosRateio() { codigoLancamento = itemContaCorrente.codi_conta_corrente, valorRateio = itemRateio.valo_rateio.GetValueOrDefault(), codigoContaOperacional = contaRateio.codi_conta_operacional, historicoLancamento = "Créd.Conta" });
                        }
                        else
                        {
                            // The heading is added only once. Each later inconsistent entry just
                            // appends its box's reduced code and entry code. TextoInconsistencia
                            // must already hold a string, because Contains is called on it.
                            if (!TextoInconsistencia.Contains("Rateio Inconsistente no Lançto "))
                                TextoInconsistencia += "\nRateio Inconsistente no Lançto ";
                            TextoInconsistencia += itemContaCorrente.cash_banco_caixa.nume_codigo_reduzido + " " + itemContaCorrente.codi_conta_corrente;
                        }
                    }
                }
                // Payables with a DRE date in the period and at least one allocation on this cost
                // center and harvest. This list feeds only the expense detail lines; the totals
                // come from the next query. It is not filtered by account here, because the detail
                // loop filters per account.
                var lancamentosPagarDebitados = entidade.cash_conta_pagar.Where(p => p.data_despesa_dre >= diaInicial && p.data_despesa_dre <= diaFinal && (p.cash_conta_pagar_rateio.Any(q => q.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || q.codi_safra == codigoSafra)))).ToList();
                // Payable allocation rows for the cost center, the optional account and the
                // optional harvest, dated by their payable's DRE expense date rather than by any
                // payment. These rows feed the expense totals.
                var lancamentosRateioDebitados = entidade.cash_conta_pagar_rateio.Where(p => p.cash_conta_pagar != null && p.codi_centro_custo == codigoCentroDeCustos
                    && (codigoContaOperacional == 0 || p.codi_conta_operacional == codigoContaOperacional)
                    && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                    && p.cash_conta_pagar.data_despesa_dre >= diaInicial && p.cash_conta_pagar.data_despesa_dre <= diaFinal).ToList();

                
                // Each row is copied into a fresh carrier that holds only the account and the
                // value.
                foreach (var rateio in lancamentosRateioDebitados)
                {
                    var rateioCorrigido = new cash_conta_pagar_rateio { cash_conta_operacional = rateio.cash_conta_operacional, valo_rateio = rateio.valo_rateio };
                    conta.Add(rateioCorrigido);
                }
                // Cash-book exits ("S") with origin PagtoSemProvisao, in the period and with both
                // reversal links zero. This list is used only for the expense detail lines.
                var lancamentosCaixaSemProvisao = entidade.cash_caixa_diario.Where(p => p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.PagtoSemProvisao && p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.tipo_movimento == "S" && p.codi_caixa_diario_estornado == 0 && p.codi_caixa_diario_estorno == 0).ToList();
                // Allocation rows of cash-book exits in the period that have no linked payable
                // payment (null or 0) and both reversal links zero, filtered by cost center,
                // optional account and optional harvest. Exits that pay a payable are left out
                // here, since the payable's own allocations are already counted by their DRE date.
                var recebimentosDebitados = entidade.cash_caixa_diario_rateio.Where(p => p.cash_caixa_diario != null && p.cash_caixa_diario.data_movimento >= diaInicial &&
                 p.cash_caixa_diario.data_movimento <= diaFinal && p.cash_caixa_diario.tipo_movimento == "S" &&
                 (p.cash_caixa_diario.codi_conta_pagar_pagamento == null || p.cash_caixa_diario.codi_conta_pagar_pagamento == 0)
                 && (p.codi_centro_custo == (int?)codigoCentroDeCustos)
                 && (codigoContaOperacional == 0 || p.codi_conta_operacional == codigoContaOperacional)
                 && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                 && p.cash_caixa_diario.codi_caixa_diario_estornado == 0 && p.cash_caixa_diario.codi_caixa_diario_estorno == 0).ToList();
                // These rows go into the totals with no level or nature check, unlike the account
                // debits below.
                foreach (var rateio in recebimentosDebitados)
                {
                    var rateioCorrigido = new cash_conta_pagar_rateio { cash_conta_operacional = rateio.cash_conta_operacional, valo_rateio = rateio.valo_rateio };
                    conta.Add(rateioCorrigido);
                }
                // Account debits ("D") in the period with no linked payable payment and no
                // reversal. This list is used only for the expense detail lines.
                var lancamentosContasCorrentesListagem = entidade.cash_conta_corrente.Where(p => p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.tipo_movimento == "D" && (p.codi_conta_pagar_pagamento == null || p.codi_conta_pagar_pagamento == 0)
                    && p.codi_conta_corrente_estornado == 0 && p.codi_conta_corrente_estorno == 0).ToList();
                // Allocation rows of those debits for the cost center, optional account and
                // optional harvest. They feed the totals only after the account check in the loop.
                var lancamentosContasCorrentesDebitadas = entidade.cash_conta_corrente_rateio.Where(p => p.cash_conta_corrente != null && p.cash_conta_corrente.data_movimento >= diaInicial &&
                    p.cash_conta_corrente.data_movimento <= diaFinal && p.cash_conta_corrente.tipo_movimento == "D"
                    && (p.cash_conta_corrente.codi_conta_pagar_pagamento == null || p.cash_conta_corrente.codi_conta_pagar_pagamento == 0)
                    && (p.codi_centro_custo == (int?)codigoCentroDeCustos)
                    && (codigoContaOperacional == 0 || p.codi_conta_operacional == codigoContaOperacional)
                    && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                    && p.cash_conta_corrente.codi_conta_corrente_estornado == 0 && p.cash_conta_corrente.codi_conta_corrente_estorno == 0).ToList();
                
                foreach (var rateio in lancamentosContasCorrentesDebitadas)
                {
                    var operacional = rateio.cash_conta_operacional;

                    // Only fourth-level accounts of expense nature "D" pass. Any other row,
                    // including one with no account, is reported in TextoInconsistencia and left
                    // out of the totals.
                    if (operacional == null || operacional.nume_nivel_quarto == 0 || operacional.tipo_natureza_conta != ("D"))
                    {
                        if (!TextoInconsistencia.Contains("Rateio Inconsistente no Lançto "))
                            TextoInconsistencia += "\nRateio Inconsistente no Lançto ";
                        TextoInconsistencia += rateio.cash_conta_corrente.cash_banco_caixa.nume_codigo_reduzido + " " + rateio.codi_conta_corrente;
                        continue;
                    }
                    // A null value becomes 0 here. The grouping below reads valo_rateio.Value on
                    // every carrier.
                    var rateioCorrigido = new cash_conta_pagar_rateio { cash_conta_operacional = rateio.cash_conta_operacional, valo_rateio = rateio.valo_rateio.GetValueOrDefault() };
                    conta.Add(rateioCorrigido);
                }
                // Grouping is by the account entity reference. Copies of the same account from
                // different lookups may form separate groups. The code-based check below adds a
                // later group per code to the first one's slot.
                var grupoContaOperacional = conta.GroupBy(p => p.cash_conta_operacional).Select(y => new { Conta = y.Key, Valor = y.Sum(n => n.valo_rateio.Value) }).ToList();
                var gerenciadorContaOperacional = new GerenciadorContaOperacional();
                // The two lists run in parallel: index i of the value list holds the rolled-up
                // total for the account at index i. Account codes in the list stay unique, because
                // every add first checks the code.
                var colecaoContaOperacional = new List<cash_conta_operacional>();
                var colecaoValoresContaOperacional = new List<decimal>();
                foreach (var registro in grupoContaOperacional)
                {
                    if (registro.Conta == null) continue;
                    // An account already in the list was added as the parent of an earlier
                    // account, so its own value goes to the slot it already has.
                    if (colecaoContaOperacional.Any(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional))
                        colecaoValoresContaOperacional[colecaoContaOperacional.FindIndex(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional)] += registro.Valor;
                    else
                    {
                        colecaoContaOperacional.Add(registro.Conta);
                        colecaoValoresContaOperacional.Add(registro.Valor);
                    }
                    // The account is fetched again by code from Login.ContextoTitanium, a separate
                    // context, and that instance is passed to ObterPai. First throws if the code
                    // is not found there.
                    var contaOperacional = Login.ContextoTitanium.cash_conta_operacional.First(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional);
                    // Worked example: a level-4 account with 100 gets a slot of 100, then its
                    // level-3, level-2 and level-1 parents each get 100. A sibling level-4 account
                    // with 50 under the same level-3 parent then adds 50 to each of those three
                    // slots, so the level-1 slot ends at 150.
                    for (short i = 3; i > 0; i--)
                    {
                        var contaPai = gerenciadorContaOperacional.ObterPai(contaOperacional, i);
                        // The parent is taken from entidade by the code ObterPai returned, so list
                        // entries come from the same context as the other accounts. First throws
                        // if that code is missing.
                        var pai = entidade.cash_conta_operacional.First(p => p.codi_conta_operacional == contaPai.codi_conta_operacional);
                        // The name and nume_nivel_quarto from the ObterPai result overwrite the
                        // tracked instance. The context is disposed at the end of the using block
                        // with no SaveChanges in this method, so the change shows only in this
                        // report's lines.
                        pai.nome_conta_operacional = contaPai.nome_conta_operacional;
                        pai.nume_nivel_quarto = contaPai.nume_nivel_quarto;
                        if (colecaoContaOperacional.Any(p => p.codi_conta_operacional == pai.codi_conta_operacional))
                        {
                            // IndexOf matches by reference, so the index is valid only when the
                            // same instance was added earlier. Entities from the single entidade
                            // context share one instance per key. A group account with its own
                            // allocations is its own parent at its level, and already holds its
                            // value.
                            if (pai.codi_conta_operacional != registro.Conta.codi_conta_operacional) colecaoValoresContaOperacional[colecaoContaOperacional.IndexOf(pai)] += registro.Valor;
                            // A parent already in the list is never added a second time; the loop
                            // moves on to the next higher level.
                            continue;
                        }
                        if (pai == null) continue;
                        // A parent seen for the first time gets a new slot that starts with this
                        // account's value.
                        colecaoContaOperacional.Add(pai);
                        colecaoValoresContaOperacional.Add(registro.Valor);
                    }



                }
                // The dictionary is keyed by the entity instances. Codes in the list are unique,
                // so no instance appears twice and Add does not hit a duplicate key.
                var tabelaDeValoresContaOperacional = new Dictionary<cash_conta_operacional, decimal>();
                for (var i = 0; i < colecaoContaOperacional.Count; i++)
                {
                    tabelaDeValoresContaOperacional.Add(colecaoContaOperacional[i], colecaoValoresContaOperacional[i]);
                }
                // When the company parameter for LCDPR reads "S", each detail line gets an "
                // LCDPR:Não" or " LCDPR:Sim" tag.
                var lancarSobraDeCaixaEmReceitas = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIVRO_CAIXA_DE_PRODUTOR_RURAL_LCDPR_SN) == "S";
                // The revenue total is the rolled-up value of the account whose first level is 1
                // and whose second level is null or zero. The same search runs twice, and the
                // total is 0 when no such account received a value.
                var totalReceita = tabelaDeValoresContaOperacional.FirstOrDefault(p => p.Key.nume_nivel_primeiro == (short)1 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Key != null ? tabelaDeValoresContaOperacional.FirstOrDefault(p => p.Key.nume_nivel_primeiro == (short)1 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Value : 0;

                // The revenue section is printed when revenue is positive or when no account
                // filter is set, so an unfiltered report shows it even at zero.
                if (totalReceita > 0 || codigoContaOperacional == 0)
                {
                    // Each report line has the form "code|title|value|tags", with tags starting
                    // with @. The number format groups thousands with the current culture's
                    // separators and always shows two decimals: 1234567.5 prints as 1,234,567.50
                    // under an English culture.
                    listaDre.Add(new LinhaRelatorio(" |RECEITAS|" + string.Format("{0:###,###,###,##0.00}", totalReceita) + "|@negrito@sublinhado@12|", ""));

                    // Revenue accounts below the top, those with a second level set, ordered by
                    // extended code.
                    var listaContasOperacionais = tabelaDeValoresContaOperacional.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 1).OrderBy(p => p.nume_codigo_extendido).ToList();
                    foreach (var itemConta in listaContasOperacionais)
                    {
                        var codigoConta = itemConta.codi_conta_operacional;
                        string tituloConta = itemConta.nome_conta_operacional;
                        // Indentation is ten spaces for a third-level account and ten more for a
                        // fourth level, so a leaf account is indented by twenty spaces.
                        if (itemConta.nume_nivel_terceiro != null) tituloConta = "          " + tituloConta;
                        if (itemConta.nume_nivel_quarto != 0) tituloConta = "          " + tituloConta;
                        // Accounts that are not leaves are bold. A leaf is bold and underlined
                        // only when revenue details are requested.
                        listaDre.Add(new LinhaRelatorio(itemConta.nume_codigo_extendido + "|" + tituloConta + "|" + string.Format("{0:###,###,##0.00}", tabelaDeValoresContaOperacional[itemConta]) + "|" + ((itemConta.nume_nivel_quarto == 0) ? "@negrito" : (receitasDetalhadas ? "@negrito@sublinhado" : "")), ""));
                        // Detail lines are listed only under fourth-level accounts.
                        if (receitasDetalhadas && itemConta.nume_nivel_quarto != 0)
                        {
                            var listaVendasContaRec = new List<LanctosRateio>();
                            // Details merge all splits of the same source entry into one line per
                            // entry for this account. The kind of entry (historicoLancamento: empty
                            // for a sale, "Cx.Diário" or "Créd.Conta") is part of the key, as the
                            // codes of sales, cash-book and account entries overlap.
                            var listaTotaisVendasPorContaRec = listaLanctosRateio.Where(p => p.codigoContaOperacional == codigoConta).GroupBy(q => new { q.historicoLancamento, q.codigoLancamento }).Select(y => new { Tipo = y.Key.historicoLancamento, CodigoLancamento = y.Key.codigoLancamento, ValorRateio = y.Sum(n => n.valorRateio) });
                            foreach (var itemVenda in listaTotaisVendasPorContaRec)
                            {
                                var registroVendaRateio = new LanctosRateio();
                                // A sale is looked up among the sales, a manual credit among the
                                // manual credit entries. Manual cash entries and the tipo-23 entries
                                // stored above match neither and are dropped.
                                var venda = itemVenda.Tipo == null ? receitasVendas.FirstOrDefault(p => p.codi_venda == itemVenda.CodigoLancamento) : null;
                                if (venda != null)
                                {
                                    // The sale date is read with .Value, so it is assumed to be
                                    // set. The line shows the sale number, payment form and
                                    // consumer.
                                    string textoVendaRateio = venda.data_venda.Value.ToShortDateString() + "|" + "Venda nº " +
                                                              venda.nume_venda_empresa + " " + venda.cash_forma_pagamento.desc_forma_pagamento + "- " + venda.nome_consumidor;
                                    if (lancarSobraDeCaixaEmReceitas)
                                    {
                                        textoVendaRateio += " LCDPR:Não";
                                    }
                                    textoVendaRateio += " |" + string.Format("{0:###,###,##0.00}", itemVenda.ValorRateio) + "|@8";
                                    registroVendaRateio.dataMovimento = venda.data_venda.Value;
                                    registroVendaRateio.historicoLancamento = textoVendaRateio;



                                }
                                else
                                {
                                    var contaCorrenteCredito = itemVenda.Tipo != "Créd.Conta" ? null :
                                    lancamentosContasCorrentesManuaisCreditados.FirstOrDefault(p => p.codi_conta_corrente == itemVenda.CodigoLancamento);
                                    if (contaCorrenteCredito == null) continue;
                                    string textoVendaRateio = contaCorrenteCredito.data_movimento.Value.ToShortDateString() + "|" + "Créd.Conta " +
                                                                  contaCorrenteCredito.cash_banco_caixa.nume_codigo_reduzido + " Lcto. nº " + contaCorrenteCredito.codi_conta_corrente + " de " +
                                                                  contaCorrenteCredito.data_movimento.Value.ToShortDateString() + " - " + contaCorrenteCredito.nome_origem_favorecido + " " +
                                                                  contaCorrenteCredito.hist_movimento;
                                    if (lancarSobraDeCaixaEmReceitas)
                                    {
                                        // A tipo_lancamento that is null or "0" gives "LCDPR:Não";
                                        // any other value gives "LCDPR:Sim".
                                        if (contaCorrenteCredito.tipo_lancamento == null ||
                                          contaCorrenteCredito.tipo_lancamento == "0")
                                            textoVendaRateio += " LCDPR:Não";
                                        else
                                            textoVendaRateio += " LCDPR:Sim";
                                    }
                                    textoVendaRateio += " |" + string.Format("{0:###,###,##0.00}", itemVenda.ValorRateio) + "|@8";
                                    registroVendaRateio.dataMovimento = contaCorrenteCredito.data_movimento.Value;
                                    registroVendaRateio.historicoLancamento = textoVendaRateio;
                                }
                                listaVendasContaRec.Add(registroVendaRateio);
                            }
                            // Detail lines are sorted by date and indented by five spaces. A blank
                            // marker line closes each detailed account.
                            foreach (var venda in listaVendasContaRec.OrderBy(P => P.dataMovimento))
                                listaDre.Add(new LinhaRelatorio("     " + venda.historicoLancamento, ""));
                            listaDre.Add(new LinhaRelatorio("@emBranco", ""));
                        }
                    }
                    // A blank marker line separates the revenue section from the expense section.
                    listaDre.Add(new LinhaRelatorio("@emBranco", ""));

                }
                // The expense total is found the same way as revenue, but from the top account
                // whose first level is 2.
                var totalDespesa = tabelaDeValoresContaOperacional.FirstOrDefault(p => p.Key.nume_nivel_primeiro == (short)2 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Key != null ? tabelaDeValoresContaOperacional.FirstOrDefault(p => p.Key.nume_nivel_primeiro == (short)2 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Value : 0;

                // The expense section follows the same rule as revenue: it is printed when
                // positive or when no account filter is set.
                if (totalDespesa > 0 || codigoContaOperacional == 0)
                {
                    listaDre.Add(new LinhaRelatorio(" |DESPESAS|" + string.Format("{0:###,###,###,##0.00}", totalDespesa) + "|@negrito@sublinhado@12|", ""));
                    var listaContasOperacionais = tabelaDeValoresContaOperacional.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 2).OrderBy(p => p.nume_codigo_extendido).ToList();
                    foreach (var itemConta in listaContasOperacionais)
                    {
                        var codigoConta = itemConta.codi_conta_operacional;
                        string tituloConta = itemConta.nome_conta_operacional;
                        if (itemConta.nume_nivel_terceiro != null) tituloConta = "          " + tituloConta;
                        if (itemConta.nume_nivel_quarto != 0) tituloConta = "          " + tituloConta;
                        listaDre.Add(new LinhaRelatorio(itemConta.nume_codigo_extendido + "|" + tituloConta + "|" + string.Format("{0:###,###,##0.00}", tabelaDeValoresContaOperacional[itemConta]) + "|" + (itemConta.nume_nivel_quarto == 0 ? "@negrito" : despesasDetalhadas ? "@negrito@sublinhado" : ""), ""));


                        // Detail lines for this account are gathered from three sources into one
                        // list, so they can be sorted together by date.
                        var listaLanctosRateioContrario = new List<LanctosRateio>();
                        if (despesasDetalhadas && itemConta.nume_nivel_quarto != 0)
                        {
                            // Payables with an allocation on this account, cost center and
                            // harvest. The single & between bools evaluates both sides but gives
                            // the same result as &&.
                            foreach (var contaPagar in lancamentosPagarDebitados.Where(p => p.cash_conta_pagar_rateio.Any(q => q.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || q.codi_safra == codigoSafra) & q.codi_conta_operacional == codigoConta)))
                            {
                                // The line value is the sum of this payable's matching
                                // allocations, and Sum skips null values. The text shows the issue
                                // date, while sorting uses the DRE date. A payable whose matching
                                // rows sum to zero still gets a line.
                                var valRateio = contaPagar.cash_conta_pagar_rateio.Where(p => (p.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || p.codi_safra == codigoSafra) & p.codi_conta_operacional == codigoConta)).Sum(p => p.valo_rateio);
                                string textoVendaRateio = contaPagar.data_emissao.Value.ToShortDateString() + "|";
                                textoVendaRateio += "Cta.Pagar nº " + contaPagar.codi_conta_pagar + " Doc. " + contaPagar.nume_documento + "-" +
                                    contaPagar.nome_favorecido + " " + contaPagar.obse_documento;
                                if (lancarSobraDeCaixaEmReceitas)
                                {
                                    textoVendaRateio += " LCDPR:Não";
                                }
                                textoVendaRateio += " |" + string.Format("{0:###,###,##0.00}", valRateio) + "|@8";
                                var valorFinal = new LanctosRateio() { dataMovimento = contaPagar.data_despesa_dre.Value, historicoLancamento = textoVendaRateio };

                                listaLanctosRateioContrario.Add(valorFinal);
                            }

                            // Cash-book detail lines come only from the exits with origin
                            // PagtoSemProvisao gathered above.
                            foreach (var lancamentoCaixa in lancamentosCaixaSemProvisao.Where(p =>
                                p.cash_caixa_diario_rateio.Any(q => q.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || q.codi_safra == codigoSafra) & q.codi_conta_operacional == codigoConta)))
                            {
                                var valRateio = lancamentoCaixa.cash_caixa_diario_rateio.Where(p => (p.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || p.codi_safra == codigoSafra) & p.codi_conta_operacional == codigoConta)).Sum(p => p.valo_rateio);
                                // A cash-book entry whose matching allocations sum to zero gets no
                                // detail line.
                                if (valRateio == 0) continue;

                                string textoVendaRateio = lancamentoCaixa.data_movimento.Value.ToShortDateString() + "|";
                                textoVendaRateio += "Cx.Diário ";
                                // The box's reduced code and control number are printed only when
                                // the entry has a control record.
                                if (lancamentoCaixa.cash_caixa_diario_controle != null)
                                    textoVendaRateio += lancamentoCaixa.cash_caixa_diario_controle.cash_banco_caixa.nume_codigo_reduzido + " nº " + lancamentoCaixa.cash_caixa_diario_controle.codi_caixa_diario_controle;
                                textoVendaRateio += " Lançto " + lancamentoCaixa.codi_caixa_diario + " Doc. " + lancamentoCaixa.nume_documento + " " +
                                    lancamentoCaixa.hist_movimento;
                                if (lancarSobraDeCaixaEmReceitas)
                                {
                                    textoVendaRateio += " LCDPR:Não";
                                }
                                textoVendaRateio += " |" + string.Format("{0:###,###,##0.00}", valRateio) + "|@8";
                                var valorFinal = new LanctosRateio() { dataMovimento = lancamentoCaixa.data_movimento.Value, historicoLancamento = textoVendaRateio };

                                listaLanctosRateioContrario.Add(valorFinal);
                            }

                            foreach (var lancamentoContaCorrente in lancamentosContasCorrentesListagem.Where(p => p.cash_conta_corrente_rateio.Any(q => q.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || q.codi_safra == codigoSafra) & q.codi_conta_operacional == codigoConta)))
                            {
                                var valRateio = lancamentoContaCorrente.cash_conta_corrente_rateio.Where(p => (p.codi_centro_custo == codigoCentroDeCustos && (codigoSafra == 0 || p.codi_safra == codigoSafra) & p.codi_conta_operacional == codigoConta)).Sum(p => p.valo_rateio);
                                if (valRateio == 0) continue;
                                string textoVendaRateio = lancamentoContaCorrente.data_movimento.Value.ToShortDateString() + "|";
                                // Boxes of type "B" show "Cta." with the reduced code and account
                                // number. Other boxes show "Caixa" followed directly by the
                                // reduced code.
                                textoVendaRateio += "" + (lancamentoContaCorrente.cash_banco_caixa.tipo_banco_caixa == "B" ? "Cta." + lancamentoContaCorrente.cash_banco_caixa.nume_codigo_reduzido + " " + lancamentoContaCorrente.cash_banco_caixa.nume_banco_conta_corrente : "Caixa" + lancamentoContaCorrente.cash_banco_caixa.nume_codigo_reduzido) + " Lançto " + lancamentoContaCorrente.codi_conta_corrente + " Doc. " + lancamentoContaCorrente.nume_documento + " " +
                                    lancamentoContaCorrente.hist_movimento;
                                if (lancarSobraDeCaixaEmReceitas)
                                {
                                    if (lancamentoContaCorrente.tipo_lancamento == null || lancamentoContaCorrente.tipo_lancamento == "0")
                                        textoVendaRateio += " LCDPR:Não";
                                    else
                                        textoVendaRateio += " LCDPR:Sim";
                                }
                                textoVendaRateio += " |" + string.Format("{0:###,###,##0.00}", valRateio) + "|@8";

                                var valorFinal = new LanctosRateio() { dataMovimento = lancamentoContaCorrente.data_movimento.Value, historicoLancamento = textoVendaRateio };

                                listaLanctosRateioContrario.Add(valorFinal);
                            }


                            // Payable, cash-book and account detail lines are merged and ordered
                            // by date under the account.
                            foreach (var venda in listaLanctosRateioContrario.OrderBy(P => P.dataMovimento))
                                listaDre.Add(new LinhaRelatorio("     " + venda.historicoLancamento, ""));
                            listaDre.Add(new LinhaRelatorio("@emBranco", ""));
                        }
                    }

                    // Three blank marker lines come before the result line, and only when no
                    // account filter is set.
                    if (codigoContaOperacional == 0)
                    {
                        listaDre.Add(new LinhaRelatorio("@emBranco", ""));
                        listaDre.Add(new LinhaRelatorio("@emBranco", ""));
                        listaDre.Add(new LinhaRelatorio("@emBranco", ""));
                    }
                }
                // The result is the revenue total minus the expense total, printed only when
                // unfiltered. With 80,000 of revenue and 50,000 of expenses it prints 30,000.00.
                if (codigoContaOperacional == 0) listaDre.Add(new LinhaRelatorio(" |                    RESULTADO DO CENTRO DE CUSTOS(R$):|" + string.Format("{0:###,###,###,##0.00}", (totalReceita - totalDespesa)) + "|@negrito@12", ""));

                //Tratar Safras
                if (codigoSafra > 0)
                {
                    // The chosen harvest must exist; First throws otherwise.
                    var safra = entidade.farms_safra.First(p => p.codi_safra == codigoSafra);
                    // A missing area or sack count falls back to 1, so the per-unit figures become
                    // the plain totals instead of failing. A stored zero gives per-unit figures of
                    // zero.
                    decimal areaSafra = safra.area_total_plantada.HasValue ? safra.area_total_plantada.GetValueOrDefault() : 1;
                    var sacasSafra = safra.saco_total_colhido.HasValue ? safra.saco_total_colhido.GetValueOrDefault() : 1;
                    var sacasSementeSafra = safra.saco_total_semente_produzida.HasValue ? safra.saco_total_semente_produzida.GetValueOrDefault() : 1;
                    // A zero divisor gives 0 instead of a DivideByZeroException. Worked example:
                    // an area of 200, expenses of 50,000 and revenue of 80,000 give a cost per
                    // hectare of 250.00 and a profit per hectare of 150.00.
                    var custoHa = areaSafra == 0 ? 0m : totalDespesa / areaSafra;
                    var lucroHa = areaSafra == 0 ? 0m : (totalReceita - totalDespesa) / areaSafra;
                    var custoSaco = sacasSafra == 0 ? 0m : totalDespesa / sacasSafra;
                    var lucroSaco = sacasSafra == 0 ? 0m : (totalReceita - totalDespesa) / sacasSafra;
                    var custoSacoSemente = sacasSementeSafra == 0 ? 0m : totalDespesa / sacasSementeSafra;
                    var lucroSacoSemente = sacasSementeSafra == 0 ? 0m : (totalReceita - totalDespesa) / sacasSementeSafra;
                    // The n0 format prints the area rounded to whole units with group separators.
                    // Three bold size-12 lines follow: area, harvested sacks and seed sacks, each
                    // with its cost and profit per unit.
                    listaDre.Add(new LinhaRelatorio(" |Area Plantada: " + $"{areaSafra:n0}" + " Ha.   Custo por Ha: " +
                                                                   $"{custoHa:n2}" + " Lucro por Ha." + $"{lucroHa:n2}" +
                                                                   "| |@negrito@12",
                        ""));
                    listaDre.Add(new LinhaRelatorio(" |Sc Colhidos (60kg): " + $"{sacasSafra:n0}" +
                                                                   " Sc   Custo por Sc: " + $"{custoSaco:n2}" + " Lucro por Sc" + $"{lucroSaco:n2}" +
                                                                   "| |@negrito@12",
                        ""));
                    listaDre.Add(new LinhaRelatorio(" |Sc Semente (40kg): " + $"{sacasSementeSafra:n0}" +
                                                    " Sc   Custo por Sc: " + $"{custoSacoSemente:n2}" + " Lucro por Sc." + $"{lucroSacoSemente:n2}" +
                                                    "| |@negrito@12", ""));
                }
            }
            // Each line holds only strings, so the list stays usable after the context is
            // disposed.
            return listaDre;
        }
    }
}
