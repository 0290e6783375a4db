/*
 * Lists vehicle types keyed by one letter in chaveCaractere, including Imóvel alongside the
 * vehicles and machines.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoVeiculoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoVeiculoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "C", texto = "Carro" });
            // Letters are not always initials: Moto is O and Caminhão is H, leaving M for Máquina
            // and C for Carro, so each code stays distinct.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "O", texto = "Moto" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "H", texto = "Caminhão" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "M", texto = "Máquina" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "I", texto = "Imóvel" });
        }
    }
}
