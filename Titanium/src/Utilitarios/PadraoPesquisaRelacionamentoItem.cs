/*
 * Offers two search-by choices keyed by chaveCaractere: C for code and N for name, with code
 * listed first.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class PadraoPesquisaRelacionamentoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public PadraoPesquisaRelacionamentoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();

            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "C", texto = "Código" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "N", texto = "Nome" });

        }
    }
}
