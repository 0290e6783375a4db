/*
 * Holds one report row's content and group label, replacing the "@emBranco" marker with a fixed
 * pipe-separated row before storing it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    public class LinhaRelatorio
    {
        public string Conteudo { get; set; }
        public string Grupo { get; set; }

        public LinhaRelatorio(string conteudo, string grupo = "")
        {
            if (conteudo == "@emBranco")
               conteudo = " | | | | | | | | | |";

            Conteudo = conteudo;
            Grupo = grupo;
        }
    }
}
