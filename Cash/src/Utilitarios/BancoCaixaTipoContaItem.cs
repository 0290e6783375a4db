/*
 * Builds a fixed two-entry combo box list of account kinds, keyed by one character: "B" for the
 * bank entry first, then "C" for the cash entry.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class BancoCaixaTipoContaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public BancoCaixaTipoContaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere= "B" , texto = "Bancária"},
                new ItemCaixaCombinacao(){chaveCaractere= "C" , texto = "Caixa"},
            };
        }
    }
}
