/*
 * Shows a boleto's due date from its code by looking up the boleto row. The date comes from its
 * receivable when codi_conta_receber is positive, and otherwise from its receivable grouping when
 * that code is positive. A missing row, a null date, or a non-positive or unparsable code yields
 * an empty string, and the date uses the current culture's short format.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorVenctoBoleto : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int codigoBoleto;

            string dataVencto = "";

            // Both checks sit in one condition, so "0", "-5" or non-numeric text return early
            // without opening a context.
            if (value == null || !(int.TryParse(value.ToString(), out codigoBoleto) && codigoBoleto > 0))
                return "";

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                //Busca o Boleto
                var boleto = contexto.cash_boleto_cobranca.FirstOrDefault(p => p.codi_boleto_cobranca == codigoBoleto);

                //Verifica se foi passado o codigo da tabela conta_receber
                if (boleto != null)
                {

                    // The receivable takes precedence. The grouping is only consulted when the
                    // boleto has no positive receivable code, and it is not consulted even if the
                    // receivable row itself is not found.
                    if (boleto.codi_conta_receber > 0)
                    {
                        var contaReceber = contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == boleto.codi_conta_receber);

                        if (contaReceber != null)
                            dataVencto = contaReceber.data_vencimento.HasValue ? contaReceber.data_vencimento.Value.ToShortDateString() : "";
                        //Verifica se foi passado o codigo da tabela conta_receber_agrupamento
                    }
                    else if (boleto.codi_agrupamento_conta_receber > 0)
                    {
                        var contaReceberAgrupamento = contexto.cash_agrupamento_conta_receber
                            .FirstOrDefault(p => p.codi_agrupamento_conta_receber == boleto.codi_agrupamento_conta_receber);

                        if (contaReceberAgrupamento != null)
                            dataVencto = contaReceberAgrupamento.data_vencimento.ToShortDateString();
                    }


                }
            }

            return dataVencto;
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
