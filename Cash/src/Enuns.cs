namespace Cash
{
    public static class Enuns
    {
        /// <summary>
        /// Código da bandeira do cartão na NF-e/NFC-e (campo tBand do grupo de pagamento).
        /// </summary>
        public enum e_bandeira_cartao
        {
            VISA = 1,
            MASTERCARD = 2,
            AMERICANEXPRESS = 3,
            SOROCRED = 4,
            DINERSCLUB = 5,
            ELO = 6,
            HIPERCARD = 7,
            AURA = 8,
            CABAL = 9,
            ALELO = 10,
            BANESCARD = 11,
            CALCARD = 12,
            CREDZ = 13,
            DISCOVER = 14,
            GOODCAR = 15,
            GREENCAR = 16,
            HIPER = 17,
            JCB = 18,
            MAIS = 19,
            MAXVAN = 20,
            POLICARD = 21,
            REDECOMPRAS = 22,
            SODEXO = 23,
            VALECARD = 24,
            VEROCHEQUE = 25,
            VR = 26,
            TICKETCARD = 27,
            OUTROS = 99
        }
    }
}
