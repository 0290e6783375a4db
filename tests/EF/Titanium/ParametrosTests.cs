using System.Linq;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// Settings per company, user and client (sistema_ambiente): the names the program registers at start
    /// (App: Login.AdicionaParametros), the values saved by GerenciadorParametros.DefineParametro, the cache the login
    /// loads (Login.CarregaListaParametros) and what ObterParametro reads from it.
    /// </summary>
    public class ParametrosTests : TitaniumTeste
    {
        [Fact]
        public void Parametro_gravado_vale_so_para_a_empresa_o_usuario_ou_o_cliente_dele_e_o_login_o_recarrega()
        {
            Login.NomeParametrosRegistrados = null;
            Login.AdicionaParametros(typeof(Titanium.Parametros));
            Login.AdicionaParametros(typeof(Cash.Parametros));
            Assert.Contains(nameof(Titanium.Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN), Login.NomeParametrosRegistrados);
            Assert.Contains(nameof(Cash.Parametros.C_BLOQUEAR_BAIXA_AUTOMATICA_DE_CONTAS_RECEBER_CARTAO_DB_CR_SN), Login.NomeParametrosRegistrados);

            var matriz = Login.EmpresaRegistrada;
            var filial = Empresa("FILIAL");
            Assert.True(GerenciadorParametros.DefineParametro(matriz, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN, "N"));
            Assert.True(GerenciadorParametros.DefineParametro(matriz, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN, "S"));
            GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_ULTIMA_EMPRESA_ACESSADA, filial.codi_empresa.ToString());
            GerenciadorParametros.DefineParametro(Login.ClienteValrazo, Parametros.C_PASTA_ARQUIVOS_COMUNS_VALRAZO, "/srv/comum");

            // The login (LoginCashTitanium): the cache is loaded from the database, then the last company is read from it.
            Login.ListaParametros = null;
            Login.PastaArquivosComunsValrazo = "";
            Login.CarregaListaParametros(Login.ContextoTitanium);

            Assert.Equal(filial.codi_empresa.ToString(), GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_ULTIMA_EMPRESA_ACESSADA));
            Assert.Equal("S", GerenciadorParametros.ObterParametro(matriz, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN));
            Assert.Equal("", GerenciadorParametros.ObterParametro(filial, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN));
            // user 1's row is not company 1's
            Assert.Equal(matriz.codi_empresa, Login.UsuarioRegistrado.codi_usuario);
            Assert.Equal("", GerenciadorParametros.ObterParametro(matriz, Parametros.U_ULTIMA_EMPRESA_ACESSADA));
            Assert.Equal("/srv/comum", GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_PASTA_ARQUIVOS_COMUNS_VALRAZO));
            Assert.Equal("/srv/comum", Login.PastaArquivosComunsValrazo);
            // one row a name and company: the second value replaced the first
            Assert.Equal(1, Login.ContextoTitanium.sistema_ambiente.Count(p => p.nome_parametro == "E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN"));
        }
    }
}
