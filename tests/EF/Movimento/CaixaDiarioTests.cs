using System;
using System.Linq;
using Cash;
using Cash.Movimento.BalancoFinanceiro;
using Cash.Movimento.CaixaDiario;
using Cash.Utilitarios;
using Titanium;
using Parametros = Cash.Parametros;
using Xunit;

namespace Enterprise.Tests.EF.Movimento
{
    /// <summary>The daily till (cash_caixa_diario_controle / cash_caixa_diario) and the financial balance it closes.</summary>
    public class CaixaDiarioTests : LoginTeste
    {
        short Conta(string codigo, string nome, bool caixaDiario, string tipo = "C")
        {
            using (var contexto = Contexto())
            {
                var conta = new cash_banco_caixa { nume_codigo_reduzido = codigo, nome_banco_caixa = nome, stat_caixa_diario = caixaDiario, tipo_banco_caixa = tipo, impr_apuracao_resultado = true };
                contexto.cash_banco_caixa.AddObject(conta);
                contexto.SaveChanges();
                return conta.codi_banco_caixa;
            }
        }

        int Controle(short conta, int numero, DateTime? abertura, DateTime? fechamento, decimal? saldoFinal, DateTime? movimento = null)
        {
            using (var contexto = Contexto())
            {
                var controle = new cash_caixa_diario_controle { codi_empresa = 1, codi_banco_caixa = conta, nume_caixa_diario_controle = numero, data_hora_abertura = abertura, data_hora_fechamento = fechamento, saldo_inicial = 0, saldo_final = saldoFinal, data_movimento = movimento ?? abertura };
                contexto.cash_caixa_diario_controle.AddObject(controle);
                contexto.SaveChanges();
                return controle.codi_caixa_diario_controle;
            }
        }

        // ListaCaixaDiario / GridDetalheContaCliente: no till pending, so one is made from the last closed one, then opened
        [Fact]
        public void Abertura_cria_o_proximo_caixa_com_o_saldo_do_ultimo_fechado_e_o_abre_com_usuario_e_data()
        {
            var conta = Conta("CX", "CAIXA", true);
            Controle(conta, 1, Dia(8), Dia(8), 150m);

            int codigo;
            using (var contexto = Contexto())
            {
                codigo = GerenciadorCaixaDiario.ObterCaixaParaAbrir(contexto, conta);
                Assert.Equal(codigo, GerenciadorCaixaDiario.ObterCaixaParaAbrir(contexto, conta)); // still pending: reused
                Assert.Equal("P", GerenciadorCaixaDiario.VerificarStatusCaixa(codigo));
                Assert.True(GerenciadorCaixaDiario.AbrirCaixaDiario(contexto, codigo, DateTime.MinValue, Dia(10)));
            }

            Assert.Equal("A", GerenciadorCaixaDiario.VerificarStatusCaixa(codigo));
            using (var contexto = Contexto())
            {
                var caixa = contexto.cash_caixa_diario_controle.Single(p => p.codi_caixa_diario_controle == codigo);
                Assert.Equal(new object[] { 2, 150m, "MARIA", Dia(10), (short?)1 },
                    new object[] { caixa.nume_caixa_diario_controle, caixa.saldo_inicial, caixa.usua_abertura, caixa.data_movimento, caixa.codi_empresa });
                Assert.True(caixa.data_hora_abertura > DateTime.Now.AddMinutes(-5));
            }
        }

        // ListaTransferenciaFinanceira / SelecaoRecebimentoItem: an entry of the open till is reversed in the same till
        [Fact]
        public void Estorno_no_caixa_aberto_lanca_o_oposto_na_data_do_caixa_e_liga_os_dois()
        {
            Parametro(Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN, "S");
            var controle = Controle(Conta("CX", "CAIXA", true), 1, Dia(10), null, null, Dia(10));
            using (var contexto = Contexto())
            {
                var lancamento = new cash_caixa_diario { codi_caixa_diario_controle = controle, data_movimento = Dia(10), tipo_movimento = "S", valo_movimento = 50m, hist_movimento = "SANGRIA", codi_cheque_recebido = 9 };
                contexto.cash_caixa_diario.AddObject(lancamento);
                contexto.SaveChanges();
                GerenciadorCaixaDiario.GeraEstorno(contexto, lancamento);
                contexto.SaveChanges();
            }

            using (var contexto = Contexto())
            {
                var lancamentos = contexto.cash_caixa_diario.OrderBy(p => p.codi_caixa_diario).ToList();
                Assert.Equal(new object[] { "E", 50m, controle, Dia(10), (short?)(short)OrigemLancamentoCaixaDiarioEnum.Estorno, lancamentos[0].codi_caixa_diario },
                    new object[] { lancamentos[1].tipo_movimento, lancamentos[1].valo_movimento, lancamentos[1].codi_caixa_diario_controle, lancamentos[1].data_movimento, lancamentos[1].tipo_origem_movimento, lancamentos[1].codi_caixa_diario_estornado });
                Assert.Equal(lancamentos[1].codi_caixa_diario, lancamentos[0].codi_caixa_diario_estorno);
                Assert.Equal(0, lancamentos[0].codi_cheque_recebido);
            }
        }

        // ListaBalancoFinanceiro: the open balance takes today's balances of the tills and bank accounts, closes, and a new one starts from them
        [Fact]
        public void Fechamento_do_balanco_grava_os_saldos_atuais_e_abre_outro_que_parte_deles()
        {
            Controle(Conta("CX", "CAIXA", true), 1, DateTime.Today, DateTime.Today, 150m);
            var banco = Conta("BB", "BANCO", false, "B");
            int codigo;
            using (var contexto = Contexto())
            {
                contexto.cash_conta_corrente.AddObject(new cash_conta_corrente { codi_banco_caixa = banco, data_movimento = Dia(1), tipo_movimento = "C", valo_movimento = 1000m });
                contexto.cash_conta_corrente.AddObject(new cash_conta_corrente { codi_banco_caixa = banco, data_movimento = Dia(2), tipo_movimento = "D", valo_movimento = 300m });
                var balanco = new cash_balanco_financeiro_controle { codi_empresa = 1, data_hora_abertura = Dia(1) };
                contexto.cash_balanco_financeiro_controle.AddObject(balanco);
                contexto.SaveChanges();
                codigo = balanco.codi_balanco_financeiro_controle;
                Assert.True(GerenciadorBalancoFinanceiro.FecharBalancoFinanceiro(contexto, codigo));
            }

            using (var contexto = Contexto())
            {
                var controles = contexto.cash_balanco_financeiro_controle.OrderBy(p => p.codi_balanco_financeiro_controle).ToList();
                Assert.Equal(2, controles.Count);
                Assert.Equal("MARIA", controles[0].usua_fechamento);
                Assert.NotNull(controles[0].data_hora_fechamento);
                Assert.Null(controles[1].data_hora_fechamento);
                Assert.Equal(new[] { "BB - BANCO 700.00", "CX-CAIXA (FECHADO ) 150.00" },
                    controles[0].cash_balanco_financeiro.Select(p => p.nome_conta_patrimonial + " " + p.sald_final_conta).OrderBy(p => p).ToArray());
                Assert.Equal(new[] { "BB - BANCO 700.00", "CX-CAIXA (FECHADO ) 150.00" },
                    controles[1].cash_balanco_financeiro.Select(p => p.nome_conta_patrimonial + " " + p.sald_inicial_conta).OrderBy(p => p).ToArray());
            }
        }

        // SelecaoFiltroBalancoFinanceiro: an open balance's rows get today's receivables by due-date band and the open payables
        [Fact]
        public void Balanco_separa_as_contas_a_receber_por_vencimento_em_faixas_de_60_dias_e_soma_as_contas_a_pagar_em_aberto()
        {
            var hoje = DateTime.Today;
            string[] linhas = { "CONTAS A RECEBER - A VENCER", "CONTAS A RECEBER - VENCIDAS ATÉ 60 DIAS", "CONTAS A RECEBER - VENCIDAS A MAIS DE 60 DIAS", "Total das CONTAS A RECEBER", "Total de CONTAS A PAGAR" };
            using (var contexto = Contexto())
            {
                var balanco = new cash_balanco_financeiro_controle { codi_empresa = 1, data_hora_abertura = hoje };
                foreach (var linha in linhas) balanco.cash_balanco_financeiro.Add(new cash_balanco_financeiro { nome_conta_patrimonial = linha, tota_grupo = linha.StartsWith("Total") });
                contexto.cash_balanco_financeiro_controle.AddObject(balanco);
                foreach (var conta in new[] { (1, 100m, (DateTime?)null), (-59, 200m, null), (-60, 400m, null), (-10, 800m, hoje.AddDays(-1)) })
                    contexto.cash_conta_receber.AddObject(new cash_conta_receber { data_emissao = hoje.AddDays(-90), data_vencimento = hoje.AddDays(conta.Item1), valo_aberto = conta.Item2, data_recebimento = conta.Item3 });
                contexto.cash_conta_pagar.AddObject(new cash_conta_pagar { valo_aberto = 50m });
                contexto.cash_conta_pagar.AddObject(new cash_conta_pagar { valo_aberto = 70m, data_pagamento = hoje });
                contexto.SaveChanges();
                GerenciadorBalancoFinanceiro.CarregarSaldosAtuais(balanco, contexto);
            }

            using (var contexto = Contexto())
            {
                var linhasGravadas = contexto.cash_balanco_financeiro.ToList();
                Assert.Equal(new decimal?[] { 100m, 200m, 400m, 700m, 50m },
                    linhas.Select(l => linhasGravadas.Single(p => p.nome_conta_patrimonial == l)).Select(p => p.tota_grupo ? p.sald_final_grupo : p.sald_final_conta).ToArray());
            }
        }

        // ListaBalancoFinanceiro: one till whose name holds a parenthesis and no bank account; refreshed twice, the till keeps one row with its balance
        [Fact]
        public void Balanco_de_um_caixa_sem_contas_bancarias_mantem_uma_linha_do_caixa_com_o_saldo_dele()
        {
            Controle(Conta("CX", "CAIXA (LOJA 1)", true), 1, DateTime.Today, DateTime.Today, 150m);
            using (var contexto = Contexto())
            {
                var balanco = new cash_balanco_financeiro_controle { codi_empresa = 1, data_hora_abertura = DateTime.Today };
                contexto.cash_balanco_financeiro_controle.AddObject(balanco);
                contexto.SaveChanges();
                GerenciadorBalancoFinanceiro.CarregarSaldosAtuais(balanco, contexto);
                GerenciadorBalancoFinanceiro.CarregarSaldosAtuais(balanco, contexto);
            }

            using (var contexto = Contexto())
                Assert.Equal(new[] { "CX-CAIXA (LOJA 1) (FECHADO ) 150.00 150.00" },
                    contexto.cash_balanco_financeiro.ToList().Select(p => p.nome_conta_patrimonial + " " + p.sald_final_conta + " " + p.sald_final_grupo).ToArray());
        }

        // RelatorioWindow (Caixa Diário por Movimento ou Período), no session chosen: the summary of the till's sales in the period
        [Fact]
        public void Resumo_por_caixa_e_periodo_soma_as_vendas_em_dinheiro_do_periodo()
        {
            TabelasDaVenda("supra_venda", "supra_venda_parcela", "supra_venda_item");
            var conta = Conta("CX", "CAIXA", true);
            var controle = Controle(conta, 1, Dia(10), null, null, Dia(10));
            cash_banco_caixa caixa;
            using (var contexto = Contexto())
            {
                contexto.supra_venda.AddObject(new supra_venda { codi_venda = 1, codi_caixa_diario_controle = controle, data_venda = Dia(10), situ_venda = "F", valo_liquido = 100m, tipo_atend_balcao_delivery = "B" });
                contexto.supra_venda_parcela.AddObject(new supra_venda_parcela { codi_venda_parcela = 1, codi_venda = 1, nume_modalidade = 1, valo_parcela = 100m });
                contexto.SaveChanges();
                caixa = contexto.cash_banco_caixa.Single(p => p.codi_banco_caixa == conta);
            }

            var sistema = Login.NomeSistema;
            Login.NomeSistema = "SUPRA"; // sales are read only by the systems that sell
            try
            {
                var resumo = Cash.Movimento.CaixaDiario.Relatorios.GeradorResumoCaixaDiario.ResumoCaixa(0, caixa, Dia(1), Dia(31));
                Assert.Equal(100m, resumo.VendaDinheiro);
            }
            finally { Login.NomeSistema = sistema; }
        }

        // The same summary counts the account receipts of the till's sessions in the period, not another till's
        [Fact]
        public void Resumo_por_caixa_e_periodo_soma_os_recebimentos_de_contas_do_caixa_no_periodo()
        {
            var conta = Conta("CX", "CAIXA", true);
            var controle = Controle(Conta("CX2", "OUTRO CAIXA", true), 1, Dia(10), null, null);
            cash_banco_caixa caixa;
            using (var contexto = Contexto())
            {
                contexto.cash_conta_receber_recebimento.AddObject(new cash_conta_receber_recebimento { codi_caixa_diario_controle = Controle(conta, 1, Dia(10), null, null), data_recebimento = Dia(10), nume_modalidade = 1, valo_recebimento = 30m });
                contexto.cash_conta_receber_recebimento.AddObject(new cash_conta_receber_recebimento { codi_caixa_diario_controle = controle, data_recebimento = Dia(10), nume_modalidade = 1, valo_recebimento = 500m });
                contexto.SaveChanges();
                caixa = contexto.cash_banco_caixa.Single(p => p.codi_banco_caixa == conta);
            }

            Assert.Equal(30m, Cash.Movimento.CaixaDiario.Relatorios.GeradorResumoCaixaDiario.ResumoCaixa(0, caixa, Dia(1), Dia(31)).RecebtoContaDinheiro);
        }
    }
}
