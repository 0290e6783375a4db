/*
 * Computes an employee's payroll balance for the month of a given payroll entry, up to and
 * including that entry. It fetches the same employee's other entries for that month and year, adds
 * the current entry in memory, sorts them all, and sums them until the current one is reached.
 * Earnings ("P") add, and any other type subtracts.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(cash_folha_pagamento), typeof(decimal))]
    public class ConversorSaldoAtualFuncionario : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var movimentoAtual = value as cash_folha_pagamento;

            if (movimentoAtual == null || !movimentoAtual.data_lancamento.HasValue) return 0;

            decimal retornoValor;

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                //Pega todos os movimentos de folha da competencia do movimento atual
                int mes = movimentoAtual.data_lancamento.Value.Month;
                int ano = movimentoAtual.data_lancamento.Value.Year;
                var codFuncionario = movimentoAtual.codi_funcionario;
                int codFolhaAtual = movimentoAtual.codi_folha_pagamento;

                // The current row is left out of the query so that the bound object takes its
                // place in the list, and its values, rather than the stored row's, are the ones
                // summed.
                var query = contexto.cash_folha_pagamento.AsNoTracking().Where(p => p.data_lancamento.HasValue && 
                                                                                    p.data_lancamento.Value.Month == mes && 
                                                                                    p.data_lancamento.Value.Year == ano && 
                                                                                    p.codi_funcionario == codFuncionario &&
                                                                                    p.codi_folha_pagamento != codFolhaAtual).OrderBy(p => p.data_lancamento)
                                                                                                                            .ThenByDescending(p => p.tipo_provento_desconto)
                                                                                                                            .ThenBy(p => p.codi_folha_pagamento).ToList();

                query.Add(movimentoAtual);
                // Re-sorting is needed because the appended entry sits at the end of the list.
                // Within a date, the descending type order puts "P" before "D", so earnings count
                // before deductions on the same day, and the code breaks any remaining ties.
                query = query.OrderBy(p => p.data_lancamento)
                                                         .ThenByDescending(p => p.tipo_provento_desconto)
                                                         .ThenBy(p => p.codi_folha_pagamento).ToList();
                retornoValor = 0;

                decimal valor;
                // Soma os movimentos das folhas até chegar na folha atual
                foreach (var item in query)
                {
                    valor = item.valo_lancamento ?? 0;
                    retornoValor += item.tipo_provento_desconto == "P" ? valor : valor * -1;

                    // The loop stops right after adding the current entry, so later entries are
                    // ignored. For example, P 1000, then D 200, then a current D 50 on a later
                    // date yield 750.
                    if (item.codi_folha_pagamento == codFolhaAtual)
                        break;
                }

            }

            return retornoValor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
