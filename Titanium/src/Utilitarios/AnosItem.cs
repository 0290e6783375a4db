/*
 * Lists 61 years centred on the current one, from 30 years back to 30 ahead in ascending order,
 * each keyed numerically by the year with the year as text.
 */
using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class AnosItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public AnosItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            for (short i = -30; i <= 30; i++)
                ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = (short)(DateTime.Now.Year + i), texto = (DateTime.Now.Year + i).ToString() });

        }
    }
}
