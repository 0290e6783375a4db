/*
 * Offers the two person types keyed by a single letter in chaveCaractere, F for FÍSICA and J for
 * JURÍDICA, with F first.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoFisicaJuridicaItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoFisicaJuridicaItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();

            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "F", texto = "FÍSICA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "J", texto = "JURÍDICA" });


        }
    }
}
