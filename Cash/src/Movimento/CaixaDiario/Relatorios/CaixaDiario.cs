/*
 * Declares two classes made only of auto-properties, which hold the data of one daily-cash
 * movement and of one apportionment item. Both carry a codiLancamento property.
 */
using System;

namespace Cash.Movimento.CaixaDiario.Relatorios
{
    /// <summary>
    /// Entry and exit amounts are held in separate decimal properties beside a running valorSaldo.
    /// origemMovimento is typed object, so it accepts a value of any type.
    /// </summary>
    public class caixaDiario
    {
        public int codiLancamento { get; set; }
        public Int16 codiCaixaDiario { get; set; }
        public string nomeCaixaDiario { get; set; }
        public DateTime dataMovimento { get; set; }
        public string historicoMovimento { get; set; }
        public string numeDocumento { get; set; }
        public decimal valorMovimentoEntrada { get; set; }
        public decimal valorMovimentoSaida { get; set; }
        public string tipoMovimento { get; set; }
        public string utilizaCreditoCliente { get; set; }
        public decimal valorSaldo { get; set; }
        public object origemMovimento { get; set; }
        public string nomeContaOperacional { get; set; }
        public string nomeFormaDePagamento { get; set; }
        public string nomeDepartamento { get; set; }
        public string nomeProduto { get; set; }
        public string codigoProduto { get; set; }
    }

    /// <summary>
    /// Carries one apportionment account, its code and name, a direction in tipoEntradaSaida and an
    /// amount in valorLancamento.
    /// </summary>
    public class CaixaManualRateioItem
    {
        public int codiLancamento { get; set; }
        public Int16 codigoContaRateio { get; set; }
        public string nomeContaRateio { get; set; }
        public string tipoEntradaSaida { get; set; }
        public decimal valorLancamento { get; set; }
    }
}
