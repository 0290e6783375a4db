/*
 * Fixed two-entry list of who is responsible for a cheque, keyed "C" for the customer and "T" for
 * a third party.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class TipoResponsavelChequeItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoResponsavelChequeItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "C", texto = "Cliente"},
                new ItemCaixaCombinacao(){chaveCaractere = "T", texto = "Terceiro"},
            };
        }
    }
}
