using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Letra da situação do veículo, máquina ou imobilizado (geral_veiculo_maquina.stat_veiculo_maquina) e o seu nome em StatusVeiculoMaquinaItem.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorStatusVeiculoMaquinaImobilizado : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new StatusVeiculoMaquinaItem().ListaItens.FirstOrDefault(p => p.chaveCaractere == (value ?? "").ToString());
            return item == null ? "" : item.texto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new StatusVeiculoMaquinaItem().ListaItens.FirstOrDefault(p => p.texto == (value ?? "").ToString());
            return item == null ? null : item.chaveCaractere;
        }
    }
}
