namespace Titanium.Cadastra.Relacionamentos
{
    /// <summary>
    /// Softwares da tela de licenças que não constam em Software: Pontopackage é o software de uma
    /// licença nova; as licenças Meldenix Plus são gravadas, mas não vão ao servidor de licenças.
    /// Os códigos seguem os de Software (1 a 20).
    /// </summary>
    public enum Softwares : short
    {
        Pontopackage = 21,
        MeldenixPlus = 22,
        MeldenixPlusFilial = 23,
        MeldenixPlusAdmMensagem = 24
    }
}
