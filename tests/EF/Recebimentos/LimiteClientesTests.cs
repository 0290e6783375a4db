using System;
using System.Collections.Generic;
using System.Linq;
using Cash;
using Cash.Movimento.Reprocessamento;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF.Recebimentos
{
    /// <summary>
    /// GerenciadorLimiteClientes.ReprocessaLimiteClientes: the client's used credit (open receivables + cheques not yet
    /// deposited), available credit (limit - used) and prepaid-card balance (credits - debits), as the receivables and
    /// prepaid-card screens run it after a save and JanelaReprocessaLimiteCliente runs it for every client.
    /// </summary>
    public class LimiteClientesTests : LoginTeste
    {
        short Cliente(short codigoReduzido, decimal limite)
        {
            using (var c = Contexto())
            {
                var cliente = new geral_relacionamento { nome_razao_social = "CLIENTE " + codigoReduzido, nume_codigo_reduzido = codigoReduzido, esta_civil = "N", limi_total_cliente = limite };
                c.geral_relacionamento.AddObject(cliente);
                c.SaveChanges();
                var codigo = cliente.codi_relacionamento;
                c.cash_conta_receber.AddObject(new cash_conta_receber { codi_relacionamento = codigo, valo_aberto = 1000m, situ_conta = "A RECEBER" });
                c.cash_conta_receber.AddObject(new cash_conta_receber { codi_relacionamento = codigo, valo_aberto = 300m, situ_conta = "A RECEBER" });
                c.cash_conta_receber.AddObject(new cash_conta_receber { codi_relacionamento = codigo, valo_aberto = 0m, situ_conta = "LIQUIDADA" });
                c.cash_cheque_recebido.AddObject(new cash_cheque_recebido { codi_relacionamento = codigo, valo_cheque = 200m });
                c.cash_cheque_recebido.AddObject(new cash_cheque_recebido { codi_relacionamento = codigo, valo_cheque = 500m, data_baixa = Dia(4) });
                // a credit of 100, a debit of 30 and its reversal (a credit) as the prepaid-card list makes it
                foreach (var (tipo, valor) in new[] { ("C", 100m), ("D", 30m), ("C", 30m) })
                    c.cash_cartao_prepago.AddObject(new cash_cartao_prepago { codi_relacionamento = codigo, data_movimento = Dia(4), tipo_movimento = tipo, valo_movimento = valor });
                c.SaveChanges();
                return codigo;
            }
        }

        geral_relacionamento Le(short codigo)
        {
            using (var c = Contexto()) return c.geral_relacionamento.First(p => p.codi_relacionamento == codigo);
        }

        [Fact]
        public void Limite_usado_soma_contas_em_aberto_e_cheques_nao_baixados_e_o_pre_pago_e_creditos_menos_debitos()
        {
            var cliente = Cliente(20, 2000m);
            var outro = Cliente(21, 2000m);

            Assert.Equal("Sucesso", new GerenciadorLimiteClientes().ReprocessaLimiteClientes(cliente, false));

            var lido = Le(cliente);
            Assert.Equal((1500m, 500m, 100m), (lido.limi_usado.Value, lido.limi_disponivel.Value, lido.limi_pre_pago.Value));
            Assert.NotEqual(1500m, Le(outro).limi_usado ?? 0m);
        }

        [Fact]
        public void Reprocessamento_de_todos_informa_cada_passo_e_zera_os_cadastros_reservados()
        {
            var reservado = Cliente(10, 2000m); // codes up to 10 carry no credit
            var cliente = Cliente(20, 1000m);
            var gerenciador = new GerenciadorLimiteClientes();
            var passos = new List<string>();
            gerenciador.TarefaAtualModificada += (s, e) => passos.Add(gerenciador.TarefaAtual);

            Assert.Equal("Sucesso", gerenciador.ReprocessaLimiteClientes(0, true));

            Assert.Equal((0m, 0m, 0m), (Le(reservado).limi_usado.Value, Le(reservado).limi_disponivel.Value, Le(reservado).limi_pre_pago.Value));
            Assert.Equal((1500m, -500m), (Le(cliente).limi_usado.Value, Le(cliente).limi_disponivel.Value));
            // The window splits each step's text at '|' into the task and the elapsed time
            Assert.All(passos, p => Assert.Contains("|", p));
            Assert.Contains(passos, p => p.Contains("Processando 2 de 2 itens"));
            Assert.Equal(100, gerenciador.PercentualProgresso);
        }
    }
}
