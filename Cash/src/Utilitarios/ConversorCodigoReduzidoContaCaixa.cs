/*
 * Two-way converter between an account key and its reduced code, limited to accounts whose
 * tipo_banco_caixa is "C". Convert parses the key and looks it up in a context that it disposes
 * afterwards. ConvertBack maps typed text back to the key. Both directions query the database on
 * every call.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Titanium;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorCodigoReduzidoContaCaixa : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            // The empty default is what a null value or an unmatched key displays.
            string codigoTextoReduzido = "";

            if (value != null)
            {
                short codigoConta = short.Parse(value.ToString());

                using (CashEntidades contexto = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Only type "C" records are searched, so a key belonging to another type
                    // displays blank, just like an unknown key.
                    cash_banco_caixa conta =  contexto.cash_banco_caixa.Where(p => p.tipo_banco_caixa == "C").FirstOrDefault(p => p.codi_banco_caixa == codigoConta);
                    if (conta != null)
                        codigoTextoReduzido = conta.nume_codigo_reduzido;

                }
            }

            return codigoTextoReduzido;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            string textoDigitado = value.ToString();

            // ConvertBack uses the same "C" filter, so typed codes of other account types give
            // null.
            cash_banco_caixa c = new CashEntidades(Login.ConexaoStringCash).cash_banco_caixa.Where(p => p.tipo_banco_caixa == "C").FirstOrDefault(p => p.nume_codigo_reduzido == textoDigitado);

            if (c != null)
                return c.codi_banco_caixa;
            else
                return null;
        }
    }
}
