/*
 * Fixed two-entry list with the same "C" and "D" keys and texts as DestinoCreditoClienteItem, but
 * without the "N" none entry.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    public class TipoBancoOuCaixaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoBancoOuCaixaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "C", texto = "Banco ou Caixa"},
                new ItemCaixaCombinacao(){chaveCaractere = "D", texto = "Caixa Diário"}
            };
        }
    }
}
