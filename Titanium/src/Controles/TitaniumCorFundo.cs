/*
 * Twenty-six named colours with explicit values 1 through 26, with no gaps and no repeats, so
 * casting any int in that range yields a named member.
 */
namespace Titanium.Controles
{
    #region Enum: TitaniumCorFundo
    /// <summary>
    /// - Enumerador utilizado para dar suporte ao Extensions
    /// </summary>
    public enum TitaniumCorFundo
    {
        /// <summary>
        /// Numbering starts at 1, so default(TitaniumCorFundo), which is 0, matches no named
        /// colour.
        /// </summary>
        AzulNaval = 1,
        Purpura = 2,
        VerdeEscuro = 3,
        Verde = 4,
        Bordo = 5,
        VerdeOliva = 6,
        Laranja = 7,
        Magenta = 8,
        Amarelo = 9,
        Cinza = 10,
        VerdeLimao = 11,
        Vermelho = 12,
        Transparente = 13,
        VerdeMarinho = 14,
        AzulCiano = 15,        
        AmareloClaro = 16,
        VerdeClaro = 17,
        Marrom = 18,
        AzulCeleste = 19,
        AzulMarinho = 20,
        LaranjaEscuro = 21,
        CinzaClaro = 22,
        MarromEscuro = 23,
        Salmao = 24,
        VerdeAzulado = 25,
        LaranjaClaro = 26,
    }
    #endregion
}
