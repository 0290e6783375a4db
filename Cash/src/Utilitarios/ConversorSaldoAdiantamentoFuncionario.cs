/*
 * Computes the running balance of an employee's salary advances as of a given entry. It reads
 * every advance row and keeps those of the same employee, month and year whose type equals the
 * static ListaAdiantamentos.TipoAdiantamento as read at call time. It then orders them by launch
 * date and adds the amounts that come before the current entry to the entry's own amount.
 */
using Cash.FolhaPagamento.Adiantamento;
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(cash_folha_pagamento), typeof(decimal))]
    public class ConversorSaldoAdiantamentoFuncionario : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var movimentoAtual = value as cash_folha_adiantamento;
            // Anything that is not an advance row, and any advance without a launch date, shows as
            // zero.
            if (movimentoAtual == null || !movimentoAtual.data_lancamento.HasValue)
                return 0m;
            
            var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);

            var movimentos = contexto.cash_folha_adiantamento.AsNoTracking()
                                                             .ToList();

            // Every row is loaded and filtered in memory, and a row with no launch date is
            // skipped here.
            var listaOrdenada = movimentos.Where(p => p.tipo_adiantamento == ListaAdiantamentos.TipoAdiantamento && p.data_lancamento.HasValue &&
                                                        p.data_lancamento.Value.Month == movimentoAtual.data_lancamento.Value.Month
                                                        && p.data_lancamento.Value.Year == movimentoAtual.data_lancamento.Value.Year
                                                        && p.codi_funcionario == movimentoAtual.codi_funcionario)
                                          .OrderBy(p => p.data_lancamento);

            // This is a nullable sum, so if the current entry has no amount, adding to null keeps
            // it null and the converter returns null.
            decimal? saldo = movimentoAtual.valo_lancamento;

            // TakeWhile stops at the current entry's code, so only entries ordered before it are
            // counted. For example, earlier amounts of 100 and 50 with a current 30 give 180. If
            // the current entry is not in the filtered list, every matching row is added.
            foreach (var item in listaOrdenada.TakeWhile(p => p.codi_adiantamento != movimentoAtual.codi_adiantamento))                
                saldo += item.valo_lancamento ?? 0;
        
            return saldo;
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
