/*
 * Fixed two-entry list of financial adjustment kinds: key 1 for discount and key 2 for surcharge,
 * with no zero entry.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    public class TipoLancamentoFinanceiroItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoLancamentoFinanceiroItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveNumerica = 1, texto = "DESCONTO"},
                new ItemCaixaCombinacao(){chaveNumerica = 2, texto = "ACRÉSCIMO"}
            };
        }
    }
}
