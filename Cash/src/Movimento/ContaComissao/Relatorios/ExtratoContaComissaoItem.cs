/*
 * Holds one row of the commission account statement, filled in by RelatorioWindow. Its defaults
 * are zero, empty strings and DateTime.MinValue.
 */
namespace Cash.Movimento.ContaComissao.Relatorios
{
    using System;

    public class ExtratoContaComissaoItem
    {
        public int codiLancamento = 0;
        public short codigoSafra = 0;  
        public string nomeSafra = "";
        public string nomeVendedorRepresentante = "";
        public DateTime dataMovimento = DateTime.MinValue;
        public string historicoLancamento = "";
        public string numeDocumento = "";
        public decimal valorCredito = 0;
        public decimal valorDebito = 0;
        public decimal valorSaldoInicial = 0;
        public decimal valorSaldoFinal = 0;
    }
}
