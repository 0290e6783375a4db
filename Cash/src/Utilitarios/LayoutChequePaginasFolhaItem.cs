/*
 * Fixed combo box list offering the numbers 1 through 6 for the cheque layout pages setting. Each
 * numeric key equals its displayed text, so the selected key and the visible value always agree.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class LayoutChequePaginasFolhaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public LayoutChequePaginasFolhaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveNumerica = 1, texto = "1"},
                new ItemCaixaCombinacao(){chaveNumerica = 2, texto = "2"},
                new ItemCaixaCombinacao(){chaveNumerica = 3, texto = "3"},
                new ItemCaixaCombinacao(){chaveNumerica = 4, texto = "4"},
                new ItemCaixaCombinacao(){chaveNumerica = 5, texto = "5"},
                new ItemCaixaCombinacao(){chaveNumerica = 6, texto = "6"}
            };
        }
    }
}
