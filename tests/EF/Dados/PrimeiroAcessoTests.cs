using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using MySql.Data.MySqlClient;
using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// The login's first run on an empty database as LoginCashTitanium.entraNoSistema and EstruturaButton_Click run it, through
    /// Titanium.Login's statics (settings' database, Login.ConexaoStringTitanium/Cash) on the test's database.
    /// </summary>
    public class PrimeiroAcessoTests : LoginTeste
    {
        public PrimeiroAcessoTests() => Prepara(); // out of line: Login is a Window, loadable once BancoTeste has installed SemWpf

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Prepara()
        {
            Servidor();
            global::Titanium.Settings.Default.Sistema = "Cash"; // as CashTitanium.App sets it
            Login.EmpresaRegistrada = null; Login.UsuarioRegistrado = null; Login.PontoDeAcesso = null; Login.ClienteValrazo = null; // the login below makes them
            EstruturaBase.ConexaoString = ""; // the structure check connects as the program does, from the settings and the Login
        }

        string Sql(string sql)
        {
            using (var conexao = new MySqlConnection(Conexao(banco)))
            {
                conexao.Open();
                return Convert.ToString(new MySqlCommand(sql, conexao).ExecuteScalar());
            }
        }

        // LoginCashTitanium.EstruturaButton_Click: the structure and fixed data of both modules, then every user's permissions in every company
        static void EstruturaButton()
        {
            if (Login.ClienteValrazo == null)
                Login.TestaConexaoClienteValrazo();
            Estrutura();
            foreach (var empresa in Login.ContextoTitanium.sistema_empresa.ToList())
                foreach (var usuario in Login.ContextoTitanium.sistema_usuario.ToList())
                {
                    GerenciadorPermissoes.InicializaPermissoes(empresa.codi_empresa, usuario, typeof(global::Titanium.Permissoes));
                    GerenciadorPermissoes.InicializaPermissoes(empresa.codi_empresa, usuario, typeof(global::Cash.Permissoes));
                }
        }

        sistema_usuario Usuario(string login)
        {
            using (var contexto = new TitaniumEntidades(ConexaoTitanium))
            {
                // as the users screen resets a password: the login, upper case, ciphered
                var usuario = new sistema_usuario { nome_usuario = login, logi_usuario = login, senh_usuario = new ValrazoCrypto(3637, 4515).Criptografa(login.ToUpper()) };
                contexto.sistema_usuario.AddObject(usuario);
                contexto.SaveChanges();
                return usuario;
            }
        }

        void Filial() => Sql("INSERT INTO sistema_empresa (codi_clientepacto, nome_fantasia, nume_inscricao_estadual, nume_junta_comercial, nume_ultNSU, nume_maxNSU, " +
            "tipo_tributacao_lucro, codi_cnae, stat_ativa) VALUES (1, 'FILIAL', '', '', '', '', '', 0, 1)");


        [Fact]
        public void Primeiro_acesso_cria_as_tabelas_do_cliente_o_cliente_e_a_empresa_e_o_usuario_entra_com_permissoes_zeradas()
        {
            Sql("DROP DATABASE " + banco + "; CREATE DATABASE " + banco);

            // entraNoSistema: "-2", the database has no tables yet: the client's and the company's are made, and the user enters again
            Assert.Equal("-2", Login.TestaConexaoClienteValrazo());
            new EstruturaBase(new global::Titanium.Estrutura().Tabelas.Where(tabela => tabela.Nome == "sistema_clientepacto" || tabela.Nome == "sistema_empresa").ToList())
                .VerificaEstruturaAsync(true, new List<Type>());
            Assert.Equal("0", Login.TestaConexaoClienteValrazo());
            Assert.Equal("1|CADASTRO AUTOMATICO -Cash||1", Sql("SELECT CONCAT_WS('|', codi_clientepacto, nome_fantasia, vali_licenca_cash, " +
                "(SELECT GROUP_CONCAT(codi_clientepacto) FROM sistema_empresa WHERE stat_ativa)) FROM sistema_clientepacto"));

            // the next tables missing send it to the Estrutura button; then a user the users screen made enters
            EstruturaButton();
            Assert.Equal("1", Login.TestaConexaoClienteValrazo());
            Assert.Equal("1|1", Sql("SELECT CONCAT((SELECT COUNT(*) FROM sistema_clientepacto), '|', (SELECT COUNT(*) FROM sistema_empresa))"));
            var joao = Usuario("JOAO");
            Assert.True(Login.ValidaUsuario("JOAO", "joao"));
            Assert.Equal(joao.codi_usuario, Login.UsuarioRegistrado.codi_usuario);

            EstruturaButton();
            EstruturaButton();
            Assert.Equal("Cash;Titanium", Sql("SELECT GROUP_CONCAT(nome_sistema ORDER BY nome_sistema SEPARATOR ';') FROM sistema_permissao WHERE codi_usuario = " + joao.codi_usuario + " AND codi_empresa = 1"));
            Assert.Equal(new string('0', 42), new string(GerenciadorPermissoes.MatrizPermissoes(1, joao, "Cash")));
            Assert.Equal(new string('0', 38), new string(GerenciadorPermissoes.MatrizPermissoes(1, joao, "Titanium")));
        }

        [Fact]
        public void Senha_errada_e_usuario_desligado_sao_recusados()
        {
            Login.TestaConexaoClienteValrazo();
            Usuario("JOAO");
            Sql("UPDATE sistema_usuario SET data_desligamento = '2024-01-31' WHERE logi_usuario = 'JOAO'");
            Usuario("MARIA");

            // a refusal shows its message, a WPF window, which is where it stops here (MissingMethodException: no WPF under Mono)
            Assert.Throws<MissingMethodException>(() => Login.ValidaUsuario("MARIA", "joao"));
            Assert.Null(Login.UsuarioRegistrado);
            Assert.Throws<MissingMethodException>(() => Login.ValidaUsuario("JOAO", "joao"));
        }

        [Fact]
        public void Usuario_de_backup_entra_so_com_a_senha_do_dia()
        {
            Login.TestaConexaoClienteValrazo();

            // any other password is sought among the registered users, finds none and is refused (the WPF message)
            Assert.Throws<MissingMethodException>(() => Login.ValidaUsuario("BKP", "errada"));
            Assert.True(Login.ValidaUsuario("BKP", Login.ObterSenhaDoDia()));
            Assert.Equal("BKP", Login.UsuarioRegistrado.logi_usuario);
        }

        [Fact]
        public void Permissoes_ja_gravadas_curtas_sao_completadas_com_zeros_mantendo_os_niveis_e_cada_empresa_tem_as_suas()
        {
            Login.TestaConexaoClienteValrazo();
            Filial();
            var joao = Usuario("JOAO");
            using (var contexto = new TitaniumEntidades(ConexaoTitanium))
            {
                contexto.sistema_permissao.AddObject(new sistema_permissao { codi_usuario = joao.codi_usuario, codi_empresa = 1, nome_sistema = "Cash",
                    matriz_permissoes = new ValrazoCrypto(joao.codi_usuario, 1).Criptografa("2102") });
                contexto.SaveChanges();
            }

            EstruturaButton();

            Assert.Equal("2102" + new string('0', 38), new string(GerenciadorPermissoes.MatrizPermissoes(1, joao, "Cash")));
            Assert.Equal(new string('0', 42), new string(GerenciadorPermissoes.MatrizPermissoes(2, joao, "Cash")));
            Assert.Equal("4", Sql("SELECT COUNT(*) FROM sistema_permissao"));
        }

        [Fact]
        public void Login_entra_na_ultima_empresa_do_usuario_com_a_contabilidade_e_os_ramos_de_atividade_dela()
        {
            Login.TestaConexaoClienteValrazo();
            Filial();
            var joao = Usuario("JOAO");
            GerenciadorParametros.DefineParametro(joao, Parametros.U_ULTIMA_EMPRESA_ACESSADA, "2");
            GerenciadorParametros.DefineParametro(new sistema_empresa { codi_empresa = 1 }, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN, "S");
            GerenciadorParametros.DefineParametro(new sistema_empresa { codi_empresa = 2 }, Parametros.E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN, "S");
            Assert.True(Login.ValidaUsuario("JOAO", "JOAO"));

            // entraNoSistema once the user is valid: the settings loaded, then the company through ValidaEmpresaRegistrada
            Login.CarregaListaParametros(Login.ContextoTitanium);
            try
            {
                // the login window without its constructor, which reads the ClickOnce deployment (System.Deployment, not in Mono)
                Assert.True(((Login)FormatterServices.GetUninitializedObject(typeof(Login))).ValidaEmpresaRegistrada());
                Assert.Equal(2, Login.EmpresaRegistrada.codi_empresa);
                Assert.True(Login.UtilizaContabilidade);
                Assert.False(Login.AtividadePostoCombustivel);
            }
            finally { Login.UtilizaContabilidade = false; }
        }
    }
}
