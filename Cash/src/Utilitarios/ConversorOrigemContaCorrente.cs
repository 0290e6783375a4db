/*
 * One-way converter that names where a current-account entry came from, using a single letter
 * code. It switches on the value's text and returns an uppercase label. Both null and any
 * unrecognised letter are shown as a manual entry. ConvertBack throws, so bindings using it must
 * be one-way.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorOrigemContaCorrente : IValueConverter
    {

        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "LANÇAMENTO MANUAL";
            }

            // Matching is case-sensitive and needs the exact text. For example, "p" or "PP" falls
            // to the manual label.
            switch (value.ToString())
            {
                case "P": return "PAGAMENTO DE CONTA";

                case "R": return "RECEBIMENTO DE CONTA";

                case "T": return "TRANSFERÊNCIA";

                case "D": return "DIFERENÇA - CAIXA DIÁRIO";

                case "C": return "BAIXA DE CHEQUE RECEBIDO";

                case "H": return "BAIXA DE CHEQUE PRÓPRIO";

                case "V": return "RECEBIMENTO DE VENDAS";

                case "F": return "TARIFA S/RECEBTO.CARTÃO";

                case "O": return "CONTA CRÉDITO DE CLIENTE";

                case "L": return "VALE HAVER";
            }
            // Shares its label with the null case, so a missing origin and an unknown origin
            // cannot be told apart on screen.
            return "LANÇAMENTO MANUAL";
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Throwing here limits this converter to one-way bindings.
            throw new NotSupportedException();
        }
    }
}
