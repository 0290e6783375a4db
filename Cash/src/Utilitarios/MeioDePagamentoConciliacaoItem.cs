using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    /// <summary>
    /// Reconciliation payment method filter. The sbyte key 0 means all methods; 19 and 20 select
    /// the debit and credit card entries.
    /// </summary>
    public class MeioDePagamentoConciliacaoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public MeioDePagamentoConciliacaoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveSbyte = 0, texto = "TODOS"},
                new ItemCaixaCombinacao(){chaveSbyte = 19, texto = "CARTÃO DÉBITO TEF"},
                new ItemCaixaCombinacao(){chaveSbyte = 20, texto = "CARTÃO CRÉDITO TEF"},
            };
        }
    }
}
