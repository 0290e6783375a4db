using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Colours a balance by its sign: negative in red, zero and positive in blue.
    /// </summary>
    [ValueConversion(typeof(decimal), typeof(Brush))]
    public class ConversorTipoPositivoNegativoCor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToDecimal(value) < 0 ? Brushes.Red : Brushes.Blue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
