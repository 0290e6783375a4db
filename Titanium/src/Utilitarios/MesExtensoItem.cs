/*
 * Lists the twelve month names in Portuguese as fixed strings, keyed 1 to 12 in chaveNumerica, in
 * calendar order.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class MesExtensoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public MesExtensoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // Labels are literal text, so unlike the culture-formatted names in MesesItem they
            // stay the same whatever the machine's regional settings. Keys start at 1, not 0,
            // matching DateTime month numbering, so a chaveNumerica can be passed straight to a
            // month argument; for example key 3 is Março and key 12 is Dezembro.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Janeiro" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Fevereiro" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 3, texto = "Março" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 4, texto = "Abril" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 5, texto = "Maio" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 6, texto = "Junho" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 7, texto = "Julho" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 8, texto = "Agosto" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 9, texto = "Setembro" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 10, texto = "Outubro" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 11, texto = "Novembro" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 12, texto = "Dezembro" });
        }
    }
}
