/*
 * One-way display converter that turns an operational-account key into "key. name". It parses the
 * value leniently and reads the account name from a context opened and disposed within the call.
 * Any failure to find an account yields an empty string. ConvertBack passes its input through
 * unchanged.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Titanium;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorContaOperacionalCodigob : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            // A value that does not parse, or none, leaves codigo at 0, and the lookup is skipped.
            int codigo = 0;
            int.TryParse(value?.ToString(), out codigo);

            string descricao = "";

            // Zero and negative keys never reach the database.
            if (codigo > 0)
            {
                using (CashEntidades contexto = new CashEntidades(Login.ConexaoStringCash))
                {
                    cash_conta_operacional conta = contexto.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == codigo);

                    if (conta != null)
                    {
                        // Example: key 12 with name "Vendas" displays "12. Vendas".
                        descricao = conta.codi_conta_operacional.ToString() + ". " + conta.nome_conta_operacional;
                    }
                }
            }
            
            return descricao;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Returning the input means the displayed text is what goes back to the source.
            return value;
        }
    }
}
