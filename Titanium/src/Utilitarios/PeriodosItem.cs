/*
 * Offers three period choices keyed 0, 1 and 2 in chaveNumerica, labelled Anual, Semestral and
 * Bienal; list position and key coincide, so either locates the same entry.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class PeriodosItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public PeriodosItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Anual" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Semestral" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Bienal" });
        }
    }
}
