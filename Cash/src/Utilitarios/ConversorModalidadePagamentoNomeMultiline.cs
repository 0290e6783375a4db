/*
 * Label converter that returns two-line payment-mode names, where "\n" splits each label across
 * two lines. It accepts either a letter code as a string or a numeric code as a boxed int.
 * Anything else, and any unlisted code, gives an empty string. ConvertBack returns its input
 * unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(object), typeof(string))]
    public class ConversorModalidadePagamentoNomeMultiline : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {

            // An unlisted string misses every case and then fails the int check below, so it ends
            // at "".
            if (value is string)
            {
                switch (value.ToString())
                {
                    case "D": return "Caixa\nDiário";
                    case "H": return "Cheque\nPróprio";
                    case "C": return "Conta\nBanco/Caixa";
                    case "O": return "Crédito na Conta\nde Cliente";

                }
            }
            // Only a boxed int qualifies. A short or long holding 1 still yields "".
            if (value is int)
            {
                // Parsing the int's own text always succeeds, so codigo equals the value.
                int codigo = int.Parse(value.ToString());
                
                switch (codigo)
                {
                    case 1: return "Dinheiro";
                    case 2: return "Cartão\nde Débito";
                    case 3: return "Vale-Troco\nCrédito";
                    case 4: return "Cartão\nde Crédito";
                    case 5: return "Cheque\na Vista";
                    case 6: return "Cheque\na Prazo";
                    case 7: return "Requisição\nConvênio";
                }
            }

            // Example: "X", 8, 0 and null all give "".
            return "";
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
