using Cash.Movimento.CaixaDiario.Relatorios;
using Cash.Movimento.CartaoPrePago.Relatorios;
using Xunit;

namespace Enterprise.Tests.Movimento
{
    // The closing figures of a till session (cash book and prepaid card), as their summary printers
    // (GeradorResumoCaixaDiario / GeradorResumoCartaoPrePago) compute them after filling the summary.
    // Each term gets its own power of two, so a term left out or counted twice shows in the total.
    public class ResumoCaixaTests
    {
        [Fact]
        public void CaixaDiario_saldo_final_e_o_inicial_mais_as_entradas_menos_as_saidas_em_dinheiro()
        {
            var resumo = new ResumoCaixaDiario
            {
                SaldoInicial = 1000m,
                TrocoAberturaCaixa = 1m, SuprimentosCaixa = 2m, OutrasEntradasManual = 4m, VendasDinheiro = 8m,
                RecebimDiferencaTroca = 16m, RecebimContasDinheiro = 32m, EntradaTransFinanceiras = 64m,
                EstornoSaidas = 128m, EntradaCreditoCliente = 256m,
                PagamentoContasNP = 0.01m, PagamentoContasProv = 0.02m, PagamentoDiferencaTroca = 0.04m,
                SangriasRemessas = 0.08m, SaidaTransFinanceiras = 0.16m, EstornoEntradas = 0.32m,
                VendaCartaoCreditoTef = 5000m, RecebtoContaChequePrazo = 5000m // not cash: no part of the balance
            };

            resumo.CalculaTotalEntradas();
            resumo.CalculaTotalSaidas();
            resumo.CalculaSaldoFinal();

            Assert.Equal(511m, resumo.TotalEntradas);
            Assert.Equal(0.63m, resumo.TotalSaidas);
            Assert.Equal(1510.37m, resumo.SaldoFinal);
        }

        [Fact]
        public void CaixaDiario_totais_de_vendas_e_recebimentos_somam_cada_meio_de_pagamento_menos_troca()
        {
            var resumo = new ResumoCaixaDiario
            {
                VendaDinheiro = 1m, VendaCartaoDebitoMaq = 2m, VendaCartaoDebitoTef = 4m, VendaCartaoCreditoMaq = 8m,
                VendaCartaoCreditoTef = 16m, VendaChequeAVista = 32m, VendaChequePrazo = 64m, VendaCredBancoCaixa = 128m,
                VendaPix = 256m, VendaAprazoCredLoja = 512m, VendaValeHaver = 1024m, VendaValeAlimentacao = 2048m,
                VendaValePresente = 4096m, VendaValeCombustivel = 8192m, VendaCreditoCliente = 16384m,
                VendaTrocaDevolucao = 0.5m,
                RecebtoContaDinheiro = 1m, RecebtoContaCartaoDebitoMaq = 2m, RecebtoContaCartaoDebitoTef = 4m,
                RecebtoContaCartaoCreditoMaq = 8m, RecebtoContaCartaoCreditoTef = 16m, RecebtoContaChequeAVista = 32m,
                RecebtoContaChequePrazo = 64m, RecebtoCredBancoCaixa = 128m, RecebtoContaAprazoCredLoja = 256m,
                RecebtoContaValeHaver = 512m, RecebtoContaValeAlimentacao = 1024m, RecebtoContaValePresente = 2048m,
                RecebtoContaValeCombustivel = 4096m, RecebtoContaCreditoCliente = 8192m,
                RecebtoContaTrocaDevolucao = 0.5m
            };

            resumo.CalculaTotalVendasMovimentos();
            resumo.CalculaTotalRecebtoContas();

            Assert.Equal(32767m, resumo.TotalVendas);
            Assert.Equal(16383m, resumo.TotalRecebtoContas);
        }

        [Fact]
        public void CartaoPrePago_saldo_final_conta_o_saldo_inicial_como_entrada()
        {
            var resumo = new ResumoCartaoPrePago
            {
                SaldoInicial = 1000m,
                TrocoAberturaCaixa = 1m, SuprimentosCaixa = 2m, VendasDinheiro = 4m, RecebimContasDinheiro = 8m,
                EntradaTransFinanceiras = 16m,
                PagamentoContasNP = 0.01m, PagamentoContasProv = 0.02m, SangriasRemessas = 0.04m, SaidaTransFinanceiras = 0.08m,
                Dinheiro = 1m, CartaoDebito = 2m, CartaoCredito = 4m, ChequeVista = 8m, ChequePrazo = 16m, AprazoCredLoja = 32m,
                ValeTroco = 64m, ValeAlimentacao = 128m, ValePresente = 256m, ValeCombustivel = 512m, TrocaDevolucao = 0.5m
            };

            resumo.CalculaTotaEntradas();
            resumo.CalculaTotalSaidas();
            resumo.CalculaSaldoFinal();
            resumo.CalculaTotalVendasMovimentos();

            Assert.Equal(1031m, resumo.TotalEntradas);
            Assert.Equal(0.15m, resumo.TotalSaidas);
            Assert.Equal(1030.85m, resumo.SaldoFinal);
            Assert.Equal(1023m, resumo.TotalVendasMovimentos);
        }
    }
}
