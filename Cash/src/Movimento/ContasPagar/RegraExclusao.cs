/*
 * Each construction adds four delete-guard rules to GerenciadorExclusao.RegrasExclusao, one each
 * for relationships, operational accounts, cost centres and collection portfolios. Every rule
 * receives the item about to be deleted and returns an empty string when the item is not its type
 * or when no payable refers to it. Otherwise it returns one message line per linked payable,
 * listing the payable's number and issue date. Each rule opens its own CashEntidades on
 * Login.ConexaoStringCash. Constructing the class twice registers every rule twice.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        #region Public constructors

        public RegraExclusao()
        {
            //Relacionamento - Exclusão
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                // The type test lets each rule ignore entities it does not guard, so all four can
                // sit in the same shared list.
                if (!(itemAVerificar is geral_relacionamento))
                    return "";

                var relacionamento = itemAVerificar as geral_relacionamento;
                
                // ToList runs the database query before Aggregate, so the concatenation happens in
                // memory. For payables 12 and 15 the result is two lines, each ending in "\n".
                // data_emissao.Value throws if a linked payable has no issue date.
                return new CashEntidades(Login.ConexaoStringCash).cash_conta_pagar.Where(p => p.codi_relacionamento == relacionamento.codi_relacionamento).
                    ToList().Aggregate("", (current, contaReceberdoRelacionamento) => current + ("Este relacionamento é Cliente do Contas a Pagar nº " + 
                    contaReceberdoRelacionamento.codi_conta_pagar + " de " + contaReceberdoRelacionamento.data_emissao.Value.ToShortDateString() + ".\n"));
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_conta_operacional))
                    return "";

                var cadastroVerificar = itemAVerificar as cash_conta_operacional;

                // The lookup goes through apportionment rows and reaches the date via the
                // cash_conta_pagar navigation. A payable with several apportionment rows for this
                // account therefore appears once per row.
                return new CashEntidades(Login.ConexaoStringCash).cash_conta_pagar_rateio.Where(p => p.codi_conta_operacional == cadastroVerificar.codi_conta_operacional).
                    ToList().Aggregate("", (current, lancamentoVinculado) => current + ("Esta Conta está  no Rateio do Contas a Pagar nº " +
                    lancamentoVinculado.codi_conta_pagar + " de " + lancamentoVinculado.cash_conta_pagar.data_emissao.Value.ToShortDateString() + ".\n"));
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_centro_custo))
                    return "";

                var cadastroVerificar = itemAVerificar as cash_centro_custo;

                // Same pattern as the operational-account rule, applied to apportionment rows that
                // point to this cost centre.
                return new CashEntidades(Login.ConexaoStringCash).cash_conta_pagar_rateio.Where(p => p.codi_centro_custo == cadastroVerificar.codi_centro_custo).
                    ToList().Aggregate("", (current, lancamentoVinculado) => current + ("Este Centro de Custos está no Rateio do Contas a Pagar nº " +
                     lancamentoVinculado.codi_conta_pagar + " de " + lancamentoVinculado.cash_conta_pagar.data_emissao.Value.ToShortDateString() + ".\n"));
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_carteira_cobranca))
                    return "";

                var cadastroVerificar = itemAVerificar as cash_carteira_cobranca;

                // Matches payables directly by portfolio code, so each payable gives at most one
                // line.
                return new CashEntidades(Login.ConexaoStringCash).cash_conta_pagar.Where(p => p.codi_carteira_cobranca == cadastroVerificar.codi_carteira_cobranca).
                    ToList().Aggregate("", (current, lancamentoVinculado) => current + ("Carteira de Cobrança usada no  Contas a Pagar nº " +
                    lancamentoVinculado.codi_conta_pagar + " de " + lancamentoVinculado.data_emissao.Value.ToShortDateString() + ".\n"));
            });
        }
        #endregion Public constructors
    }
}
