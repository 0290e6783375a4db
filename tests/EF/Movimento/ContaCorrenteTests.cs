using System;
using System.Linq;
using Cash;
using Cash.Movimento.ContaCorrente;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF.Movimento
{
    /// <summary>
    /// The cash book (cash_conta_corrente) entries GerenciadorContaCorrente builds for each source document, attached and
    /// saved as their screens do, read back through a fresh context; and the reversal (GeraEstorno).
    /// </summary>
    public class ContaCorrenteTests : LoginTeste
    {
        static cash_conta_pagar ContaPagar(decimal liquido, params decimal[] rateios)
        {
            var conta = new cash_conta_pagar { nume_documento = "NF 10", valo_documento = liquido, valo_liquido = liquido, nome_favorecido = "FORNECEDOR", tipo_favorecido = "R", obse_documento = "ADUBO" };
            for (short i = 0; i < rateios.Length; i++) conta.cash_conta_pagar_rateio.Add(new cash_conta_pagar_rateio { codi_centro_custo = (short)(i + 1), valo_rateio = rateios[i] });
            return conta;
        }

        short Relacionamento(string nome)
        {
            using (var contexto = Contexto())
            {
                var relacionamento = new geral_relacionamento { nome_razao_social = nome, esta_civil = "" };
                contexto.geral_relacionamento.AddObject(relacionamento);
                contexto.SaveChanges();
                return relacionamento.codi_relacionamento;
            }
        }

        static cash_conta_receber ContaReceber(decimal? liquido, params decimal[] rateios)
        {
            var conta = new cash_conta_receber { nume_documento = "DUP 7", valo_documento = liquido, valo_liquido = liquido, obse_documento = "SOJA" };
            for (short i = 0; i < rateios.Length; i++) conta.cash_conta_receber_rateio.Add(new cash_conta_receber_rateio { codi_centro_custo = (short)(i + 1), valo_rateio = rateios[i] });
            return conta;
        }

        static decimal?[] Rateio(cash_conta_corrente lancamento) =>
            lancamento.cash_conta_corrente_rateio.OrderBy(p => p.codi_centro_custo).Select(p => p.valo_rateio).ToArray();

        // SelecaoPagamento.GravaPagamento, a bank-transfer payment ("C")
        void Paga(cash_conta_pagar conta, decimal valor)
        {
            using (var contexto = Contexto())
            {
                contexto.cash_conta_pagar.AddObject(conta);
                var pagamento = new cash_conta_pagar_pagamento { tipo_pagamento = "C", data_pagamento = Dia(5), valo_pagamento = valor, codi_banco_caixa = 3 };
                pagamento.cash_conta_pagar = conta;
                pagamento.cash_conta_corrente.Add(GerenciadorContaCorrente.GeraContaCorrente(pagamento, contexto));
                conta.cash_conta_pagar_pagamento.Add(pagamento);
                contexto.SaveChanges();
            }
        }

        // GerenciadorContasReceber.BaixaAutomatica: the receipt's entry, then the card fee of the given kind
        void Recebe(cash_conta_receber conta, decimal valor, Func<cash_conta_receber_recebimento, CashEntidades, cash_conta_corrente> taxa = null, short banco = 4)
        {
            using (var contexto = Contexto())
            {
                contexto.cash_conta_receber.AddObject(conta);
                var recebimento = new cash_conta_receber_recebimento { data_recebimento = Dia(6), valo_recebimento = valor, codi_banco_caixa = banco };
                conta.cash_conta_receber_recebimento.Add(recebimento);
                recebimento.cash_conta_corrente.Add(GerenciadorContaCorrente.GeraContaCorrente(recebimento, contexto));
                if (taxa != null) recebimento.cash_conta_corrente.Add(taxa(recebimento, contexto));
                contexto.SaveChanges();
            }
        }

        [Fact]
        public void Pagamento_de_conta_a_pagar_debita_a_conta_e_rateia_na_proporcao_paga()
        {
            Paga(ContaPagar(1000m, 250m, 750m), 400m);

            using (var contexto = Contexto())
            {
                var lancamento = contexto.cash_conta_corrente.Single();
                Assert.Equal(new object[] { "D", 400m, (short?)3, Dia(5), "NF 10", "P", (short?)1 },
                    new object[] { lancamento.tipo_movimento, lancamento.valo_movimento, lancamento.codi_banco_caixa, lancamento.data_movimento, lancamento.nume_documento, lancamento.tipo_conta_origem, lancamento.codi_empresa });
                Assert.Equal(contexto.cash_conta_pagar_pagamento.Single().codi_conta_pagar_pagamento, lancamento.codi_conta_pagar_pagamento);
                Assert.Equal(new decimal?[] { 100m, 300m }, Rateio(lancamento));
            }
        }

        [Fact]
        public void Recebimento_credita_a_conta_com_o_rateio_na_proporcao_recebida_e_sem_liquido_nao_rateia()
        {
            var conta = ContaReceber(1200m, 800m, 400m);
            conta.codi_relacionamento = Relacionamento("CLIENTE SA");
            Recebe(conta, 300m);
            Recebe(ContaReceber(null, 50m), 50m);

            using (var contexto = Contexto())
            {
                var lancamentos = contexto.cash_conta_corrente.OrderBy(p => p.codi_conta_corrente).ToList();
                Assert.Equal(new object[] { "C", 300m, (short?)4, "R", "CLIENTE SA", "SOJA" },
                    new object[] { lancamentos[0].tipo_movimento, lancamentos[0].valo_movimento, lancamentos[0].codi_banco_caixa, lancamentos[0].tipo_conta_origem, lancamentos[0].nome_origem_favorecido, lancamentos[0].hist_movimento });
                Assert.NotNull(lancamentos[0].codi_conta_receber_recebimento);
                Assert.Equal(new decimal?[] { 200m, 100m }, Rateio(lancamentos[0]));
                Assert.Equal(50m, lancamentos[1].valo_movimento);
                Assert.Empty(lancamentos[1].cash_conta_corrente_rateio);
            }
        }

        [Fact]
        public void Taxas_de_cartao_debitam_o_percentual_do_recebido_rateado_pela_participacao_de_cada_centro()
        {
            cash_conta_receber Cartao()
            {
                var conta = ContaReceber(1000m, 600m, 400m);
                conta.cash_bandeira_cartao = new cash_bandeira_cartao { nome_bandeira_cartao = "VISA", codi_conta_operacional_taxa_debito = 21, codi_conta_operacional_taxa_credito = 22 };
                return conta;
            }
            Recebe(Cartao(), 200m, (r, c) => GerenciadorContaCorrente.GeraContaCorrenteTaxaCartaoDebito(r, c, 2.5m));
            Recebe(Cartao(), 1000m, (r, c) => GerenciadorContaCorrente.GeraContaCorrenteTaxaCartaoCredito(r, c, 3m));
            Recebe(ContaReceber(1000m, 600m, 400m), 500m, (r, c) => GerenciadorContaCorrente.GeraContaCorrenteTaxaAdmCartao(r, c, 1.2m, new cash_forma_pagamento { desc_forma_pagamento = "CARTAO LOJA", codi_conta_operacional_taxa_adm = 23 }));
            var banco = new cash_banco_caixa { nome_banco_caixa = "BANCO X", codi_conta_operacional_despesa_cobranca = 24 };
            using (var contexto = Contexto())
            {
                contexto.cash_banco_caixa.AddObject(banco);
                contexto.SaveChanges();
            }
            Recebe(ContaReceber(1000m, 600m, 400m), 1000m, (r, c) => GerenciadorContaCorrente.GeraContaCorrenteDespesaCobranca(r, c, 3.5m), banco.codi_banco_caixa);

            using (var contexto = Contexto())
            {
                var taxas = contexto.cash_conta_corrente.Where(p => p.tipo_movimento == "D").OrderBy(p => p.codi_conta_corrente).ToList();
                Assert.Equal(new decimal?[] { 5m, 30m, 6m, 3.5m }, taxas.Select(p => p.valo_movimento).ToArray());
                Assert.Equal(new[] { "VISA", "VISA", "CARTAO LOJA", "BANCO X" }, taxas.Select(p => p.nome_origem_favorecido).ToArray());
                Assert.Equal(new decimal?[] { 3m, 2m }, Rateio(taxas[0]));
                Assert.Equal(new decimal?[] { 18m, 12m }, Rateio(taxas[1]));
                Assert.Equal(new decimal?[] { 3.6m, 2.4m }, Rateio(taxas[2]));
                Assert.Equal(new decimal?[] { 2.1m, 1.4m }, Rateio(taxas[3]));
                Assert.Equal(new short?[] { 21, 22, 23, 24 }, taxas.Select(p => p.cash_conta_corrente_rateio.First().codi_conta_operacional).ToArray());
            }
        }

        [Fact]
        public void Baixa_de_cheque_recebido_credita_com_o_rateio_do_cheque_e_compensacao_de_cheque_proprio_debita()
        {
            var emitente = Relacionamento("EMITENTE LTDA");
            using (var contexto = Contexto())
            {
                var recebido = new cash_cheque_recebido { nume_cheque = "000123", valo_cheque = 500m, codi_relacionamento = emitente };
                recebido.cash_cheque_recebido_rateio.Add(new cash_cheque_recebido_rateio { codi_centro_custo = 1, valo_rateio = 300m });
                recebido.cash_cheque_recebido_rateio.Add(new cash_cheque_recebido_rateio { codi_centro_custo = 2, valo_rateio = 200m });
                contexto.cash_cheque_recebido.AddObject(recebido);
                contexto.SaveChanges();
                // SelecaoChequesBaixar: the cheque as its own context reads it
                recebido.cash_conta_corrente.Add(GerenciadorContaCorrente.GeraContaCorrente(recebido, contexto, Dia(8), 2, 0, "DEPOSITO"));
                // GridDetalheTransferenciaFinanceira: a transfer paid with an own cheque
                var proprio = new cash_cheque_proprio { nume_cheque_proprio = 42, valo_cheque_proprio = 700m, data_compensacao = Dia(9), codi_banco_caixa = 3, nome_favorecido = "EMITENTE LTDA", tipo_favorecido = "R", codi_relacionamento = emitente, desc_cheque_proprio = "CX2" };
                proprio.cash_conta_corrente.Add(GerenciadorContaCorrente.GeraContaCorrente(proprio, contexto));
                contexto.cash_cheque_proprio.AddObject(proprio);
                contexto.SaveChanges();
            }

            using (var contexto = Contexto())
            {
                var credito = contexto.cash_conta_corrente.Single(p => p.tipo_movimento == "C");
                Assert.Equal(new object[] { 500m, (short?)2, Dia(8), "000123", "C", "EMITENTE LTDA", "DEPOSITO" },
                    new object[] { credito.valo_movimento, credito.codi_banco_caixa, credito.data_movimento, credito.nume_documento, credito.tipo_conta_origem, credito.nome_origem_favorecido, credito.hist_movimento });
                Assert.Equal(new decimal?[] { 300m, 200m }, Rateio(credito));
                var debito = contexto.cash_conta_corrente.Single(p => p.tipo_movimento == "D");
                Assert.Equal(new object[] { 700m, (short?)3, Dia(9), "CH.42", "H", "CHEQUE COMPENSADO CX2" },
                    new object[] { debito.valo_movimento, debito.codi_banco_caixa, debito.data_movimento, debito.nume_documento, debito.tipo_conta_origem, debito.hist_movimento });
                Assert.Equal(contexto.cash_cheque_proprio.Single().codi_cheque_proprio, debito.codi_cheque_proprio);
            }
        }

        // ListaContaCorrente: the selected entry is reversed, then the list's context saves the link on it
        [Fact]
        public void Estorno_lanca_o_oposto_liga_os_dois_lancamentos_e_recusa_um_segundo_estorno()
        {
            Paga(ContaPagar(1000m, 1000m), 400m);

            using (var contexto = Contexto())
            {
                var lancamento = contexto.cash_conta_corrente.Single();
                var estorno = GerenciadorContaCorrente.GeraEstorno(lancamento);
                contexto.SaveChanges();
                Assert.Null(GerenciadorContaCorrente.GeraEstorno(lancamento));

                Assert.Equal(new object[] { "C", 400m, (short?)3, Dia(5), "E", lancamento.codi_conta_corrente },
                    new object[] { estorno.tipo_movimento, estorno.valo_movimento, estorno.codi_banco_caixa, estorno.data_movimento, estorno.tipo_conta_origem, estorno.codi_conta_corrente_estornado });
            }

            using (var contexto = Contexto())
            {
                var lancamentos = contexto.cash_conta_corrente.OrderBy(p => p.codi_conta_corrente).ToList();
                Assert.Equal(2, lancamentos.Count);
                Assert.Equal(lancamentos[1].codi_conta_corrente, lancamentos[0].codi_conta_corrente_estorno);
                Assert.Equal(0, lancamentos[0].codi_conta_pagar_pagamento);
                Assert.Equal(0m, new GerenciadorContaCorrente().ObterSaldoFinal(Dia(5), 3, contexto));
            }
        }
    }
}
