/*
 * Turns a daily cash control code into a one-line summary for display by looking up the control
 * row in the Cash database and joining its number, movement date, opening stamp and closing stamp.
 * Each call runs its own query, and text is only built when the code parses to a positive number.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorCaixaDiarioAberturaFechamento : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";

            int codigoCaixaDiarioControle = 0;

            bool conseguiuConverter = int.TryParse(value.ToString(), out codigoCaixaDiarioControle);

            // A value that fails to parse leaves the code at 0, so text such as "abc" or "-3"
            // falls to the empty-string branch.
            if (codigoCaixaDiarioControle > 0)
            {
                //Busca no banco os dados da Controladora do Caixa
                cash_caixa_diario_controle controladora = new CashEntidades(Titanium.Login.ConexaoStringCash).cash_caixa_diario_controle.FirstOrDefault(p => 
                p.codi_caixa_diario_controle == codigoCaixaDiarioControle);

                if (controladora == null) return "";

                string dataReferencia = "Nº " + controladora.nume_caixa_diario_controle;
                string dataAbertura = " Abertura: ";
                string dataFechamento = " Fechamento: ";

                // When the helper flags the movement date, the reference reads like "Nº 12 de ? ";
                // otherwise the short date in the current culture follows "de".
                if (Titanium.Utilitarios.GerenciadorObjetos.EstaNullOuMinValue(controladora.data_movimento))
                    dataReferencia += " de ? ";
                else
                    dataReferencia += " de " + controladora.data_movimento.Value.ToShortDateString();

                //Verifica se o caixa esta aberta
                if (controladora.data_hora_abertura.HasValue)
                {
                    // Only the first space-separated word of the user name is kept, so "ADMIN
                    // GERAL" becomes "ADMIN". The closing stamp is only read once an opening
                    // exists.
                    dataAbertura += controladora.data_hora_abertura.ToString() + "-" + controladora.usua_abertura.Split(' ')[0];

                    //Verifica se esta fechada
                    if (controladora.data_hora_fechamento.HasValue)
                    {
                        dataFechamento += controladora.data_hora_fechamento.ToString() + "-" + controladora.usua_fechamento.Split(' ')[0];
                    }
                }
                else
                {
                    //Caixa ainda não aberta
                    dataAbertura += "PENDENTE";                   
                }

                // The labels already begin with a space, so the parts end up two spaces apart. An
                // unopened control gives "Nº 12 de ? " plus " Abertura: PENDENTE" and a bare "
                // Fechamento: ".
                return dataReferencia + " " + dataAbertura + " " + dataFechamento;
            }
            else return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
