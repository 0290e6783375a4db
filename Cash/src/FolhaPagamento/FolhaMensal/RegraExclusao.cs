/*
 * Registers four deletion checks in GerenciadorExclusao.RegrasExclusao, one per entity type:
 * employee, payroll event, department/sector and operational account. Each check receives the item
 * about to be deleted and returns "" when the item is of another type. Otherwise it queries
 * payroll entries that reference the item and returns a message naming one of them. If no entry
 * references the item, the result stays "". The rules are added in the constructor, so they exist
 * only after an instance is created.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                // Returning "" for foreign types lets every rule be called with any item; only the
                // rule matching the type produces a message.
                if (!(itemAVerificar is geral_funcionario)) return "";

                var funcionario = itemAVerificar as geral_funcionario;
                var mensagem = "";

                // Each check opens its own context. The loop overwrites mensagem on every match,
                // so only the last entry enumerated is named; with entries 5 and 9 matching, the
                // message cites whichever comes last.
                foreach (var itemAgrupamento in new CashEntidades(Login.ConexaoStringCash).cash_folha_pagamento.Where(p => p.codi_funcionario == funcionario.codi_funcionario))
                {
                    mensagem = "Funcionário usado no Lançto da Folha de Pagamentos nº " + itemAgrupamento.codi_folha_pagamento;
                }

                return mensagem;
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_evento_folha_pagamento)) return "";

                var eventoFolhaPagameno = itemAVerificar as cash_evento_folha_pagamento;
                var mensagem = "";

                // Same pattern, matching entries by codi_evento.
                foreach (var itemAgrupamento in new CashEntidades(Login.ConexaoStringCash).cash_folha_pagamento.Where(p => p.codi_evento == eventoFolhaPagameno.codi_evento))
                {
                    mensagem = "Evento usado no Lançto da Folha de Pagamentos nº " + itemAgrupamento.codi_folha_pagamento;
                }

                return mensagem;
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is Titanium.geral_departamento_setor)) return "";

                var departamentoSetor = itemAVerificar as Titanium.geral_departamento_setor;
                var mensagem = "";

                // Same pattern, matching entries by codi_departamento_setor.
                foreach (var itemAgrupamento in new CashEntidades(Login.ConexaoStringCash).cash_folha_pagamento.Where(p => p.codi_departamento_setor == departamentoSetor.codi_departamento_setor))
                {
                    mensagem = "Departamento/Setor usado no Lançto da Folha de Pagamentos nº " + itemAgrupamento.codi_folha_pagamento;
                }

                return mensagem;
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_conta_operacional)) return "";

                var contaOperacional = itemAVerificar as cash_conta_operacional;
                var mensagem = "";

                // Same pattern, matching entries by codi_conta_operacional.
                foreach (var itemAgrupamento in new CashEntidades(Login.ConexaoStringCash).cash_folha_pagamento.Where(p => p.codi_conta_operacional == contaOperacional.codi_conta_operacional))
                {
                    mensagem = "Conta Operacional usado no Lançto da Folha de Pagamentos nº " + itemAgrupamento.codi_folha_pagamento;
                }

                return mensagem;
            });
        }
    }
}
