using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Linq;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.ContasReceber;
using MySql.Data.MySqlClient;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// The finance module's money rules as their screens run them: rows through a CashEntidades context
    /// (EF4 on MariaDB), the rule, SaveChanges, and the result read back through a fresh context.
    /// </summary>
    public class MovimentoFinanceiroTests : BancoTeste
    {
        static DateTime Dia(int dia) => new DateTime(2024, 3, dia);

        static global::Cash.cash_conta_corrente Lancamento(short conta, int dia, string tipo, decimal valor) =>
            new global::Cash.cash_conta_corrente { codi_banco_caixa = conta, data_movimento = Dia(dia), tipo_movimento = tipo, valo_movimento = valor };

        // A receivable of 1000.00 split 600/400 across two cost centres, due on the given day of March 2024.
        int ContaReceber(int vencimento, decimal recebido = 0, int diaRecebido = 0)
        {
            using (var contexto = Contexto())
            {
                var conta = new global::Cash.cash_conta_receber
                {
                    valo_documento = 1000m, valo_liquido = 1000m, valo_liquidado = recebido, valo_aberto = 1000m - recebido,
                    data_emissao = Dia(1), data_vencimento = Dia(vencimento), situ_conta = "A RECEBER"
                };
                conta.cash_conta_receber_rateio.Add(new global::Cash.cash_conta_receber_rateio { codi_centro_custo = 1, valo_rateio = 600m });
                conta.cash_conta_receber_rateio.Add(new global::Cash.cash_conta_receber_rateio { codi_centro_custo = 2, valo_rateio = 400m });
                if (recebido > 0)
                    conta.cash_conta_receber_recebimento.Add(new global::Cash.cash_conta_receber_recebimento { data_recebimento = Dia(diaRecebido), valo_recebimento = recebido });
                contexto.cash_conta_receber.AddObject(conta);
                contexto.SaveChanges();
                return conta.codi_conta_receber;
            }
        }

        // The receivables screen (ContasReceber.AtualizaTotais): the bill is read through the screen's context,
        // the rule runs on it, and the context is saved when the rule reports a change.
        void Atualiza(int codigo, Func<global::Cash.cash_conta_receber, bool> regra)
        {
            using (var contexto = Contexto())
            {
                if (regra(contexto.cash_conta_receber.First(p => p.codi_conta_receber == codigo))) contexto.SaveChanges();
            }
        }

        static global::Cash.cash_conta_receber Le(global::Cash.CashEntidades contexto, int codigo) =>
            contexto.cash_conta_receber.First(p => p.codi_conta_receber == codigo);

        [Fact]
        public void Saldo_final_e_creditos_menos_debitos_da_conta_ate_a_data_e_o_inicial_para_no_dia_anterior()
        {
            using (var contexto = Contexto())
            {
                contexto.cash_conta_corrente.AddObject(Lancamento(1, 1, "C", 1000m));
                contexto.cash_conta_corrente.AddObject(Lancamento(1, 4, "D", 300m));
                contexto.cash_conta_corrente.AddObject(Lancamento(1, 5, "D", 200m));
                contexto.cash_conta_corrente.AddObject(Lancamento(1, 6, "C", 50m));   // after the date
                contexto.cash_conta_corrente.AddObject(Lancamento(2, 2, "C", 999m));  // another account
                contexto.SaveChanges();
            }

            using (var contexto = Contexto())
            {
                var gerenciador = new GerenciadorContaCorrente();
                Assert.Equal(500m, gerenciador.ObterSaldoFinal(Dia(5), 1, contexto));
                Assert.Equal(700m, gerenciador.ObterSaldoInicial(Dia(5), 1, contexto));
                Assert.Equal(0m, gerenciador.ObterSaldoFinal(Dia(5), 3, contexto));
            }
        }

        [Fact]
        public void Conta_vencida_recebe_multa_sobre_o_documento_e_juros_diarios_sobre_o_principal_e_o_rateio_acompanha()
        {
            var codigo = ContaReceber(vencimento: 5); // Tuesday 05/03/2024
            Atualiza(codigo, c => GerenciadorContasReceber.AtualizaMultaIndividual(c, 2m, Dia(15)));
            Atualiza(codigo, c => GerenciadorContasReceber.AtualizaJurosIndividual(c, 0.1m, Dia(15)));

            using (var contexto = Contexto())
            {
                var conta = Le(contexto, codigo);
                Assert.Equal(20.00m, conta.cash_conta_receber_dedu_acres.Single(p => p.tipo_dedu_acres == "M").valo_dedu_acres);
                Assert.Equal(10.00m, conta.cash_conta_receber_dedu_acres.Single(p => p.tipo_dedu_acres == "J").valo_dedu_acres); // 1.00 a day x 10 days
                Assert.Equal(1030.00m, conta.valo_liquido);
                Assert.Equal(1030.00m, conta.valo_aberto);
                Assert.Equal(new decimal?[] { 618m, 412m }, conta.cash_conta_receber_rateio.OrderBy(p => p.codi_centro_custo).Select(p => p.valo_rateio).ToArray());
            }
        }

        [Fact]
        public void Juros_apos_recebimento_parcial_contam_do_ultimo_recebimento_ate_a_data_da_atualizacao()
        {
            var codigo = ContaReceber(vencimento: 5, recebido: 400m, diaRecebido: 10);
            Atualiza(codigo, c => GerenciadorContasReceber.AtualizaJurosIndividual(c, 0.1m, Dia(15)));

            using (var contexto = Contexto())
            {
                var conta = Le(contexto, codigo);
                Assert.Equal(3.00m, conta.cash_conta_receber_dedu_acres.Single(p => p.tipo_dedu_acres == "J").valo_dedu_acres); // 0.60 a day on 600 open x 5 days
                Assert.Equal(603.00m, conta.valo_aberto);
            }
        }

        [Fact]
        public void Vencimento_no_sabado_tem_carencia_ate_segunda_e_depois_cobra_desde_o_vencimento()
        {
            var codigo = ContaReceber(vencimento: 9); // Saturday 09/03/2024
            Atualiza(codigo, c => GerenciadorContasReceber.AtualizaMultaIndividual(c, 2m, Dia(12)));
            // Received on Monday after all (on time): the fine goes and the net value returns to the document's
            Atualiza(codigo, c => GerenciadorContasReceber.AtualizaMultaIndividual(c, 2m, Dia(11)));
            Atualiza(codigo, c => GerenciadorContasReceber.AtualizaJurosIndividual(c, 0.1m, Dia(12)));

            using (var contexto = Contexto())
            {
                var conta = Le(contexto, codigo);
                Assert.DoesNotContain(conta.cash_conta_receber_dedu_acres, p => p.tipo_dedu_acres == "M");
                Assert.Equal(3.00m, conta.cash_conta_receber_dedu_acres.Single(p => p.tipo_dedu_acres == "J").valo_dedu_acres); // 09/03 -> 12/03
                Assert.Equal(1003.00m, conta.valo_liquido);
            }
        }
    }
}
