using System;
using Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento;
using Titanium;
using Xunit;

namespace Enterprise.Tests.Folha
{
    // The 13th salary as the 13th screen posts it (1st instalment on 30/11, full bonus on 20/12):
    // salary / 12 per month counted, halved for the 1st instalment. An admission in the same year counts
    // only the months after it, plus the admission month when 15 or more of its days were worked.
    public class CalculoDecimoTerceiroTests
    {
        private static geral_funcionario Funcionario(decimal? salario, DateTime admissao)
        {
            return new geral_funcionario { sala_fixo = salario, data_admissao = admissao };
        }

        [Fact]
        public void Primeira_parcela_de_quem_entrou_em_ano_anterior_e_meio_salario()
        {
            Assert.Equal(1500.00m, CalculoDecimoTerceiro.Calcula1aParcela(Funcionario(3000m, new DateTime(2020, 7, 25)), new DateTime(2024, 11, 30)));
        }

        [Fact]
        public void Mes_de_admissao_conta_com_15_dias_trabalhados_e_nao_com_14()
        {
            // 16/04: 30 - 16 + 1 = 15 days -> 8 + 1 = 9 months; 17/04: 14 days -> 8 months
            Assert.Equal(1125.00m, CalculoDecimoTerceiro.Calcula1aParcela(Funcionario(3000m, new DateTime(2024, 4, 16)), new DateTime(2024, 11, 30)));
            Assert.Equal(1000.00m, CalculoDecimoTerceiro.Calcula1aParcela(Funcionario(3000m, new DateTime(2024, 4, 17)), new DateTime(2024, 11, 30)));
        }

        [Fact]
        public void Integral_e_o_proporcional_inteiro_arredondado_e_sem_salario_e_zero()
        {
            // 10/03: 9 months + March (22 days) = 10 -> 2000 / 12 * 10 = 1666.666.. -> 1666.67
            Assert.Equal(1666.67m, CalculoDecimoTerceiro.Calcula13Integral(Funcionario(2000m, new DateTime(2024, 3, 10)), new DateTime(2024, 12, 20)));
            Assert.Equal(0m, CalculoDecimoTerceiro.Calcula13Integral(Funcionario(null, new DateTime(2020, 1, 1)), new DateTime(2024, 12, 20)));
        }
    }
}
