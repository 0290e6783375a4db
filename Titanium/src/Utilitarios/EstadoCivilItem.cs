/*
 * Supplies a fixed list of marital-status choices, each keyed by a one-letter code in
 * chaveCaractere with a readable label in texto; the order added here is the order shown.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class EstadoCivilItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public EstadoCivilItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // Each code is a distinct letter (single is S, separated is E), so a stored code maps
            // back to exactly one label; Não Informado comes first.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "N", texto = "Não Informado" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "S", texto = "Solteiro" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "C", texto = "Casado" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "U", texto = "União Estável" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "E", texto = "Separado" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "D", texto = "Divorciado" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "V", texto = "Viúvo" });

        }
    }
}
