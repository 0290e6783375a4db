/*
 * A one-way WPF converter that builds an operational account's dotted extended code from the four
 * level numbers on the bound object, without querying the database.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(cash_conta_operacional), typeof(string))]
    public class ConversorCodigoExtendidoContaOperacional : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) 
                return "";
            cash_conta_operacional cco = value as cash_conta_operacional;
            string campoCodExtConta = cco.nume_nivel_primeiro.ToString();

            // Levels two and three are added only when they are not null or zero, and level four
            // only when it is nonzero. Example: levels 3, 1, 5, 12 give 3.1.05.0012, and levels 3,
            // 0, 0, 0 give 3.
            if (!GerenciadorObjetos.EstaNuloOuZero(cco.nume_nivel_segundo))
                campoCodExtConta += "." + cco.nume_nivel_segundo.ToString();

            if (!GerenciadorObjetos.EstaNuloOuZero(cco.nume_nivel_terceiro))
                campoCodExtConta += "." + cco.nume_nivel_terceiro.ToString().PadLeft(2, '0');

            if (cco.nume_nivel_quarto != 0)
                campoCodExtConta += "." + cco.nume_nivel_quarto.ToString().PadLeft(4, '0');

            return campoCodExtConta;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
