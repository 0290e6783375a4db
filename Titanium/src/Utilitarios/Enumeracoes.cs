/*
 * Enumerations for column alignment, printer model, software, addition and deduction kind, print
 * layout, permission kind, TEF provider and TEF sale type. Every enum except AlinhamentoColuna and
 * TipoPermissao gives each member a System.ComponentModel DescriptionAttribute. Its text can be
 * read through reflection and often differs from the identifier; for example, Epson_TMT20X is
 * described as "Epson TM-T20X".
 */
using System.ComponentModel;

namespace Titanium.Utilitarios
{
    #region Enum: AlinhamentoColuna

    public enum AlinhamentoColuna
    {
        ESQUERDA,
        CENTRO,
        DIREITA
    }

    #endregion


    #region Enum: ModeloImpressora

    /// <summary>
    /// Values 0 through 9 are explicit, and default(ModeloImpressora) is 0, which is Nenhuma.
    /// </summary>
    public enum ModeloImpressora
    {
        [Description("NENHUMA")]
        Nenhuma = 0,
        [Description("Bematech MP 4200")]
        Bematech_MP_4200 = 1,
        [Description("Elgin i9")]
        Elgin_i9 = 2,
        [Description("Sweda ST-120")]
        Sweda_ST_120 = 3,
        [Description("Instalada no Windows ")]
        Instalada_no_Windows = 4,
        [Description("Bematech MP-4200 ADV")]
        Bematech_mp_4200_adv = 5,
        [Description("Epson TM-T20X")]
        Epson_TMT20X = 6,
        [Description("Somente Texto")]
        Somente_texto = 7,
        [Description("BEMATECH MP-2500")]
        Bematech_MP_2500 = 8,
        [Description("BEMATECH MP-4200 HS")]
        Bematech_mp_4200_hs = 9
    }

    #endregion


    #region Enum: Software

    /// <summary>
    /// Numbered 1 to 16, then 18 and 20. Casting 0, 17 or 19 yields an unnamed value whose
    /// ToString() is just the digits.
    /// </summary>
    public enum Software
    {
        [Description("Supra Titanium")]
        SupraTitanium = 1,
        [Description("Supra Pdv Titanium")]
        SupraPDVTitanium = 2,
        [Description("Sawer Titanium")]
        SawerTitanium = 3,
        [Description("G-Doc Titanium")]
        GDocTitanium = 4,
        [Description("Cash Titanium")]
        CashTitanium = 5,
        [Description("Gourmet Titanium")]
        GourmetTitanium = 6,
        [Description("Farm-S Titanium")]
        FarmSTitanium = 7,
        [Description("Personal Titanium")]
        PersonalTitanium = 8,
        [Description("MultiTaxi Titanium")]
        MultiTaxiTitanium = 9,
        [Description("Frota Titanium")]
        FrotaTitanium = 10,
        [Description("Supra Plus")]
        SupraPlus = 11,
        [Description("Cash DOS")]
        CashDos = 12,
        [Description("Sawer DOS")]
        SawerDos = 13,
        [Description("Personal DOS")]
        PersonalDos = 14,
        [Description("e-Park Titanium")]
        eParkTitanium = 15,
        [Description("ContaCerta Titanium")]
        ContaCertaTitanium = 16,
        [Description("GpsFacil")]
        GpsFacil = 18,
        [Description("TradeBot")]
        TradeBot = 20
    }

    #endregion


    #region Enum: TipoAcrescimoDeducao

    /// <summary>
    /// Explicit values out of numeric order (65, 77, 74, 68, 83, 85). None is 0, so an unset field
    /// of this type matches no member.
    /// </summary>
    public enum TipoAcrescimoDeducao
    {
        [Description("Acréscimos aplicados a Contas a Receber Simples")]
        AcrescimoContaReceber = 65,
        [Description("Multa aplicada a Contas a Receber Simples")]
        MultaContaReceber = 77,
        [Description("Juros aplicados a Contas a Receber Simples")]
        JurosContaReceber = 74,
        [Description("Deduções aplicadas a Contas a Receber Simples")]
        DeducaoContaReceber = 68,
        [Description("Acréscimos aplicados a Agrupam.de Contas a Receber")]
        AcrescimoAgrupContaReceber = 83,
        [Description("Deduções aplicados a Agrupam.de Contas a Receber")]
        DeducaoAgrupContaReceber = 85
    }

    #endregion


    #region Enum: TipoLayoutImpressao

    /// <summary>
    /// Values 0 to 2 are fixed, with A4 as the zero default.
    /// </summary>
    public enum TipoLayoutImpressao
    {
        [Description("A4")]
        A4 = 0,
        [Description("80mm Impressão Direta")]
        Bobina80mmDiretaComUsb = 1,
        [Description("80mm Crystal/Windows")]
        Bobina80mmCrystalWindows = 2
    }

    #endregion


    #region Enum: TipoPermissao

    /// <summary>
    /// Six consecutive values, 48 to 53, with no zero member. A cast from an int yields a named
    /// member only for 48 through 53.
    /// </summary>
    public enum TipoPermissao
    {
        Nao = 48,
        Sim = 49,
        Visualizar = 50,
        Incluir = 51,
        Alterar = 52,
        Excluir = 53
    }

    #endregion


    #region Enum: TipoProvedorTef

    /// <summary>
    /// Values 0, 1, 2 and 9. Nenhum is the zero default, and 3 to 8 name nothing.
    /// </summary>
    public enum TipoProvedorTef
    {
        [Description("Nenhum")]
        Nenhum = 0,
        [Description("TEF Elgin")]
        TefElgin = 1,
        [Description("PayGo")]
        PayGoWebLib = 2,
        [Description("Homologacao")]
        Homologacao = 9
    }

    #endregion


    #region Enum: TipoVendaTef

    /// <summary>
    /// Values fall in groups of ten (10 to 12, 20, 90), with Nenhum at 0. Any other integer cast to
    /// this type is unnamed.
    /// </summary>
    public enum TipoVendaTef
    {
        [Description("Nenhum")]
        Nenhum = 0,
        [Description("Crédito a Vista")]
        CreditoAVista = 10,
        [Description("CreditoParceladoLoja")]
        CreditoParceladoLoja = 11,
        [Description("CreditoParceladoCartao")]
        CreditoParceladoCartao = 12,
        [Description("Débito A Vista")]
        DebitoAVista = 20,
        [Description("PIX a Vista")]
        PixAVista = 90
    }

    #endregion
}
