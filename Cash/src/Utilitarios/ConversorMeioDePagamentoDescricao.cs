using System;
using System.Globalization;
using System.Windows.Data;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Payment method code (nume_modalidade, codi_modalidade, ...) to the description that
    /// TipoMeioDePagamento gives it, as MeioDePagamentoItem lists it. An unknown code shows as "".
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorMeioDePagamentoDescricao : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int codigo;
            if (value == null || !int.TryParse(value.ToString(), out codigo) || !Enum.IsDefined(typeof(TipoMeioDePagamento), codigo))
                return "";

            return ((TipoMeioDePagamento)codigo).ObterDescricaoEnun();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
