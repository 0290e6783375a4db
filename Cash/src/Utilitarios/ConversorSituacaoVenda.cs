/*
 * Two-way converter between sale status letters and their uppercase labels. Convert knows ten
 * codes, including the filter-style "T" and "AF". ConvertBack knows only seven labels, so TODAS,
 * "ANDAMENTO ou FINALIZADA" and LIQUIDADA map back to "". Null gives "" in both directions.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorSituacaoVenda : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            // Example: "AF" shows as "ANDAMENTO ou FINALIZADA", while lowercase "f" shows as "".
            switch (value.ToString())
            {
                case "T": return "TODAS";
                case "N": return "NOVA";
                case "A": return "EM ANDAMENTO";
                case "F": return "FINALIZADA";
                case "AF": return "ANDAMENTO ou FINALIZADA";
                case "C": return "CANCELADA";
                case "D": return "DISTRATO";
                case "O": return "CONCLUIDA";
                case "L": return "LIQUIDADA";
                case "U": return "FATURADA";
            }

            return "";
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // A null label becomes the empty code rather than null.
            if (value == null) return "";

            switch (value.ToString())
            {
                case "NOVA": return "N";
                case "EM ANDAMENTO": return "A";
                case "FINALIZADA": return "F";
                case "CANCELADA": return "C";
                case "DISTRATO": return "D";
                // The plain and accented spellings of the label both map back to "O".
                case "CONCLUIDA":
                case "CONCLUÍDA": return "O";
                case "FATURADA": return "U";
            }

            // Unknown labels and the three one-way labels all come back as "".
            return "";
        }
    }
}
