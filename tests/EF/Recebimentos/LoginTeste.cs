using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using Titanium;

namespace Enterprise.Tests.EF.Recebimentos
{
    /// <summary>
    /// BancoTeste with the session the finance code reads from Titanium.Login (company 1, a user, the client record,
    /// the parameters it is given, the Cash connection to the test database), set after BancoTeste has installed SemWpf
    /// and reset in Dispose, since the tests share the process.
    /// </summary>
    public abstract class LoginTeste : BancoTeste, IDisposable
    {
        protected LoginTeste() => Entra();

        void Entra()
        {
            Login.ConexaoStringCash = ConexaoCash;
            Login.EmpresaRegistrada = new sistema_empresa { codi_empresa = 1 };
            Login.UsuarioRegistrado = new sistema_usuario { codi_usuario = 1, nome_usuario = "TESTE" };
            Login.ClienteValrazo = new sistema_clientepacto { codi_clientepacto = 1 };
            Login.ListaParametros = new List<Login.ItemParametros>();
        }

        protected static void Parametro(Enum nome, string valor) => Login.ListaParametros.Add(new Login.ItemParametros
            { codigoEmpresa = 1, codigoUsuario = 1, codigoClienteValrazo = 1, nomeParametro = nome.ToString(), tipoParametro = nome.ToString().Substring(0, 1), valorParametro = valor });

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
            Login.ConexaoStringCash = "";
            Login.EmpresaRegistrada = null;
            Login.UsuarioRegistrado = null;
            Login.ClienteValrazo = null;
            Login.ListaParametros = null;
            base.Dispose();
        }
    }
}
