using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Shows a billing wallet as abbreviation-description, for example "CR-Registered".
    /// </summary>
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorCarteiraCobrancaNome : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";

            //Converte todos os valores que chegam como string
            string retornoTela = "";
            short codigoCarteiraCobranca = 0;

            // Any value whose text parses to a positive short is looked up. Anything else gives an
            // empty string.
            bool conseguiuConverter = short.TryParse(value.ToString(), out codigoCarteiraCobranca);

            //Se tem um codigo maior que 0
            if (codigoCarteiraCobranca > 0)
            {
                //Busca a carteira de cobrança no repositorio do DataContext
                using (CashEntidades contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
                {
                    // An id with no matching row also gives an empty string.
                    var carteira = contexto.cash_carteira_cobranca.FirstOrDefault(p => p.codi_carteira_cobranca == codigoCarteiraCobranca);

                    // e retorna a carteira encontrada caso encontre
                    if (carteira != null) retornoTela = carteira.abre_carteira_cobranca + "-" + carteira.desc_carteira_cobranca;
                }
            }

            //Devolve a nova string para a tela
            return retornoTela;
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
