/*
 * Client-access check kinds, valued 1 and 2; zero has no named member.
 */
namespace Titanium.Cadastro.Relacionamentos
{
    public enum TipoMonitorAcessoCli { validadeCertificado = 1, dataVersaoInstalada = 2, }
}
