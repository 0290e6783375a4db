/*
 * Names the origin of a daily cash entry with explicit, contiguous codes 1 through 23, so casting
 * between names and integers stays stable.
 */
namespace Cash.Utilitarios
{
    public enum OrigemLancamentoCaixaDiarioEnum
    {
        /// <summary>
        /// Numbering starts at 1, so an unassigned field of this type holds 0, which matches no
        /// member.
        /// </summary>
        TrocoAbertura = 1,
        Sangria =2,
        PagtoSemProvisao = 3,
        Venda =4,
        TrocoVenda =5,
        DevolucaoVenda = 6,
        DiferencaTroca = 7,
        RecebtoParcialConta =8,
        RecebtoTotalConta =9,
        TrocoRecebtoConta = 10,
        PagtoParcialConta =11,
        PagtoTotalConta =12,
        TransferenciaFinanceira =13,
        Estorno =14,
        SuprimentoCaixa =15,
        CreditoCliente = 16,
        ReducaoCreditoCliente =17,
        BaixaChequeRecebido =18,
        BaixaValeHaverVenda = 19,
        EmissaoValeHaver = 20,
        BaixaValeHaverRecebtoConta = 21,
        BaixaValeHaverManual = 22,
        OutrasEntradasManual = 23
    }
}
