/*
 * Holds one prepaid card movement as a report row, with credit and debit in separate amounts and
 * the running balance after that movement.
 */
using System;

namespace Cash.Movimento.CartaoPrePago.Relatorios
{
    public class CartaoPrePago
    {
        public int codiLancamento { get; set; }
        public string nomeCartaoPrePago { get; set; }
        public DateTime dataMovimento { get; set; }
        public string historioMovimento { get; set; }
        public string numeDocumento { get; set; }
        public decimal valorMovimentoCredito { get; set; }
        public decimal valorMovimentoDebito { get; set; }
        public string tipoMovimento { get; set; }
        public decimal valorSaldo { get; set; }
  
    }

}
