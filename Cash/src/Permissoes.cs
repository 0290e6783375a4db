/*
 * Maps each permission name in the Cash module to a fixed integer code, numbered 1 through 42 with
 * no gaps or repeats. Every member name starts with Cash_, then a grouping word such as Cadastro,
 * Movimento or Venda, and ends in either TL or SN.
 */
namespace Cash
{
    /// <summary>
    /// Each code is written out explicitly, so reordering or inserting members leaves the existing
    /// integers unchanged. A new entry should take 43, because reusing a number would make two
    /// names share one value.
    /// </summary>
    public enum Permissoes
    {
        Cash_Cadastro_BancosEContasDeCaixaTL =1,
        Cash_Cadastro_LayoutsDeChequeTL =2,
        Cash_Cadastro_AssinantesDeChequeTL =3,
        Cash_Movimento_ChequesTL =4,
        Cash_Cadastro_CarteiraCobrancaTL =5,
        Cash_Cadastro_CentroDeCustosTL =6,
        Cash_Cadastro_ContaOperacionalTL =7,
        Cash_Cadastro_StatusChequeTL =8,
        Cash_Cadastro_EmitenteChequeTL =9,
        Cash_Movimento_ContaCorrenteTL =10,
        Cash_Movimento_TransferenciaFinanceiraTL =11,
        Cash_Movimento_ContasAReceberTL =12,
        Cash_Movimento_ContasAPagarTL =13,
        Cash_Movimento_ContasRelacionamentoTL =14,
        Cash_Movimento_FolhaTL =15,
        Cash_Movimento_ChequesPropriosTL =16,
        Cash_Movimento_MovimentoFuncionariosTL =17,
        Cash_Movimento_BandeiraCartaoTL =18,
        Cash_Cadastro_FormaPagamentoTL =19,
        Cash_Movimento_ContaClienteFornecedorTL =20,
        Cash_Cadastro_CheckoutCaixaDiarioTL =21,
        Cash_Movimento_CaixaDiarioTL =22,
        /// <summary>
        /// SN entries are interleaved with TL entries in one numbering, so the suffix plays no part
        /// in a member's position or value.
        /// </summary>
        Cash_Movimento_Visualizar_Saldo_no_Caixa_DiarioSN =23,
        Cash_Movimento_AgrupamentoDeContasAReceberTL =24,
        Cash_Movimento_EstornarBaixaDeAgrupamentoDeContasAReceberSN =25,
        Cash_Movimento_CartaoPrePagoTL =26,
        Cash_Movimento_CaixaDiario_EstornarLancamentoSN =27,
        Cash_Movimento_CancelarChequeEmitidoSN =28,
        Cash_Movimento_ExcluirChequeCanceladoSN =29,
        Cash_Movimento_EstornarBaixaDeContaAReceberSN =30,
        Cash_Movimento_ProvisaoDeContasAPagarTL =31,
        Cash_Venda_SupraTL =32,
        Cash_Movimento_AlteraEnvioDeDebitoParaFichaDeFuncionarioSN=33,
        Cash_Movimento_ControleDeValeHaverTL =34,
        Cash_Movimento_BalancoFinanceiroTL =35,
        Cash_Movimento_BaixaManualDeValeHaverSN =36,
        Cash_Movimento_ContaComissaoVendedorTL =37,
        Cash_Movimento_RelatoriosGerenciaisSN =38,
        Cash_Movimento_CaixaDiario_MarcarMovimentoComoConferidoSN =39,
        Cash_Movimento_CaixaDiario_VisualizarMovimentoFechadoPorOutroUsuarioSN =40,
        Cash_Movimento_AdminTefSN = 41,
        Cash_Movimento_TransferenciaFinanceiraVisualizaLancamentosOutrosUsuariosSN = 42,

    }
}
