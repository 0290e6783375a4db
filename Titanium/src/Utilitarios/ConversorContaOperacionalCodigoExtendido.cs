/*
 * A two-way WPF converter between an operational account's key and its stored extended code text.
 * Each direction opens its own database context and makes one lookup. Forward, the key shows its
 * extended code, or empty text when the key is unknown. Back, the typed code text is matched
 * exactly to find the key, giving 0 when nothing matches.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorContaOperacionalCodigoExtendido : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";

            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                short codigo = short.Parse(value.ToString());
                cash_conta_operacional objeto = contexto.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == codigo);
                if (objeto != null)
                    return objeto.nume_codigo_extendido;
                return "";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string textoDigitado = value.ToString();
                // No trimming or reformatting is done, so the typed text must equal
                // nume_codigo_extendido exactly to match.
                cash_conta_operacional objeto = contexto.cash_conta_operacional.FirstOrDefault(p => p.nume_codigo_extendido == textoDigitado);
                if (objeto == null)
                    return 0;
                return objeto.codi_conta_operacional;
            }

        }
    }
}
