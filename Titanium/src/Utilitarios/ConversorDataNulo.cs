using System;
using System.Globalization;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Data que pode faltar: nula ou DateTime.MinValue aparece em branco; as outras seguem como estão
    /// (o StringFormat da ligação, quando há, formata).
    /// </summary>
    public class ConversorDataNulo : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || (value is DateTime && (DateTime)value == DateTime.MinValue))
                return "";
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime data;
            return value != null && DateTime.TryParse(value.ToString(), culture, DateTimeStyles.None, out data) ? (object)data : null;
        }
    }
}
