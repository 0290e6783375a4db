/*
 * Turns a permission name into display text for WPF bindings. It cuts everything up to the first
 * underscore, turns the remaining underscores into " - ", strips every "TL" and "SN", then spaces
 * the words and trims.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Titanium.Utilitarios;

// ReSharper disable once CheckNamespace

namespace Titanium.Ambiente.Usuarios
{
    public class ConversorNomePermissaoAtual : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var variavelOrigem = value.ToString();

            var posicao = variavelOrigem.IndexOf("_", 0, StringComparison.Ordinal);

            if (posicao > 0)
                variavelOrigem = variavelOrigem.Substring(posicao + 1);

            // For "01_CAD_TL", the cut leaves "CAD_TL", and the replacements then give "CAD - "
            // before spacing and trimming.
            return TrataString.AdicionaEspacos(variavelOrigem.Replace("_", " - ").Replace("TL", "").Replace("SN", ""), true).Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
