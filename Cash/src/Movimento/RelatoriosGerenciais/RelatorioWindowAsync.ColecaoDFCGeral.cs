/*
 * Builds the lines of a cash flow report for a date range and an optional crop season, using
 * allocations of current-account and cash-book movements that are not reversals or reversed. Each
 * allocation is capped at its movement value and summed per operational account. Each sum is then
 * also added to the account's parents up to three levels, so group accounts carry their children's
 * totals. Those totals feed an entries section, an exits section, a balance line and, when a
 * season is given, per-hectare and per-sack figures. The method also sets TextoFiltro, so the
 * filter text is current only after this runs.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Both dates are inclusive bounds on data_movimento. A codigoSafra of 0 disables the
        /// season filter and the per-unit block. Each line is a pipe-separated string of code,
        /// text, value and style markers, and the list is returned in print order.
        /// </summary>
        private IEnumerable<Titanium.Utilitarios.LinhaRelatorio> ColecaoDFCGeral(DateTime diaInicial, DateTime diaFinal, short codigoSafra)
        {
            var linhas = new List<Titanium.Utilitarios.LinhaRelatorio>();
            // Holds new objects that only carry an account and a capped value, so both movement
            // types can be grouped together in one pass.
            var lista = new List<cash_conta_corrente_rateio>();

            using (var ctx = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                // CommandTimeout is in seconds, so the two loads below may run up to eight minutes
                // over a wide date range.
                ctx.CommandTimeout = 480;

                // Both queries are materialised with ToList, so the loops below work in memory,
                // and the context stays open for the parent lookups further down.
                var rateiosCC = ctx.cash_conta_corrente_rateio.Where(p => p.cash_conta_corrente != null
                                                                          && p.cash_conta_corrente.codi_conta_corrente_estornado == 0
                                                                          && p.cash_conta_corrente.codi_conta_corrente_estorno == 0
                                                                          && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                                                                          && p.cash_conta_corrente.data_movimento >= diaInicial
                                                                          && p.cash_conta_corrente.data_movimento <= diaFinal).ToList();

                // Same filter as above, applied to cash-book allocations: both reversal codes must
                // be 0, and the season matches unless it is 0.
                var rateiosCD = ctx.cash_caixa_diario_rateio.Where(p => p.cash_caixa_diario != null
                                                                        && p.cash_caixa_diario.codi_caixa_diario_estornado == 0
                                                                        && p.cash_caixa_diario.codi_caixa_diario_estorno == 0
                                                                        && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                                                                        && p.cash_caixa_diario.data_movimento >= diaInicial
                                                                        && p.cash_caixa_diario.data_movimento <= diaFinal).ToList();

                // Processamento conta corrente
                foreach (var rateioCorrente in rateiosCC)
                {
                    var rateio = new cash_conta_corrente_rateio();
                    rateio.cash_conta_operacional = rateioCorrente.cash_conta_operacional;

                    if (rateioCorrente.valo_rateio > rateioCorrente.cash_conta_corrente.valo_movimento)
                    {
                        // An allocation larger than its movement is capped at the movement value
                        // in this report only; nothing is saved. The cap applies before the value
                        // is copied into the working list.
                        rateioCorrente.valo_rateio = rateioCorrente.cash_conta_corrente.valo_movimento;
                    }

                    rateio.valo_rateio = rateioCorrente.valo_rateio;
                    lista.Add(rateio);
                }

                // Processamento caixa diário
                foreach (var rateioDiario in rateiosCD)
                {
                    var rateio = new cash_conta_corrente_rateio
                    {
                        cash_conta_operacional = rateioDiario.cash_conta_operacional
                    };

                    if (rateioDiario.valo_rateio > rateioDiario.cash_caixa_diario.valo_movimento)
                    {
                        // The same cap applies to cash-book allocations. For example, an
                        // allocation of 1,200.00 on a 1,000.00 movement is reported as 1,000.00.
                        rateioDiario.valo_rateio = rateioDiario.cash_caixa_diario.valo_movimento;
                    }

                    rateio.valo_rateio = rateioDiario.valo_rateio;
                    lista.Add(rateio);
                }

                // Agrupamento por conta operacional
                var rateiosAgrupados = lista.GroupBy(p => p.cash_conta_operacional)
                    .Select(y => new { Conta = y.Key, Valor = y.Sum(n => n.valo_rateio.Value) });

                var contaOperacionalBll = new Titanium.Cadastro.ContaOperacional.GerenciadorContaOperacional();

                var contasOperacionais = new List<cash_conta_operacional>();
                var valoresConta = new List<decimal>();

                // Reloads operational accounts from the database into the shared login context,
                // overwriting any local edits, so the lookups below read current names and levels.
                Titanium.Login.ContextoTitanium.Refresh(RefreshMode.StoreWins, Titanium.Login.ContextoTitanium.cash_conta_operacional);

                // contasOperacionais and valoresConta are parallel lists, so index i in one always
                // matches index i in the other. Example: an account of 500 under parents C, B and
                // A gives four slots of 500. A sibling of 300 under the same C gives C, B and A
                // 800 each.
                foreach (var registro in rateiosAgrupados)
                {
                    if (registro.Conta == null)
                        continue;

                    // An account already in the list, for example one added earlier as a parent,
                    // gets its own allocations added to the slot it already has.
                    if (contasOperacionais.Any(p => p == registro.Conta))
                        valoresConta[contasOperacionais.IndexOf(registro.Conta)] += registro.Valor;
                    else
                    {
                        contasOperacionais.Add(registro.Conta);
                        valoresConta.Add(registro.Valor);
                    }

                    // First throws if the account is absent from the shared context.
                    var contaOperacional = Titanium.Login.ContextoTitanium.cash_conta_operacional
                        .First(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional);

                    // Processamento da hierarquia (3 níveis acima)
                    for (short nivel = 3; nivel > 0; nivel--)
                    {
                        var contaPai = contaOperacionalBll.ObterPai(contaOperacional, nivel);
                        // The parent is fetched from ctx rather than used as returned, so it is
                        // the same instance the grouped keys come from, and the reference
                        // comparisons below can match it.
                        var cpai = ctx.cash_conta_operacional
                            .First(p => p.codi_conta_operacional == contaPai.codi_conta_operacional);

                        // Copies the name and fourth-level number onto the ctx entity, because the
                        // report later reads both for the label, indentation and bold style. This
                        // method never calls SaveChanges.
                        cpai.nome_conta_operacional = contaPai.nome_conta_operacional;
                        cpai.nume_nivel_quarto = contaPai.nume_nivel_quarto;

                        // A group account with its own allocations is its own parent at its level,
                        // and already holds its value.
                        if (cpai == registro.Conta) continue;

                        if (contasOperacionais.Any(p => p == cpai))
                        {
                            valoresConta[contasOperacionais.IndexOf(cpai)] += registro.Valor;
                        }
                        else
                        {
                            contasOperacionais.Add(cpai);
                            valoresConta.Add(registro.Valor);
                        }
                    }
                }

                // The lists never hold the same instance twice, so Add does not hit a duplicate
                // key.
                var valoresPorConta = new Dictionary<cash_conta_operacional, decimal>();

                for (int j = 0; j < contasOperacionais.Count; j++)
                {
                    valoresPorConta.Add(contasOperacionais[j], valoresConta[j]);
                }

                // The entries total is the account with first level 1 and no second level, which
                // has taken in every roll-up. If no such account appears, FirstOrDefault yields a
                // default pair and the total is 0.
                var materiaisEntradas = valoresPorConta.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 1 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Value;

                // SEÇÃO ENTRADAS
                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($" |ENTRADAS|{string.Format("{0:###,###,###,##0.00}", materiaisEntradas)}|@negrito@sublinhado@12|", ""));

                // Lists every entries account below the root, ordered by extended code so children
                // follow their parents.
                foreach (var conta in valoresPorConta.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 1).OrderBy(p => p.nume_codigo_extendido))
                {
                    var contaText = conta.nome_conta_operacional;
                    // Third-level accounts are indented ten spaces and fourth-level accounts ten
                    // more. Accounts with nume_nivel_quarto of 0 are group rows and print in bold.
                    if (conta.nume_nivel_terceiro != null) contaText = $"          {contaText}";
                    if (conta.nume_nivel_quarto != 0) contaText = $"          {contaText}";

                    // The value format groups thousands and keeps two decimals. For example,
                    // 1234567.5 prints as 1,234,567.50, with separators from the current culture.
                    linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($"{conta.nume_codigo_extendido}|{contaText}|{string.Format("{0:###,###,##0.00}", valoresPorConta[conta])}|{(conta.nume_nivel_quarto == 0 ? "@negrito" : "")}", ""));
                }

                // @emBranco marks an empty line between sections.
                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio("@emBranco", ""));

                // SEÇÃO SAÍDAS
                var materiaisSaida = valoresPorConta.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 2 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Value;

                // Uses the same layout as the entries header, with first level 2 for exits.
                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($" |SAÍDAS|{string.Format("{0:###,###,###,##0.00}", materiaisSaida)}|@negrito@sublinhado@12|", ""));

                // Uses the same listing and indentation rules as the entries section, applied to
                // first level 2.
                foreach (var conta in valoresPorConta.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 2).OrderBy(p => p.nume_codigo_extendido))
                {
                    var contaText = conta.nome_conta_operacional;
                    if (conta.nume_nivel_terceiro != null) contaText = $"          {contaText}";
                    if (conta.nume_nivel_quarto != 0) contaText = $"          {contaText}";

                    linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($"{conta.nume_codigo_extendido}|{contaText}|{string.Format("{0:###,###,##0.00}", valoresPorConta[conta])}|{(conta.nume_nivel_quarto == 0 ? "@negrito" : "")}", ""));
                }

                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio("@emBranco", ""));
                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio("@emBranco", ""));
                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio("@emBranco", ""));

                // Resumo final
                linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($" |         SALDO DOS MOVIMENTOS (R$):|{string.Format("{0:###,###,###,##0.00}", materiaisEntradas - materiaisSaida)}|@negrito@12", ""));

                // Filtros
                TextoFiltro = "DATA: ";
                // A single date is shown when both bounds are equal, and a range otherwise.
                TextoFiltro += diaFinal == diaInicial ? diaInicial.ToString("dd/MM/yyyy") : $"DE {diaInicial.ToString("dd/MM/yyyy")} ATÉ {diaFinal.ToString("dd/MM/yyyy")}";

                // Safra e custos
                if (codigoSafra > 0)
                {
                    // First throws if the given season code does not exist.
                    var safra = ctx.farms_safra.First(p => p.codi_safra == codigoSafra);
                    // A missing or zero area or sack count is treated as 1, so the per-unit figures
                    // fall back to the plain totals instead of failing on null or zero.
                    var areaPlantada = safra.area_total_plantada != null && safra.area_total_plantada != 0 ? (decimal)safra.area_total_plantada : 1;
                    var sacoTotal = safra.saco_total_colhido != null && safra.saco_total_colhido != 0 ? (int)safra.saco_total_colhido : 1;
                    var sacoTotalSemente = safra.saco_total_semente_produzida != null && safra.saco_total_semente_produzida != 0 ? (int)safra.saco_total_semente_produzida : 1;

                    // Example: exits of 50,000.00 and entries of 80,000.00 over 100 ha give a cost
                    // of 500.00 per ha and a profit of 300.00 per ha.
                    var custoPorHA = materiaisSaida / areaPlantada;
                    var resultadoPorHA = (materiaisEntradas - materiaisSaida) / areaPlantada;

                    // The sack counts are cast to int before dividing, and the result is decimal
                    // because the numerator is decimal.
                    var custoPorSaco = materiaisSaida / sacoTotal;
                    var resultadoPorSaco = (materiaisEntradas - materiaisSaida) / sacoTotal;

                    var custoPorSacoSemente = materiaisSaida / sacoTotalSemente;
                    var resultadoPorSemente = (materiaisEntradas - materiaisSaida) / sacoTotalSemente;

                    // The area and sack counts print with no decimals and the per-unit values with
                    // two. An area replaced by 1 prints as 1, which marks the plain-total
                    // fallback.
                    linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($" |Area Plantada: {string.Format("{0:n0}", areaPlantada)} Ha.   Custo por Ha: {string.Format("{0:n2}", custoPorHA)} Lucro por Ha.{string.Format("{0:n2}", resultadoPorHA)}| |@negrito@12", ""));
                    linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($" |Sc Colhidos (60kg): {string.Format("{0:n0}", sacoTotal)} Sc   Custo por Sc: {string.Format("{0:n2}", custoPorSaco)} Lucro por Sc{string.Format("{0:n2}", resultadoPorSaco)}| |@negrito@12", ""));
                    linhas.Add(new Titanium.Utilitarios.LinhaRelatorio($" |Sc Semente (40kg): {string.Format("{0:n0}", sacoTotalSemente)} Sc   Custo por Sc: {string.Format("{0:n2}", custoPorSacoSemente)} Lucro por Sc.{string.Format("{0:n2}", resultadoPorSemente)}| |@negrito@12", ""));
                }
            }

            // Lines are returned after the context is disposed. They hold only formatted strings,
            // so nothing depends on the closed context.
            return linhas;
        }
    }
}
