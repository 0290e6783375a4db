/*
 * Lists legal-entity types keyed numerically, 1 and 2 for the two named forms.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TiposPessoaJuridicaItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TiposPessoaJuridicaItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // Key 0 is listed first with no label text, ahead of the two named types.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Sociedade Limitada" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Empresário Individual" });

        }
    }
}
