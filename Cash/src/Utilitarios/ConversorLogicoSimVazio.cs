using System;
using System.Globalization;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Yes/no column that marks only the "yes": true shows "SIM", false and null show nothing.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(string))]
    public class ConversorLogicoSimVazio : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? "SIM" : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
