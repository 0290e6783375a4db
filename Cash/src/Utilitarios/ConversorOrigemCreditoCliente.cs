using System;
using System.Globalization;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Origin of a customer-credit entry (cash_conta_cliente.tipo_origem_movimento) -> its label; an unknown code shows as is.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorOrigemCreditoCliente : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "M": return "LANÇAMENTO MANUAL";
                case "E": return "ESTORNO";
                case "R": return "RECEBIMENTO DE CONTA";
                case "P": return "PAGAMENTO DE CONTA";
                default: return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
