/*
 * Lists the Brazilian federative-unit codes as choices, with chaveCaractere and texto identical
 * for each unit, sorted alphabetically by code, plus one extra entry at the end for places outside
 * the country.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class UfItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public UfItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // The 27 two-letter codes run in alphabetical order from AC to TO. Key and text are
            // the same string, so the value stored and the value shown match, and a saved code
            // selects its entry directly with no translation step.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "AC", texto = "AC" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "AL", texto = "AL" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "AM", texto = "AM" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "AP", texto = "AP" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "BA", texto = "BA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "CE", texto = "CE" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "DF", texto = "DF" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "ES", texto = "ES" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "GO", texto = "GO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "MA", texto = "MA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "MG", texto = "MG" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "MS", texto = "MS" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "MT", texto = "MT" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "PA", texto = "PA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "PB", texto = "PB" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "PE", texto = "PE" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "PI", texto = "PI" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "PR", texto = "PR" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "RJ", texto = "RJ" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "RN", texto = "RN" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "RO", texto = "RO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "RR", texto = "RR" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "RS", texto = "RS" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "SC", texto = "SC" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "SE", texto = "SE" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "SP", texto = "SP" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "TO", texto = "TO" });
            // EX is the one entry whose text differs from its key, showing EXTERIOR; it is added
            // after TO, outside the alphabetical run, so it always appears last. Every key here,
            // EX included, is exactly two letters long, so any of them fits a two-character value.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "EX", texto = "EXTERIOR" });
        }
    }
}
