/*
 * A one-way WPF converter that turns a municipality code into "name - state" text with a single
 * database lookup. Zero or unparsable codes show empty text without a query.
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
    public class ConversorMunicipioCodigoNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) 
                return "";
            int codigoMunicipio;
            // The code is parsed as an int here, and a failed parse leaves 0, which takes the
            // early empty return.
            int.TryParse(value.ToString(), out codigoMunicipio);
            if (codigoMunicipio == 0)
                return "";

            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                sistema_municipio objeto = contexto.sistema_municipio.FirstOrDefault(p => p.codi_municipio == codigoMunicipio);
                if (objeto != null)
                    return objeto.nome_municipio + " - " + objeto.esta_municipio;
                return "";
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
