/*
 * WPF value converter that turns a one-letter adjustment type into an icon for an image binding.
 * The letters A, J, M and S form one group, and D and U form another; each group loads an image
 * packed in the Titanium assembly. Any other text gives null, so the bound image shows nothing.
 * ConvertBack returns its input unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(string), typeof(ImageSource))]
    public class ConversorAcrescimoDescontoImagem : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            string tipo = value.ToString();

            BitmapImage bi = new BitmapImage();
            // BeginInit and EndInit bracket the setting of UriSource. The default branch returns
            // before EndInit, so that unfinished image is discarded.
            bi.BeginInit();

            switch (tipo)
            {
                case "A":
                case "J":
                case "M":
                case "S":
                    bi.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/acrescimo_icone.png");
                    break;

                case "D":
                case "U":
                    bi.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/acrescimo_icone.png");
                    break;

                default:
                    return null;
            }

            bi.EndInit();
            return bi;


        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
