/*
 * Fixed combo box list offering 2, 3 or 4 for the cheque layout year digits, with matching keys.
 * The list type is written fully qualified instead of through a using directive.
 */
using System.Collections.Generic;

namespace Cash.Utilitarios
{
    public class ListaLayoutChequeDigitosAno
    {
        public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public ListaLayoutChequeDigitosAno()
            : base()
        {
            ListaItens = new List<Titanium.Controles.ItemCaixaCombinacao>()
            {
                new Titanium.Controles.ItemCaixaCombinacao(){chaveNumerica = 2, texto = "2"},
                new Titanium.Controles.ItemCaixaCombinacao(){chaveNumerica = 3, texto = "3"},
                new Titanium.Controles.ItemCaixaCombinacao(){chaveNumerica = 4, texto = "4"},
            };
        }
    }
}
