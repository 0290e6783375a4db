using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Letra da situação do funcionário (geral_funcionario.stat_funcionario) e o seu nome em StatusFuncionarioItem.
    /// </summary>
    public class ConversorStatusFuncionario : ConversorItemCaractere
    {
        protected override List<Controles.ItemCaixaCombinacao> ListaItens => new StatusFuncionarioItem().ListaItens;
    }
}
