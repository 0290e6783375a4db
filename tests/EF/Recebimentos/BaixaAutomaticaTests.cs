using System;
using System.Linq;
using Cash;
using Cash.Movimento.CaixaDiario;
using Cash.Movimento.ContasReceber;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF.Recebimentos
{
    /// <summary>
    /// GerenciadorContasReceber.BaixaAutomaticaContasReceber: when the till opens (GerenciadorCaixaDiario.AbrirCaixaDiario,
    /// single-date till), card receivables and sale instalments of payment forms with automatic settlement that are due
    /// are settled into their destination account, with the card/administration fee as a debit.
    /// </summary>
    public class BaixaAutomaticaTests : LoginTeste
    {
        short caixa, banco;

        public BaixaAutomaticaTests()
        {
            TabelasDaVenda("supra_venda", "supra_venda_parcela");
            using (var c = Contexto())
            {
                var contaCaixa = new cash_banco_caixa { nume_codigo_reduzido = "1", nome_banco_caixa = "CAIXA", stat_caixa_diario = true };
                var contaBanco = new cash_banco_caixa { nume_codigo_reduzido = "2", nome_banco_caixa = "BANCO" };
                c.cash_banco_caixa.AddObject(contaCaixa);
                c.cash_banco_caixa.AddObject(contaBanco);
                c.SaveChanges();
                caixa = contaCaixa.codi_banco_caixa;
                banco = contaBanco.codi_banco_caixa;
            }
        }

        short Bandeira(string nome, short? destinoCredito, short? destinoDebito = null)
        {
            using (var c = Contexto())
            {
                var bandeira = new cash_bandeira_cartao { nome_bandeira_cartao = nome, codi_banco_caixa_destino_credito = destinoCredito, codi_banco_caixa_destino_debito = destinoDebito, taxa_credito = 3m, taxa_debito = 1.5m };
                c.cash_bandeira_cartao.AddObject(bandeira);
                c.SaveChanges();
                return bandeira.codi_bandeira_cartao;
            }
        }

        // A receivable of 1000.00 of company 1 split 600/400 across two cost centres
        int Conta(int vencimento, string cartao = null, short? bandeira = null, short? cliente = null, Action<CashEntidades, cash_conta_receber> mais = null)
        {
            using (var c = Contexto())
            {
                var conta = new cash_conta_receber
                {
                    codi_empresa = 1, valo_documento = 1000m, valo_liquido = 1000m, valo_liquidado = 0m, valo_aberto = 1000m, data_emissao = Dia(1),
                    data_vencimento = Dia(vencimento), situ_conta = "A RECEBER", tipo_operacao_cartao = cartao, codi_bandeira_cartao = bandeira, codi_relacionamento = cliente
                };
                conta.cash_conta_receber_rateio.Add(new cash_conta_receber_rateio { codi_centro_custo = 1, valo_rateio = 600m });
                conta.cash_conta_receber_rateio.Add(new cash_conta_receber_rateio { codi_centro_custo = 2, valo_rateio = 400m });
                c.cash_conta_receber.AddObject(conta);
                c.SaveChanges();
                mais?.Invoke(c, conta);
                return conta.codi_conta_receber;
            }
        }

        static cash_conta_receber Le(CashEntidades c, int codigo) => c.cash_conta_receber.First(p => p.codi_conta_receber == codigo);

        string Baixa(DateTime data)
        {
            using (var c = Contexto()) { var m = GerenciadorContasReceber.BaixaAutomaticaContasReceber(c, data); if (m.StartsWith("Erro")) throw new Exception(m); return m; }
        }

        [Fact]
        public void Abertura_do_caixa_baixa_o_cartao_vencido_na_conta_da_bandeira_com_a_taxa_de_credito()
        {
            Parametro(Cash.Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN, "S");
            var visa = Bandeira("VISA", destinoCredito: banco);
            var vencida = Conta(12, "C", visa);
            var aVencer = Conta(14, "C", visa);
            int controle;
            using (var c = Contexto())
            {
                var caixaDiario = new cash_caixa_diario_controle { codi_empresa = 1, codi_banco_caixa = caixa, nume_caixa_diario_controle = 1 };
                c.cash_caixa_diario_controle.AddObject(caixaDiario);
                c.SaveChanges();
                controle = caixaDiario.codi_caixa_diario_controle;
            }

            using (var c = Contexto())
                Assert.True(GerenciadorCaixaDiario.AbrirCaixaDiario(c, controle, Dia(13).AddHours(8), Dia(13)));

            using (var c = Contexto())
            {
                var conta = Le(c, vencida);
                Assert.Equal("LIQUIDADA", conta.situ_conta);
                Assert.Equal(0m, conta.valo_aberto);
                Assert.Equal(1000m, conta.valo_liquidado);
                var recebimento = conta.cash_conta_receber_recebimento.Single();
                Assert.Equal((banco, Dia(12), 1000m), (recebimento.codi_banco_caixa.Value, recebimento.data_recebimento.Value, recebimento.valo_recebimento.Value));
                Assert.Equal("A RECEBER", Le(c, aVencer).situ_conta);

                var lancamentos = c.cash_conta_corrente.OrderBy(p => p.tipo_movimento).ToList();
                Assert.Equal(new[] { ("C", 1000m), ("D", 30m) }, lancamentos.Select(p => (p.tipo_movimento, p.valo_movimento.Value)).ToArray());
                Assert.All(lancamentos, p => Assert.Equal(banco, p.codi_banco_caixa));
                Assert.Equal(new[] { 18m, 12m }, lancamentos[1].cash_conta_corrente_rateio.OrderBy(p => p.codi_centro_custo).Select(p => p.valo_rateio.Value).ToArray());
            }
        }

        [Fact]
        public void Bandeira_sem_conta_de_destino_ou_com_destino_no_caixa_diario_nao_baixa_e_avisa_e_a_prioridade_segue_as_contas_em_aberto()
        {
            var master = Bandeira("MASTER", destinoCredito: caixa);
            var elo = Bandeira("ELO", destinoCredito: null);
            var paraCaixa = Conta(12, "C", master);
            var semDestino = Conta(12, "C", elo);
            Conta(20, "C", elo);

            var mensagem = Baixa(Dia(13));

            Assert.Equal("A Bandeira de Cartão " + master + "-MASTER não pode baixar para " + caixa + "-1 por ser um CAIXA DIÁRIO.\n"
                         + "A Bandeira de Cartão " + elo + "-ELO está com a Conta Destinatário da Baixa INCONSISTENTE.\n", mensagem);
            using (var c = Contexto())
            {
                Assert.Equal("A RECEBER", Le(c, paraCaixa).situ_conta);
                Assert.Equal("A RECEBER", Le(c, semDestino).situ_conta);
                Assert.Empty(c.cash_conta_corrente);
                // brands ranked by their open receivables, fewest first
                Assert.Equal(new short[] { 0, 1 }, new[] { master, elo }.Select(b => c.cash_bandeira_cartao.First(p => p.codi_bandeira_cartao == b).indi_prioridade).ToArray());
            }
        }

        [Fact]
        public void Debito_vencido_no_domingo_baixa_na_segunda_e_nao_no_domingo()
        {
            var visa = Bandeira("VISA", destinoCredito: null, destinoDebito: banco);
            var conta = Conta(10, "D", visa);

            Assert.Equal("Sucesso", Baixa(Dia(10)));
            using (var c = Contexto()) Assert.Equal("A RECEBER", Le(c, conta).situ_conta);

            Assert.Equal("Sucesso", Baixa(Dia(11)));
            using (var c = Contexto())
            {
                Assert.Equal(Dia(11), Le(c, conta).data_recebimento);
                Assert.Equal(new[] { ("C", 1000m), ("D", 15m) }, c.cash_conta_corrente.OrderBy(p => p.tipo_movimento).ToList().Select(p => (p.tipo_movimento, p.valo_movimento.Value)).ToArray());
            }
        }

        [Fact]
        public void Parcela_de_venda_em_forma_com_baixa_automatica_entra_na_conta_da_forma_com_a_taxa_de_administracao()
        {
            short cliente, comConta, semConta;
            using (var c = Contexto())
            {
                var relacionamento = new geral_relacionamento { nome_razao_social = "CLIENTE", esta_civil = "N" };
                var formaComConta = new cash_forma_pagamento { desc_forma_pagamento = "CREDIARIO", codi_modalidade_venda = (short)Cash.Utilitarios.TipoMeioDePagamento.PrazoCrediario,
                    stat_baixa_automatica = true, codi_banco_caixa_baixa_automatica = banco, perc_taxa_adm = 2m };
                var formaSemConta = new cash_forma_pagamento { desc_forma_pagamento = "BOLETO", codi_modalidade_venda = (short)Cash.Utilitarios.TipoMeioDePagamento.BoletoBancario, stat_baixa_automatica = true };
                c.geral_relacionamento.AddObject(relacionamento);
                c.cash_forma_pagamento.AddObject(formaComConta);
                c.cash_forma_pagamento.AddObject(formaSemConta);
                c.SaveChanges();
                (cliente, comConta, semConta) = (relacionamento.codi_relacionamento, formaComConta.codi_forma_pagamento, formaSemConta.codi_forma_pagamento);
            }
            // A sale instalment (supra_venda_parcela) for each receivable, on its payment form
            Action<CashEntidades, cash_conta_receber> Parcela(short forma, short modalidade) => (c, conta) =>
            {
                c.supra_venda.AddObject(new supra_venda { codi_venda = conta.codi_conta_receber, codi_forma_pagamento = forma, tipo_atend_balcao_delivery = "B" });
                c.supra_venda_parcela.AddObject(new supra_venda_parcela { codi_venda_parcela = conta.codi_conta_receber, codi_venda = conta.codi_conta_receber,
                    codi_conta_receber = conta.codi_conta_receber, codi_forma_pagamento = forma, nume_modalidade = modalidade });
                c.SaveChanges();
            };
            var crediario = Conta(12, cliente: cliente, mais: Parcela(comConta, (short)Cash.Utilitarios.TipoMeioDePagamento.PrazoCrediario));
            var boleto = Conta(12, cliente: cliente, mais: Parcela(semConta, (short)Cash.Utilitarios.TipoMeioDePagamento.BoletoBancario));
            var semVenda = Conta(12, cliente: cliente);

            Assert.Equal("A Forma de Pagto BOLETO está sem Conta Banco Destinatário da Baixa Automática.\n", Baixa(Dia(13)));

            using (var c = Contexto())
            {
                Assert.Equal("LIQUIDADA", Le(c, crediario).situ_conta);
                Assert.Equal(banco, Le(c, crediario).cash_conta_receber_recebimento.Single().codi_banco_caixa);
                Assert.Equal("A RECEBER", Le(c, boleto).situ_conta);
                Assert.Equal("A RECEBER", Le(c, semVenda).situ_conta);
                Assert.Equal(new[] { ("C", 1000m), ("D", 20m) }, c.cash_conta_corrente.OrderBy(p => p.tipo_movimento).ToList().Select(p => (p.tipo_movimento, p.valo_movimento.Value)).ToArray());
            }
        }

        // FormaPagamento: the administration fee as typed, 2.5 %
        [Fact]
        public void Taxa_de_administracao_da_forma_guarda_as_casas_decimais()
        {
            using (var c = Contexto())
            {
                c.cash_forma_pagamento.AddObject(new cash_forma_pagamento { desc_forma_pagamento = "CARTAO", perc_taxa_adm = 2.5m });
                c.SaveChanges();
            }
            using (var c = Contexto())
                Assert.Equal(2.5m, c.cash_forma_pagamento.Single().perc_taxa_adm);
        }
    }
}
