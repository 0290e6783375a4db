/*
 * Lists card brands with explicit codes 1 through 27, then Outros at 99, which sits outside that
 * run as a catch-all.
 */
namespace Cash.Utilitarios
{
    public enum BandeiraCartaoNfeEnum
    {
        /// <summary>
        /// No member is 0, so default(BandeiraCartaoNfeEnum) names no brand.
        /// </summary>
        Visa = 1,
        Mastercard = 2,
        AmericanExpress = 3,
        Sorocred = 4,
        DinersClub = 5,
        Elo = 6,
        Hipercard = 7,
        Aura = 8,
        Cabal = 9,
        Alelo = 10,
        BanesCard = 11,
        CalCard = 12,
        Credz = 13,
        Discover = 14,
        GoodCard = 15,
        GreenCard = 16,
        Hiper = 17,
        JcB = 18,
        Mais = 19,
        MaxVan = 20,
        Policard = 21,
        RedeCompras = 22,
        Sodexo = 23,
        ValeCard = 24,
        Verocheque = 25,
        VR = 26,
        Ticket = 27,
        Outros = 99
    }
}
