/*
 * Fixed combo box list of customer credit destinations, keyed by one character: "N" for none, "C"
 * for bank or cash, and "D" for daily cash, in that order.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    public class DestinoCreditoClienteItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public DestinoCreditoClienteItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "N", texto = "NENHUM"},
                new ItemCaixaCombinacao(){chaveCaractere = "C", texto = "Banco ou Caixa"},
                new ItemCaixaCombinacao(){chaveCaractere = "D", texto = "Caixa Diário"}
            };
        }
    }
}
