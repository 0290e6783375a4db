using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento
{
    /// <summary>
    /// One row per employee for the chosen month. Valor is never negative.
    /// </summary>
    public class ItemListaFechamento
    {
        public geral_funcionario Funcionario { get; set; }

        public decimal Valor { get; set; }

        public string Situacao { get; set; }
    }

    /// <summary>
    /// Fechamento do período da folha mensal, fora da tela para rodar sem ela: os totais de cada funcionário no mês e o
    /// que o fechamento de um grava (o período, a conta a pagar do saldo ou a transferência do saldo devedor, e o vínculo
    /// dos lançamentos do mês). Usado pela SelecaoFechamentoPeriodo.
    /// </summary>
    public static class FechamentoPeriodo
    {
        public static List<ItemListaFechamento> Totais(CashEntidades Contexto, DateTime Periodo)
        {
            // Only entries not yet linked to a closing count, so entries already closed drop out
            // of the list.
            var lancamentos = Contexto.cash_folha_pagamento.ToList()
                                      .Where(p => p.codi_folha_pagamento_periodo.EstaNuloOuZero() &&
                                                  p.data_lancamento.Value.Month == Periodo.Month &&
                                                  p.data_lancamento.Value.Year == Periodo.Year)
                                      .GroupBy(p => p.geral_funcionario);

            var Fechamentos = new List<ItemListaFechamento>();
            foreach (var lancamento in lancamentos)
            {
                var subTotal = new ItemListaFechamento { Funcionario = lancamento.Key };

                // Proventos with codi_evento 0 are left out of the total, but descontos are summed
                // whatever their event.
                var totalProventos = lancamento.Where(p => p.codi_evento != 0 && p.tipo_provento_desconto == "P").Sum(p => p.valo_lancamento);
                var totalDescontos = lancamento.Where(p => p.tipo_provento_desconto == "D").Sum(p => p.valo_lancamento);

                subTotal.Valor = (decimal)(totalProventos - totalDescontos);

                // Fecha compares against this exact text, so the two strings
                // must stay identical.
                subTotal.Situacao = subTotal.Valor > 0 ? "A PAGAR AO FUNCIONÁRIO" : "SALDO DEVEDOR PARA O PERÍODO SEGUINTE";
                // Valor keeps only the magnitude, and the direction lives in Situacao. For
                // example, proventos 1000 and descontos 1200 give -200, which is shown as 200 with
                // the debtor text. A zero total is not greater than 0, so it also counts as a
                // debt.
                subTotal.Valor = Math.Abs(subTotal.Valor);

                Fechamentos.Add(subTotal);
            }
            return Fechamentos;
        }

        public static void Fecha(CashEntidades Contexto, ItemListaFechamento fechamento, DateTime Periodo, DateTime DataPagamento, DateTime DataFechamento, string Descricao)
        {
            const int sinalDebito = -1;

            var fechamentoPeriodo =
                    new cash_folha_pagamento_periodo
                    {
                        codi_funcionario = fechamento.Funcionario.codi_funcionario,
                        data_termino_periodo = Periodo,
                        valo_encerramento = fechamento.Valor
                    };

            // The payable and the debt transfer share this document number. The month
            // abbreviation follows the current culture and is uppercased.
            var nomeDocumento = "FPG-" + Periodo.ToString("MMM/yyyy").ToUpper();

            if (fechamento.Situacao == "A PAGAR AO FUNCIONÁRIO")
            {
                fechamentoPeriodo.cash_conta_pagar = new cash_conta_pagar
                                                     {
                                                         codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                                         codi_funcionario = fechamento.Funcionario.codi_funcionario,
                                                         data_vencimento = DataPagamento,
                                                         data_emissao = DataFechamento,
                                                         nume_parcela_atual = 1,
                                                         nume_parcela_total =  1,
                                                         valo_documento = fechamentoPeriodo.valo_encerramento,
                                                         nume_documento = nomeDocumento,
                                                         obse_documento = Descricao,
                                                         nome_favorecido = fechamento.Funcionario.nome_funcionario,
                                                         tipo_favorecido = "U",
                                                         situ_conta = "A PAGAR",
                                                         valo_aberto = fechamentoPeriodo.valo_encerramento,
                                                         valo_liquido = fechamentoPeriodo.valo_encerramento,
                                                         valo_liquidado = default(decimal)
                                                     };
            }
            else
            {
                // Multiplica o valor por menos um para converter a receita em débito correspondente
                // Se for positivo deixa negativo se for negativo deixa positivo
                // caso contrário o valor será somado como receita para a transferência dos proventos e descontos
                fechamentoPeriodo.valo_encerramento *= sinalDebito;

                // First throws if no event with this exact name exists.
                var eventoTransferenciaPeriodo = Contexto.cash_evento_folha_pagamento
                                                         .First(p => p.nome_evento == "TRANSFERÊNCIA DE SALDO DEVEDOR");

                var transferenciaSaldo = new cash_folha_pagamento
                                             {
                                                 codi_evento = eventoTransferenciaPeriodo.codi_evento,
                                                 codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                                 codi_funcionario = fechamentoPeriodo.codi_funcionario.Value,
                                                 data_lancamento = Periodo.AddDays(1),
                                                 data_documento = Periodo.AddDays(1),
                                                 tipo_provento_desconto = eventoTransferenciaPeriodo.tipo_provento_desconto,
                                                 nume_documento = nomeDocumento,
                                                 hist_lancamento = "SALDO DEVEDOR TRANSFERIDO DO PERÍODO " + Periodo.ToString("MM/yy").ToUpper(),
                                                 valo_lancamento = Math.Abs((decimal)fechamentoPeriodo.valo_encerramento)
                                             };
                Contexto.cash_folha_pagamento.AddObject(transferenciaSaldo);

                fechamentoPeriodo.codi_transferencia_saldo_devedor = transferenciaSaldo.codi_folha_pagamento;
            }

            var dataInicial = new DateTime(Periodo.Year, Periodo.Month, 1);

            // Entries from day 1 up to Periodo that are still unlinked are tied to this
            // closing, which keeps them out of later listings. EstaNuloOuZero runs on what was read: a query can't translate it.
            var codigoFuncionario = fechamento.Funcionario.codi_funcionario;
            var lancamentosFolha = Contexto.cash_folha_pagamento
                                           .Where(p => p.data_lancamento >= dataInicial && p.data_lancamento <= Periodo &&
                                                       p.codi_funcionario == codigoFuncionario).ToList()
                                           .Where(p => p.codi_folha_pagamento_periodo.EstaNuloOuZero());

            foreach (var lancamentoFolha in lancamentosFolha)
                lancamentoFolha.cash_folha_pagamento_periodo = fechamentoPeriodo;


            // Each employee is saved separately, so a failure partway through leaves the
            // employees before it already saved.
            Contexto.SaveChanges();
        }
    }
}
