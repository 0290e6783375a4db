/*
 * A one-way WPF converter that shows a relationship's legal name, with the trade name appended
 * after " / " when the trade name is present and not already part of the legal name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorRelacionamentoRazaoSocial : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            short codigo;
            short.TryParse(value.ToString(), out codigo);
            if (codigo == 0)
                return "";

            // "????" remains the result when no row matches the key, while a zero or unparsable
            // key shows empty text without a query.
            string razao = "????";
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                geral_relacionamento objeto = contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == codigo);
                if (objeto != null)
                {
                    // Example: legal name AB LTDA with trade name AB shows AB LTDA alone, because
                    // the legal name contains the trade name, while trade name XY shows AB LTDA /
                    // XY.
                    razao = objeto.nome_razao_social;
                    // A null nome_fantasia is not appended.
                    if (objeto.nome_fantasia != null && !razao.Contains(objeto.nome_fantasia))
                        razao += " / " + objeto.nome_fantasia; 
                }
                return razao;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
