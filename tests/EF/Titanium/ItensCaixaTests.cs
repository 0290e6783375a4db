using System.Linq;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// The item lists that fill the screens' combo boxes (Titanium.Utilitarios *Item), with the filters and first
    /// items the screens pass.
    /// </summary>
    public class ItensCaixaTests : TitaniumTeste
    {
        geral_relacionamento Relacionamento(string razao, string tipo, string fantasia = null, string ie = null, bool ativo = true, bool restricao = false) =>
            Novo(new geral_relacionamento { nome_razao_social = razao, nome_fantasia = fantasia, nume_ie = ie, tipo_relacionamento = tipo, stat_ativo = ativo, stat_restricao = restricao, esta_civil = "N" });

        static string Textos(System.Collections.Generic.List<Titanium.Controles.ItemCaixaCombinacao> itens) =>
            string.Join("|", itens.Select(i => i.chaveNumerica + ":" + i.texto));

        [Fact]
        public void Caixa_de_clientes_traz_todos_e_os_clientes_ativos_por_razao_social()
        {
            var zeta = Relacionamento("ZETA COMERCIO LTDA", "CF", "ZETA", "123");
            var agua = Relacionamento("ÁGUA BOA LTDA", "C", "AGUA BOA", restricao: true);
            var beta = Relacionamento("BETA SA", "C", "MERCADO B");
            Relacionamento("FORNECEDOR X", "F");
            Relacionamento("ANTIGO SA", "C", ativo: false);

            // clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;
            var itens = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;

            Assert.Equal($"0:TODOS|{agua.codi_relacionamento}:ÁGUA BOA LTDA (C.R.)|{beta.codi_relacionamento}:BETA SA / MERCADO B|{zeta.codi_relacionamento}:ZETA COMERCIO LTDA 123", Textos(itens));
        }

        [Fact]
        public void Filtros_ordem_e_primeiro_item_das_outras_caixas()
        {
            var inativo = Relacionamento("ANTIGO SA", "C", ativo: false);
            Assert.Equal($"0:TODOS|{inativo.codi_relacionamento}:ANTIGO SA *INATIVO*", Textos(new RelacionamentosItem(p => p.codi_relacionamento > 0, "TODOS").ListaItens));

            // accounts: cash desks only, by reduced code; the transfer box leaves out the account itself
            var caixa = Novo(new cash_banco_caixa { nome_banco_caixa = "CAIXA LOJA", nume_codigo_reduzido = "2", stat_caixa_diario = true });
            var semCodigo = Novo(new cash_banco_caixa { nome_banco_caixa = "CAIXA AVULSO", stat_caixa_diario = true });
            var banco = Novo(new cash_banco_caixa { nome_banco_caixa = "BANCO X", nume_codigo_reduzido = "1" });
            Assert.Equal($"0:Nenhum|{semCodigo.codi_banco_caixa}:CAIXA AVULSO|{caixa.codi_banco_caixa}:2 - CAIXA LOJA", Textos(new BancoCaixaItem(p => p.stat_caixa_diario, "Nenhum").ListaItens));
            Assert.Equal($"{semCodigo.codi_banco_caixa}:CAIXA AVULSO|{banco.codi_banco_caixa}:1 - BANCO X", Textos(new BancoCaixaItem(caixa.codi_banco_caixa).ListaItens));

            // cost centres by reduced code, "TODOS" first
            var adm = Novo(new cash_centro_custo { nome_centro_custo = "ADM", nume_codigo_reduzido = "2" });
            var frota = Novo(new cash_centro_custo { nome_centro_custo = "FROTA", nume_codigo_reduzido = "1" });
            Assert.Equal($"0:TODOS|{frota.codi_centro_custo}:1-FROTA|{adm.codi_centro_custo}:2-ADM", Textos(new CentroDeCustosItem(p => p.codi_centro_custo > 0, "TODOS").ListaItens));

            // operational accounts: analytic ones (fourth level) with a name, by name
            var salarios = Novo(new cash_conta_operacional { nome_conta_operacional = "SALARIOS", nume_nivel_quarto = 2 });
            var aluguel = Novo(new cash_conta_operacional { nome_conta_operacional = "ALUGUEL", nume_nivel_quarto = 1 });
            Novo(new cash_conta_operacional { nome_conta_operacional = "DESPESAS", nume_nivel_quarto = 0 });
            Novo(new cash_conta_operacional { nome_conta_operacional = " ", nume_nivel_quarto = 3 });
            Assert.Equal($"{aluguel.codi_conta_operacional}:ALUGUEL|{salarios.codi_conta_operacional}:SALARIOS", Textos(new ContaOperacionalItem().ListaItens));

            // municipalities: one state by name (pt-BR, any case); "**" is every state, with the state after the name
            var cuiaba = Novo(new sistema_municipio { nome_municipio = "Cuiabá", esta_municipio = "MT" });
            var acorizal = Novo(new sistema_municipio { nome_municipio = "ACORIZAL", esta_municipio = "MT" });
            var goiania = Novo(new sistema_municipio { nome_municipio = "GOIÂNIA", esta_municipio = "GO" });
            Assert.Equal($"{acorizal.codi_municipio}:ACORIZAL|{cuiaba.codi_municipio}:CUIABÁ", Textos(new MunicipiosItem("MT").ListaItens));
            Assert.Equal($"{acorizal.codi_municipio}:ACORIZAL - MT|{cuiaba.codi_municipio}:CUIABÁ - MT|{goiania.codi_municipio}:GOIÂNIA - GO", Textos(new MunicipiosItem("**").ListaItens));
        }
    }
}
