using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Colours a bill's due date from (data_vencimento, valo_aberto): red while it is open and past due, black otherwise.
    /// </summary>
    public class ContasStatusForegroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var vencimento = values.Length > 0 ? values[0] as DateTime? : null;
            var aberto = values.Length > 1 && values[1] is decimal valor ? valor : 0;
            return aberto > 0 && vencimento < DateTime.Today ? Brushes.Red : Brushes.Black;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
