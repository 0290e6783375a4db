/*
 * Lists printer-port choices keyed by chaveNumerica, 0 for NENHUMA, then USB, LPT1 and REDE as 1
 * to 3; these numeric keys differ from the string keys of PortaComunicacaoItem.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class PortaImpressoraItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public PortaImpressoraItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "NENHUMA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "USB" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "LPT1" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 3, texto = "REDE" });

        }
    }
}
