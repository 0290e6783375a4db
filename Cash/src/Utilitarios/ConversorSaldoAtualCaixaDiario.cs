/*
 * Works out the balance of a daily cash register right after a given movement, for display in a
 * list of movements. It sums, in code order, every earlier movement of the same control, then adds
 * the control's opening balance, and finally applies the current movement itself. Any movement
 * flagged stat_nao_altera_saldo is left out of the sum.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(cash_caixa_diario), typeof(decimal))]
    public class ConversorSaldoAtualCaixaDiario : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return 0m;

            var movimentoAtual = value as cash_caixa_diario;

            int? codigoControle = movimentoAtual.codi_caixa_diario_controle;
            int codigoAtual = movimentoAtual.codi_caixa_diario;

            decimal retornoValor = 0;

            using (CashEntidades contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                // Here "earlier" means a lower codi_caixa_diario within the same control, not an
                // earlier date. Only the three columns the sum needs are fetched.
                var query = contexto.cash_caixa_diario.AsNoTracking()
                                                      .Where(p => p.codi_caixa_diario_controle == codigoControle && p.codi_caixa_diario < codigoAtual )
                                                      .OrderBy(p => p.codi_caixa_diario)
                                                      .Select(p => new { p.tipo_movimento, p.valo_movimento, p.stat_nao_altera_saldo });

                foreach (var item in query)
                {
                    if (item.stat_nao_altera_saldo) continue;

                    decimal valor = item.valo_movimento ?? 0;

                    // Among earlier movements, any type other than "E" is subtracted. For the
                    // current movement, only "S" subtracts, and any other type leaves the total
                    // unchanged.
                    if (item.tipo_movimento == "E")
                        retornoValor += valor;
                    else retornoValor -= valor;
                }

                //Busca no controle o Saldo Inicial
                 var saldoInicial = contexto.cash_caixa_diario_controle.AsNoTracking()
                                                                       .Where(p => p.codi_caixa_diario_controle == codigoControle)
                                                                       .Select(p => p.saldo_inicial)
                                                                       .FirstOrDefault();
                // A missing control row or a null opening balance counts as zero.
                retornoValor += saldoInicial ?? 0;
               
                // For example, an opening balance of 100, earlier movements of E 50 and S 30, and
                // a current S 20 give 50 - 30 + 100 - 20 = 100.
                if (!movimentoAtual.stat_nao_altera_saldo)
                {
                    decimal valoAtual = movimentoAtual.valo_movimento ?? 0;

                    if (movimentoAtual.tipo_movimento == "E")
                        retornoValor += valoAtual;
                    else if (movimentoAtual.tipo_movimento == "S")
                        retornoValor -= valoAtual;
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
