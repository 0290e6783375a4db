/*
 * A one-way WPF converter that shows a company's legal name for its key, queried per call in its
 * own database context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Linq;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorNomeEmpresa : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) 
                return "";
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The key is read through its text form and must fit a short.
                short codigo = short.Parse(value.ToString());
                sistema_empresa objeto = contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigo);
                if (objeto != null)
                    return objeto.nome_razao_social;
                // An unknown key shows "???" rather than empty text, so a missing company stays
                // visible.
                return "???";
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
