using System;
using System.Linq;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF.Recebimentos
{
    /// <summary>
    /// Cash's deletion rules as the program joins them: Principal creates every direct subclass of RegraExclusaoCreator
    /// in the assemblies it references (each registers its checks in GerenciadorExclusao.RegrasExclusao and reads
    /// through Login.ConexaoStringCash), and a list's delete button asks GerenciadorExclusao.SolicitarExclusao(item).
    /// </summary>
    public class RegrasExclusaoTests : LoginTeste
    {
        public RegrasExclusaoTests()
        {
            // Principal.CriarInstancias<RegraExclusaoCreator>() over the Cash assembly
            foreach (var tipo in typeof(global::Cash.CashEntidades).Assembly.GetTypes().Where(t => t.BaseType == typeof(RegraExclusaoCreator) && t.GetConstructor(Type.EmptyTypes) != null))
                Activator.CreateInstance(tipo);
        }

        public override void Dispose()
        {
            GerenciadorExclusao.RegrasExclusao.Clear();
            base.Dispose();
        }

        [Fact]
        public void Cliente_com_conta_a_receber_e_recusado_com_a_mensagem_da_regra_e_cliente_sem_uso_passa()
        {
            int conta;
            using (var contexto = Contexto())
            {
                var receber = new global::Cash.cash_conta_receber { codi_relacionamento = 7, data_emissao = Dia(4) };
                contexto.cash_conta_receber.AddObject(receber);
                contexto.SaveChanges();
                conta = receber.codi_conta_receber;
            }

            Assert.Equal("As seguintes restrições impedem a exclusão do item:\n\nEste relacionamento é Cliente do Contas a Receber nº " + conta + " de " + Dia(4).ToShortDateString() + ".\n",
                GerenciadorExclusao.SolicitarExclusao(new geral_relacionamento { codi_relacionamento = 7 }));
            Assert.Equal("", GerenciadorExclusao.SolicitarExclusao(new geral_relacionamento { codi_relacionamento = 8 }));
        }

        [Fact]
        public void Cada_regra_recusa_o_cadastro_em_uso_no_seu_movimento()
        {
            // One row of each movement naming the registers below; the codes differ, so a rule reading the wrong column finds nothing
            const short relacionamento = 7, operacional = 5, centro = 3, carteira = 2, empresa = 1, bancoCaixa = 4, veiculo = 6,
                funcionario = 8, evento = 9, departamento = 10, vendedor = 11, statusCheque = 12, emitente = 13;
            using (var c = Contexto())
            {
                var receber = new global::Cash.cash_conta_receber { codi_relacionamento = relacionamento, codi_carteira_cobranca = carteira, data_emissao = Dia(4) };
                receber.cash_conta_receber_rateio.Add(new global::Cash.cash_conta_receber_rateio { codi_conta_operacional = operacional, codi_centro_custo = centro });
                c.cash_conta_receber.AddObject(receber);
                var pagar = new global::Cash.cash_conta_pagar { codi_relacionamento = relacionamento, codi_carteira_cobranca = carteira, data_emissao = Dia(4) };
                pagar.cash_conta_pagar_rateio.Add(new global::Cash.cash_conta_pagar_rateio { codi_conta_operacional = operacional, codi_centro_custo = centro });
                c.cash_conta_pagar.AddObject(pagar);
                c.cash_conta_pagar_agrupamento.AddObject(new global::Cash.cash_conta_pagar_agrupamento { codi_relacionamento = relacionamento, data_agrupamento = Dia(4), situ_conta = "A PAGAR" });
                c.cash_agrupamento_conta_receber.AddObject(new global::Cash.cash_agrupamento_conta_receber { codi_relacionamento = relacionamento, data_agrupamento = Dia(5), situ_conta = "A RECEBER" });
                var corrente = new global::Cash.cash_conta_corrente { codi_empresa = empresa, data_movimento = Dia(4) };
                corrente.cash_conta_corrente_rateio.Add(new global::Cash.cash_conta_corrente_rateio { codi_conta_operacional = operacional, codi_centro_custo = centro, codi_veiculo_maquina = veiculo });
                c.cash_conta_corrente.AddObject(corrente);
                c.cash_conta_comissao.AddObject(new global::Cash.cash_conta_comissao { codi_vendedor_representante = vendedor, data_movimento = Dia(4) });
                c.cash_caixa_diario_controle.AddObject(new global::Cash.cash_caixa_diario_controle { codi_empresa = empresa, codi_banco_caixa = bancoCaixa, data_movimento = Dia(4) });
                var caixa = new global::Cash.cash_caixa_diario { data_movimento = Dia(4) };
                caixa.cash_caixa_diario_rateio.Add(new global::Cash.cash_caixa_diario_rateio { codi_conta_operacional = operacional, codi_centro_custo = centro, codi_veiculo_maquina = veiculo });
                c.cash_caixa_diario.AddObject(caixa);
                c.cash_cartao_prepago.AddObject(new global::Cash.cash_cartao_prepago { codi_relacionamento = relacionamento, data_movimento = Dia(4) });
                c.cash_forma_pagamento.AddObject(new global::Cash.cash_forma_pagamento { desc_forma_pagamento = "BOLETO", codi_cliente_padrao = relacionamento, codi_carteira_cobranca = carteira, codi_cheque_recebido_status = statusCheque });
                c.cash_bandeira_cartao.AddObject(new global::Cash.cash_bandeira_cartao { nome_bandeira_cartao = "VISA", codi_banco_caixa_destino_credito = bancoCaixa, codi_conta_operacional_taxa_debito = operacional });
                c.cash_cheque_recebido.AddObject(new global::Cash.cash_cheque_recebido { codi_relacionamento = relacionamento, nume_cheque = "100" });
                c.cash_cheque_proprio.AddObject(new global::Cash.cash_cheque_proprio { codi_relacionamento = relacionamento, codi_cheque_proprio_emitente = emitente, codi_funcionario = funcionario, nume_cheque_proprio = 200 });
                c.cash_conta_cliente.AddObject(new global::Cash.cash_conta_cliente { codi_relacionamento = relacionamento, data_movimento = Dia(4) });
                c.cash_folha_pagamento.AddObject(new global::Cash.cash_folha_pagamento { codi_funcionario = funcionario, codi_evento = evento, codi_departamento_setor = departamento, codi_conta_operacional = operacional });
                c.cash_folha_adiantamento.AddObject(new global::Cash.cash_folha_adiantamento { codi_funcionario = funcionario, codi_evento = evento, codi_departamento_setor = departamento, codi_conta_operacional = operacional, codi_centro_custo = centro });
                c.cash_folha_decimo_terceiro.AddObject(new global::Cash.cash_folha_decimo_terceiro { codi_funcionario = funcionario, codi_evento = evento });
                c.SaveChanges();
            }

            // The items as the registers' lists hand them over (Titanium's lists hold Titanium's entity classes)
            var casos = new (object item, string[] mensagens)[]
            {
                (new geral_relacionamento { codi_relacionamento = relacionamento }, new[] { "Cliente do Contas a Receber", "Cliente do Contas a Pagar", "cliente da Agrupamento nº 1 de " + Dia(4).ToShortDateString(), "cliente da Agrupamento nº 1 de " + Dia(5).ToShortDateString(),
                    "utilizado no Cartão Pré-Pago", "cliente padrão da forma de pagamento BOLETO", "cliente do Cheque Recebido nº 100", "Favorecido do CHEQUE EMITIDO nº 200",
                    "Conta Corrente de Cliente" }),
                (new cash_conta_operacional { codi_conta_operacional = operacional }, new[] { "Rateio do Contas a Receber", "Rateio do Contas a Pagar",
                    "Conta Operacional utilizada na Conta Corrente", "Conta Operacional utilizada no Caixa Diário", "rateio de taxas com operações com cartão de crédito/débito da bandeira VISA",
                    "Conta Operacional usado no Lançto da Folha", "Conta Operacional usado no Lançto de Adiantamento" }),
                (new cash_centro_custo { codi_centro_custo = centro }, new[] { "Centro de Custos está no Rateio do Contas a Receber", "Centro de Custos está no Rateio do Contas a Pagar",
                    "Centro de Custos utilizado na Conta Corrente", "Centro de Custos utilizado no Caixa Diário", "Centro de Custos usado no Lançto de Adiantamento" }),
                (new global::Cash.cash_carteira_cobranca { codi_carteira_cobranca = carteira }, new[] { "usada no  Contas a Receber", "usada no  Contas a Pagar", "utilizada pela forma de de forma de pagamento BOLETO" }),
                (new sistema_empresa { codi_empresa = empresa }, new[] { "Empresa utilizada na Conta Corrente", "Empresa utilizada no Caixa Diário" }),
                (new cash_banco_caixa { codi_banco_caixa = bancoCaixa }, new[] { "Caixa utilizado no Caixa Diário", "destino de operações com cartão de crédito/débito da bandeira VISA" }),
                (new geral_veiculo_maquina { codi_veiculo_maquina = veiculo }, new[] { "Veículo/Máquina utilizado na Conta Corrente", "Veículo/Máquina utilizado no Caixa Diário" }),
                (new geral_funcionario { codi_funcionario = funcionario }, new[] { "Funcionário usado no Lançto da Folha", "Funcionário usado no Lançto de Adiantamentos",
                    "Funcionário vinculado ao Lançto do 13º Salário", "CHEQUE EMITIDO nº 200" }),
                (new global::Cash.cash_evento_folha_pagamento { codi_evento = evento }, new[] { "Evento usado no Lançto da Folha", "Evento usado no Lançto de Adiantamento", "Evento vinculado ao Lançto da 1ª Parcela do 13º" }),
                (new geral_departamento_setor { codi_departamento_setor = departamento }, new[] { "Departamento/Setor usado no Lançto da Folha", "Departamento/Setor usado no Lançto de Adiantamento" }),
                (new geral_vendedor_representante { codi_vendedor_representante = vendedor }, new[] { "lançamento de Comissão de Vendedores" }),
                (new global::Cash.cash_cheque_recebido_status { codi_cheque_status = statusCheque }, new[] { "Este status de cheque está sendo utilizado pela forma de de forma de pagamento BOLETO" }),
                (new global::Cash.cash_cheque_proprio_emitente { codi_cheque_proprio_emitente = emitente }, new[] { "Emitente usado no CHEQUE EMITIDO nº 200" }),
            };
            foreach (var (item, mensagens) in casos)
            {
                var resposta = GerenciadorExclusao.SolicitarExclusao(item);
                Assert.All(mensagens, m => Assert.Contains(m, resposta));
            }

            // Another company, not in use, passes: the till rule lists only the company's own tills
            Assert.Equal("", GerenciadorExclusao.SolicitarExclusao(new sistema_empresa { codi_empresa = 2 }));
        }
    }
}
