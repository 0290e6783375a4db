/*
 * Gives the running balance of a customer account after a given entry. Entries with the same
 * codi_relacionamento are loaded ordered by movement date and then by code. The current entry's
 * amount is taken as positive for "C" and negative otherwise, and every entry before it is added
 * with the same sign rule.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(cash_conta_cliente), typeof(decimal))]
    public class ConversorSaldoAtualContaCliente : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var movimentoAtual = value as cash_conta_cliente;

            var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);

            var query = contexto.cash_conta_cliente.AsNoTracking()
                                                   .Where(p => p.codi_relacionamento == movimentoAtual.codi_relacionamento)
                                                   .OrderBy(q => q.data_movimento)
                                                   .ThenBy(r => r.codi_conta_cliente)
                                                   .ToList();

            decimal valorAtual = movimentoAtual.tipo_movimento == "C" ? movimentoAtual.valo_movimento : -movimentoAtual.valo_movimento;

            foreach (var item in query.TakeWhile(p => p.codi_conta_cliente != movimentoAtual.codi_conta_cliente))
            {
                if (item.tipo_movimento == "C")
                    valorAtual += item.valo_movimento;
                else
                    valorAtual -= item.valo_movimento; 

                // Each step also writes the running total into the bound entry's valo_saldo, so
                // after the loop it holds the returned value. It is left untouched when no entry
                // comes before the current one.
                movimentoAtual.valo_saldo = valorAtual;
            }

            return valorAtual;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
