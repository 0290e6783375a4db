using System;
using System.Globalization;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// CPF gravado só com os dígitos e mostrado com a máscara (TrataString.FormataCpf); de volta, só os dígitos.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorCpf : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? "" : value.ToString().FormataCpf();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? "" : value.ToString().RemoveNaoNumeros();
        }
    }
}
