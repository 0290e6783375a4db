/*
 * Extracts the leading token of a boleto file path for display: the text after the last backslash
 * and before the first underscore.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorExtraiNossoNumeroNomeArquivoBoleto : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // For example, "pasta\000123_remessa.pdf" gives "000123", and a name with no
                // underscore is returned whole. Any exception, including a null value, yields an
                // empty string.
                return value.ToString()
                    .Split('\\')
                    .Last()
                    .Split('_')
                    .First();
            }
            catch (Exception)
            {
                return "";
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new NotImplementedException();
        }
    }
}
