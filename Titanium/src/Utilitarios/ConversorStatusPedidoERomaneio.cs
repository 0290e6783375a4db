/*
 * A two-way WPF converter between one-letter order and shipment status codes and their upper-case
 * Portuguese labels, using two switch statements that mirror each other. Null, unknown codes and
 * unknown labels all convert to empty text in both directions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorStatusPedidoERomaneio : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            // Matching uses the value's text, so a char and a one-letter string map alike. Case
            // matters: lower-case letters show empty text. T maps to the label meaning all
            // statuses.
            switch (value.ToString())
	        {
                case "N":
                    return "NOVO";
                case "D":
                    return "EM DIGITAÇÃO";
                case "G":
                    return "AGUARDANDO AUTORIZAÇÃO";
                case "Z":
                    return "COMPRA AUTORIZADA";
                case "A":
                    return "AGUARDANDO ENTREGA";
                case "E":
                    return "ENTREGUE";
                case "P":
                    return "ENTREGA PARCIAL";
                case "C":
                    return "CANCELADO";
                case "F":
                    return "FINALIZADO";
                case "T":
                    return "TODOS";
            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";

            // Any label not listed converts back to an empty code.
            switch (value.ToString())
            {
                // Labels must match exactly, including case and the accented characters, for the
                // round trip to return the same code. A new status needs a case in both switches.
                case "NOVO":
                    return "N";
                case "EM DIGITAÇÃO":
                    return "D";
                case "AGUARDANDO ENTREGA":
                    return "A";
                case "AGUARDANDO AUTORIZAÇÃO":
                    return "G";
                case "COMPRA AUTORIZADA":
                    return "Z";
                case "CANCELADO":
                    return "C";
                case "ENTREGUE":
                    return "E";
                case "FINALIZADO":
                    return "F";
                case "ENTREGA PARCIAL":
                    return "P";
                case "TODOS":
                    return "T";
            }
            return "";
        }
    }
}
