/*
 * Holds one row of a payables report as a flat set of public auto-properties with no logic. The
 * row covers document and payee identifiers, collection wallet and cost center names, issue, due
 * and payment dates, amounts and history, and the figures for a partial or total payment.
 */
using System;

namespace Cash.Movimento.ContasPagar.Relatorios
{
    public class ContasPagarRelatorio
    {
        public int codigoContaPagar { get; set; }
        public int codigoFavorecido { get; set; }
        public string nomeFavorecido { get; set; }
        public string nomeCarteiraCobranca { get; set; }
        public string nomeCentroDeCustos { get; set; }
        public DateTime dataEmissao { get; set; }
        public DateTime dataVencimento { get; set; }
        /// <summary>
        /// Kept as a separate string beside dataVencimento, so nothing here keeps the two in step.
        /// </summary>
        public string AnoMesVencimento { get; set; }
        public DateTime dataPagamento { get; set; }
        public string numeroDocumento { get; set; }
        public decimal valorDocumento { get; set; }
        public decimal valorLiquido { get; set; }
        public decimal valorAberto { get; set; }
        public decimal valorLiquidado { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal DeducaoDesconto { get; set; }
        public string historicoDocumento { get; set; }
        public short indicePagamentoParcialTotal { get; set; }
        public DateTime dataPagamentoParcialTotal { get; set; }
        public decimal valorPagamentoParcialTotal { get; set; }
        public string historicoPagamentoParcialTotal { get; set; }
    }
}
