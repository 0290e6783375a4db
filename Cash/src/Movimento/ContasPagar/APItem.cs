/*
 * Plain data holder for one accounts-payable entry: its document and instalment, issue and due
 * dates, amounts, history, cost centre, operational and ledger accounts, and an apportioned value.
 * It has no logic, so nothing here keeps ValorLiquido consistent with the other amounts.
 */
using System;

namespace Cash.Movimento.ContasPagar
{
    public class APItem
    {
        public string TituloAP { get; set; }
        public string Fornecedor { get; set; }
        public string NumeroDocumento { get; set; }
        public string ParcelaDocumento { get; set; }
        public string CarteiraCobranca { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorOriginal { get; set; }
        public decimal ValorJurosAcrescimos { get; set; }
        public decimal ValorDeducoes { get; set; }
        public decimal ValorLiquido { get; set; }
        public string Historico { get; set; }
        public string CentroDeCustoss { get; set; }
        public string ContaOperacional { get; set; }
        public string ContaContabil { get; set; }
        public decimal ValorRateio { get; set; }
    }
}
