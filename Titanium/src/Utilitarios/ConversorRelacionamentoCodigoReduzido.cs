/*
 * A two-way WPF converter between a relationship's internal key and its short code. Both
 * directions parse the incoming value as a short and return 0 early for null, zero or unparsable
 * input. Otherwise each looks up one row in a new database context and returns 0 when no row
 * matches.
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
    public class ConversorRelacionamentoCodigoReduzido : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return 0;
            short codigo;
            short.TryParse(value.ToString(), out codigo);
	        // Returning early here keeps a blank or zero field from reaching the database.
	        if(codigo == 0)
                return 0;

            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                geral_relacionamento objeto = contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == codigo);
                if (objeto != null)
                    return objeto.nume_codigo_reduzido;
                return (short)0;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return 0;
            short codigo;
            short.TryParse(value.ToString(), out codigo);
            if(codigo == 0)
                return 0;

            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // This searches by nume_codigo_reduzido, so if several rows share a short code,
                // the key comes from whichever row the query returns first.
                geral_relacionamento objeto = contexto.geral_relacionamento.FirstOrDefault(p => p.nume_codigo_reduzido == codigo);
                if(objeto!=null)
                    return objeto.codi_relacionamento;
                return 0;
            }
        }
    }
}
