using System;
using System.Globalization;
using System.Windows.Data;
using Titanium;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Bank or cash account (cash_banco_caixa) -> "short code-name"; no account shows nothing.
    /// </summary>
    [ValueConversion(typeof(cash_banco_caixa), typeof(string))]
    public class ConversorBancoCaixaNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var conta = value as cash_banco_caixa;
            return conta == null ? "" : conta.nume_codigo_reduzido + "-" + conta.nome_banco_caixa;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
