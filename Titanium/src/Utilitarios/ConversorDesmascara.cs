/*
 * A WPF converter that shows dates as dd/MM/yyyy and strips input masks from typed text on the way
 * back. Forward, DateTime.MinValue shows as empty text and any non-date value passes through
 * untouched. Back, mask punctuation, spaces and underscores are removed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class ConversorDesmascara : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                if ((DateTime)value == DateTime.MinValue)
                    return "";
                return ((DateTime)value).ToString("dd/MM/yyyy");
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string valorDigitado = value.ToString();

                if (string.IsNullOrWhiteSpace(valorDigitado))
                    return valorDigitado;

                // A ten-character entry keeps its slashes, so a full dd/MM/yyyy date survives. Any
                // other length loses them: for example, 1/2/3 becomes 123.
                if (valorDigitado.Length != 10)
                    valorDigitado = valorDigitado.Replace("/", "");

                valorDigitado = valorDigitado.Replace(".", ""); //se CPF
                valorDigitado = valorDigitado.Replace("-", ""); //se CPF
                valorDigitado = valorDigitado.Replace("(", ""); //se Telefone
                valorDigitado = valorDigitado.Replace(")", ""); //se Telefone
                valorDigitado = valorDigitado.Replace(" ", ""); //se Telefone
                valorDigitado = valorDigitado.Replace("_", ""); //se Telefone

                // An empty date mask __/__/____ is ten characters long, so it keeps its slashes
                // and reduces to //. It then maps to the text of DateTime.MinValue, which the
                // forward side shows as empty.
                if (valorDigitado == "//")
                    return "01/01/0001";

                return valorDigitado;
            }
            catch (Exception)
            {
            }
            // Reached only when the try block throws, for example on a null value, and the result
            // is then empty text.
            return "";
        }
    }
}
