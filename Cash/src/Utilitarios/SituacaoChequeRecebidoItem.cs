using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    /// <summary>
    /// Received cheque status filter. Each character key equals its label, so callers compare
    /// against these exact uppercase strings such as A BAIXAR.
    /// </summary>
    public class SituacaoChequeRecebidoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public SituacaoChequeRecebidoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveCaractere = "TODOS", texto = "TODOS"},
                new ItemCaixaCombinacao(){chaveCaractere = "A BAIXAR", texto = "A BAIXAR"},
                new ItemCaixaCombinacao(){chaveCaractere = "BAIXADOS", texto = "BAIXADOS"},
                new ItemCaixaCombinacao(){chaveCaractere = "DEVOLVIDOS", texto = "DEVOLVIDOS"}
            };
        }
    }
}
