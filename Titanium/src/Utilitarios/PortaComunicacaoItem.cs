/*
 * Lists communication-port choices where each chaveCaractere is the same string as its displayed
 * text, so the stored value is the port name itself.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class PortaComunicacaoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public PortaComunicacaoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // NENHUMA sits at position 0 as the no-port choice.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "NENHUMA", texto = "NENHUMA" });
            // USB and REDE come before the parallel ports; PortaImpressoraItem lists the same
            // names in a different order and keys them by numbers, so values from the two lists
            // are not interchangeable.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "USB", texto = "USB" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "REDE", texto = "REDE" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "LPT1", texto = "LPT1" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "LPT2", texto = "LPT2" });
            // Serial ports run COM1 through COM9 in numeric order; a port numbered 10 or above has
            // no entry, so it cannot be chosen from this list.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM1", texto = "COM1" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM2", texto = "COM2" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM3", texto = "COM3" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM4", texto = "COM4" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM5", texto = "COM5" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM6", texto = "COM6" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM7", texto = "COM7" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM8", texto = "COM8" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "COM9", texto = "COM9" });
        }
    }
}
