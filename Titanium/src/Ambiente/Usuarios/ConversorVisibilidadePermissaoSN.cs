/*
 * Shows an element only when the bound value's text contains "SN" anywhere and collapses it
 * otherwise. Conversion is one way, since ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

// ReSharper disable once CheckNamespace

namespace Titanium.Ambiente.Usuarios
{
    public class ConversorVisibilidadePermissaoSN : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed rather than Hidden, so the element gives up its layout space as well.
            return value.ToString().Contains("SN") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
