/*
 * Offers report types keyed numerically, 0 for Analítico and 1 for Sintético;
 * SinteticoAnaliticoItem lists the same choices keyed by strings instead.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoRelatorioItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoRelatorioItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Analítico" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Sintético" });

        }
    }
}
