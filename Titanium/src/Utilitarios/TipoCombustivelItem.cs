/*
 * Lists fuel-type choices keyed by one letter in chaveCaractere, with Nenhum last.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoCombustivelItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoCombustivelItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "D", texto = "Diesel/Biodiesel" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "G", texto = "Gasolina" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "A", texto = "Alcool" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "F", texto = "Flex" });
            // Codes mostly follow the label's initial, but GNV uses V, as G already belongs to
            // Gasolina; every letter in the list stays distinct.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "V", texto = "GNV" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "N", texto = "Nenhum" });
        }
    }
}
