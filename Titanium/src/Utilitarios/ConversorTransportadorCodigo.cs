/*
 * A one-way WPF converter that shows a carrier's name for its key, making one query in a new
 * database context per call. An unknown key shows empty text, and the reverse direction passes the
 * text through.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Linq;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorTransportadorCodigo : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";

            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The value's text must parse as a short, or short.Parse throws.
                short codigo = short.Parse(value.ToString());
                geral_transportador objeto = contexto.geral_transportador.FirstOrDefault(p => p.codi_transportador == codigo);
                if (objeto != null)
                    return objeto.nome_transportador;
                return "";
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
