/*
 * Lists permission levels keyed numerically, from 0 for SEM PERMISSÃO up to 5 for view, add,
 * change and delete.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class NivelPermissaoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public NivelPermissaoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "SEM PERMISSÃO" });
            // No entry uses key 1, so from the second item on, position and key differ by one;
            // position 1 holds key 2.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Apenas Visualizar" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 3, texto = "Incluir" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 4, texto = "Incluir e Alterar" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 5, texto = "Visualizar,Incluir,Alterar,Excluir" });
        }
    }
}
