/*
 * Lists printer-model choices keyed by chaveNumerica, with 0 for NENHUMA first and INSTALADA NO
 * WINDOWS and SOMENTE TEXTO among the models.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class ModeloImpressoraItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public ModeloImpressoraItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "NENHUMA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "BEMATECH MP-4200 TH" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "ELGIN i9" });
            // Keys are not consecutive and list order differs from key order: no entry uses 3, and
            // position 3 holds key 4, position 5 holds key 9 and the last position, 8, holds key
            // 7. Selecting by position therefore does not give the key; match on chaveNumerica.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 4, texto = "INSTALADA NO WINDOWS" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 5, texto = "BEMATECH MP-4200 ADV" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 9, texto = "BEMATECH MP-4200 HS" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 6, texto = "EPSON TM-T20X" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 8, texto = "BEMATECH MP-2500 TH" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 7, texto = "SOMENTE TEXTO" });
        }
    }
}
