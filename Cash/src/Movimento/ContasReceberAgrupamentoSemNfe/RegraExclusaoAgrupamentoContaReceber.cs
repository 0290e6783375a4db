/*
 * Registers an exclusion rule with GerenciadorExclusao that, for a geral_relacionamento, lists
 * every receivable grouping naming it as client. Other items get an empty string.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamentoSemNfe
{
    public class RegraExclusaoAgrupamentoContaReceber : RegraExclusaoCreator
    {
        public RegraExclusaoAgrupamentoContaReceber()
            : base()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is Titanium.geral_relacionamento)) return "";

                var relacionamento = itemAVerificar as Titanium.geral_relacionamento;
                // The rule opens its own context from Login.ConexaoStringCash each time it runs.
                var context = new Cash.CashEntidades(Login.ConexaoStringCash);

                string mensagemRegras = "";
                foreach (cash_agrupamento_conta_receber agrupamento in
                    context.cash_agrupamento_conta_receber.Where(p => p.codi_relacionamento == relacionamento.codi_relacionamento))
                {
                    // Each matching grouping adds one line with its number and short date; an
                    // empty result means no grouping refers to the relationship.
                    mensagemRegras += "Este relacionamento é cliente da Agrupamento nº " + agrupamento.codi_agrupamento_conta_receber.ToString() + 
                        " de " + agrupamento.data_agrupamento.ToShortDateString() + ".\n";
                }

                return mensagemRegras;
            });
        }
    }
}
