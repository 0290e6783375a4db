using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// A letra de um item (chaveCaractere) da lista de uma caixa de combinação e o seu nome (texto), nos dois sentidos.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public abstract class ConversorItemCaractere : IValueConverter
    {
        protected abstract List<Controles.ItemCaixaCombinacao> ListaItens { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = ListaItens.FirstOrDefault(p => p.chaveCaractere == (value ?? "").ToString());
            return item == null ? "" : item.texto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = ListaItens.FirstOrDefault(p => p.texto == (value ?? "").ToString());
            return item == null ? null : item.chaveCaractere;
        }
    }
}
