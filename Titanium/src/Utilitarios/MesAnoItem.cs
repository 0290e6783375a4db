/*
 * Builds month/year entries keyed by chaveData, the first day of each month, from the current
 * month back to January of the later of 2014 and the year of Login.EmpresaRegistrada.data_inicio.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Titanium.Utilitarios
{
    public class MesAnoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public MesAnoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            for (short ano = (short)DateTime.Today.Year; ano >= 2014; ano--)
            {
                // Years before the start year are cut off; since the loop counts down, the first
                // such year ends the whole loop.
                if (ano < Login.EmpresaRegistrada.data_inicio.Value.Year)
                {
                    break;
                }
                for (short mes = 1; mes <= 12; mes++)
                {
                    DateTime periodo = new DateTime(ano, mes, 1);
                    // The first day of the current month is not after today, so the current month
                    // is included and later months are not.
                    if (periodo > DateTime.Today.Date)
                    {
                        break;
                    }
                    ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveData = periodo, texto = periodo.ToString("MMMM/yyyy").ToUpper() });
                }
            }
            // The loops yield years newest first but months oldest first within a year, so this
            // sort puts the current month at the top.
            ListaItens = ListaItens.OrderByDescending(p => p.chaveData).ToList();
        }
    }
}
