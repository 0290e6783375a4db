using System;
using System.Runtime.CompilerServices;
using Titanium;

namespace Enterprise.Tests.EF.Movimento
{
    /// <summary>
    /// BancoTeste with the session Titanium.Login holds after a login (company, user, access point, the Cash
    /// connection), as the cash book and till code read it; settings enter sistema_ambiente and are loaded
    /// as Login loads them. Everything set is put back in Dispose.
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
            Login.ConexaoStringCash = ConexaoCash;
            Login.ConexaoStringTitanium = ConexaoTitanium;
            Login.ListaParametros = null;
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

        public new void Dispose()
        {
            Login.EmpresaRegistrada = null;
            Login.UsuarioRegistrado = null;
            Login.PontoDeAcesso = null;
            Login.ConexaoStringCash = Login.ConexaoStringTitanium = "";
            Login.ListaParametros = null;
            base.Dispose();
        }
    }
}
