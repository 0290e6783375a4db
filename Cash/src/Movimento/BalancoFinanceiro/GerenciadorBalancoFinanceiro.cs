/*
 * Refreshes the final balances of a financial balance sheet and, on closing, opens a new sheet
 * that starts from them. FecharBalancoFinanceiro loads the control record by code and stops with
 * an alert if it is missing or already closed. Otherwise it calls CarregarSaldosAtuais, stamps the
 * close and copies every row into a new control whose opening balances are the old closing ones.
 * CarregarSaldosAtuais reads daily cash registers, bank accounts, cash accounts, uncleared
 * cheques, receivables and payables from the shared CashEntidades context. It writes each figure
 * into the row whose nome_conta_patrimonial contains a search text and publishes the asset and
 * liability totals to ListaBalancoFinanceiro.
 */
using Cash.Movimento.ContaCorrente;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows;
using Titanium;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;
namespace Cash.Movimento.BalancoFinanceiro
{
    public class GerenciadorBalancoFinanceiro
    {
        /// <summary>
        /// Returns false and saves nothing when the control is missing or data_hora_fechamento
        /// already has a value. CarregarSaldosAtuais must run before the close is stamped, because
        /// it only adds new register and bank rows while the control's close date is null or min
        /// value. Stamping first would stop those rows from being created. CarregarSaldosAtuais
        /// calls SaveChanges itself, so the refreshed balances are saved before the closing stamp
        /// and the new control are.
        /// </summary>
        public static bool FecharBalancoFinanceiro(CashEntidades contexto, int codigoBalancoControleAtual)
        {
            var balanco = contexto.cash_balanco_financeiro_controle.FirstOrDefault(p => p.codi_balanco_financeiro_controle == codigoBalancoControleAtual);
            if (balanco == null)
            {
                MensagemAlerta.Exibe("Opa ! O Controle desse Balanço Financeiro FOI REMOVIDO DO BANCO DE DADOS. Acione o SUPORTE TÉCNICO URGENTE.");
                return false;
            }

            if (balanco.data_hora_fechamento.HasValue)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", esse Balanço Financeiro já foi FECHADO em " + balanco.data_hora_fechamento.Value + " " + balanco.usua_fechamento);
                return false;
            }

            CarregarSaldosAtuais(balanco, contexto);

            balanco.data_hora_fechamento = DateTime.Now;
            balanco.usua_fechamento = UsuarioRegistrado.nome_usuario;

            //GERAÇÃO DO NOVO BALANCO ZERADO
            var controleNovoBalanco = new cash_balanco_financeiro_controle
            {
                data_hora_abertura = DateTime.Now,
                usua_abertura = UsuarioRegistrado.nome_usuario.Trunca(30),
                codi_empresa = EmpresaRegistrada.codi_empresa
            };

            // ToList copies the rows, including any just added by CarregarSaldosAtuais, into a
            // list before the loop. Each row's final values become the new row's initial values;
            // for example, sald_final_conta 1500 becomes sald_inicial_conta 1500. The final fields
            // of the new row are left unset, and tota_grupo is carried over so the next refresh
            // writes to the same column.
            foreach (var balFin in balanco.cash_balanco_financeiro.ToList())
            {
                var novo = new cash_balanco_financeiro
                {
                    nome_conta_patrimonial = balFin.nome_conta_patrimonial,
                    grup_conta = balFin.grup_conta,
                    subg_conta = balFin.subg_conta,
                    item_conta = balFin.item_conta,
                    tipo_ativo_passivo = balFin.tipo_ativo_passivo,
                    sald_inicial_conta = balFin.sald_final_conta,
                    sald_inicial_grupo = balFin.sald_final_grupo,
                    tota_grupo = balFin.tota_grupo,
                };

                controleNovoBalanco.cash_balanco_financeiro.Add(novo);
            }

            // The new control is added to the context, and the rows placed in its collection go in
            // with it, so the single SaveChanges below stores the close and the new sheet
            // together.
            contexto.cash_balanco_financeiro_controle.AddObject(controleNovoBalanco);

            contexto.SaveChanges();
            return true;
        }

        /// <summary>
        /// Always returns true; errors come out as exceptions. Rows are found with Contains, so the
        /// first row whose name includes the search text is used. An empty search text would match
        /// any row, which is why the total lookups also check nomeContaTotal != "".
        /// </summary>
        public static bool CarregarSaldosAtuais(cash_balanco_financeiro_controle controleBalancoFinanceiro, CashEntidades contexto)
        {
            var listaElementos = contexto.cash_banco_caixa.Where(p => p.stat_caixa_diario).AsNoTracking().ToList();

            // Today's date at midnight is the cutoff for every date filter in this method.
            var dataFinal = System.DateTime.Today;
            var temBlocados = false;
            var nomeContaTotal = "";


            decimal totalCaixa = 0;
            decimal totalCaixaDisponibilidades = 0;
            foreach (var caixa in listaElementos)
            {
                var codigoContaSelecionada = caixa.codi_banco_caixa;

                var saldoCaixaAtual = (decimal)0;

                var caixaAtual = contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);

                // Only days up to today that have saldo_inicial set are used. They are ordered by
                // date, so Last() below is the most recent day.
                var lista = contexto.cash_caixa_diario_controle
                    .Where(p => p.codi_banco_caixa == codigoContaSelecionada && p.data_movimento <= dataFinal && p.saldo_inicial != null)
                    .OrderBy(p => p.data_movimento)
                    .AsNoTracking()
                    .ToList();

                // When a register has no such day, this empty instance keeps the balance at 0. Its
                // null close time labels the row ABERTO.
                var caixaDiarioAtual = new cash_caixa_diario_controle();

                if (lista.Any())
                {
                    caixaDiarioAtual = lista.Last();
                    saldoCaixaAtual = caixaDiarioAtual.saldo_final ?? 0;
                    // One open latest day among the registers is enough to set temBlocados.
                    if (caixaDiarioAtual.data_hora_fechamento == null)
                        temBlocados = true;
                }

                // Register names join code and name with "-" and no spaces, while bank and
                // cash-account names use " - ". Each name must match the stored row text in its
                // own form.
                var nomeContaPatrimonial = caixaAtual.nume_codigo_reduzido + "-" + caixaAtual.nome_banco_caixa;

                var nomeContaAtivaPassivaCaixa = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaPatrimonial));
                // A missing register row is created only while the control is still open, with
                // asset type "A", group "1" and the current balance as its final value.
                if (nomeContaAtivaPassivaCaixa == null && controleBalancoFinanceiro.data_hora_fechamento.EstaNullOuMinValue())
                {
                    nomeContaAtivaPassivaCaixa = new cash_balanco_financeiro
                    {
                        nome_conta_patrimonial = nomeContaPatrimonial,
                        tipo_ativo_passivo = "A",
                        grup_conta = "1",
                        sald_inicial_conta = 0,
                        sald_final_conta = saldoCaixaAtual
                    };
                    controleBalancoFinanceiro.cash_balanco_financeiro.Add(nomeContaAtivaPassivaCaixa);
                }

                if (nomeContaAtivaPassivaCaixa != null)
                {
                    // Any earlier status suffix is removed before the new one is appended, so
                    // repeated runs replace the suffix instead of stacking it.
                    nomeContaAtivaPassivaCaixa.nome_conta_patrimonial = (nomeContaAtivaPassivaCaixa.nome_conta_patrimonial.Replace(" (FECHADO )", "").Replace(" (ABERTO )", "").Trim() + " (" + (caixaDiarioAtual.data_hora_fechamento != null ? "FECHADO" : "ABERTO") + " )").Trunca(80);

                    // tota_grupo chooses the column. A row flagged as a group total receives the
                    // balance in sald_final_grupo; any other row receives it in sald_final_conta.
                    if (nomeContaAtivaPassivaCaixa.tota_grupo)
                        nomeContaAtivaPassivaCaixa.sald_final_grupo = saldoCaixaAtual;
                    else
                        nomeContaAtivaPassivaCaixa.sald_final_conta = saldoCaixaAtual;

                    nomeContaTotal = nomeContaAtivaPassivaCaixa.nome_conta_patrimonial.Trunca(80);
                }

                // The balance counts toward the total even when no row matched and none could be
                // created.
                totalCaixa += saldoCaixaAtual;
            }

            // nomeContaTotal carries over from the loop: with one register it is that
            // register's row name, so the group total below lands on the register's own row; with
            // more than one it is the caixa total row.
            totalCaixaDisponibilidades += totalCaixa;

            // total dos caixas
            if (listaElementos.Count > 1)
            {
                // The trailing space is part of the search text, so the stored row name must
                // include it.
                nomeContaTotal = "Total dos CAIXAS DIÁRIOS ";
            }

            var contaAtivaPassivaTotalCaixa = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (contaAtivaPassivaTotalCaixa != null && nomeContaTotal != "")
            {
                nomeContaTotal += temBlocados ? "(Sujeito a Alteração)" : "";
                contaAtivaPassivaTotalCaixa.sald_final_grupo = totalCaixa;
            }

            //CONTAS COM MOVIMENTOS - BANCOS - INICIO
            var listaElementoBanco = contexto.cash_banco_caixa.Where(p => !p.stat_caixa_diario && p.impr_apuracao_resultado == true && p.tipo_banco_caixa == "B").ToList();

            // Reset so that the name of the last register row cannot be taken as the bank total
            // row.
            nomeContaTotal = "";
            decimal totalBancos = 0;
            foreach (var bancoCaixa in listaElementoBanco)
            {
                var contaCorrenteGerenciador = new GerenciadorContaCorrente();
                // Each bank's balance is taken from GerenciadorContaCorrente as of today.
                decimal saldoContaAtual = contaCorrenteGerenciador.ObterSaldoFinal(DateTime.Today, bancoCaixa.codi_banco_caixa, contexto);

                var nomeContaPatrimonial = bancoCaixa.nume_codigo_reduzido + " - " + bancoCaixa.nome_banco_caixa;
                var contaAtivaPassivaTotal = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaPatrimonial));
                // Missing bank rows are created the same way as register rows, but with group "2".
                if (contaAtivaPassivaTotal == null && controleBalancoFinanceiro.data_hora_fechamento.EstaNullOuMinValue())
                {
                    contaAtivaPassivaTotal = new cash_balanco_financeiro
                    {

                        nome_conta_patrimonial = nomeContaPatrimonial,
                        tipo_ativo_passivo = "A",
                        grup_conta = "2",
                        sald_inicial_conta = 0,
                        sald_final_conta = saldoContaAtual
                    };
                    controleBalancoFinanceiro.cash_balanco_financeiro.Add(contaAtivaPassivaTotal);
                }

                if (contaAtivaPassivaTotal != null)
                {
                    if (contaAtivaPassivaTotal.tota_grupo)
                        contaAtivaPassivaTotal.sald_final_grupo = saldoContaAtual;
                    else
                        contaAtivaPassivaTotal.sald_final_conta = saldoContaAtual;

                    nomeContaTotal = contaAtivaPassivaTotal.nome_conta_patrimonial.Trunca(80);
                }

                totalBancos += saldoContaAtual;
            }

            totalCaixaDisponibilidades += totalBancos;

            // total dos bancos
            if (listaElementoBanco.Count > 1)
            {
                // With two or more banks, the total goes to this summary row. With exactly one, it
                // goes to that bank's own row, because nomeContaTotal still holds its name.
                nomeContaTotal = "Total das CONTAS BANCÁRIAS";
            }

            // If no bank row matched and there is one bank or none, nomeContaTotal stays empty
            // and no row receives totalBancos.
            var contaAtivaPassivaTotalBancos = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (contaAtivaPassivaTotalBancos != null && nomeContaTotal != "")
            {
                contaAtivaPassivaTotalBancos.sald_final_grupo = totalBancos;
            }
            //CONTAS COM MOVIMENTOS - BANCOS - FIM


            //CONTAS COM MOVIMENTOS - CONTAS DE CAIXA - INICIO
            var listaElementoConta = contexto.cash_banco_caixa.Where(p => !p.stat_caixa_diario && p.impr_apuracao_resultado == true && p.tipo_banco_caixa == "C").ToList();

            nomeContaTotal = "";
            decimal totalContas = 0;
            foreach (var conta in listaElementoConta)
            {
                var contaCorrenteGerenciador = new GerenciadorContaCorrente();
                decimal saldoContaAtual = contaCorrenteGerenciador.ObterSaldoFinal(DateTime.Today, conta.codi_banco_caixa, contexto);

                var nomeContaPatrimonial = conta.nume_codigo_reduzido + " - " + conta.nome_banco_caixa;
                var contaAtivaPassivaTotal = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaPatrimonial));
                // Unlike registers and banks, cash accounts never get a new row; only rows already
                // on the sheet are updated. The balance is still added to totalContas either way.
                if (contaAtivaPassivaTotal != null)
                {
                    if (contaAtivaPassivaTotal.tota_grupo)
                        contaAtivaPassivaTotal.sald_final_grupo = saldoContaAtual;
                    else
                        contaAtivaPassivaTotal.sald_final_conta = saldoContaAtual;

                    nomeContaTotal = contaAtivaPassivaTotal.nome_conta_patrimonial.Trunca(80);
                }

                totalContas += saldoContaAtual;
            }

            totalCaixaDisponibilidades += totalContas;

            // total das contas
            if (listaElementoConta.Count > 1)
            {
                nomeContaTotal = "Total das CONTAS DE CAIXA";
            }

            var contaAtivaPassivaTotalContas = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (contaAtivaPassivaTotalContas != null && nomeContaTotal != "")
            {
                contaAtivaPassivaTotalContas.sald_final_grupo = totalContas;
            }
            //CONTAS COM MOVIMENTOS - CONTAS DE CAIXA - FIM

            var totalChequeReceber = (decimal)0;
            // Counts cheques issued up to today that had not cleared by today, meaning data_baixa
            // is null, min value or later than today. The Any check keeps the Sum from running on
            // an empty set, so the total stays 0 in that case.
            if (contexto.cash_cheque_recebido.Any(p => p.data_emissao <= dataFinal && (p.data_baixa == null || p.data_baixa == DateTime.MinValue || p.data_baixa > dataFinal)))
                totalChequeReceber = contexto.cash_cheque_recebido.Where(p => p.data_emissao <= dataFinal && (p.data_baixa == null || p.data_baixa == DateTime.MinValue || p.data_baixa > dataFinal)).Sum(q => q.valo_cheque.Value);

            
            totalCaixaDisponibilidades += totalChequeReceber;

            nomeContaTotal = "Total dos CHEQUES A RECEBER";
            var totalChequesReceberAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (totalChequesReceberAtivaPassiva != null)
            {
                totalChequesReceberAtivaPassiva.sald_final_grupo = totalChequeReceber;
            }

            // Available funds are registers plus banks plus cash accounts plus cheques. For
            // example, 100 + 2000 + 50 + 300 gives 2450.
            nomeContaTotal = "Total DAS DISPONIBILIDADES";
            var caixaDisponibilidadesAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (caixaDisponibilidadesAtivaPassiva != null)
            {
                caixaDisponibilidadesAtivaPassiva.sald_final_grupo = totalCaixaDisponibilidades;
            }



            // Receivables issued up to today are loaded once into memory and split into three
            // groups. Each group only counts titles with no receipt date and a non-null open
            // value.
            var listaContasReceber = contexto.cash_conta_receber.Where(p => p.data_emissao <= dataFinal).AsNoTracking().ToList();

            // Not yet due: the due date is after today.
            var totalAReceber = listaContasReceber.Where(q => q.data_vencimento > dataFinal && (q.data_recebimento == null || q.data_recebimento == DateTime.MinValue) && q.valo_aberto != null).Sum(q => q.valo_aberto.Value);
            var totalContasAReceber = totalAReceber;

            nomeContaTotal = "CONTAS A RECEBER - A VENCER";
            var totalContasAReceberVencidasAteAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (totalContasAReceberVencidasAteAtivaPassiva != null)
            {
                totalContasAReceberVencidasAteAtivaPassiva.sald_final_conta = totalAReceber;
            }

            // The 60-day limit is inclusive on the older side. A title due 30 days ago falls in
            // the up-to-60 group, while one due exactly 60 days ago goes to the over-60 group.
            var data60Dias = dataFinal.AddDays(-60);
            var totalVencidas = listaContasReceber.Where(q => q.data_vencimento <= dataFinal && q.data_vencimento > data60Dias && (q.data_recebimento == null || q.data_recebimento == DateTime.MinValue) && q.valo_aberto != null).Sum(q => q.valo_aberto.Value);

            totalContasAReceber += totalVencidas;

            nomeContaTotal = "CONTAS A RECEBER - VENCIDAS ATÉ 60 DIAS";
            var totalContasAReceberVencidasAnosAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (totalContasAReceberVencidasAnosAtivaPassiva != null) totalContasAReceberVencidasAnosAtivaPassiva.sald_final_conta = totalVencidas;

            // The issue-date filter repeats the load filter and adds no restriction of its own.
            var totalVencidasMais = listaContasReceber.Where(q => q.data_emissao <= dataFinal && q.data_vencimento <= data60Dias && (q.data_recebimento == null || q.data_recebimento == DateTime.MinValue) && q.valo_aberto != null).Sum(q => q.valo_aberto.Value);

            totalContasAReceber += totalVencidasMais;

            nomeContaTotal = "CONTAS A RECEBER - VENCIDAS A MAIS DE 60 DIAS";
            var totalContasAReceberVencidasAnosMaisAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (totalContasAReceberVencidasAnosMaisAtivaPassiva != null) totalContasAReceberVencidasAnosMaisAtivaPassiva.sald_final_conta = totalVencidasMais;

            nomeContaTotal = "Total das CONTAS A RECEBER";
            var totalContasAReceberAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (totalContasAReceberAtivaPassiva != null) totalContasAReceberAtivaPassiva.sald_final_grupo = totalContasAReceber;

            nomeContaTotal = "Total do ATIVO CIRCULANTE";
            var ativoCirculanteAtivaPassiva = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            // Current assets are the available funds plus all three receivable groups. The same
            // sum is published as TotalAtivo even when no matching row exists.
            if (ativoCirculanteAtivaPassiva != null) ativoCirculanteAtivaPassiva.sald_final_grupo = totalCaixa + totalBancos + totalContas + totalChequeReceber + totalContasAReceber;
            ListaBalancoFinanceiro.TotalAtivo = totalCaixa + totalBancos + totalContas + totalChequeReceber + totalContasAReceber;

            decimal totalAPagar = 0;
            // Payables have no date cutoff: every title without a payment date and with a non-null
            // open value counts toward the total.
            var listaContasPagar = contexto.cash_conta_pagar.Where(p => (p.data_pagamento == null || p.data_pagamento == DateTime.MinValue) && p.valo_aberto != null).AsNoTracking().ToList();
            listaContasPagar.ForEach(q => { totalAPagar += q.valo_aberto.GetValueOrDefault();});

            nomeContaTotal = "Total de CONTAS A PAGAR";
            var ativoCirculanteCaixaBalancoAtivaPassivaContasPagar = controleBalancoFinanceiro.cash_balanco_financeiro.FirstOrDefault(p => p.nome_conta_patrimonial.Contains(nomeContaTotal));
            if (ativoCirculanteCaixaBalancoAtivaPassivaContasPagar != null) ativoCirculanteCaixaBalancoAtivaPassivaContasPagar.sald_final_grupo = totalAPagar;

            // TotalPassivo is only the payables total; it is set whether or not a matching row was
            // found.
            ListaBalancoFinanceiro.TotalPassivo = totalAPagar;

            // Saves the updated rows and any newly created register and bank rows. Through the
            // shared context, this also saves pending changes made by the caller before the call.
            contexto.SaveChanges();
            return true;
        }
    }
}
