using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using Titanium;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// BancoTeste with the session Titanium.Login holds after a login (company 1, user, access point, client record, the
    /// Cash and Titanium connections to the test database), as the finance code reads it; settings enter sistema_ambiente
    /// and are loaded as Login loads them. Everything set is put back in Dispose, since the tests share the process.
    /// </summary>
    public abstract class LoginTeste : BancoTeste, IDisposable
    {
        // Login (a WPF Window) may only be named once BancoTeste has installed SemWpf, hence not in the constructor's own body
        protected LoginTeste() => Entra();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Entra()
        {
            Login.EmpresaRegistrada = new sistema_empresa { codi_empresa = 1 };
            Login.UsuarioRegistrado = new sistema_usuario { codi_usuario = 7, nome_usuario = "MARIA" };
            Login.PontoDeAcesso = new sistema_ponto_de_acesso { nome_ponto_de_acesso = "CAIXA1" };
            Login.ClienteValrazo = new sistema_clientepacto { codi_clientepacto = 1 };
            Login.ConexaoStringCash = ConexaoCash;
            Login.ConexaoStringTitanium = ConexaoTitanium;
            Login.ListaParametros = new List<Login.ItemParametros>();
        }

        /// <summary>What the program's start sets before the login: the settings' server and database, the Login's database user.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Servidor()
        {
            var servidor = new MySqlConnectionStringBuilder(Conexao(banco));
            global::Titanium.Settings.Default.enderecoBanco = servidor.Server;
            global::Titanium.Settings.Default.nomeBanco = banco;
            Login.UserBanco = servidor.UserID;
            Login.PasswordBanco = servidor.Password;
            Login.PortaMySqlServer = servidor.Port.ToString();
        }

        protected static DateTime Dia(int dia) => new DateTime(2024, 3, dia); // 10/03/2024 is a Sunday

        // LoginCashTitanium.EstruturaButton_Click: the structure check and the fixed data of both modules
        protected static void Estrutura()
        {
            new EstruturaBase(Enterprise.Tests.Estrutura.EstruturaBaseTests.TabelasCashTitanium()).VerificaEstruturaAsync(true, new List<Type> { typeof(global::Titanium.Dados), typeof(global::Cash.Dados) });
        }

        /// <summary>A company setting (tipo "E"), then the list reloaded as Login loads it.</summary>
        protected void Parametro(Enum parametro, string valor)
        {
            using (var contexto = new TitaniumEntidades(ConexaoTitanium))
            {
                contexto.sistema_ambiente.AddObject(new sistema_ambiente { codi_empresa = 1, tipo_parametro = "E", nome_parametro = parametro.ToString(), desc_parametro = valor });
                contexto.SaveChanges();
                Login.CarregaListaParametros(contexto);
            }
        }

        /// <summary>
        /// The sales module's tables (supra_venda, supra_venda_parcela ...), which the finance code reads on the shared
        /// database but neither Titanium's nor Cash's Estrutura builds: made here from the columns Cash's SSDL maps.
        /// </summary>
        protected void TabelasDaVenda(params string[] tabelas)
        {
            XNamespace ns = "http://schemas.microsoft.com/ado/2009/02/edm/ssdl";
            XDocument ssdl;
            using (var recurso = typeof(global::Cash.CashEntidades).Assembly.GetManifestResourceStream("CashModelo.ssdl")) ssdl = XDocument.Load(recurso);
            using (var conexao = new MySqlConnection(Conexao(banco)))
            {
                conexao.Open();
                foreach (var tipo in ssdl.Descendants(ns + "EntityType").Where(t => tabelas.Contains((string)t.Attribute("Name"))))
                {
                    var colunas = tipo.Elements(ns + "Property").Select(p => (string)p.Attribute("Name") + " " + (string)p.Attribute("Type")
                        + ((string)p.Attribute("Type") == "varchar" ? "(" + ((string)p.Attribute("MaxLength") ?? "255") + ")" : "")
                        + ((string)p.Attribute("Type") == "decimal" ? "(" + (string)p.Attribute("Precision") + "," + (string)p.Attribute("Scale") + ")" : "")
                        + ((string)p.Attribute("Nullable") == "false" ? " NOT NULL" : ""));
                    var chave = tipo.Element(ns + "Key").Elements().Select(k => (string)k.Attribute("Name"));
                    new MySqlCommand("CREATE TABLE " + (string)tipo.Attribute("Name") + " (" + string.Join(", ", colunas) + ", PRIMARY KEY (" + string.Join(", ", chave) + "))", conexao).ExecuteNonQuery();
                }
            }
        }

        public new virtual void Dispose()
        {
            global::Titanium.Settings.Default.Reload();
            Login.UserBanco = "user"; Login.PasswordBanco = "password"; Login.PortaMySqlServer = "3306";
            Login.EmpresaRegistrada = null;
            Login.UsuarioRegistrado = null;
            Login.PontoDeAcesso = null;
            Login.ClienteValrazo = null;
            Login.ConexaoStringCash = Login.ConexaoStringTitanium = "";
            Login.ListaParametros = null;
            Login.ContextoTitanium?.Dispose();
            Login.ContextoTitanium = null;
            base.Dispose();
        }
    }
}
