using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Cor do valor nas listas da folha (mensal, 13º, adiantamentos) pelo tipo do evento: "D" (desconto) em vermelho,
    /// "P" (provento) em azul.
    /// </summary>
    [ValueConversion(typeof(string), typeof(Brush))]
    public class MovimentosFuncionariosBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as string == "D" ? Brushes.Red : Brushes.Blue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
