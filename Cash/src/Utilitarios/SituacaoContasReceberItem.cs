/*
 * Fixed list of receivable situations in which each character key equals its displayed text. The
 * selected key is therefore "TODAS", "A RECEBER", "RECEBIDAS" or "VENCIDAS", with "TODAS" first.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class SituacaoContasReceberItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public SituacaoContasReceberItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "TODAS", texto = "TODAS"},
                new ItemCaixaCombinacao(){chaveCaractere = "A RECEBER", texto = "A RECEBER"},
                new ItemCaixaCombinacao(){chaveCaractere = "RECEBIDAS", texto = "RECEBIDAS"},
                new ItemCaixaCombinacao(){chaveCaractere = "VENCIDAS", texto = "VENCIDAS"}
            };
        }
    }
}
