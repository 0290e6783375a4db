/*
 * Fixed list of legal entity types in which key 0 has empty text. This gives a blank choice ahead
 * of key 1, limited company, and key 2, individual entrepreneur.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class TipoPessoaJuridicaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoPessoaJuridicaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){ chaveNumerica = 0, texto = ""},
                new ItemCaixaCombinacao(){ chaveNumerica = 1, texto = "Sociedade Limitada"},
                new ItemCaixaCombinacao(){ chaveNumerica = 2, texto = "Empresário Individual"}
            };
        }
    }
}
