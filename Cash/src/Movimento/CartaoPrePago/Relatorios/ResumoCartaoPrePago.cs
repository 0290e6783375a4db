/*
 * Holds a cash register summary: opening and closing data, the money coming in and going out, and
 * the amounts taken per payment type. The setters do not keep the totals up to date; only the
 * Calcula methods fill them. CalculaSaldoFinal reads TotalEntradas and TotalSaidas as stored, so
 * CalculaTotaEntradas and CalculaTotalSaidas must run before it.
 */
using System;

namespace Cash.Movimento.CartaoPrePago.Relatorios
{
    public class ResumoCartaoPrePago
    {

        public string CodiCaixa { get; set; }
        public string NomeCaixa { get; set; }
        public string NumeroMovimento { get; set; }
        public DateTime DataHoraAbertura { get; set; }
        public DateTime DataHoraFechamento { get; set; }
        public string NomeUsuarioAbertura { get; set; }
        public string NomeUsuarioFechamento { get; set; }
        public DateTime DataHoraResumo { get; set;}
        public decimal SaldoInicial { get; set; }
        public decimal TrocoAberturaCaixa { get; set; }
        public decimal SuprimentosCaixa { get; set; }
        public decimal VendasDinheiro { get; set; }
        public decimal RecebimContasDinheiro { get; set; }
        public decimal EntradaTransFinanceiras { get; set; }
        public decimal TotalEntradas { get; set; }
        public decimal TotalTroco { get; set; }
        public decimal PagamentoContasNP { get; set; }
        public decimal PagamentoContasProv { get; set; }
        public decimal SangriasRemessas { get; set; }
        public decimal SaidaTransFinanceiras { get; set; }
        public decimal TotalSaidas { get; set; }
        public decimal SaldoFinal { get; set; }
        public decimal Dinheiro { get; set; }
        public decimal CartaoCredito { get; set; }
        public decimal CartaoDebito { get; set; }
        public decimal ChequeVista { get; set; }
        public decimal ChequePrazo { get; set; }
        public decimal AprazoCredLoja { get; set; }
        public decimal ValeTroco { get; set; }
        public decimal TrocaDevolucao { get; set; }
        public decimal ValeAlimentacao { get; set; }
        public decimal ValePresente { get; set; }
        public decimal ValeCombustivel { get; set; }
        public decimal TotalVendasMovimentos { get; set; }

        /// <summary>
        /// SaldoInicial counts as an entry, so the opening balance is part of TotalEntradas and
        /// carries into SaldoFinal.
        /// </summary>
        public void CalculaTotaEntradas()
        {
            TotalEntradas = SaldoInicial +
                            TrocoAberturaCaixa +
                            SuprimentosCaixa +
                            VendasDinheiro +
                            RecebimContasDinheiro + 
                            EntradaTransFinanceiras;
        }

        public void CalculaTotalSaidas()
        {
            TotalSaidas = PagamentoContasNP +
                          PagamentoContasProv +
                          SangriasRemessas +
                          SaidaTransFinanceiras;
        }

        /// <summary>
        /// Example: TotalEntradas 500 and TotalSaidas 120 give SaldoFinal 380. If the totals were
        /// not recalculated first, the result uses their old values.
        /// </summary>
        public void CalculaSaldoFinal()
        {
            SaldoFinal = TotalEntradas - TotalSaidas;
        }

        /// <summary>
        /// Adds the ten per-payment-type amounts into TotalVendasMovimentos. It is separate from
        /// SaldoFinal, and none of the other totals read it.
        /// </summary>
        public void CalculaTotalVendasMovimentos()
        {
            TotalVendasMovimentos = Dinheiro + CartaoDebito +
            CartaoCredito + ChequeVista + ChequePrazo + AprazoCredLoja +
            ValeTroco + ValeAlimentacao + ValePresente + ValeCombustivel;
        }
    }
}
