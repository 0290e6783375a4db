/*
 * Adds three rules to the shared GerenciadorExclusao list that block deleting a record while a
 * form of payment refers to it. The three record types are a relationship used as default client,
 * a collection portfolio and a cheque status. Each rule returns "" for items of other types. For
 * its own type, a rule opens a new context and queries forms of payment for a reference. It
 * returns a message naming the payment form, or "" when none matches.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Cadastro.FormaPagamento
{
	public class RegraExclusaoFormaPagamento : RegraExclusaoCreator
	{
		/// <summary>
		/// Each construction adds the three rules again, so building this class twice makes every
		/// check run twice.
		/// </summary>
		public RegraExclusaoFormaPagamento() {
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is geral_relacionamento))
					return "";

				var relacionamento = itemAVerificar as geral_relacionamento;
			    var retorno = "";
				var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
				// The loop overwrites the message each time, so when several forms match, only the
				// last one enumerated is named.
				foreach (var item in contexto.cash_forma_pagamento.Where(p=>p.codi_cliente_padrao == relacionamento.codi_relacionamento))
				{
					retorno = "Este relacionamento é cliente padrão da forma de pagamento " + item.desc_forma_pagamento + ".";
				}
			    return retorno;
			});
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is cash_carteira_cobranca))
					return "";

				var carteira = itemAVerificar as cash_carteira_cobranca;
				var retorno = "";
				var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
				foreach (var item in contexto.cash_forma_pagamento.Where(p=>p.codi_carteira_cobranca == carteira.codi_carteira_cobranca))
				{
					retorno = "Esta carteira de cobrança está sendo utilizada pela forma de de forma de pagamento " + item.desc_forma_pagamento + ".";
				}
				return retorno;
			});

			// Links the form of payment's codi_cheque_recebido_status to the status's
			// codi_cheque_status.
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is cash_cheque_recebido_status))
					return "";

				var status = itemAVerificar as cash_cheque_recebido_status;
				var retorno = "";
				var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
				foreach (var item in contexto.cash_forma_pagamento.Where(p => p.codi_cheque_recebido_status == status.codi_cheque_status))
				{
					retorno = "Este status de cheque está sendo utilizado pela forma de de forma de pagamento " + item.desc_forma_pagamento + ".";
				}
				return retorno;
			});


		}
	}
}
