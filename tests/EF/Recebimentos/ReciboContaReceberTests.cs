using System.Linq;
using Cash;
using Cash.Movimento.ContasReceber.Relatorios;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF.Recebimentos
{
    /// <summary>
    /// ReciboContaReceber: the receipt's fields for one payment of a receivable, as SelecaoRecebimentoItem prints it
    /// after a payment is saved.
    /// </summary>
    public class ReciboContaReceberTests : LoginTeste
    {
        [Fact]
        public void Recibo_de_conta_com_nota_fiscal_e_sem_observacao_cita_a_nota()
        {
            int codigo;
            using (var c = Contexto())
            {
                var cliente = new geral_relacionamento { nome_razao_social = "CLIENTE", nume_codigo_reduzido = 20, esta_civil = "N" };
                c.geral_relacionamento.AddObject(cliente);
                c.SaveChanges();
                var conta = new cash_conta_receber
                {
                    codi_empresa = 1, codi_relacionamento = cliente.codi_relacionamento, nume_nfe = 123, valo_documento = 100m, valo_liquido = 100m,
                    data_emissao = Dia(1), data_vencimento = Dia(12), situ_conta = "LIQUIDADA"
                };
                conta.cash_conta_receber_recebimento.Add(new cash_conta_receber_recebimento { codi_empresa = 1, nume_modalidade = 1, valo_recebimento = 100m, data_recebimento = Dia(12) });
                c.cash_conta_receber.AddObject(conta);
                c.SaveChanges();
                codigo = conta.codi_conta_receber;
            }

            using (var c = Contexto())
            {
                var recibo = new ReciboContaReceber(c.cash_conta_receber_recebimento.First(p => p.codi_conta_receber == codigo));
                Assert.EndsWith(".\nObs./Histórico: NF 123", recibo.historico);
            }
        }
    }
}
