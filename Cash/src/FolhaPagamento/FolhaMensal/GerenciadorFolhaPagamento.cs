/*
 * Builds new, unsaved payroll entries (cash_folha_pagamento) from a payable, a receivable receipt
 * or a current-account movement, and builds reversals by cloning an existing entry. Every entry is
 * stamped with the logged-in company. The three builders only fill fields on a new object, so
 * adding it to a context and saving it is left to the caller.
 */
using System;
using System.Data.Objects;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal
{
    class GerenciadorFolhaPagamento
    {
        /// <summary>
        /// Each entry from a payable is typed "D" and carries its net value; `.Value` throws
        /// InvalidOperationException when valo_liquido is null.
        /// </summary>
        public static cash_folha_pagamento GeraMovimentoFuncionario(cash_conta_pagar contaPagar, Int16 codigoFuncionario, DateTime dataDebito)
        {
            var folhaPagamento = new cash_folha_pagamento();

            folhaPagamento.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            folhaPagamento.codi_funcionario = codigoFuncionario;
            folhaPagamento.data_lancamento = dataDebito;
            folhaPagamento.hist_lancamento = contaPagar.obse_documento;
            folhaPagamento.tipo_provento_desconto = "D";
            folhaPagamento.valo_lancamento = contaPagar.valo_liquido.Value;
            folhaPagamento.data_documento = contaPagar.data_emissao;

            return folhaPagamento;
        }

        /// <summary>
        /// Fills only company, history (taken from the parent receivable) and amount. Employee,
        /// dates and type stay unset, so the caller must supply them.
        /// </summary>
        public static cash_folha_pagamento GeraMovimentoFuncionario(cash_conta_receber_recebimento recebimento)
        {
            var folhaPagamento = new cash_folha_pagamento();

            folhaPagamento.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            folhaPagamento.hist_lancamento = recebimento.cash_conta_receber.obse_documento;
            folhaPagamento.valo_lancamento = recebimento.valo_recebimento.Value;

            return folhaPagamento;
        }

        public static cash_folha_pagamento GeraMovimentoFuncionario(cash_conta_corrente contaCorrente)
        {
            var folhaPagamento = new cash_folha_pagamento();

            folhaPagamento.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            // Both `.Value` reads throw when the current-account row has no employee or no amount.
            folhaPagamento.codi_funcionario = contaCorrente.codi_funcionario.Value;
            folhaPagamento.hist_lancamento = contaCorrente.hist_movimento;
            folhaPagamento.valo_lancamento = contaCorrente.valo_movimento.Value;

            return folhaPagamento;
        }

        /// <summary>
        /// The clone goes through a fresh CashEntidades context, and only the date is reset, to
        /// today. Amount, type and employee are copied from the entry being reversed.
        /// </summary>
        public static cash_folha_pagamento GeraEstorno(cash_folha_pagamento contaRelacionamento)
        {
            var movimento = GerenciadorObjetos.ClonarEntidade(new CashEntidades(Login.ConexaoStringCash), contaRelacionamento, false);

            movimento.data_lancamento = DateTime.Today;
            return movimento;
        }


    }
}
