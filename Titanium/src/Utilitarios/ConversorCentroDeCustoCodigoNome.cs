/*
 * A WPF binding converter that shows a cost centre's name for its numeric code, looking it up in
 * the database on every conversion; converting back returns the displayed text unchanged.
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
    public class ConversorCentroDeCustoCodigoNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) 
                return "";
            // A new entity context is opened and disposed inside each call, so every displayed
            // value costs one query.
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The code is read through its text form and must fit a short; short.Parse throws
                // otherwise.
                short codigoCentro = short.Parse(value.ToString());
                cash_centro_custo objeto = contexto.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == codigoCentro);
                if (objeto != null)
                    return objeto.nome_centro_custo;
                return "";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
