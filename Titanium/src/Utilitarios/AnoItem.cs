/*
 * Fills ListaItens with one entry per year, from the current year back to 2014 inclusive, so the
 * newest year comes first; key and text both hold the year.
 */
using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class AnoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public AnoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            for (short ano = (short)DateTime.Today.Year; ano >= 2014; ano--)
            {
                ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = ano, texto = ano.ToString() });
            }
        }
    }
}
