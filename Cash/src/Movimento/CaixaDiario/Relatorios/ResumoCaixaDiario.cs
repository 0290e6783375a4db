/*
 * Holds the figures of one cash-drawer movement summary: identifying and opening/closing data, the
 * cash entries and exits that make up the drawer balance, and breakdowns of sales and account
 * receipts by payment type. The caller sets the component properties, then the Calcula methods
 * write the total properties from them. Nothing is recomputed automatically, so each total
 * reflects its components only as they stood when its method last ran. CalculaSaldoFinal reads
 * TotalEntradas and TotalSaidas, so CalculaTotalEntradas and CalculaTotalSaidas must run before
 * it.
 */
using System;
using System.Collections.Generic;

namespace Cash.Movimento.CaixaDiario.Relatorios
{
    public class ResumoCaixaDiario
    {
        public string CodiCaixa { get; set; }
        public string NomeCaixa { get; set; }
        public string NumeroMovimento { get; set; }
        public DateTime DataHoraAbertura { get; set; }
        public DateTime DataHoraFechamento { get; set; }
        public string NomeUsuarioAbertura { get; set; }
        public string NomeUsuarioFechamento { get; set; }
        public DateTime DataHoraResumo { get; set; }
        public DateTime DataMovimentoCaixaUnico { get; set; }

        public decimal SaldoInicial { get; set; }
        /// <summary>
        /// Public field rather than a property, with no initializer, so it stays null until a
        /// caller assigns a list.
        /// </summary>
        public List<TicketVendaItem> TicketVendaItemLista;
        public bool MovimentoAnteriorAberto { get; set; }
        public short CodigoBancoPix { get; set; }
        public decimal TrocoAberturaCaixa { get; set; }
        public decimal SuprimentosCaixa { get; set; }
        public decimal OutrasEntradasManual { get; set; }
        public decimal VendasDinheiro { get; set; }
        public decimal RecebimDiferencaTroca { get; set; }
        public decimal RecebimContasDinheiro { get; set; }
        public decimal EntradaTransFinanceiras { get; set; }
        public decimal EstornoSaidas { get; set; }
        /// <summary>
        /// Written only by CalculaTotalEntradas; changing an entry component afterwards leaves this
        /// value stale until the method runs again.
        /// </summary>
        public decimal TotalEntradas { get; set; }
        public decimal EntradaCreditoCliente { get; set; }

        public decimal TrocoDeChequeEmDinheiro { get; set; }
        public decimal TrocoDeChequeEmValeHaver { get; set; }
        public decimal TrocoDePixEmDinheiro { get; set; }
        public decimal TrocoDePixEmValeHaver { get; set; }

        public decimal PagamentoContasNP { get; set; }
        public decimal PagamentoContasProv { get; set; }
        public decimal PagamentoDiferencaTroca { get; set; }
        public decimal SangriasRemessas { get; set; }
        public decimal SaidaTransFinanceiras { get; set; }
        public decimal EstornoEntradas { get; set; }
        /// <summary>
        /// Written only by CalculaTotalSaidas, which must run before CalculaSaldoFinal reads this
        /// value.
        /// </summary>
        public decimal TotalSaidas { get; set; }

        /// <summary>
        /// Can be negative when the exits exceed the opening balance plus the entries.
        /// </summary>
        public decimal SaldoFinal { get; set; }

        public decimal VendaDinheiro { get; set; }
        public decimal VendaCartaoCreditoMaq { get; set; }
        public decimal VendaCartaoCreditoTef { get; set; }
        public decimal VendaCartaoDebitoMaq { get; set; }
        public decimal VendaCartaoDebitoTef { get; set; }
        public decimal VendaChequeAVista { get; set; }
        public decimal VendaChequePrazo { get; set; }
        public decimal VendaCredBancoCaixa { get; set; }

        public decimal VendaPix { get; set; }

        public decimal VendaAprazoCredLoja { get; set; }
        public decimal VendaValeHaver { get; set; }
        public decimal VendaTrocaDevolucao { get; set; }

        public decimal VendaValeAlimentacao { get; set; }
        public decimal VendaValePresente { get; set; }
        public decimal VendaValeCombustivel { get; set; }
        public decimal VendaCreditoCliente { get; set; }

        public decimal TotalVendas { get; set; }

        public decimal RecebtoContaDinheiro { get; set; }
        public decimal RecebtoContaCartaoCreditoMaq { get; set; }
        public decimal RecebtoContaCartaoCreditoTef { get; set; }
        public decimal RecebtoContaCartaoDebitoMaq { get; set; }
        public decimal RecebtoContaCartaoDebitoTef { get; set; }
        public decimal RecebtoContaChequeAVista { get; set; }
        public decimal RecebtoContaChequePrazo { get; set; }
        public decimal RecebtoCredBancoCaixa { get; set; }
        public decimal RecebtoContaAprazoCredLoja { get; set; }
        public decimal RecebtoContaValeHaver { get; set; }
        public decimal RecebtoContaTrocaDevolucao { get; set; }
        public decimal RecebtoContaValeAlimentacao { get; set; }
        public decimal RecebtoContaValePresente { get; set; }
        public decimal RecebtoContaValeCombustivel { get; set; }
        public decimal RecebtoContaCreditoCliente { get; set; }

        public decimal TotalRecebtoContas { get; set; }

        public void CalculaTotalEntradas()
        {
            // Sums the nine entry components. SaldoInicial is kept out here because
            // CalculaSaldoFinal adds it separately. Decimal addition throws OverflowException
            // rather than wrapping if the sum exceeds the decimal range.
            TotalEntradas = TrocoAberturaCaixa + SuprimentosCaixa + OutrasEntradasManual + VendasDinheiro +
                RecebimDiferencaTroca + RecebimContasDinheiro + EntradaTransFinanceiras + EstornoSaidas + EntradaCreditoCliente;

        }
        public void CalculaTotalSaidas()
        {
            // Sums the six exit components into TotalSaidas, overwriting any earlier value, so
            // repeated calls give the same result.
            TotalSaidas = PagamentoContasNP + PagamentoContasProv +
                PagamentoDiferencaTroca + SangriasRemessas + SaidaTransFinanceiras + EstornoEntradas;
        }
        /// <summary>
        /// Uses the stored totals, not their components. For example, SaldoInicial 100,
        /// TotalEntradas 250 and TotalSaidas 80 give (100 + 250) - 80 = 270. If neither total
        /// method has run, both totals are 0 and SaldoFinal equals SaldoInicial.
        /// </summary>
        public void CalculaSaldoFinal() { SaldoFinal = (SaldoInicial + TotalEntradas) - TotalSaidas; }

        public void CalculaTotalVendasMovimentos()
        {
            // Adds the per-payment-type sale amounts into TotalVendas. It reads none of the drawer
            // totals, so it can run in any order relative to the other Calcula methods.
            TotalVendas = VendaDinheiro + VendaCartaoDebitoMaq + VendaCartaoDebitoTef + VendaCartaoCreditoMaq +
                VendaCartaoCreditoTef + VendaChequeAVista + VendaChequePrazo + VendaCredBancoCaixa + VendaPix + VendaAprazoCredLoja + VendaValeHaver +
                VendaValeAlimentacao + VendaValePresente + VendaValeCombustivel + VendaCreditoCliente;
        }

        public void CalculaTotalRecebtoContas()
        {
            // Same pattern for account receipts, summed into TotalRecebtoContas. Like the other
            // Calcula methods, it replaces the previous total on each call rather than
            // accumulating.
            TotalRecebtoContas = RecebtoContaDinheiro + RecebtoContaCartaoDebitoMaq + RecebtoContaCartaoDebitoTef +
                RecebtoContaCartaoCreditoMaq + RecebtoContaCartaoCreditoTef + RecebtoContaChequeAVista + RecebtoContaChequePrazo +
                RecebtoCredBancoCaixa + RecebtoContaAprazoCredLoja + RecebtoContaValeHaver + RecebtoContaValeAlimentacao +
                RecebtoContaValePresente + RecebtoContaValeCombustivel + RecebtoContaCreditoCliente;
        }
    }
}
