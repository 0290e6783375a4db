/*
 * A two-way WPF converter between a unit-of-measure key and its unit text, querying the database
 * once per call in each direction. Distinct markers separate the forward failures on screen: "??"
 * for a null value and "!!" for a key with no row. Typed text with no exact match converts back to
 * 0.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorUnidadeMedidaNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "??";
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                short codigo = 0;
                // An unparsable value leaves codigo at 0, which is then looked up like any other
                // key and shows "!!" unless a row has key 0.
                short.TryParse(value.ToString(), out codigo);
                geral_unidade_medida objeto = contexto.geral_unidade_medida.FirstOrDefault(p => p.codi_unidade_medida == codigo);
                if(objeto!=null)
                    return objeto.unid_medida;
                return "!!";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return 0;
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string textoDigitado = value.ToString();
                // The typed unit must equal unid_medida exactly, since no trimming or case folding
                // is applied.
                geral_unidade_medida objeto = contexto.geral_unidade_medida.FirstOrDefault(p => p.unid_medida == textoDigitado);
                if (objeto == null)
                    return 0;
                return objeto.codi_unidade_medida;
            }
        }
    }
}
