using Titanium;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// The permission matrix every check reads (GerenciadorPermissoes.MatrizPermissoes: one record per user, company and
    /// system, one digit per right at the position of its enum value). The checks themselves (UsuarioAtualPossui,
    /// UsuarioPossui) can't run under Mono: their bodies use Window members (IsActive, Owner, ShowDialog).
    /// </summary>
    public class PermissoesTests : TitaniumTeste
    {
        [Fact]
        public void Nivel_registrado_fica_na_posicao_da_permissao_na_matriz_do_usuario_naquela_empresa()
        {
            var usuario = Login.UsuarioRegistrado;
            short matriz = Login.EmpresaRegistrada.codi_empresa, filial = Empresa("FILIAL").codi_empresa;
            GerenciadorPermissoes.InicializaPermissoes(matriz, usuario, typeof(Permissoes)); // as the login does

            Assert.True(GerenciadorPermissoes.RegistraPermissao(matriz, usuario, Permissoes.Titanium_Ambiente_EmpresasTL, TipoPermissao.Incluir));

            var permissoes = GerenciadorPermissoes.MatrizPermissoes(matriz, usuario, GerenciadorPermissoes.ObterSistema(Permissoes.Titanium_Ambiente_EmpresasTL));
            Assert.Equal(new string('0', 17) + "3" + new string('0', 20), new string(permissoes)); // EmpresasTL = 18
            // no record in the other company: nothing is granted there (the checks find no digit)
            Assert.Empty(GerenciadorPermissoes.MatrizPermissoes(filial, usuario, "Titanium"));
        }
    }
}
