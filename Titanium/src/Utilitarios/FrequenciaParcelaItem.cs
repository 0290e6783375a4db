/*
 * Offers three instalment-frequency choices keyed 0, 1 and 2 in chaveNumerica: monthly on a fixed
 * day, yearly on a fixed day and month, and every 'x' days.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class FrequenciaParcelaItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public FrequenciaParcelaItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Mensal com DIA FIXO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Anual com DIA e MÊS FIXO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Variável em 'x' DIAS" });
        }
    }
}
