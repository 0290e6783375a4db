/*
 * Fixed list of payable situations in which each character key equals its displayed text. The
 * selected key is therefore "TODAS", "A PAGAR", "PAGAS" or "VENCIDAS", with "TODAS" first.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class SituacaoContasPagarItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public SituacaoContasPagarItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "TODAS", texto = "TODAS"},
                new ItemCaixaCombinacao(){chaveCaractere = "A PAGAR", texto = "A PAGAR"},
                new ItemCaixaCombinacao(){chaveCaractere = "PAGAS", texto = "PAGAS"},
                new ItemCaixaCombinacao(){chaveCaractere = "VENCIDAS", texto = "VENCIDAS"}
            };
        }
    }
}
