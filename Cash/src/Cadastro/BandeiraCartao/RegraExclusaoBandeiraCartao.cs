/*
 * Registers two deletion checks with GerenciadorExclusao when constructed, so that bank accounts
 * and operational accounts still used by a card brand report why they are in use. Each check
 * returns an empty string for any other kind of object, or when no brand refers to the account.
 * Otherwise it returns one line per referring brand, naming it.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Cadastro.BandeiraCartao
{
    public class RegraExclusaoBandeiraCartao : RegraExclusaoCreator
    {
        public RegraExclusaoBandeiraCartao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                // Objects of any other type get no objection from this rule.
                if (!(itemAVerificar is cash_banco_caixa)) return "";

                var item = itemAVerificar as cash_banco_caixa;
                var mensagem = "";

                // A new context is opened for each check, and the filter runs in the database. A
                // brand matches if either its credit or its debit destination is this account.
                foreach (var bandeira in new CashEntidades(Titanium.Login.ConexaoStringCash).cash_bandeira_cartao.Where(p => p.codi_banco_caixa_destino_credito == item.codi_banco_caixa || p.codi_banco_caixa_destino_debito == item.codi_banco_caixa))
                {
                    mensagem += "Esta conta bancária é destino de operações com cartão de crédito/débito da bandeira " + bandeira.nome_bandeira_cartao + ".\n";
                }
                return mensagem;
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_conta_operacional)) return "";

                var item = itemAVerificar as cash_conta_operacional;
                var mensagem = "";

                // Same pattern for operational accounts, matched on either the credit-fee or the
                // debit-fee account.
                foreach (var bandeira in new CashEntidades(Titanium.Login.ConexaoStringCash).cash_bandeira_cartao.Where(p => p.codi_conta_operacional_taxa_credito == item.codi_conta_operacional || p.codi_conta_operacional_taxa_debito == item.codi_conta_operacional))
                {
                    mensagem += "Esta conta operacional é destino do rateio de taxas com operações com cartão de crédito/débito da bandeira " + bandeira.nome_bandeira_cartao + ".\n";
                }
                return mensagem;
            });
        }
    }
}
