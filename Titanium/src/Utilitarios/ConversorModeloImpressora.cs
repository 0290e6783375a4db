/*
 * A one-way WPF converter that maps a stored printer-model code to its display label through a
 * fixed switch. Codes that are not listed, and text that does not parse as a short, show as empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorModeloImpressora : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            
            short codigo = 0;
            // A failed parse leaves codigo at 0, which has no case and falls through to the empty
            // result.
            short.TryParse(value.ToString(), out codigo);
            switch (codigo)
            {
                case 1:
                    return "BEMATECH MP-4200";
                case 2:
                    return "ELGIN I9";
                case 3:
                    return "SWEDA    SI-300S";
                case 4:
                    return "INSTALADA NO WINDOWS";
                case 5:
                    return "ELGIN MP-4200 ADV";
                // The cases are not in numeric order, because 9 sits between 5 and 6, so check the
                // whole list before reusing a code.
                case 9:
                    return "ELGIN MP-4200 HS";
                case 6:
                    return "ELGIN TM-T20X";
                case 7:
                    return "SOMENTE TEXTO";
                case 8:
                    return "BEMATECH MP-2500";
            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
