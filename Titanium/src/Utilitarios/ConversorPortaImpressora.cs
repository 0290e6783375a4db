using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Código da porta da impressora (sistema_ponto_de_acesso.port_impressora_*) e o seu nome em PortaImpressoraItem.
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorPortaImpressora : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            short.TryParse(value.ToString(), out short codigo);
            var item = new PortaImpressoraItem().ListaItens.FirstOrDefault(p => p.chaveNumerica == codigo);
            return item == null ? "" : item.texto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = new PortaImpressoraItem().ListaItens.FirstOrDefault(p => p.texto == (value ?? "").ToString());
            return item == null ? (short)0 : (short)item.chaveNumerica;
        }
    }
}
