/*
 * Fixed list of permission levels, from none to delete. Keys skip 1, so only the first key matches
 * its label number: "1. VISUALIZAR" yields key 2 and "4. EXCLUIR" yields 5.
 */
using System.Collections.Generic;
using Titanium;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    public class NivelPermissaoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public NivelPermissaoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>()
            {
                new ItemCaixaCombinacao(){chaveNumerica = 0, texto = "0. SEM PERMISSÃO"},
                new ItemCaixaCombinacao(){chaveNumerica = 2, texto = "1. VISUALIZAR"},
                new ItemCaixaCombinacao(){chaveNumerica = 3, texto = "2. INCLUIR"},
                new ItemCaixaCombinacao(){chaveNumerica = 4, texto = "3. ALTERAR"},
                new ItemCaixaCombinacao(){chaveNumerica = 5, texto = "4. EXCLUIR"},
            };
        }
    }
}
