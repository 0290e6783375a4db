/*
 * Two-way converter between a cost-centre key and its reduced code. Each call opens a new context
 * from the login connection string and queries the cost centres. Convert shows the reduced code
 * for a key. ConvertBack finds the key for typed text.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Titanium;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorCentroDeCustosCodigo : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            // short.Parse throws on text that is not a whole number within -32768..32767, such as
            // "40000" or "abc".
            short codigo = short.Parse(value.ToString());

            cash_centro_custo c = new CashEntidades(Login.ConexaoStringCash).cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == codigo);

            // On no match, Convert returns the boxed short key itself rather than a string.
            if (c != null)
                return c.nume_codigo_reduzido;
            else 
                return codigo;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            string textoDigitado = value.ToString();

            cash_centro_custo c = new CashEntidades(Login.ConexaoStringCash).cash_centro_custo.FirstOrDefault(p => p.nume_codigo_reduzido == textoDigitado);

            // ConvertBack returns null when no cost centre has exactly the typed reduced code.
            if (c != null)
                return c.codi_centro_custo;
            else
                return null;
        }
    }
}
