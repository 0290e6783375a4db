using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Background of a received cheque's due date from (data_vencimento, data_baixa): light red while it is not
    /// cleared and past due, none otherwise.
    /// </summary>
    public class ChequesStatusBackgroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var vencimento = values.Length > 0 ? values[0] as DateTime? : null;
            var baixa = values.Length > 1 ? values[1] as DateTime? : null;
            return baixa == null && vencimento < DateTime.Today ? Brushes.MistyRose : Brushes.Transparent;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
