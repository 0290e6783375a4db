/*
 * Plain data holder, with public fields only and no behaviour, describing one received-cheque row
 * for the Relatorios reports.
 */
using System;

namespace Cash.Movimento.ChequesRecebidos.Relatorios
{
	public class ItemChequeRecebido
	{
		public int codigoChequeEmitido;
		public int codigoEmpresa;
		public string nomeCliente;
		public string nomeEmitente;
		public string numeroCheque;
		public DateTime dataVencimento;
		public DateTime dataEmissao;
		public DateTime dataCompensacao;
		public decimal valorCheque;
		public string historico;
		public string origem;
		public string destinoBaixa;
	}
}
