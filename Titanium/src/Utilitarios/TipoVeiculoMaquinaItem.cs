using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Asset kind keyed by letter; the "M" and "I" codes match those in TipoVeiculoItem.
    /// </summary>
    public class TipoVeiculoMaquinaItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoVeiculoMaquinaItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "V", texto = "Veículo" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "M", texto = "Máquina" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "I", texto = "Imóvel" });
        }
    }
}
