using System;
using System.Collections.Generic;
using Titanium;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// A fresh database (BancoTeste) with Titanium's login statics pointed at it, as the login leaves them for the
    /// program: ConexaoStringTitanium, ContextoTitanium, ClienteValrazo, EmpresaRegistrada, UsuarioRegistrado.
    /// Dispose puts back every static the tests touch (the process is shared).
    /// </summary>
    public abstract class TitaniumTeste : BancoTeste, IDisposable
    {
        // Kept by Entra, not by field initializers: a method naming Login (a window) can only be compiled once BancoTeste
        // has installed SemWpf, i.e. after the base constructor has run.
        string conexao, pasta, porta;
        TitaniumEntidades contexto;
        sistema_clientepacto cliente;
        sistema_empresa empresa;
        sistema_usuario usuario;
        object parametros;
        List<string> nomesParametros;

        protected TitaniumTeste() => Entra();

        void Entra()
        {
            conexao = Login.ConexaoStringTitanium; pasta = Login.PastaArquivosComunsValrazo; porta = Login.PortaFtpValrazo; contexto = Login.ContextoTitanium;
            cliente = Login.ClienteValrazo; empresa = Login.EmpresaRegistrada; usuario = Login.UsuarioRegistrado;
            parametros = Login.ListaParametros; nomesParametros = Login.NomeParametrosRegistrados;
            Login.ConexaoStringTitanium = ConexaoTitanium;
            Login.ContextoTitanium = new TitaniumEntidades(ConexaoTitanium);
            Login.ClienteValrazo = new sistema_clientepacto { codi_clientepacto = 1, nome_razao_social = "CLIENTE", nome_fantasia = "CLIENTE" };
            Login.EmpresaRegistrada = Empresa("MATRIZ");
            Login.UsuarioRegistrado = Novo(new sistema_usuario { nome_usuario = "ANA", logi_usuario = "ANA" });
        }

        public new void Dispose()
        {
            Login.ContextoTitanium.Dispose();
            Login.ConexaoStringTitanium = conexao; Login.ContextoTitanium = contexto; Login.ClienteValrazo = cliente;
            Login.EmpresaRegistrada = empresa; Login.UsuarioRegistrado = usuario; Login.ListaParametros = (List<Login.ItemParametros>)parametros;
            Login.NomeParametrosRegistrados = nomesParametros; Login.PastaArquivosComunsValrazo = pasta; Login.PortaFtpValrazo = porta;
            base.Dispose();
        }

        /// <summary>Saves a row through its own TitaniumEntidades and hands it back with its key.</summary>
        protected T Novo<T>(T linha) where T : System.Data.Objects.DataClasses.EntityObject
        {
            using (var contexto = new TitaniumEntidades(ConexaoTitanium))
            {
                contexto.AddObject(contexto.DefaultContainerName + "." + typeof(T).Name, linha);
                contexto.SaveChanges();
                contexto.Detach(linha);
                return linha;
            }
        }

        protected sistema_empresa Empresa(string nome) => Novo(new sistema_empresa
        {
            data_inicio = DateTime.Now, codi_clientepacto = 1, stat_ativa = true, nome_fantasia = nome, nome_razao_social = nome, nume_cnpj = "",
            nume_inscricao_estadual = "", nume_cpf = "", nume_junta_comercial = "", nume_ultNSU = "", nume_maxNSU = "", tipo_tributacao_lucro = "", codi_regime_tributario = ""
        });
    }
}
