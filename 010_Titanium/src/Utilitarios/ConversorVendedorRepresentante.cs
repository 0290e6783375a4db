using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Letra da tipo do vendedor/representante (geral_vendedor_representante.tipo_vendedor_representante) e o seu nome em TipoVendedorRepresentanteItem.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ConversorVendedorRepresentante : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new TipoVendedorRepresentanteItem().ListaItens.FirstOrDefault(p => p.chaveCaractere == (value ?? "").ToString());
            return item == null ? "" : item.texto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new TipoVendedorRepresentanteItem().ListaItens.FirstOrDefault(p => p.texto == (value ?? "").ToString());
            return item == null ? null : item.chaveCaractere;
        }
    }
}
