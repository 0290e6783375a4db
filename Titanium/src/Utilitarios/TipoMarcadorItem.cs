/*
 * Lists meter types keyed by one letter in chaveCaractere: K for the odometer in kilometres, H for
 * the hour meter, and N for none, in that order.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoMarcadorItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoMarcadorItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "K", texto = "KM (Hodômetro)" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "H", texto = "H (Horímetro)" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "N", texto = "Nenhum" });
        }
    }
}
