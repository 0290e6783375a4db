namespace Titanium.Utilitarios
{
    /// <summary>
    /// Provedor de TEF do ponto de acesso (sistema_ponto_de_acesso.prov_tef, 0 quando não usa TEF).
    /// </summary>
    public enum EnumTEF
    {
        Nenhum = 0,
        PayGo = 2,
        MultiTefBrasil = 9
    }
}
