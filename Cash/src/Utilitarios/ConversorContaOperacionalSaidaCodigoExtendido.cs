/*
 * Two-way converter between an operational-account key and its extended code. Only accounts whose
 * tipo_natureza_conta is "D" are considered. Each direction opens a new context from the login
 * connection string. Convert falls back to the number itself when no match exists. ConvertBack
 * gives null for unknown text.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Titanium;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorContaOperacionalSaidaCodigoExtendido : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            // short.Parse throws on non-numeric text or on a number beyond the range of a short.
            short codigo = short.Parse(value.ToString());

            // A key belonging to an account of another nature is treated as not found.
            cash_conta_operacional c = new CashEntidades(Login.ConexaoStringCash).cash_conta_operacional.Where(p => p.tipo_natureza_conta == "D").FirstOrDefault(p => p.codi_conta_operacional == codigo);

            if (c != null)
            {
                return c.nume_codigo_extendido;
            }
            else
            {
                // This fallback is the boxed short, not a string.
                return codigo;
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            string textoDigitado = value.ToString();

            // The lookup needs an exact match of the typed text, restricted to the same "D"
            // nature.
            cash_conta_operacional c = new CashEntidades(Login.ConexaoStringCash).cash_conta_operacional.Where(p => p.tipo_natureza_conta == "D").FirstOrDefault(p => p.nume_codigo_extendido == textoDigitado);

            if (c != null)
            {
                return c.codi_conta_operacional;
            }
            else
            {
                return null;
            }
        }
    }
}
