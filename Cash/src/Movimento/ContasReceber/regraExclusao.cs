/*
 * Registers four rules with GerenciadorExclusao.RegrasExclusao that report whether a record about
 * to be deleted is still used by accounts receivable. Each rule takes the item being checked,
 * returns an empty string when the item is not of its type, and otherwise queries a fresh
 * CashEntidades context built from Login.ConexaoStringCash. It appends one line per linked
 * receivable, giving its number and emission date, so the result stays empty only when nothing
 * references the item. The rules are added when an instance is constructed.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

// ReSharper disable once CheckNamespace
namespace Cash.Movimento.ContasReceber {
    public class RegraExclusao : RegraExclusaoCreator {
        public RegraExclusao() {
            // Blocks deleting a relacionamento that is the client of any receivable. The
            // relacionamento code is read first so the query filters on a plain value.
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar => {
                if (!(itemAVerificar is geral_relacionamento)) return "";
                var codigoCadastroExcluir = (itemAVerificar as geral_relacionamento).codi_relacionamento;
                var contexto = new CashEntidades(Login.ConexaoStringCash);
                // ToList runs the query on the database first, so the string concatenation and
                // ToShortDateString happen in memory. For two linked receivables, Aggregate starts
                // from "" and yields two lines, each ending in a newline.
                return contexto.cash_conta_receber.Where(p => p.codi_relacionamento == codigoCadastroExcluir)
                    .ToList().Aggregate("", (current, contaReceberdoRelacionamento) => current +
                    ("Este relacionamento é Cliente do Contas a Receber nº " + contaReceberdoRelacionamento.codi_conta_receber + " de " +
                     contaReceberdoRelacionamento.data_emissao.Value.ToShortDateString() + ".\n"));
            });

            // Operating accounts are checked against the receivable apportionment rows, and the
            // date comes from each row's parent receivable.
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar => {
                if (!(itemAVerificar is cash_conta_operacional)) return "";
                var contexto = new CashEntidades(Login.ConexaoStringCash);
                var cadastroVerificar = itemAVerificar as cash_conta_operacional;
                return contexto.cash_conta_receber_rateio.Where(p => p.codi_conta_operacional == cadastroVerificar.codi_conta_operacional)
                    .ToList().Aggregate("", (current, lancamentoVinculado) => current +
                    ("Esta Conta está  no Rateio do Contas a Receber nº " + lancamentoVinculado.codi_conta_receber + " de " +
                     lancamentoVinculado.cash_conta_receber.data_emissao.Value.ToShortDateString() + ".\n"));
            });

            // Cost centres use the same apportionment lookup, matched on codi_centro_custo.
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar => {
                if (!(itemAVerificar is cash_centro_custo)) return "";
                var contexto = new CashEntidades(Login.ConexaoStringCash);
                var cadastroVerificar = itemAVerificar as cash_centro_custo;
                return contexto.cash_conta_receber_rateio.Where(p => p.codi_centro_custo == cadastroVerificar.codi_centro_custo)
                    .ToList().Aggregate("", (current, lancamentoVinculado) => current +
                    ("Este Centro de Custos está no Rateio do Contas a Receber nº " + lancamentoVinculado.codi_conta_receber + " de " +
                     lancamentoVinculado.cash_conta_receber.data_emissao.Value.ToShortDateString() + ".\n"));
            });

            // Collection portfolios are matched directly on the receivable itself, as with
            // relacionamento.
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar => {
                if (!(itemAVerificar is cash_carteira_cobranca)) return "";
                var contexto = new CashEntidades(Login.ConexaoStringCash);
                var cadastroVerificar = itemAVerificar as cash_carteira_cobranca;
                return contexto.cash_conta_receber.Where(p => p.codi_carteira_cobranca == cadastroVerificar.codi_carteira_cobranca)
                    .ToList().Aggregate("", (current, lancamentoVinculado) => current +
                    ("Carteira de Cobrança usada no  Contas a Receber nº " + lancamentoVinculado.codi_conta_receber + " de " +
                     lancamentoVinculado.data_emissao.Value.ToShortDateString() + ".\n"));
            });
        }
    }
}
