/*
 * Builds a descending list of payroll months keyed by each month's last day, then pads it with
 * later months up to the current one, marked as having no entries. Launch dates are read once, the
 * context is closed, and the month work is done in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class FuncionariosPeriodoItem 
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public FuncionariosPeriodoItem(Int32 codigoFuncionario)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            List<DateTime?> listaDatasLancamento = new List<DateTime?>();

            // A codigoFuncionario of 0 turns off the employee filter and takes every payroll row.
            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
                listaDatasLancamento = (from p in dbContexto.cash_folha_pagamento.Where(p => codigoFuncionario == 0 || (Int32?)p.codi_funcionario == codigoFuncionario)
                                        select p.data_lancamento).Distinct().ToList();

            foreach (var data in listaDatasLancamento)
            {
                DateTime ultimoDiaMes = new DateTime(data.Value.Year, data.Value.Month, DateTime.DaysInMonth(data.Value.Year, data.Value.Month));

                // Several dates in one month map to the same last day, so Exists keeps a single
                // entry per month.
                if (!ListaItens.Exists(p => p.chaveData == ultimoDiaMes))
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveData = ultimoDiaMes,
                        texto = ultimoDiaMes.ToString("MMMM/yyyy").ToUpper(),
                    });
            }

            ListaItens = ListaItens.OrderByDescending(p => p.chaveData).ToList();

            if (ListaItens.Any())
            {
                DateTime ultimoDiaMes = ListaItens.First().chaveData;

                // Steps forward from the newest month until it passes today. AddMonths from a
                // 28-day month end lands on the 28th, so the date is rebuilt to that month's last
                // day. When there are no entries, nothing is padded.
                while (ultimoDiaMes <= DateTime.Today)
                {
                    ultimoDiaMes = ultimoDiaMes.AddMonths(1); 

                    DateTime ultimoDiaMesLimpo = new DateTime(ultimoDiaMes.Year, ultimoDiaMes.Month, DateTime.DaysInMonth(ultimoDiaMes.Year, ultimoDiaMes.Month));
                    ultimoDiaMes = ultimoDiaMesLimpo;

                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveData = ultimoDiaMesLimpo,
                        texto = ultimoDiaMes.ToString("MMMM/yyyy").ToUpper() + " (Sem Lançtos)",
                    });
                }
            }

            ListaItens = ListaItens.OrderByDescending(p => p.chaveData).ToList();
        }
    }
}
