/*
 * Builds the printed rows of a cash-flow report for one cost center over a date range, optionally
 * narrowed to one safra and one operational account. Checking-account and cash-book postings and
 * their allocation rows are read through one database context, and each matching allocation, plus
 * manual cash-box splits, becomes an account-and-value pair. Those pairs are summed per account,
 * and each sum is rolled up into its parents at levels 3, 2 and 1. The totals are written as an
 * inflow section (first level 1) and an outflow section (first level 2), each optionally followed
 * by the postings behind its level-4 accounts, then a result line and, for a safra, per-hectare
 * and per-sack figures. While it runs, the method sets the window's TextoFiltro, TarefaAtual and
 * PercentualProgresso and appends to TextoInconsistencia, so the window can show progress and any
 * allocation problems found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.RelatoriosGerenciais
{
    /// <summary>
    /// Interação lógica para RelatorioWindowAsync.xaml
    /// </summary>
    public partial class RelatorioWindowAsync : Window, INotifyPropertyChanged
    {



        /// <summary>
        /// Returns one LinhaRelatorio per printed row, each built from a '|'-separated string of
        /// code, text, amount and '@' style flags. A codigoSafra or codigoContaOperacional of 0
        /// means no filter on that field, and diaInicial and diaFinal are both inclusive.
        /// receitasDetalhadas and despesasDetalhadas add the postings under each level-4 account of
        /// the inflow and outflow sections.
        /// </summary>
        private IEnumerable<Titanium.Utilitarios.LinhaRelatorio> ColecaoDFCPorCentroDeCustoss(short codigoSafra, short codigoCentroDeCustos, short codigoContaOperacional, DateTime diaInicial, DateTime diaFinal, bool receitasDetalhadas, bool despesasDetalhadas)
        {
            // Start time for the elapsed-time text shown while each allocation is processed.
            DateTime tempoInicio = DateTime.Now;
            List<LinhaRelatorio> colecao = new List<LinhaRelatorio>();
            String periodo;
            // The two parts are joined with a double space, one from each concatenation.
            periodo = "DE " + diaInicial.ToString("dd/MM/yyyy") + " ";
            periodo += " ATÉ " + diaFinal.ToString("dd/MM/yyyy");

            // Collects the account-and-value pairs from all three sources; the entity type serves
            // only as a holder for those two fields.
            List<cash_conta_corrente_rateio> rateio = new List<cash_conta_corrente_rateio>();
            using (CashEntidades ctx = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                // Allows each query up to 480 seconds, as the queries below load whole result sets
                // with ToList.
                ctx.CommandTimeout = 480;
                // The cost center is expected to exist, as its name is read on the next line
                // without a null check.
                var centroDeCusto = ctx.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == codigoCentroDeCustos);
                TextoFiltro = "Centro de Custos: " + codigoCentroDeCustos + ". " + centroDeCusto.nome_centro_custo;
                TextoFiltro += "  Período: " + periodo + "\n";

                // The account name joins the filter header only when an account is chosen; that
                // account is likewise expected to exist.
                if (codigoContaOperacional > 0) {
                    var contaOperacional = ctx.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == codigoContaOperacional);
                    TextoFiltro += "   Conta Operacional: " + contaOperacional.nome_conta_operacional + "\n";
                    
                }

                // Text after the '|' is empty here; the totalling loops fill it with elapsed time
                // and item counts.
                TarefaAtual = "Filtrando lançamentos da Conta Corrente ...|";
                // Postings, not allocations: in range, reversed on neither side, with at least one
                // allocation to this cost center and safra. The account filter is not applied, so
                // this list feeds only the detail lines, where each posting is matched to an
                // account again.
                List<cash_conta_corrente> cc = ctx.cash_conta_corrente.Where(p => p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.codi_conta_corrente_estornado == 0 && p.codi_conta_corrente_estorno == 0 && p.cash_conta_corrente_rateio.Any(q =>
                                                                              q.codi_centro_custo == codigoCentroDeCustos && ((codigoSafra == 0) || q.codi_safra == codigoSafra))).ToList();
                TarefaAtual = "Filtrando Rateio da Conta Corrente ...|";
                // The allocation rows that make up the totals: they belong to this cost center,
                // pass the account and safra filters, and their posting is in range and not
                // reversed.
                List<cash_conta_corrente_rateio> rCC = ctx.cash_conta_corrente_rateio.Where(p => p.cash_conta_corrente != null &&
                                                                                                                 p.codi_centro_custo == codigoCentroDeCustos &&
                                                                                                                (((codigoContaOperacional == 0) || p.codi_conta_operacional == codigoContaOperacional) &&
                                                                                                                 ((codigoSafra == 0) || p.codi_safra == codigoSafra)) &&
                                                                                                                p.cash_conta_corrente.data_movimento >= diaInicial &&
                                                                                                                p.cash_conta_corrente.data_movimento <= diaFinal &&
                                                                                                                p.cash_conta_corrente.codi_conta_corrente_estornado == 0 &&
                                                                                                                p.cash_conta_corrente.codi_conta_corrente_estorno == 0).ToList();

                TarefaAtual = "Filtrando lançamentos do Caixa Diário ...|";
                // Cash-book counterpart of cc, likewise not filtered by account and used only for
                // detail lines.
                List<cash_caixa_diario> cd = ctx.cash_caixa_diario.Where(p => p.data_movimento >= diaInicial && p.data_movimento <= diaFinal &&
                                                                                                             p.codi_caixa_diario_estornado == 0 && p.codi_caixa_diario_estorno == 0 &&
                                                                                                             p.cash_caixa_diario_rateio.Any(q => q.codi_centro_custo == codigoCentroDeCustos &&
                                                                                                                                                 ((codigoSafra == 0) || q.codi_safra == codigoSafra))).ToList();
                TarefaAtual = "Filtrando Rateio do Caixa Diário ...|";
                // Cash-book counterpart of rCC; these rows are totalled together with rCC below.
                List<cash_caixa_diario_rateio> rCD = ctx.cash_caixa_diario_rateio.Where(p => p.cash_caixa_diario != null &&
                                                                                                                 p.codi_centro_custo == codigoCentroDeCustos &&
                                                                                                            (((codigoContaOperacional == 0) || p.codi_conta_operacional == codigoContaOperacional) &&
                                                                                                             ((codigoSafra == 0) || p.codi_safra == codigoSafra)) &&
                                                                                                             p.cash_caixa_diario.codi_caixa_diario_estornado == 0 &&
                                                                                                             p.cash_caixa_diario.codi_caixa_diario_estorno == 0 &&
                                                                                                             p.cash_caixa_diario.data_movimento >= diaInicial &&
                                                                                                             p.cash_caixa_diario.data_movimento <= diaFinal).ToList();
                // i and count are decimal so that i / count keeps its fraction; with count 0
                // neither loop body runs, so the division never meets a zero.
                decimal i = 0;
                decimal count = rCC.Count + rCD.Count;
                
                foreach (cash_conta_corrente_rateio rat in rCC)
                {
                    string tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(tempoInicio, DateTime.Now);
                    // The percentage is taken before i is incremented, so it starts at 0 and stays
                    // below 100. With i at 3 and count at 8 it is 37.5, which Math.Round to even
                    // turns into 38.
                    PercentualProgresso = (int)Math.Round((i / count) * 100, 0);
                    TarefaAtual = "Totalizando Rateio da Conta Corrente...|"; TarefaAtual += tempoDecorrido + "  Processando " + i.ToString() + " de " + count.ToString() + " itens";
                    i++;

                    // Only account and value are copied, as the grouping below needs nothing else.
                    cash_conta_corrente_rateio r = new cash_conta_corrente_rateio();
                    r.cash_conta_operacional = rat.cash_conta_operacional;
                    // An allocation larger than its posting is capped in this report only;
                    // nothing is saved. The capped value is copied into r after the cap. For a
                    // 100.00 posting allocated 150.00, 100.00 is counted.
                    if (rat.valo_rateio > rat.cash_conta_corrente.valo_movimento)
                    {
                        rat.valo_rateio = rat.cash_conta_corrente.valo_movimento;
                    }
                    r.valo_rateio = rat.valo_rateio;
                    rateio.Add(r);
                    // An allocation missing its account or cost center is still added to rateio.
                    // One with no account is dropped later, because its group key is null.
                    if (rat.cash_conta_operacional == null || rat.cash_centro_custo == null)
                    {
                        // The heading is added once, on the first such allocation, and each one
                        // then appends its box's reduced code and posting code.
                        // TextoInconsistencia must already be non-null for Contains to run.
                        if (!TextoInconsistencia.Contains("Rateio Inconsistente no Lançto ")) TextoInconsistencia += "\nRateio Inconsistente no Lançto ";
                        TextoInconsistencia += rat.cash_conta_corrente.cash_banco_caixa.nume_codigo_reduzido + " " + rat.codi_conta_corrente;
                    }
                }
                // Continues the same counter i, so progress runs across both lists as one count.
                foreach (cash_caixa_diario_rateio rat in rCD)
                {
                    string tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(tempoInicio, DateTime.Now);
                    PercentualProgresso = (int)Math.Round((i / count) * 100, 0);
                    TarefaAtual = "Totalizando Rateio do Caixa Diário...|"; TarefaAtual += tempoDecorrido + "  Processando " + i.ToString() + " de " + count.ToString() + " itens";
                    i++;

                    //ignora estornados
                    if (rat.cash_caixa_diario.codi_caixa_diario_estorno > 0 || rat.cash_caixa_diario.codi_caixa_diario_estornado > 0 )
                    {
                        continue;
                    }

                    cash_conta_corrente_rateio r = new cash_conta_corrente_rateio();
                    r.cash_conta_operacional = rat.cash_conta_operacional;
                    // Capped as in the checking-account loop; the capped value is copied into r.
                    if (rat.valo_rateio > rat.cash_caixa_diario.valo_movimento)
                    {
                        rat.valo_rateio = rat.cash_caixa_diario.valo_movimento;
                    }
                    r.valo_rateio = rat.valo_rateio;
                    rateio.Add(r);
                    // Only a missing account is flagged here; the cost center is not checked.
                    if (rat.cash_conta_operacional == null)
                    {
                        if (!TextoInconsistencia.Contains("Rateio Inconsistente no Caixa Diário :")) TextoInconsistencia += "\nRateio Inconsistente no Caixa Diário :";
                        // Postings are listed by cash-book code, separated by spaces, under a
                        // heading added once.
                        TextoInconsistencia += rat.codi_caixa_diario + " ";
                    }
                }
                // Manual cash-box entries of type "E" from boxes flagged stat_caixa_manual carry
                // their split in a separate table. That split is mapped to cost center and account
                // through cash_caixa_diario_manual_conta_rateio. That split carries no safra, so
                // these entries are taken only when no safra is selected.
                List<cash_caixa_diario> cda = ctx.cash_caixa_diario.Where(p => codigoSafra == 0 && p.data_movimento >= diaInicial && p.data_movimento <= diaFinal &&
                                                                                                               p.tipo_movimento == "E" &&
                                                                                                               p.cash_caixa_diario_controle.cash_banco_caixa.stat_caixa_manual).ToList();

                // These entries do not move the progress bar, as they are not part of count.
                foreach (cash_caixa_diario lctoCaixa in cda)
                {
                    // Reversed entries on either side are skipped here, as the query above does
                    // not filter them.
                    if (lctoCaixa.codi_caixa_diario_estorno > 0 || lctoCaixa.codi_caixa_diario_estornado > 0)
                    {
                        continue;
                    }
                    // Each split of the entry is mapped on its own, so one entry can feed several
                    // accounts.
                    foreach (cash_caixa_diario_manual_rateio itemRateio in lctoCaixa.cash_caixa_diario_manual_rateio.ToList())
                    {
                        // A split whose account code has no mapping row is left out.
                        cash_caixa_diario_manual_conta_rateio contaRateio = ctx.cash_caixa_diario_manual_conta_rateio.FirstOrDefault(p => p.codi_conta == itemRateio.codi_conta_rateio);
                        // Mapping rows for another cost center are skipped, and the next check
                        // skips rows for an account other than the chosen one.
                        if (contaRateio == null || contaRateio.codi_centro_custo != codigoCentroDeCustos)
                        {
                            continue;
                        }
                        if (codigoContaOperacional > 0)
                        {
                            if (contaRateio.codi_conta_operacional != codigoContaOperacional)
                            {
                                continue;
                            }
                        }
                        // The account is loaded from the same context, so its pairs can share a
                        // group with those of the other sources.
                        cash_conta_operacional conta = ctx.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == contaRateio.codi_conta_operacional);
                        if (conta == null)
                        {
                            continue;
                        }
                        cash_conta_corrente_rateio r = new cash_conta_corrente_rateio();
                        r.cash_conta_operacional = conta;
                        // As in the cash-book loop, the capped value is the one counted.
                        if (itemRateio.valo_rateio > lctoCaixa.valo_movimento)
                        {
                            // valo_movimento is nullable: when it is null the comparison above is
                            // false and the split is not capped; otherwise its value replaces the
                            // larger split.
                            itemRateio.valo_rateio = lctoCaixa.valo_movimento.GetValueOrDefault();
                        }
                        r.valo_rateio = itemRateio.valo_rateio;
                        rateio.Add(r);
                    }
                }


                // Groups by the account object itself; one context returns one instance per key,
                // so pairs from all three sources for one account fall into one group. For
                // example, 100.00 and 50.00 under one account give a Valor of 150.00.
                var totaisPorConta = rateio.GroupBy(p => p.cash_conta_operacional).Select(p => new { Conta = p.Key, Valor = p.Sum(n => n.valo_rateio.Value) });

                // Supplies the parent of an account at a given level for the roll-up below.
                var gerenciadorContaOperacional = new Titanium.Cadastro.ContaOperacional.GerenciadorContaOperacional();
                // ccp and vlr are parallel lists: vlr[k] is the running total of ccp[k]. Each
                // account code appears in ccp at most once, which the dictionary built from them
                // relies on.
                List<cash_conta_operacional> ccp = new List<cash_conta_operacional>();
                List<decimal> vlr = new List<decimal>();
                foreach (var registro in totaisPorConta)
                {
                    // The group of allocations without an account is left out of all totals.
                    if (registro.Conta == null)
                    {
                        continue;
                    }
                    // Each account can appear at most once per group, so an account found here
                    // was already added as the parent of an earlier account, and its own value
                    // goes to the slot it already has.
                    if (ccp.Any(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional))
                    {
                        vlr[ccp.FindIndex(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional)] += registro.Valor;
                    }
                    else
                    {
                        ccp.Add(registro.Conta);
                        vlr.Add(registro.Valor);
                    }
                    // The account is looked up again in the shared Titanium context, and that copy
                    // is what ObterPai receives; First expects it to exist there.
                    var contaFilha = Titanium.Login.ContextoTitanium.cash_conta_operacional.First(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional);
                    // gera níveis acima da conta corrente
                    Int16 nivelAtual = 3;
                    while (nivelAtual > 0)
                    {
                        var contaPai = gerenciadorContaOperacional.ObterPai(contaFilha, nivelAtual);
                        // The parent is loaded from ctx so that it is the same instance as any ccp
                        // entry with that code, which IndexOf below depends on.
                        var pai = ctx.cash_conta_operacional.First(p => p.codi_conta_operacional == contaPai.codi_conta_operacional);
                        // Name and fourth-level number are copied from ObterPai's result onto that
                        // entity, and the report reads both when it prints, indents and styles the
                        // row.
                        pai.nome_conta_operacional = contaPai.nome_conta_operacional;
                        pai.nume_nivel_quarto = contaPai.nume_nivel_quarto;
                        if (ccp.Any(p => p.codi_conta_operacional == pai.codi_conta_operacional))
                        {
                            // A group account with its own allocations is its own parent at its
                            // level, and already holds its value.
                            if (pai.codi_conta_operacional != registro.Conta.codi_conta_operacional) vlr[ccp.IndexOf(pai)] += registro.Valor;
                        }
                        else if (pai != null)
                        {
                            ccp.Add(pai);
                            vlr.Add(registro.Valor);
                        }
                        // Counting down from 3 gives each account three parent steps.
                        nivelAtual -= 1;
                    }
                }
                // The keys are the ccp objects, which are unique by code, so Add does not meet a
                // duplicate.
                Dictionary<cash_conta_operacional, decimal> registros = new Dictionary<cash_conta_operacional, decimal>();
                for (int z = 0; z < ccp.Count; z++)
                {
                    registros.Add(ccp[z], vlr[z]);
                }

                // The level-1 inflow group account, whose second level is null or zero, holds the
                // sum of all inflow accounts after the roll-up. When no such account is present,
                // the default pair has a null Key and the inflow total is 0.
                var entradaPorCentroCusto = registros.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 1 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo));
                decimal centroCusto = entradaPorCentroCusto.Key != null ? entradaPorCentroCusto.Value : 0;
                // With an account filter, the inflow section appears only when that account has
                // inflow; with no filter it appears even when empty.
                if (centroCusto > 0 || codigoContaOperacional == 0) 
                {
                    // Columns are separated by '|': code (blank here), text, amount and '@' flags.
                    // The format gives two decimals and grouped thousands, so 1234567.5 prints as
                    // 1,234,567.50 under a culture that uses commas.
                    colecao.Add(new LinhaRelatorio(" |ENTRADAS|" + string.Format("{0:###,###,###,##0.00}", centroCusto) + "|@negrito@sublinhado@12|", ""));
                    // Lists each inflow account below level 1, ordered by extended code.
                    foreach (cash_conta_operacional contaOp in registros.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 1).OrderBy(p => p.nume_codigo_extendido))
                    {

                        int codigoConta = contaOp.codi_conta_operacional;
                        string nomeDaConta = contaOp.nome_conta_operacional;
                        // Indentation grows ten spaces per level: a level-3 account gets ten, an
                        // account with a fourth level twenty.
                        if (contaOp.nume_nivel_terceiro != null)
                            nomeDaConta = "          " + nomeDaConta;
                        if (contaOp.nume_nivel_quarto != 0)
                            nomeDaConta = "          " + nomeDaConta;

                        // Group accounts (fourth level 0) print bold; a level-4 account prints
                        // bold underlined only when its postings follow, otherwise plain.
                        colecao.Add(new LinhaRelatorio(contaOp.nume_codigo_extendido + "|" + nomeDaConta + "|" + string.Format("{0:###,###,##0.00}", registros[contaOp]) + "|" + (contaOp.nume_nivel_quarto == 0 ? "@negrito" : (receitasDetalhadas ? "@negrito@sublinhado" : "")), ""));
                        // Postings are listed only under level-4 accounts, so group accounts never
                        // show them.
                        if (receitasDetalhadas && contaOp.nume_nivel_quarto != 0)
                        {
                            // vai na coleção dos lançamentos e verifica os lançamentos que têm o rateio como a conta escolhida
                            List<LanctosRateio> lanctosRateio = new List<LanctosRateio>();
                            // Postings are matched on account only, not on cost center. The
                            // amount shown is the posting's allocation to this cost center and
                            // to contaOp (and to the safra, when one is chosen), so a posting
                            // split across several accounts shows each account its own share,
                            // and one with none of it in this cost center is left out.
                            foreach (cash_caixa_diario lcto in cd.Where(p => p.hist_movimento != "TRANSF. C/C" && p.valo_movimento > 0 &&
                                                                             p.codi_caixa_diario_estorno == 0 && p.codi_caixa_diario_estornado == 0 &&
                                                                             p.cash_caixa_diario_rateio.Sum(p1 => p1.valo_rateio) > 0 &&
                                                                             p.cash_caixa_diario_rateio.Any(pf => pf.cash_conta_operacional != null && (pf.cash_conta_operacional.codi_conta_operacional == codigoConta && 
                                                                                                                                                pf.cash_conta_operacional.nume_nivel_quarto == contaOp.nume_nivel_quarto))))
                            {
                                // For example, a 300.00 posting split 200.00 to this cost center
                                // and account and 100.00 elsewhere shows 200.00.
                                var totalRateio = lcto.cash_caixa_diario_rateio.Where(p => p.codi_centro_custo == codigoCentroDeCustos && p.codi_conta_operacional == codigoConta && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                                if (totalRateio == 0)
                                {
                                    continue;
                                }
                                // The date is kept apart from the text so that the merged list can
                                // be sorted by it.
                                LanctosRateio lanctoCred = new LanctosRateio { dataMovimento = lcto.data_movimento.Value };
                                // A posting without a cash-box control record shows no box, as in
                                // the expense branch.
                                lanctoCred.historicoLancamento = lcto.data_movimento.Value.ToShortDateString() + "|" + lcto.hist_movimento + " " + lcto.cash_caixa_diario_controle?.cash_banco_caixa.nume_codigo_reduzido + lcto.cash_caixa_diario_controle?.codi_caixa_diario_controle + " Lançto " + lcto.codi_caixa_diario + " Doc. " + lcto.nume_documento + " |" + string.Format("{0:###,###,##0.00}", totalRateio) + "|@8";
                                lanctosRateio.Add(lanctoCred);
                            }
                            // Here one allocation row must match both cost center and account, and
                            // the posting must carry a box code.
                            foreach (cash_conta_corrente lcto in cc.Where(p => p.hist_movimento != "TRANSF. C/C" && p.valo_movimento > 0 &&
                                                                             p.codi_conta_corrente_estornado == 0 && p.codi_conta_corrente_estorno == 0 &&
                                                                             p.codi_banco_caixa != null &&
                                                                             p.cash_conta_corrente_rateio.Sum(p1 => p1.valo_rateio) > 0 &&
                                                                             p.cash_conta_corrente_rateio.Any(q1 => q1.cash_centro_custo != null && q1.cash_centro_custo.codi_centro_custo == codigoCentroDeCustos &&
                                                                                                                   q1.cash_conta_operacional != null && q1.cash_conta_operacional.codi_conta_operacional == codigoConta && 
                                                                                                                   q1.cash_conta_operacional.nume_nivel_quarto == contaOp.nume_nivel_quarto)))
                            {
                                var totalRateio = lcto.cash_conta_corrente_rateio.Where(p => p.codi_centro_custo == codigoCentroDeCustos && p.codi_conta_operacional == codigoConta && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                                if (totalRateio == 0)
                                {
                                    continue;
                                }

                                // A box code of 0 is skipped as well as a null one.
                                if (lcto.codi_banco_caixa.GetValueOrDefault() == 0)
                                {
                                    continue;
                                }

                                LanctosRateio lanctoCred = new LanctosRateio { dataMovimento = lcto.data_movimento.Value };

                                // A box of type 'B' is labelled C/C and any other type CX; the
                                // text joins payee, box, posting code, document and history.
                                lanctoCred.historicoLancamento = lcto.data_movimento.Value.ToShortDateString() + "|" + lcto.nome_origem_favorecido + " " + (lcto.cash_banco_caixa.tipo_banco_caixa == "B" ? " C/C " : " CX  ") + lcto.cash_banco_caixa.nume_codigo_reduzido + " Lançto." + lcto.codi_conta_corrente + " Doc. " + lcto.nume_documento + " " + lcto.hist_movimento + "|" + string.Format("{0:###,###,##0.00}", totalRateio) + "|@8";
                                lanctosRateio.Add(lanctoCred);
                            }
                            // Both sources are merged and printed by date. OrderBy keeps insertion
                            // order for equal dates, so cash-book postings come before
                            // checking-account ones on the same day.
                            foreach (LanctosRateio lancto in lanctosRateio.OrderBy(P => P.dataMovimento))
                                colecao.Add(new LinhaRelatorio("     " + lancto.historicoLancamento, ""));
                            // A blank row closes each account's postings.
                            colecao.Add(new LinhaRelatorio("@emBranco", ""));
                        }
                    }
                    // A blank row ends the inflow section.
                    colecao.Add(new LinhaRelatorio("@emBranco", ""));
                }
                // Outflows mirror inflows with first level 2; saidaCentroCusto is 0 when no such
                // group account is present.
                var saidaPorCentroCusto = registros.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 2 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo));
                decimal saidaCentroCusto = saidaPorCentroCusto.Key != null ? saidaPorCentroCusto.Value : 0;
                if (saidaCentroCusto > 0 || codigoContaOperacional == 0)
                {
                    colecao.Add(new LinhaRelatorio(" |SAÍDAS|" + string.Format("{0:###,###,###,##0.00}", saidaCentroCusto) + "|@negrito@sublinhado@12|", ""));
                    foreach (cash_conta_operacional contaOp in registros.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 2).OrderBy(p => p.nume_codigo_extendido))
                    {

                        int codigoConta = contaOp.codi_conta_operacional;
                        string nomeDaConta = contaOp.nome_conta_operacional;
                        if (contaOp.nume_nivel_terceiro != null)
                            nomeDaConta = "          " + nomeDaConta;
                        if (contaOp.nume_nivel_quarto != 0)
                            nomeDaConta = "          " + nomeDaConta;

                        // Styling follows despesasDetalhadas here instead of receitasDetalhadas.
                        colecao.Add(new LinhaRelatorio(contaOp.nume_codigo_extendido + "|" + nomeDaConta + "|" + string.Format("{0:###,###,##0.00}", registros[contaOp]) + "|" + (contaOp.nume_nivel_quarto == 0 ? "@negrito" : (despesasDetalhadas ? "@negrito@sublinhado" : "")), ""));
                        if (despesasDetalhadas && contaOp.nume_nivel_quarto != 0)
                        {
                            // vai na coleção dos lançamentos e verifica os lançamentos que têm o rateio como a conta escolhida
                            List<LanctosRateio> lanctosRateio = new List<LanctosRateio>();
                            foreach (cash_caixa_diario lcto in cd.Where(p => p.hist_movimento != "TRANSF. C/C" && p.valo_movimento > 0 &&
                                                                             p.codi_caixa_diario_estorno == 0 && p.codi_caixa_diario_estornado == 0 &&
                                                                             p.cash_caixa_diario_rateio.Sum(p1 => p1.valo_rateio) > 0 && 
                                                                             p.cash_caixa_diario_rateio.Any(pf => pf.cash_conta_operacional != null && (pf.cash_conta_operacional.codi_conta_operacional == codigoConta && pf.cash_conta_operacional.nume_nivel_quarto == contaOp.nume_nivel_quarto))))
                            {
                                var totalRateio = lcto.cash_caixa_diario_rateio.Where(p => p.codi_centro_custo == codigoCentroDeCustos && p.codi_conta_operacional == codigoConta && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                                if (totalRateio == 0)
                                {
                                    continue;
                                }
                                // The text is built in steps: date, history, the box when a
                                // control record is present, then posting code, document and
                                // amount.
                                string historico = lcto.data_movimento.Value.ToShortDateString() + "|";
                                historico += lcto.hist_movimento + " ";
                                if (lcto.cash_caixa_diario_controle != null)
                                {
                                    historico += lcto.cash_caixa_diario_controle.cash_banco_caixa.nume_codigo_reduzido + lcto.cash_caixa_diario_controle.codi_caixa_diario_controle;
                                }
                                historico += " Lançto " + lcto.codi_caixa_diario + " Doc. " + lcto.nume_documento + " |" + string.Format("{0:###,###,##0.00}", totalRateio) + "|@8";
                                LanctosRateio lanctoCred = new LanctosRateio { dataMovimento = lcto.data_movimento.Value, historicoLancamento = historico };
                                lanctosRateio.Add(lanctoCred);
                            }
                            foreach (cash_conta_corrente lcto in cc.Where(p => p.hist_movimento != "TRANSF. C/C" && p.valo_movimento > 0 &&
                                                                             p.codi_conta_corrente_estornado == 0 && p.codi_conta_corrente_estorno == 0 &&
                                                                             p.codi_banco_caixa != null &&
                                                                             p.cash_conta_corrente_rateio.Sum(p1 => p1.valo_rateio) > 0 &&
                                                                             p.cash_conta_corrente_rateio.Any(q1 => q1.cash_centro_custo != null && q1.cash_centro_custo.codi_centro_custo == codigoCentroDeCustos &&
                                                                                                                   q1.cash_conta_operacional != null && q1.cash_conta_operacional.codi_conta_operacional == codigoConta &&
                                                                                                                   q1.cash_conta_operacional.nume_nivel_quarto == contaOp.nume_nivel_quarto)))
                            {
                                var totalRateio = lcto.cash_conta_corrente_rateio.Where(p => p.codi_centro_custo == codigoCentroDeCustos && p.codi_conta_operacional == codigoConta && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                                if (totalRateio == 0)
                                {
                                    continue;
                                }

                                if (lcto.codi_banco_caixa.GetValueOrDefault() == 0)
                                {
                                    continue;
                                }
                                LanctosRateio lanctoCred = new LanctosRateio { dataMovimento = lcto.data_movimento.Value };
                                // Same layout as the inflow branch, with a single space after CX.
                                lanctoCred.historicoLancamento = lcto.data_movimento.Value.ToShortDateString() + "|" + lcto.nome_origem_favorecido + " " + (lcto.cash_banco_caixa.tipo_banco_caixa == "B" ? " C/C " : " CX ") + lcto.cash_banco_caixa.nume_codigo_reduzido + " Lançto." + lcto.codi_conta_corrente + " Doc. " + lcto.nume_documento + " " + lcto.hist_movimento + "|" + string.Format("{0:###,###,##0.00}", totalRateio) + "|@8";
                                lanctosRateio.Add(lanctoCred);
                            }
                            foreach (LanctosRateio lancto in lanctosRateio.OrderBy(P => P.dataMovimento))
                                colecao.Add(new LinhaRelatorio("     " + lancto.historicoLancamento, ""));
                            colecao.Add(new LinhaRelatorio("@emBranco", ""));
                        }
                    }
                    // Three blank rows separate the sections from the result line, which is
                    // printed under the same condition.
                    if (codigoContaOperacional == 0)
                    {
                        colecao.Add(new LinhaRelatorio("@emBranco", ""));
                        colecao.Add(new LinhaRelatorio("@emBranco", ""));
                        colecao.Add(new LinhaRelatorio("@emBranco", ""));
                    }
                }

                // Result is inflow minus outflow; for example, 500000.00 in and 320000.00 out give
                // 180000.00. With an account filter this line is left out.
                if (codigoContaOperacional == 0) colecao.Add(new LinhaRelatorio(" |                    RESULTADO DO CENTRO DE CUSTOS(R$):|" + string.Format("{0:###,###,###,##0.00}", (centroCusto - saidaCentroCusto)) + "|@negrito@12", ""));
                // Per-unit figures appear only for a chosen safra, and First expects that safra to
                // exist.
                if (codigoSafra > 0)
                {
                    farms_safra safra = ctx.farms_safra.First(p => p.codi_safra == codigoSafra);
                    // When a field is missing or zero the divisor becomes 1, so the per-unit value
                    // equals the total. For example, 120000.00 of expenses over 300 ha gives a
                    // cost of 400.00 per ha.
                    decimal areaPlantada = safra.area_total_plantada.GetValueOrDefault() != 0 ? safra.area_total_plantada.GetValueOrDefault() : 1;
                    // Sack counts are integers, but dividing a decimal by them is still decimal
                    // division, so 120000.00 over 3000 sacks gives 40.00.
                    int sacoTotalColhido = safra.saco_total_colhido.GetValueOrDefault() != 0 ? safra.saco_total_colhido.GetValueOrDefault() : 1;
                    // The seed total is cast to int before use, which drops any fraction.
                    int sacoTotalProduzido = safra.saco_total_semente_produzida.GetValueOrDefault() != 0 ? (int)safra.saco_total_semente_produzida.GetValueOrDefault() : 1;
                    decimal custoHa = saidaCentroCusto / areaPlantada;
                    decimal lucroHa = (centroCusto - saidaCentroCusto) / areaPlantada;
                    decimal custoSacoColhido = saidaCentroCusto / sacoTotalColhido;
                    decimal lucroSacoColhido = (centroCusto - saidaCentroCusto) / sacoTotalColhido;
                    decimal custoSacoProduzido = saidaCentroCusto / sacoTotalProduzido;
                    decimal lucroSacoProduzido = (centroCusto - saidaCentroCusto) / sacoTotalProduzido;
                    // n0 shows the area rounded to whole hectares, while cost and profit use the
                    // full value.
                    colecao.Add(new LinhaRelatorio(" |Area Plantada: " + string.Format("{0:n0}", areaPlantada) + " Ha.   Custo por Ha: " + string.Format("{0:n2}", custoHa) + " Lucro por Ha." + string.Format("{0:n2}", lucroHa) + "| |@negrito@12", ""));
                    colecao.Add(new LinhaRelatorio(" |Sc Colhidos (60kg): " + string.Format("{0:n0}", sacoTotalColhido) + " Sc   Custo por Sc: " + string.Format("{0:n2}", custoSacoColhido) + " Lucro por Sc" + string.Format("{0:n2}", lucroSacoColhido) + "| |@negrito@12", ""));
                    colecao.Add(new LinhaRelatorio(" |Sc Semente (40kg): " + string.Format("{0:n0}", sacoTotalProduzido) + " Sc   Custo por Sc: " + string.Format("{0:n2}", custoSacoProduzido) + " Lucro por Sc." + string.Format("{0:n2}", lucroSacoProduzido) + "| |@negrito@12", ""));
                }


            }
            // Returns the rows in print order; they are built from strings, so the list is
            // complete before the context is disposed.
            return colecao;
        }
    }
}
