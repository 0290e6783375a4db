using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Letra da situação do funcionário (geral_funcionario.stat_funcionario) e o seu nome em StatusFuncionarioItem.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorStatusFuncionario : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new StatusFuncionarioItem().ListaItens.FirstOrDefault(p => p.chaveCaractere == (value ?? "").ToString());
            return item == null ? "" : item.texto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new StatusFuncionarioItem().ListaItens.FirstOrDefault(p => p.texto == (value ?? "").ToString());
            return item == null ? null : item.chaveCaractere;
        }
    }
}
