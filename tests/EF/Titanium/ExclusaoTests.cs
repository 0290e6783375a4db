using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// Titanium's deletion rules as the lists' delete button asks them (GerenciadorExclusao.SolicitarExclusao on the
    /// selected row), registered as the main window does: one instance of each direct RegraExclusaoCreator subclass.
    /// </summary>
    public class ExclusaoTests : TitaniumTeste, IDisposable
    {
        readonly List<Func<object, string>> regrasAntes = new List<Func<object, string>>(GerenciadorExclusao.RegrasExclusao);

        public ExclusaoTests()
        {
            // Principal.CriarInstancias<RegraExclusaoCreator>() (Principal is a window: its constructor can't run here)
            foreach (var tipo in typeof(RegraExclusaoCreator).Assembly.GetTypes().Where(t => t.BaseType == typeof(RegraExclusaoCreator) && t.GetConstructor(Type.EmptyTypes) != null))
                Activator.CreateInstance(tipo);
        }

        public new void Dispose()
        {
            GerenciadorExclusao.RegrasExclusao.Clear();
            GerenciadorExclusao.RegrasExclusao.AddRange(regrasAntes);
            base.Dispose();
        }

        const string Cabecalho = "As seguintes restrições impedem a exclusão do item:\n\n";

        [Fact]
        public void Categoria_usada_por_veiculos_nao_pode_ser_excluida_e_a_livre_pode()
        {
            var usada = Novo(new geral_categoria_imobilizado { nome_categoria_imobilizado = "TRATORES" });
            var livre = Novo(new geral_categoria_imobilizado { nome_categoria_imobilizado = "IMOVEIS" });
            Novo(new geral_veiculo_maquina { desc_veiculo_maquina = "TRATOR 1", codi_categoria_imobilizado = usada.codi_categoria_imobilizado });
            Novo(new geral_veiculo_maquina { desc_veiculo_maquina = "TRATOR 2", codi_categoria_imobilizado = usada.codi_categoria_imobilizado });

            Assert.Equal(Cabecalho + "Categoria usada no Cadastro do Veículo/Máquina/Imobilizado: TRATOR 1, TRATOR 2, ", GerenciadorExclusao.SolicitarExclusao(usada));
            Assert.Equal("", GerenciadorExclusao.SolicitarExclusao(livre));
        }

        [Fact]
        public void Cada_regra_cita_o_registro_que_usa_o_item()
        {
            var cliente = Novo(new geral_relacionamento { nome_razao_social = "CLIENTE", tipo_relacionamento = "C", esta_civil = "N" });
            var transportador = Novo(new geral_transportador { nome_transportador = "JOSE" });
            var carta = Novo(new geral_carta_frete { data_carta_frete = new DateTime(2024, 3, 5), codi_relacionamento = cliente.codi_relacionamento, codi_transportador = transportador.codi_transportador });
            var centro = Novo(new cash_centro_custo { nome_centro_custo = "ADMINISTRATIVO", nume_codigo_reduzido = "1" });
            var conta = Novo(new cash_conta_operacional { nome_conta_operacional = "SALARIOS" });
            var cargo = Novo(new geral_cargo { desc_cargo = "MOTORISTA" });
            var setor = Novo(new geral_departamento_setor { nome_departamento_setor = "FROTA", codi_centro_custo = centro.codi_centro_custo });
            var funcionario = Novo(new geral_funcionario
            {
                nome_funcionario = "MARIA", codi_cargo = cargo.codi_cargo, codi_departamento_setor = setor.codi_departamento_setor, codi_conta_operacional = conta.codi_conta_operacional
            });
            var data = new DateTime(2024, 3, 5).ToShortDateString();

            Assert.Equal(Cabecalho + "Relacionamento vinculado à Carta Frete nº " + carta.codi_carta_frete + " de " + data + ".\n", GerenciadorExclusao.SolicitarExclusao(cliente));
            Assert.Equal(Cabecalho + "Transportador vinculado à Carta Frete nº " + carta.codi_carta_frete + " de " + data + ".\n", GerenciadorExclusao.SolicitarExclusao(transportador));
            Assert.Equal(Cabecalho + "Centro de Custos vinculado ao Departamento/Setor de Funcionários FROTA", GerenciadorExclusao.SolicitarExclusao(centro));
            Assert.Equal(Cabecalho + "Cargo usado no Cadastro do Funcionário nº " + funcionario.codi_funcionario, GerenciadorExclusao.SolicitarExclusao(cargo));
            Assert.Equal(Cabecalho + "Departamento/Setor usado no Cadastro do Funcionário nº " + funcionario.codi_funcionario, GerenciadorExclusao.SolicitarExclusao(setor));
            Assert.Equal(Cabecalho + "Conta Operacional usado no Cadastro do Funcionário nº " + funcionario.codi_funcionario, GerenciadorExclusao.SolicitarExclusao(conta));
        }
    }
}
