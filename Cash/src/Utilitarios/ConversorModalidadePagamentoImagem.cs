/*
 * Image converter for one-letter payment-mode codes. It builds a BitmapImage from an icon packed
 * in the Titanium assembly. The value must be a string, and only the three listed letters produce
 * an image. ConvertBack passes the value through unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(object), typeof(ImageSource))]
    public class ConversorModalidadePagamentoImagem : IValueConverter
    {
        /// <summary>
        /// Returns an icon for the letter codes D, H and C. Any other string, like a non-string
        /// value, gives null.
        /// </summary>
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {

            // The check is on the runtime type. A char 'D' or any non-string object therefore
            // gives null, even when its text would match.
            if (value is string)
            {
                BitmapImage bi = new BitmapImage();
                // The default branch returns between BeginInit and EndInit, so the unfinished
                // image is discarded.
                bi.BeginInit();

                // Matching is case-sensitive, so "d" yields null.
                switch (value.ToString())
                {
                    case "D":
                        bi.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/dinheiro_icone.png");
                        break;

                    case "H":
                        bi.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/chequevista_icone.png");
                        break;

                    case "C":
                        bi.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/transferencia_icone.png");
                        break;

                    default:
                        return null;

                }
                bi.EndInit();

                return bi;
            }
            else
            {
                return null;

            }
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return value;
        }

    }
}
