/*
 * Fills ListaItens with one entry per year, from the current year down to 1900 inclusive, newest
 * first, keying each by chaveNumerica and showing the year as text.
 */
using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class Ano1900Item
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public Ano1900Item()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            for (short ano = (short)DateTime.Today.Year; ano >= 1900; ano--)
                ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = ano, texto = ano.ToString() });
        }
    }
}
