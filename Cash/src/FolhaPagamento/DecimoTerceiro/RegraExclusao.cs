/*
 * Registers two checks with GerenciadorExclusao when constructed, one for employees and one for
 * payroll events, that can block a deletion. Each check receives the item about to be deleted. It
 * returns an empty string when the item is of another type or when no 13th-salary entry references
 * it. Otherwise it returns a message naming the link.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.DecimoTerceiro
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_funcionario funcionario)) return "";
                string retorno = "";
                var banco = new CashEntidades(Login.ConexaoStringCash);

                // Every matching row sets the same message, so one link and many links give the
                // same result; the loop only tests whether any row exists.
                foreach (cash_folha_decimo_terceiro folhaObj in banco.cash_folha_decimo_terceiro.Where(p => p.codi_funcionario == funcionario.codi_funcionario))
                {
                    retorno = "Funcionário vinculado ao Lançto do 13º Salário";
                }
                return retorno;
            });
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_evento_folha_pagamento eventoFolhaPagameno)) return "";
                string retorno = "";
                var banco = new CashEntidades(Login.ConexaoStringCash);

                foreach (cash_folha_decimo_terceiro folhaObj in banco.cash_folha_decimo_terceiro.Where(p => p.codi_evento == eventoFolhaPagameno.codi_evento))
                {
                    retorno = "Evento vinculado ao Lançto da 1ª Parcela do 13º Salário";
                }
                return retorno;
            });
        }
    }
}
