/*
 * Fixed list of four installment identification formats keyed 0 to 3, each text showing a pattern
 * and an example. Key 0 is day-month-year with hyphens and key 1 is abbreviated month with year.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class TipoIdentificacaoParcelaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoIdentificacaoParcelaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveNumerica = 0, texto = "dd-mm-aa (ex.: 16-06-13)"},
                new ItemCaixaCombinacao(){chaveNumerica = 1, texto = "MMM/aa (ex.: Jun/13)"},
                new ItemCaixaCombinacao(){chaveNumerica = 2, texto = "dd/mm/aa (ex.: 16/06/13"},
                new ItemCaixaCombinacao(){chaveNumerica = 3, texto = "mmmm/aa (ex.: 16/06/13"}
            };
        }
    }
}
