/*
 * Lists relationship types keyed in chaveCaractere: C for client, F for supplier, and the
 * two-letter CF for both, so keys are not all the same length.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoRelacionamentoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoRelacionamentoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "C", texto = "CLIENTE" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "F", texto = "FORNECEDOR" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "CF", texto = "CLIENTE E FORNECEDOR" });

        }
    }
}
