using System;
using Titanium;

namespace Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento
{
    /// <summary>
    /// Cálculo do 13º salário (1ª parcela e integral) pelo salário fixo e a admissão do funcionário; usado pela lista do 13º
    /// (lançamento para todos) e pelo detalhe (lançamento de um).
    /// </summary>
    public static class CalculoDecimoTerceiro
    {
        public static decimal Calcula1aParcela(geral_funcionario funcionario, DateTime ultimoDiaPeriodoAtual)
        {
            // Months counted toward the bonus: 12 when admission falls in an earlier year than the
            // target date, otherwise only the months after the admission month. The admission
            // month itself is added back below when enough of it was worked. Example: admitted on
            // 10 March of the same year gives 12 - 3 = 9, and 31 - 10 + 1 = 22 days (more than 14)
            // raise it to 10. Throws when data_admissao is null.
            var periodoConsiderado = funcionario.data_admissao.Value.Year < ultimoDiaPeriodoAtual.Year ? 12 : 12 - funcionario.data_admissao.Value.Month;
  
            if (periodoConsiderado < 12)
            {
                // Days worked in the admission month, counting the admission day. Example:
                // admission on 16 April gives 30 - 16 + 1 = 15, so the month counts.
                var admissao = DateTime.DaysInMonth(funcionario.data_admissao.Value.Year, funcionario.data_admissao.Value.Month) -
                                 funcionario.data_admissao.Value.Day + 1;

                // 15 dias de trabalho ou mais, conta como mês trabalhado
                if (admissao > 14)
                    periodoConsiderado++;
            }

            // Half of the proportional bonus, rounded to 2 places. Example: sala_fixo 3000 with 10
            // months gives 3000 / 12 * 10 / 2 = 1250.00. A null salary yields 0. The period is not
            // capped, so an admission dated after the target year still counts 12 months.
            return Math.Round((funcionario.sala_fixo.GetValueOrDefault())/12M*periodoConsiderado/2M, 2);
        }

        
        public static decimal Calcula13Integral(geral_funcionario funcionario, DateTime ultimoDiaPeriodoAtual)
        {
            // Same month count as Calcula1aParcela, so the full bonus and the first instalment
            // stay based on the same period. Changes to one must be mirrored in the other.
            var periodoConsiderado = funcionario.data_admissao.Value.Year < ultimoDiaPeriodoAtual.Year ? 12 : 12 - funcionario.data_admissao.Value.Month;

            if (periodoConsiderado < 12)
            {
                var admissao = DateTime.DaysInMonth(funcionario.data_admissao.Value.Year, funcionario.data_admissao.Value.Month) -
                                 funcionario.data_admissao.Value.Day + 1;

                // 15 dias de trabalho ou mais, conta como mês trabalhado
                if (admissao > 14)
                    periodoConsiderado++;
            }

            // Full proportional bonus, with no halving. Example: sala_fixo 3000 with 10 months
            // gives 2500.00, and the event 14 entry later offsets the 1250.00 first instalment.
            return Math.Round((funcionario.sala_fixo.GetValueOrDefault())/ 12M * periodoConsiderado, 2);
        }
    }
}
