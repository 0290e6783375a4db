/*
 * Adds a check to GerenciadorExclusao.RegrasExclusao that reports payable groupings still linked
 * to a relationship. Items that are not a geral_relacionamento get an empty string. For a
 * relationship, each grouping with its code adds one line giving the grouping number and date.
 */
using Titanium;
using Titanium.Utilitarios;
using System.Linq;

namespace Cash.Movimento.ContasPagarAgrupamento
{
    public class RegraExclusaoAgrupamentoContaPagar : RegraExclusaoCreator
    {
        public RegraExclusaoAgrupamentoContaPagar()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_relacionamento)) return "";

                geral_relacionamento relacionamento = itemAVerificar as geral_relacionamento;
                string mensagem = "";

                // A new context is opened for each check, so only groupings already saved in the
                // database are counted.
                foreach (cash_conta_pagar_agrupamento contaPagarAgrupamento in new CashEntidades(Login.ConexaoStringCash)
                                                                     .cash_conta_pagar_agrupamento
                                                                     .Where(p => p.codi_relacionamento == relacionamento.codi_relacionamento))
                {
                    mensagem += "Este relacionamento é cliente da Agrupamento nº " + contaPagarAgrupamento.codi_conta_pagar_agrupamento.ToString() +
                                           " de " + contaPagarAgrupamento.data_agrupamento.ToShortDateString() + ".\n";
                }

                return mensagem;
            });
        }
    }
}
