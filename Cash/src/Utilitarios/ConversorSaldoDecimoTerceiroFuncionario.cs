/*
 * Computes an employee's thirteenth-salary balance up to a given entry, for display. All rows of
 * that table are read. Those for the same employee, month and year are ordered by launch date,
 * then with earnings ("P") first, then by code. The current entry's signed amount is then added to
 * the signed amounts of every entry before it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(cash_folha_pagamento), typeof(decimal))]
    public class ConversorSaldoDecimoTerceiroFuncionario : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var movimentoAtual = value as cash_folha_decimo_terceiro;
            if (movimentoAtual == null || !movimentoAtual.data_lancamento.HasValue)
                return 0m;

            decimal saldo = 0;

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var movimentos = contexto.cash_folha_decimo_terceiro.AsNoTracking()
                                                                    .ToList();

                // Every row is loaded and filtered in memory, and a row with no launch date is
                // skipped here.
                var listaOrdenada = movimentos.Where(p => p.data_lancamento.HasValue && p.data_lancamento.Value.Month == movimentoAtual.data_lancamento.Value.Month
                                                                                && p.data_lancamento.Value.Year == movimentoAtual.data_lancamento.Value.Year 
                                                                                && p.codi_funcionario == movimentoAtual.codi_funcionario)
                                              .OrderBy(p => p.data_lancamento)
                                              .ThenByDescending(p => p.tipo_provento_desconto)
                                              .ThenBy(p => p.codi_decimo_terceiro);

                // The sign is applied before the null check, so a null amount counts as zero, and
                // any type other than "P" counts as negative.
                saldo = (movimentoAtual.tipo_provento_desconto == "P" ? movimentoAtual.valo_lancamento : -movimentoAtual.valo_lancamento ) ?? 0;


                // Entries on the same day are counted earnings first because of the ordering
                // above. For example, earlier P 500 and D 100 with a current D 50 give 350.
                foreach (var item in listaOrdenada.TakeWhile(p => p.codi_decimo_terceiro != movimentoAtual.codi_decimo_terceiro))
                {
                    if(item.tipo_provento_desconto == "P")
                        saldo += item.valo_lancamento ?? 0;
                    else
                        saldo -= item.valo_lancamento ?? 0;
                }
            }

            return saldo;
        }



        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
