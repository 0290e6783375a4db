using System;
using System.Collections.Generic;
using System.Linq;
using Cash;
using Cash.FolhaPagamento.Adiantamento;
using Cash.FolhaPagamento.FolhaMensal;
using Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento;
using Cash.Utilitarios;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF.Folha
{
    /// <summary>
    /// Payroll through the program's own classes, on the events Cash.Dados seeds and the employees of geral_funcionario:
    /// the balance columns of the monthly sheet, advance and 13th lists (their converters read Login.ConexaoStringCash),
    /// the period closing and the reversal of a closed entry.
    /// </summary>
    public class FolhaPagamentoTests : LoginTeste
    {
        string tipoAdiantamentoAnterior;
        short ana, bia;

        public FolhaPagamentoTests() => Prepara(); // ListaAdiantamentos (a screen) is named only after BancoTeste has installed SemWpf

        void Prepara()
        {
            tipoAdiantamentoAnterior = ListaAdiantamentos.TipoAdiantamento;
            new Cash.Dados(); // the fixed payroll events, as the program seeds them
            using (var contexto = Contexto())
            {
                var a = new geral_funcionario { codi_empresa = 1, nome_funcionario = "ANA", stat_funcionario = "A" };
                var b = new geral_funcionario { codi_empresa = 1, nome_funcionario = "BIA", stat_funcionario = "A" };
                contexto.geral_funcionario.AddObject(a);
                contexto.geral_funcionario.AddObject(b);
                contexto.SaveChanges();
                ana = a.codi_funcionario;
                bia = b.codi_funcionario;
            }
        }

        public override void Dispose()
        {
            ListaAdiantamentos.TipoAdiantamento = tipoAdiantamentoAnterior;
            base.Dispose();
        }

        static DateTime Dia(int mes, int dia) => new DateTime(2024, mes, dia);

        short Evento(short numero)
        {
            using (var contexto = Contexto()) return contexto.cash_evento_folha_pagamento.First(p => p.nume_evento == numero).codi_evento;
        }

        // Saves the rows in the order given (their codes follow it) and hands them back.
        T[] Grava<T>(params T[] linhas) where T : class
        {
            using (var contexto = Contexto())
            {
                foreach (var linha in linhas) contexto.CreateObjectSet<T>().AddObject(linha);
                contexto.SaveChanges();
                foreach (var linha in linhas) contexto.Detach(linha);
            }
            return linhas;
        }

        cash_folha_pagamento Folha(short funcionario, short evento, DateTime data, string tipo, decimal valor) =>
            new cash_folha_pagamento { codi_empresa = 1, codi_funcionario = funcionario, codi_evento = Evento(evento), data_lancamento = data, data_documento = data, tipo_provento_desconto = tipo, valo_lancamento = valor };

        [Fact]
        public void Saldo_da_folha_mensal_soma_proventos_e_subtrai_descontos_do_funcionario_no_mes_ate_o_lancamento()
        {
            var f = Grava(
                Folha(ana, 7, Dia(3, 15), "D", 500m),   // fortnight advance deducted
                Folha(ana, 1, Dia(3, 31), "P", 3000m),  // salary base
                Folha(ana, 5, Dia(3, 31), "D", 300m),   // INSS
                Folha(ana, 3, Dia(3, 31), "P", 200m),   // saved after the INSS, shown before it: P before D on a day
                Folha(ana, 1, Dia(2, 29), "P", 1000m),  // another month
                Folha(bia, 1, Dia(3, 31), "P", 999m));  // another employee

            var conversor = new ConversorSaldoAtualFuncionario();
            Assert.Equal(new object[] { -500m, 2500m, 2400m, 2700m, 1000m, 999m }, f.Select(p => conversor.Convert(p, typeof(decimal), null, null)).ToArray());
        }

        [Fact]
        public void Saldo_do_adiantamento_acumula_no_mes_so_os_do_tipo_da_lista()
        {
            cash_folha_adiantamento Adiantamento(DateTime data, string tipo, decimal valor) => new cash_folha_adiantamento
                { codi_empresa = 1, codi_funcionario = ana, codi_evento = Evento(2), tipo_adiantamento = tipo, tipo_provento_desconto = "P", data_lancamento = data, valo_lancamento = valor };
            var a = Grava(Adiantamento(Dia(3, 5), "Q", 800m), Adiantamento(Dia(3, 10), "G", 999m), Adiantamento(Dia(3, 20), "Q", 200m), Adiantamento(Dia(2, 25), "Q", 100m));

            ListaAdiantamentos.TipoAdiantamento = "Q";
            var conversor = new ConversorSaldoAdiantamentoFuncionario();
            Assert.Equal(800m, conversor.Convert(a[0], typeof(decimal), null, null));
            Assert.Equal(1000m, conversor.Convert(a[2], typeof(decimal), null, null));
        }

        [Fact]
        public void Saldo_do_13o_no_mes_desconta_a_1a_parcela_do_integral()
        {
            cash_folha_decimo_terceiro Decimo(short evento, DateTime data, string tipo, decimal valor) => new cash_folha_decimo_terceiro
                { codi_empresa = 1, codi_funcionario = ana, codi_evento = Evento(evento), data_lancamento = data, tipo_provento_desconto = tipo, valo_lancamento = valor };
            // as the 13th list posts them: 1st instalment on 30/11, then the deduction of it and the full bonus on 20/12
            var d = Grava(Decimo(12, Dia(11, 30), "P", 1250m), Decimo(14, Dia(12, 20), "D", 1250m), Decimo(13, Dia(12, 20), "P", 2500m));

            var conversor = new ConversorSaldoDecimoTerceiroFuncionario();
            Assert.Equal(new object[] { 1250m, 1250m, 2500m }, d.Select(p => conversor.Convert(p, typeof(decimal), null, null)).ToArray());
        }

        [Fact]
        public void Saldo_do_13o_com_lancamento_sem_data_de_outro_funcionario_na_tabela()
        {
            cash_folha_decimo_terceiro Decimo(short funcionario, DateTime? data) => new cash_folha_decimo_terceiro
                { codi_empresa = 1, codi_funcionario = funcionario, codi_evento = Evento(12), data_lancamento = data, tipo_provento_desconto = "P", valo_lancamento = 1250m };
            var d = Grava(Decimo(bia, null), Decimo(ana, Dia(11, 30)));

            Assert.Equal(1250m, new ConversorSaldoDecimoTerceiroFuncionario().Convert(d[1], typeof(decimal), null, null));
        }

        [Fact]
        public void Fechamento_do_periodo_gera_a_conta_a_pagar_do_saldo_ou_transfere_o_saldo_devedor_e_fecha_os_lancamentos_do_mes()
        {
            // the debt transfer's event is one the user registers (Dados does not seed it)
            Grava(new cash_evento_folha_pagamento { nume_evento = 20, nome_evento = "TRANSFERÊNCIA DE SALDO DEVEDOR", tipo_provento_desconto = "D" });
            var abril = Grava(Folha(ana, 1, Dia(3, 31), "P", 3000m), Folha(ana, 5, Dia(3, 31), "D", 300m), Folha(ana, 1, Dia(4, 30), "P", 999m),
                Folha(bia, 1, Dia(3, 31), "P", 100m), Folha(bia, 10, Dia(3, 20), "D", 400m))[2];

            object[] Linhas(List<ItemListaFechamento> totais) =>
                totais.OrderBy(p => p.Funcionario.nome_funcionario).SelectMany(p => new object[] { p.Funcionario.nome_funcionario, p.Valor, p.Situacao }).ToArray();
            using (var contexto = Contexto())
            {
                // as the window's confirmation does, an employee at a time on the window's context
                var totais = FechamentoPeriodo.Totais(contexto, Dia(3, 31));
                Assert.Equal(new object[] { "ANA", 2700m, "A PAGAR AO FUNCIONÁRIO", "BIA", 300m, "SALDO DEVEDOR PARA O PERÍODO SEGUINTE" }, Linhas(totais));
                foreach (var fechamento in totais) FechamentoPeriodo.Fecha(contexto, fechamento, Dia(3, 31), Dia(4, 5), Dia(3, 31), "FECHAMENTO PERÍODO DE 01/03/2024 A 31/03/2024");
            }

            using (var contexto = Contexto())
            {
                var periodos = contexto.cash_folha_pagamento_periodo.ToList();
                var periodoAna = periodos.Single(p => p.codi_funcionario == ana);
                var periodoBia = periodos.Single(p => p.codi_funcionario == bia);
                Assert.Equal(new object[] { Dia(3, 31), 2700m, Dia(3, 31), -300m, null },
                    new object[] { periodoAna.data_termino_periodo, periodoAna.valo_encerramento, periodoBia.data_termino_periodo, periodoBia.valo_encerramento, periodoBia.codi_conta_pagar_destino });

                var conta = contexto.cash_conta_pagar.Single();
                Assert.Equal(conta.codi_conta_pagar, periodoAna.codi_conta_pagar_destino);
                Assert.Equal(new object[] { ana, 2700m, 2700m, 0m, Dia(4, 5), Dia(3, 31), "FPG-MAR/2024", "A PAGAR" },
                    new object[] { conta.codi_funcionario, conta.valo_documento, conta.valo_aberto, conta.valo_liquidado, conta.data_vencimento, conta.data_emissao, conta.nume_documento, conta.situ_conta });

                // March's entries belong to their closing; April's stay open, beside the debt carried into it
                var folha = contexto.cash_folha_pagamento.ToList();
                Assert.All(folha.Where(p => p.data_lancamento.Value.Month == 3), p => Assert.Equal(p.codi_funcionario == ana ? periodoAna.codi_folha_pagamento_periodo : periodoBia.codi_folha_pagamento_periodo, p.codi_folha_pagamento_periodo));
                Assert.Null(folha.Single(p => p.codi_folha_pagamento == abril.codi_folha_pagamento).codi_folha_pagamento_periodo);
                var transferencia = folha.Single(p => p.codi_funcionario == bia && p.data_lancamento == Dia(4, 1));
                Assert.Equal(new object[] { 300m, "FPG-MAR/2024", "SALDO DEVEDOR TRANSFERIDO DO PERÍODO 03/24", null },
                    new object[] { transferencia.valo_lancamento, transferencia.nume_documento, transferencia.hist_lancamento, transferencia.codi_folha_pagamento_periodo });

                Assert.Empty(FechamentoPeriodo.Totais(contexto, Dia(3, 31)));
                Assert.Equal(new object[] { "ANA", 999m, "A PAGAR AO FUNCIONÁRIO", "BIA", 300m, "SALDO DEVEDOR PARA O PERÍODO SEGUINTE" }, Linhas(FechamentoPeriodo.Totais(contexto, Dia(4, 30))));
            }
        }

        [Fact]
        public void Estorno_de_lancamento_fechado_e_copia_nova_datada_de_hoje()
        {
            var periodo = Grava(new cash_folha_pagamento_periodo { codi_funcionario = ana, data_termino_periodo = Dia(3, 31), valo_encerramento = 2700m })[0];
            var lancamento = Folha(ana, 5, Dia(3, 31), "D", 300m);
            lancamento.codi_folha_pagamento_periodo = periodo.codi_folha_pagamento_periodo;
            lancamento.hist_lancamento = "INSS 03/2024";
            Grava(lancamento);

            // GerenciadorFolhaPagamento is internal to Cash.dll: called as ListaFolhaPagamento calls it, by reflection
            var estorno = (cash_folha_pagamento)typeof(ListaFolhaPagamento).Assembly.GetType("Cash.FolhaPagamento.FolhaMensal.GerenciadorFolhaPagamento")
                .GetMethod("GeraEstorno").Invoke(null, new object[] { lancamento });

            Assert.Equal(0, estorno.codi_folha_pagamento);
            Assert.Equal(DateTime.Today, estorno.data_lancamento);
            Assert.Equal(new object[] { ana, lancamento.codi_evento, "D", 300m, "INSS 03/2024", periodo.codi_folha_pagamento_periodo, Dia(3, 31) },
                new object[] { estorno.codi_funcionario, estorno.codi_evento, estorno.tipo_provento_desconto, estorno.valo_lancamento, estorno.hist_lancamento, estorno.codi_folha_pagamento_periodo, estorno.data_documento });
        }
    }
}
