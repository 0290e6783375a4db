using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Titanium;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// LoginTeste with Titanium's login statics as the login leaves them for the program: ContextoTitanium, the client,
    /// and a company and a user that exist in the database. Dispose puts back the other statics the tests touch.
    /// </summary>
    public abstract class TitaniumTeste : LoginTeste
    {
        string pasta, porta;
        List<string> nomesParametros;

        protected TitaniumTeste() => Entra();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Entra()
        {
            pasta = Login.PastaArquivosComunsValrazo; porta = Login.PortaFtpValrazo; nomesParametros = Login.NomeParametrosRegistrados;
            Login.ContextoTitanium = new TitaniumEntidades(ConexaoTitanium);
            Login.ClienteValrazo = new sistema_clientepacto { codi_clientepacto = 1, nome_razao_social = "CLIENTE", nome_fantasia = "CLIENTE" };
            Login.EmpresaRegistrada = Empresa("MATRIZ");
            Login.UsuarioRegistrado = Novo(new sistema_usuario { nome_usuario = "ANA", logi_usuario = "ANA" });
        }

        public override void Dispose()
        {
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
