/*
 * Offers the analytic or synthetic choice keyed by unaccented uppercase strings in chaveCaractere,
 * while texto carries the accented label; TipoRelatorioItem offers the same pair with numeric
 * keys.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class SinteticoAnaliticoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public SinteticoAnaliticoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "ANALITICO", texto = "Analítico" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "SINTETICO", texto = "Sintético" });

        }
    }
}
