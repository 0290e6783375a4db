using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// O inverso do BooleanToVisibilityConverter do WPF: verdadeiro esconde (Collapsed), falso ou nulo mostra.
    /// </summary>
    public class BooleanToVisibilityConverterInverted : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility && (Visibility)value != Visibility.Visible;
        }
    }
}
