using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Cash;
using Cash.Movimento.RelatoriosGerenciais;
using Cash.Utilitarios;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF.Movimento
{
    /// <summary>
    /// The management reports' lines by cost centre (RelatorioWindowAsync's DFC and DRE builders, run on a window that is
    /// never shown) over a chart of four levels, "1" to "1.1.1.1", whose leaf takes the allocations; and the converter
    /// that shows an operating account.
    /// </summary>
    public class RelatoriosGerenciaisTests : TitaniumTeste
    {
        short centro, folha, banco;

        public RelatoriosGerenciaisTests()
        {
            using (var c = Contexto())
            {
                var centroDeCustos = new cash_centro_custo { codi_empresa = 1, nome_centro_custo = "LAVOURA" };
                var contaBanco = new cash_banco_caixa { nume_codigo_reduzido = "2", nome_banco_caixa = "BANCO", tipo_banco_caixa = "B" };
                c.cash_centro_custo.AddObject(centroDeCustos);
                c.cash_banco_caixa.AddObject(contaBanco);
                cash_conta_operacional Conta(string codigo, short? segundo, short? terceiro, short quarto) => new cash_conta_operacional
                    { codi_empresa = 1, nome_conta_operacional = "CONTA " + codigo, nume_codigo_extendido = codigo, tipo_natureza_conta = "R",
                      nume_nivel_primeiro = 1, nume_nivel_segundo = segundo, nume_nivel_terceiro = terceiro, nume_nivel_quarto = quarto };
                var contas = new[] { Conta("1", null, null, 0), Conta("1.1", 1, null, 0), Conta("1.1.1", 1, 1, 0), Conta("1.1.1.1", 1, 1, 1) };
                foreach (var conta in contas) c.cash_conta_operacional.AddObject(conta);
                c.SaveChanges();
                (centro, folha, banco) = (centroDeCustos.codi_centro_custo, contas[3].codi_conta_operacional, contaBanco.codi_banco_caixa);
            }
        }

        // CarregaDadosRelatorio: one cost centre, no account filter and by default no season, March 2024
        static List<string> Linhas(string construtor, short centro, bool detalhadas, short safra = 0) =>
            ((IEnumerable<LinhaRelatorio>)typeof(RelatorioWindowAsync).GetMethod(construtor, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(RelatorioWindowAsync)), new object[] { safra, centro, (short)0, Dia(1), Dia(31), detalhadas, detalhadas }))
            .Select(p => p.Conteudo).ToList();

        static string Valor(decimal valor) => string.Format("{0:###,###,##0.00}", valor);

        int ContaCorrente(string origem, decimal valor)
        {
            using (var c = Contexto())
            {
                var lancamento = new cash_conta_corrente { codi_banco_caixa = banco, data_movimento = Dia(5), tipo_movimento = "C", tipo_conta_origem = origem, valo_movimento = valor, nome_origem_favorecido = "SOBRA" };
                lancamento.cash_conta_corrente_rateio.Add(new cash_conta_corrente_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, valo_rateio = valor });
                c.cash_conta_corrente.AddObject(lancamento);
                c.SaveChanges();
                return lancamento.codi_conta_corrente;
            }
        }

        [Fact]
        public void DFC_por_centro_conta_o_rateio_do_caixa_diario_limitado_ao_valor_do_lancamento()
        {
            using (var c = Contexto())
            {
                var lancamento = new cash_caixa_diario { data_movimento = Dia(5), tipo_movimento = "E", valo_movimento = 100m };
                lancamento.cash_caixa_diario_rateio.Add(new cash_caixa_diario_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, valo_rateio = 150m });
                c.cash_caixa_diario.AddObject(lancamento);
                c.SaveChanges();
            }

            Assert.Equal(" |ENTRADAS|" + Valor(100m) + "|@negrito@sublinhado@12|", Linhas("ColecaoDFCPorCentroDeCustoss", centro, false).First(p => p.StartsWith(" |ENTRADAS|")));
        }

        // A manual till's split has no season, so a season's report leaves it out
        [Fact]
        public void DFC_por_centro_de_uma_safra_nao_conta_entrada_de_caixa_manual()
        {
            short safra;
            using (var c = Contexto())
            {
                var caixaManual = new cash_banco_caixa { nume_codigo_reduzido = "3", nome_banco_caixa = "CAIXA MANUAL", tipo_banco_caixa = "C", stat_caixa_manual = true };
                var controle = new cash_caixa_diario_controle { codi_empresa = 1, cash_banco_caixa = caixaManual };
                var contaRateio = new cash_caixa_diario_manual_conta_rateio { codi_centro_custo = centro, codi_conta_operacional = folha };
                var colheita = new farms_safra { nome_safra = "SOJA 23/24" };
                c.cash_caixa_diario_manual_conta_rateio.AddObject(contaRateio);
                c.farms_safra.AddObject(colheita);
                c.SaveChanges();
                var lancamento = new cash_caixa_diario { cash_caixa_diario_controle = controle, data_movimento = Dia(5), tipo_movimento = "E", valo_movimento = 70m };
                lancamento.cash_caixa_diario_manual_rateio.Add(new cash_caixa_diario_manual_rateio { codi_conta_rateio = contaRateio.codi_conta, valo_rateio = 70m });
                c.cash_caixa_diario.AddObject(lancamento);
                c.SaveChanges();
                safra = colheita.codi_safra;
            }

            Assert.Equal(" |ENTRADAS|" + Valor(0m) + "|@negrito@sublinhado@12|", Linhas("ColecaoDFCPorCentroDeCustoss", centro, false, safra).First(p => p.StartsWith(" |ENTRADAS|")));
        }

        // A cash-book posting with no till control record is still listed
        [Fact]
        public void DFC_por_centro_detalhada_lista_lancamento_do_caixa_sem_controle()
        {
            using (var c = Contexto())
            {
                var lancamento = new cash_caixa_diario { data_movimento = Dia(5), tipo_movimento = "E", valo_movimento = 100m, hist_movimento = "VENDA" };
                lancamento.cash_caixa_diario_rateio.Add(new cash_caixa_diario_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, valo_rateio = 100m });
                c.cash_caixa_diario.AddObject(lancamento);
                c.SaveChanges();
            }

            Assert.Contains(Linhas("ColecaoDFCPorCentroDeCustoss", centro, true), p => p.Contains("|VENDA ") && p.EndsWith("|" + Valor(100m) + "|@8"));
        }

        // One posting split between two accounts of the cost centre: each account lists its own share
        [Fact]
        public void DFC_por_centro_detalhada_mostra_em_cada_conta_a_sua_parte_do_lancamento()
        {
            using (var c = Contexto())
            {
                var outra = new cash_conta_operacional { codi_empresa = 1, nome_conta_operacional = "CONTA 1.1.1.2", nume_codigo_extendido = "1.1.1.2", tipo_natureza_conta = "R",
                                                         nume_nivel_primeiro = 1, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 2 };
                c.cash_conta_operacional.AddObject(outra);
                c.SaveChanges();
                var lancamento = new cash_conta_corrente { codi_banco_caixa = banco, data_movimento = Dia(5), tipo_movimento = "C", tipo_conta_origem = "M", valo_movimento = 100m, nome_origem_favorecido = "SOBRA" };
                lancamento.cash_conta_corrente_rateio.Add(new cash_conta_corrente_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, valo_rateio = 60m });
                lancamento.cash_conta_corrente_rateio.Add(new cash_conta_corrente_rateio { codi_centro_custo = centro, codi_conta_operacional = outra.codi_conta_operacional, valo_rateio = 40m });
                c.cash_conta_corrente.AddObject(lancamento);
                c.SaveChanges();
            }

            var detalhe = Linhas("ColecaoDFCPorCentroDeCustoss", centro, true).Where(p => p.EndsWith("|@8")).Select(p => p.Split('|')[2]);
            Assert.Equal(new[] { Valor(60m), Valor(40m) }, detalhe);
        }

        // A season's report lists only that season's share of a posting split between seasons
        [Fact]
        public void DFC_por_centro_detalhada_de_uma_safra_mostra_so_a_parte_da_safra()
        {
            short safra;
            using (var c = Contexto())
            {
                var colheita = new farms_safra { nome_safra = "SOJA 23/24" };
                c.farms_safra.AddObject(colheita);
                c.SaveChanges();
                safra = colheita.codi_safra;
                var lancamento = new cash_conta_corrente { codi_banco_caixa = banco, data_movimento = Dia(5), tipo_movimento = "C", tipo_conta_origem = "M", valo_movimento = 100m, nome_origem_favorecido = "SOBRA" };
                lancamento.cash_conta_corrente_rateio.Add(new cash_conta_corrente_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, codi_safra = safra, valo_rateio = 70m });
                lancamento.cash_conta_corrente_rateio.Add(new cash_conta_corrente_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, valo_rateio = 30m });
                c.cash_conta_corrente.AddObject(lancamento);
                c.SaveChanges();
            }

            Assert.Equal(new[] { Valor(70m) }, Linhas("ColecaoDFCPorCentroDeCustoss", centro, true, safra).Where(p => p.EndsWith("|@8")).Select(p => p.Split('|')[2]));
        }

        [Fact]
        public void DRE_detalhada_nao_junta_credito_manual_a_venda_de_mesmo_codigo()
        {
            TabelasDaVenda("supra_venda", "supra_venda_parcela");
            var recebimento = ContaCorrente("V", 100m);
            var credito = ContaCorrente("M", 40m);
            using (var c = Contexto())
            {
                var forma = new cash_forma_pagamento { desc_forma_pagamento = "DINHEIRO" };
                c.cash_forma_pagamento.AddObject(forma);
                c.SaveChanges();
                // the sale's code is the manual credit's
                c.supra_venda.AddObject(new supra_venda { codi_venda = credito, nume_venda_empresa = 77, codi_forma_pagamento = forma.codi_forma_pagamento, data_venda = Dia(5), situ_venda = "F", nome_consumidor = "JOAO", tipo_atend_balcao_delivery = "B" });
                c.supra_venda_parcela.AddObject(new supra_venda_parcela { codi_venda_parcela = 1, codi_venda = credito, codi_conta_corrente = recebimento, valo_parcela = 100m });
                c.SaveChanges();
            }

            var detalhe = Linhas("ColecaoDREPorCentroDeCustoss", centro, true).Where(p => p.EndsWith("|@8")).ToList();
            Assert.Equal(2, detalhe.Count);
            Assert.Contains(detalhe, p => p.Contains("Venda nº 77 ") && p.EndsWith("|" + Valor(100m) + "|@8"));
            Assert.Contains(detalhe, p => p.Contains("Créd.Conta 2 Lcto. nº " + credito + " ") && p.EndsWith("|" + Valor(40m) + "|@8"));
        }

        // A new or empty row binds no value
        [Fact]
        public void Conversor_da_conta_operacional_sem_valor_mostra_vazio()
        {
            Assert.Equal("", new ConversorContaOperacionalCodigob().Convert(null, typeof(string), null, null));
        }
    }
}
