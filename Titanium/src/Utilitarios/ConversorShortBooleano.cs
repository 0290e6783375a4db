using System;
using System.Globalization;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Valor numérico (short) de uma permissão Sim/Não marcado numa caixa de seleção: diferente de zero é marcado;
    /// marcado volta como 1 (Sim), desmarcado como 0.
    /// </summary>
    public class ConversorShortBooleano : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToInt16(value) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (short)(value is bool && (bool)value ? 1 : 0);
        }
    }
}
