/*
 * Lists truck wheel-set types keyed by zero-padded two-digit strings from "01" to "06" in
 * chaveCaractere, with Outros last.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoRodadoCaminhaoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoRodadoCaminhaoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // Unlike TipoCarroceriaCaminhaoItem there is no "00" entry, so the first item is Truck
            // and the list has no not-applicable choice.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "01", texto = "Truck" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "02", texto = "Toco" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "03", texto = "Cavalo Mecânico" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "04", texto = "VAN" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "05", texto = "Utilitário" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "06", texto = "Outros" });
        }
    }
}
