/*
 * Declares two payment enums: Pix key types, and payment methods. Each payment-method member
 * carries a Description attribute whose display text can be read through reflection.
 * Payment-method codes are explicit but not contiguous.
 */
using System;


namespace Cash.Utilitarios
{
    /// <summary>
    /// Nenhum is 0, so a default or unassigned value of this type reads as Nenhum. The actual key
    /// kinds run from 1 through 5.
    /// </summary>
    public enum TipoChavePixEnum
    {
        Nenhum = 0,
        Cpf = 1,
        Cnpj = 2,
        Telefone = 3,
        Email = 4,
        Aleatoria = 5
    }//Fim Enum TipoChavePixEnum

    /// <summary>
    /// Codes run 1 through 17, skip 18, continue 19 to 22, skip 23, then 24, 25, 90 and 99. No
    /// member is 0, so default(TipoMeioDePagamento) names none, and Enum.IsDefined returns false
    /// for 0, 18, 23 or any other gap.
    /// </summary>
    public enum TipoMeioDePagamento
    {
		[System.ComponentModel.Description("Dinheiro")]
		Dinheiro = 1,
		[System.ComponentModel.Description("Cartão Débito Maq")]
		CartaoDebitoMaq = 2,
		[System.ComponentModel.Description("Cartão Crédito Maq")]
		CartaoCreditoMaq = 3,
		[System.ComponentModel.Description("Cheque A Vista")]
		ChequeAVista = 4,
		[System.ComponentModel.Description("Cheque A Prazo")]
		ChequeAPrazo = 5,
		[System.ComponentModel.Description("Prazo/Crediário")]
		PrazoCrediario = 6,
		[System.ComponentModel.Description("Vale Haver")]
		ValeHaver = 7,
		[System.ComponentModel.Description("Vale Alimentação")]
		ValeAlimentacao = 8,
		[System.ComponentModel.Description("Troca/Devolução")]
		Devolucao = 9,
		[System.ComponentModel.Description("Vale Presente")]
		ValePresente = 10,
		[System.ComponentModel.Description("Vale Combustível")]
		ValeCombustivel = 11,
		[System.ComponentModel.Description("Cartão Pré-Pago")]
		CartaoPrePago = 12,
		[System.ComponentModel.Description("Crédito em Conta")]
		CreditoBancoCaixa = 13,
		[System.ComponentModel.Description("Crédito de Cliente")]
		CreditoCliente = 14,
		/// <summary>
		/// Several descriptions, such as this one, hold a comma inside a single label.
		/// </summary>
		[System.ComponentModel.Description("Pix Manual,Estático")]
		PixManual = 15,
		[System.ComponentModel.Description("Crédito Recorrente")]
		CreditoRecorrente = 16,
		[System.ComponentModel.Description("Boleto Bancário")]
		BoletoBancario = 17,
		[System.ComponentModel.Description("Cartão Débito TEF")]
		CartaoDebitoTef = 19,
		[System.ComponentModel.Description("Cartão Crédito TEF")]
		CartaoCreditoTef = 20,
		[System.ComponentModel.Description("Pix QrCodeTEF,Dinâmico")]
		PixQrCode = 21,
		/// <summary>
		/// The display text here differs from the member name, so code that matches on names and
		/// code that shows descriptions will see different strings.
		/// </summary>
		[System.ComponentModel.Description("Falha: TEF sem Conexão")]
		MeioEletrônicoNaointegrado = 22,

		[System.ComponentModel.Description("Carteira Digital")]
		CarteiraDigital = 24,

		[System.ComponentModel.Description("CashBack, Fidelidade")]
		CashBack = 25,

		[System.ComponentModel.Description("Sem Pagamento")]
		SemPagamento = 90,
		[System.ComponentModel.Description("Outros")]
		Outros = 99
	}

	
}
