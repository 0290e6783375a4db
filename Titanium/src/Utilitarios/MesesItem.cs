/*
 * Lists months 1 to 12 keyed by chaveNumerica; each label formats the first of that month in year
 * 2000 with "MMMM", so only the month name shows, in the current culture's language.
 */
using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class MesesItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public MesesItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            for (short i = 1; i <= 12; i++)
                ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = i, texto = (new DateTime(2000, i, 1)).ToString("MMMM") });

        }
    }
}
