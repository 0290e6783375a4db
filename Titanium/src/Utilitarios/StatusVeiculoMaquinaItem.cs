/*
 * Lists vehicle or machine status choices keyed by the first letter of each label in
 * chaveCaractere: D available, O occupied, M maintenance, B written off, in that order.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class StatusVeiculoMaquinaItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public StatusVeiculoMaquinaItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "D", texto = "Disponível" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "O", texto = "Ocupado" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "M", texto = "Manutenção" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "B", texto = "Baixado" });
        }
    }
}
