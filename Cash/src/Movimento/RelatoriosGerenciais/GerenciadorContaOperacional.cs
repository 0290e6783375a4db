using System.Linq;

namespace Titanium.Cadastro.ContaOperacional
{
    /// <summary>
    /// The chart of operational accounts has four levels (nume_nivel_primeiro..quarto). ObterPai gives the
    /// grouping account of one of the first three levels above an account: the one that shares its levels
    /// up to that one and has none below it. The management reports roll every leaf value up through it.
    /// Read from the shared Login.ContextoTitanium, as the reports hand it accounts of that context.
    /// </summary>
    public class GerenciadorContaOperacional
    {
        public cash_conta_operacional ObterPai(cash_conta_operacional conta, short nivel)
        {
            var contas = Login.ContextoTitanium.cash_conta_operacional;
            short? primeiro = conta.nume_nivel_primeiro, segundo = conta.nume_nivel_segundo, terceiro = conta.nume_nivel_terceiro;

            if (nivel == 1)
                return contas.FirstOrDefault(p => p.nume_nivel_primeiro == primeiro
                                                  && (p.nume_nivel_segundo == null || p.nume_nivel_segundo == 0));
            if (nivel == 2)
                return contas.FirstOrDefault(p => p.nume_nivel_primeiro == primeiro && p.nume_nivel_segundo == segundo
                                                  && (p.nume_nivel_terceiro == null || p.nume_nivel_terceiro == 0));
            return contas.FirstOrDefault(p => p.nume_nivel_primeiro == primeiro && p.nume_nivel_segundo == segundo
                                              && p.nume_nivel_terceiro == terceiro && p.nume_nivel_quarto == 0);
        }
    }
}
