/*
 * Gives the balance of a prepaid card after a given movement. It loads every movement that shares
 * the same codi_relacionamento, starts from the current movement's own credit or debit, and adds
 * the movements before it. The database context is a field, created once per converter instance
 * and reused by every call.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(cash_cartao_prepago), typeof(decimal))]
    public class ConversorSaldoAtualCartaoPrePago : IValueConverter
    {
        CashEntidades contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var movimentoAtual = value as cash_cartao_prepago;

            // Entries are ordered by their code, so "earlier" means a lower code.
            var query = contexto.cash_cartao_prepago.AsNoTracking()
                                                    .Where(p => p.codi_relacionamento == movimentoAtual.codi_relacionamento)                                              
                                                    .OrderBy(p => p.codi_cartao_prepago)
                                                    .ToList();

            decimal valorAtual;

            valorAtual = 0;

            // The current movement counts only if its type is "C", which adds, or "D", which
            // subtracts. Any other type starts the balance from zero.
            if (movimentoAtual.tipo_movimento == "C")
                valorAtual += movimentoAtual.valo_movimento ?? 0;
            else if (movimentoAtual.tipo_movimento == "D")
                valorAtual -= movimentoAtual.valo_movimento ?? 0;

            // Earlier movements follow a looser rule: anything that is not "C" subtracts. For
            // example, earlier C 100 and D 40 with a current D 10 give 50.
            foreach (var item in query.TakeWhile(p => p.codi_cartao_prepago != movimentoAtual.codi_cartao_prepago))
            {
                if (item.tipo_movimento == "C")
                    valorAtual += item.valo_movimento ?? 0;
                else                    
                    valorAtual -= item.valo_movimento ?? 0; 
            }

            return valorAtual;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
