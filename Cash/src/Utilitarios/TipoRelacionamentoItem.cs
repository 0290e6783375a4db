/*
 * Fixed list of relationship kinds keyed by character: "C" for customer, "F" for supplier, and the
 * two-letter "CF" for both, so keys are not all one character long.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class TipoRelacionamentoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoRelacionamentoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "C", texto = "CLIENTE"},
                new ItemCaixaCombinacao(){chaveCaractere = "F", texto = "FORNECEDOR"},
                new ItemCaixaCombinacao(){chaveCaractere = "CF", texto = "CLIENTE E FORNECEDOR"},
            };
        }
    }
}
