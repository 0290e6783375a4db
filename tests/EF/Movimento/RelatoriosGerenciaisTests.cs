using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Cash;
using Cash.Movimento.RelatoriosGerenciais;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF.Movimento
{
    /// <summary>
    /// The management reports' lines by cost centre (RelatorioWindowAsync's DFC and DRE builders, run on a window that is
    /// never shown) over a chart of four levels, "1" to "1.1.1.1", whose leaf takes the allocations.
    /// </summary>
    public class RelatoriosGerenciaisTests : TitaniumTeste
    {
        short centro, folha, banco;

        public RelatoriosGerenciaisTests()
        {
            using (var c = Contexto())
            {
                var centroDeCustos = new cash_centro_custo { codi_empresa = 1, nome_centro_custo = "LAVOURA" };
                var contaBanco = new cash_banco_caixa { nume_codigo_reduzido = "2", nome_banco_caixa = "BANCO", tipo_banco_caixa = "B" };
                c.cash_centro_custo.AddObject(centroDeCustos);
                c.cash_banco_caixa.AddObject(contaBanco);
                cash_conta_operacional Conta(string codigo, short? segundo, short? terceiro, short quarto) => new cash_conta_operacional
                    { codi_empresa = 1, nome_conta_operacional = "CONTA " + codigo, nume_codigo_extendido = codigo, tipo_natureza_conta = "R",
                      nume_nivel_primeiro = 1, nume_nivel_segundo = segundo, nume_nivel_terceiro = terceiro, nume_nivel_quarto = quarto };
                var contas = new[] { Conta("1", null, null, 0), Conta("1.1", 1, null, 0), Conta("1.1.1", 1, 1, 0), Conta("1.1.1.1", 1, 1, 1) };
                foreach (var conta in contas) c.cash_conta_operacional.AddObject(conta);
                c.SaveChanges();
                (centro, folha, banco) = (centroDeCustos.codi_centro_custo, contas[3].codi_conta_operacional, contaBanco.codi_banco_caixa);
            }
        }

        // CarregaDadosRelatorio: one cost centre, no season or account filter, March 2024
        static List<string> Linhas(string construtor, short centro, bool detalhadas) =>
            ((IEnumerable<LinhaRelatorio>)typeof(RelatorioWindowAsync).GetMethod(construtor, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(RelatorioWindowAsync)), new object[] { (short)0, centro, (short)0, Dia(1), Dia(31), detalhadas, detalhadas }))
            .Select(p => p.Conteudo).ToList();

        static string Valor(decimal valor) => string.Format("{0:###,###,##0.00}", valor);

        [Fact]
        public void DFC_por_centro_conta_o_rateio_do_caixa_diario_limitado_ao_valor_do_lancamento()
        {
            using (var c = Contexto())
            {
                var lancamento = new cash_caixa_diario { data_movimento = Dia(5), tipo_movimento = "E", valo_movimento = 100m };
                lancamento.cash_caixa_diario_rateio.Add(new cash_caixa_diario_rateio { codi_centro_custo = centro, codi_conta_operacional = folha, valo_rateio = 150m });
                c.cash_caixa_diario.AddObject(lancamento);
                c.SaveChanges();
            }

            Assert.Equal(" |ENTRADAS|" + Valor(100m) + "|@negrito@sublinhado@12|", Linhas("ColecaoDFCPorCentroDeCustoss", centro, false).First(p => p.StartsWith(" |ENTRADAS|")));
        }
    }
}
