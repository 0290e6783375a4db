/*
 * Lists the scale models to choose from, with chaveCaractere equal to the displayed text so the
 * stored key is the label itself; NENHUMA comes first as the no-scale choice.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class ModeloBalancaItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public ModeloBalancaItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "NENHUMA", texto = "NENHUMA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "TOLEDO 8217", texto = "TOLEDO 8217" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "RODOWT3000I", texto = "RODOWT3000I" });
        }
    }
}
