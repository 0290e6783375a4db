using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Letra da situação do veículo, máquina ou imobilizado (geral_veiculo_maquina.stat_veiculo_maquina) e o seu nome em StatusVeiculoMaquinaItem.
    /// </summary>
    public class ConversorStatusVeiculoMaquinaImobilizado : ConversorItemCaractere
    {
        protected override List<Controles.ItemCaixaCombinacao> ListaItens => new StatusVeiculoMaquinaItem().ListaItens;
    }
}
