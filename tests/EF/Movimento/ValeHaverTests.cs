using System;
using System.Linq;
using Cash;
using Cash.Movimento.ContaComissao;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.ValeHaver;
using Cash.Utilitarios;
using Titanium;
using Parametros = Cash.Parametros;
using Xunit;

namespace Enterprise.Tests.EF.Movimento
{
    /// <summary>Vale-haver (store credit) vouchers with their cash-book entries, and the commission account's reversal.</summary>
    public class ValeHaverTests : LoginTeste
    {
        // The vale-haver cash account the setting names
        short CaixaValeHaver()
        {
            Parametro(Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_PARA_CONTROLE_DE_VALE_HAVER, "VH");
            using (var contexto = Contexto())
            {
                var conta = new cash_banco_caixa { nume_codigo_reduzido = "VH", nome_banco_caixa = "VALE HAVER", tipo_banco_caixa = "C" };
                contexto.cash_banco_caixa.AddObject(conta);
                contexto.SaveChanges();
                return conta.codi_banco_caixa;
            }
        }

        // SelecaoRecebimentoAgrupamentoItem: change given as a voucher
        static cash_vale_haver Emite(CashEntidades contexto, int caixaDiarioOrigem = 0) =>
            GerenciadorValeHaver.GeraValeHaver(contexto, 80m, 5, "TROCO", (sbyte)OrigemValeHaverEmitidoEnum.TrocoRecebimentoConta, "TROCO AGR 3", 0, 0, 3, caixaDiarioOrigem, 0);

        [Fact]
        public void Emissao_debita_o_caixa_de_vale_haver_e_a_baixa_o_credita_de_volta()
        {
            var caixa = CaixaValeHaver();
            int codigo;
            using (var contexto = Contexto())
            {
                var vale = Emite(contexto);
                contexto.SaveChanges();
                codigo = vale.codi_vale_haver;
                Assert.True(GerenciadorValeHaver.BaixaValeHaver(contexto, vale, "BAIXADO REC.AGRUPAMENTO 4", 3, Dia(12), 0, 0, 4, 0));
                contexto.SaveChanges();
            }

            using (var contexto = Contexto())
            {
                var vale = contexto.cash_vale_haver.Single();
                Assert.Equal(new object[] { 80m, DateTime.Today, "MARIA", Dia(12), "MARIA", (sbyte)3 },
                    new object[] { vale.valo_vale_haver, vale.data_emissao, vale.usua_emissao, vale.data_baixa, vale.usua_baixa, vale.tipo_baixa_vale_haver });
                var lancamentos = contexto.cash_conta_corrente.OrderBy(p => p.codi_conta_corrente).ToList();
                Assert.Equal(new[] { "D 80.00 EMISSÃO VALE HAVER Troco de Recebimento de Co", "C 80.00 BAIXA VALE HAVER" },
                    lancamentos.Select(p => p.tipo_movimento + " " + p.valo_movimento + " " + p.nome_origem_favorecido).ToArray());
                Assert.Equal(codigo, lancamentos[0].codi_vale_haver);
                Assert.Equal("VH-" + codigo, lancamentos[1].nume_documento);
                Assert.Equal("BAIXADO REC.AGRUPAMENTO 4", lancamentos[1].hist_movimento);
                Assert.All(lancamentos, p => Assert.Equal(caixa, p.codi_banco_caixa));
                Assert.Equal(0m, new GerenciadorContaCorrente().ObterSaldoFinal(DateTime.Today.AddYears(1), caixa, contexto));
            }
        }

        [Fact]
        public void Cancelamento_estorna_a_entrada_do_caixa_diario_de_origem_e_credita_o_caixa_de_vale_haver()
        {
            CaixaValeHaver();
            Parametro(Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN, "S"); // the reversal takes the till's date
            using (var contexto = Contexto())
            {
                var controle = new cash_caixa_diario_controle { codi_empresa = 1, nume_caixa_diario_controle = 1, data_hora_abertura = Dia(10), data_movimento = Dia(10) };
                var entrada = new cash_caixa_diario { data_movimento = Dia(10), tipo_movimento = "E", valo_movimento = 80m };
                controle.cash_banco_caixa = contexto.cash_banco_caixa.Single();
                entrada.cash_caixa_diario_controle = controle;
                contexto.cash_caixa_diario.AddObject(entrada);
                contexto.SaveChanges();
                Emite(contexto, entrada.codi_caixa_diario);
                contexto.SaveChanges();

                Assert.True(GerenciadorValeHaver.CancelaValeHaver(contexto, contexto.cash_vale_haver.Single(), "EXCLUSÃO DO RECEBIMENTO"));
                contexto.SaveChanges();
            }

            using (var contexto = Contexto())
            {
                var vale = contexto.cash_vale_haver.Single();
                Assert.True(vale.stat_cancelado);
                Assert.Equal("MARIA " + DateTime.Today.ToShortDateString() + " CAIXA1", vale.usua_cancelado);
                Assert.Equal(new[] { "E 80.00", "S 80.00" }, contexto.cash_caixa_diario.OrderBy(p => p.codi_caixa_diario).ToList().Select(p => p.tipo_movimento + " " + p.valo_movimento).ToArray());
                var cancelamento = contexto.cash_conta_corrente.Single(p => p.tipo_movimento == "C");
                Assert.Equal(new object[] { 80m, DateTime.Today, "CANCELAMENTO VALE HAVER", "VH-" + vale.codi_vale_haver },
                    new object[] { cancelamento.valo_movimento, cancelamento.data_movimento, cancelamento.nome_origem_favorecido, cancelamento.nume_documento });
            }
        }

        [Fact]
        public void Sem_caixa_de_vale_haver_configurado_o_vale_e_emitido_sem_lancamento()
        {
            using (var contexto = Contexto())
            {
                Assert.NotNull(Emite(contexto));
                contexto.SaveChanges();
                Assert.Single(contexto.cash_vale_haver);
                Assert.Empty(contexto.cash_conta_corrente);
            }
        }

        // ListaContaComissao: the selected entry is reversed, the list's context saves the link
        [Fact]
        public void Estorno_de_comissao_lanca_o_oposto_liga_os_dois_e_recusa_um_segundo()
        {
            using (var contexto = Contexto())
            {
                var comissao = new cash_conta_comissao { codi_empresa = 1, codi_vendedor_representante = 4, data_movimento = Dia(3), tipo_movimento = "C", valo_movimento = 120m, hist_movimento = "VENDA 9" };
                contexto.cash_conta_comissao.AddObject(comissao);
                contexto.SaveChanges();
                GerenciadorContaComissao.GeraEstorno(comissao);
                contexto.SaveChanges();
                Assert.Null(GerenciadorContaComissao.GeraEstorno(comissao));
            }

            using (var contexto = Contexto())
            {
                var lancamentos = contexto.cash_conta_comissao.OrderBy(p => p.codi_conta_comissao).ToList();
                Assert.Equal(2, lancamentos.Count);
                Assert.Equal(new object[] { "D", 120m, (short?)4, Dia(3), lancamentos[0].codi_conta_comissao },
                    new object[] { lancamentos[1].tipo_movimento, lancamentos[1].valo_movimento, lancamentos[1].codi_vendedor_representante, lancamentos[1].data_movimento, lancamentos[1].codi_conta_comissao_estornado });
                Assert.Equal(lancamentos[1].codi_conta_comissao, lancamentos[0].codi_conta_comissao_estorno);
            }
        }
    }
}
