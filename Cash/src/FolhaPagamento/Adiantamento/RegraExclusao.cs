/*
 * Adds five deletion rules to GerenciadorExclusao.RegrasExclusao, one each for employees, payroll
 * events, departments/sectors, cost centres and operational accounts. Each rule returns an empty
 * string when the item is of another type or when no salary advance references it. Otherwise it
 * returns a message naming the code of an advance that does. The rules are added in the
 * constructor, so they exist only once an instance is created, and each check opens its own
 * CashEntidades.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.Adiantamento
{
	public class RegraExclusao : RegraExclusaoCreator
	{
		public RegraExclusao()
		{
			// Matches advances by employee code.
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
					{
						if (!(itemAVerificar is geral_funcionario))
							return "";

						var funcionario = itemAVerificar as geral_funcionario;
						var contexto = new CashEntidades(Login.ConexaoStringCash);

						var mensagemRetorno = "";
						// Each matching advance overwrites the message, so the message names the
						// last advance enumerated; it stays empty when there is none.
						foreach (var itemAdiantamento in contexto.cash_folha_adiantamento.Where(p => p.codi_funcionario == funcionario.codi_funcionario))
						{
							mensagemRetorno = "Funcionário usado no Lançto de Adiantamentos de Salarios nº " + itemAdiantamento.codi_adiantamento;
						}
						return mensagemRetorno;
					});

			// Matches advances by event code.
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is cash_evento_folha_pagamento))
					return "";

				var eventoFolhaPagameno = itemAVerificar as cash_evento_folha_pagamento;
				var contexto = new CashEntidades(Login.ConexaoStringCash);

				var mensagemRetorno = "";
				foreach (var itemEvento in contexto.cash_folha_adiantamento.Where(p => p.codi_evento == eventoFolhaPagameno.codi_evento))
				{
					mensagemRetorno = "Evento usado no Lançto de Adiantamento de Salarios nº " + itemEvento.codi_adiantamento;
				}
				return mensagemRetorno;
			});

			// Matches advances by department/sector code.
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is Titanium.geral_departamento_setor))
					return "";

				var departamentoSetor = itemAVerificar as Titanium.geral_departamento_setor;
				var contexto = new CashEntidades(Login.ConexaoStringCash);

				var mensagemRetorno = "";
				foreach (var itemDS in contexto.cash_folha_adiantamento.Where(p => p.codi_departamento_setor == departamentoSetor.codi_departamento_setor))
				{
					mensagemRetorno = "Departamento/Setor usado no Lançto de Adiantamento de Salários nº " + itemDS.codi_adiantamento;
				}
				return mensagemRetorno;
			});

			// Matches advances by cost centre code.
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is cash_centro_custo))
					return "";

				var centroDeCustos = itemAVerificar as cash_centro_custo;
				var contexto = new CashEntidades(Login.ConexaoStringCash);

				var mensagemRetorno = "";
				foreach (var itemCentro in contexto.cash_folha_adiantamento.Where(p => p.codi_centro_custo == centroDeCustos.codi_centro_custo))
				{
					mensagemRetorno = "Centro de Custos usado no Lançto de Adiantamento de Salários nº " + itemCentro.codi_adiantamento;
				}
				return mensagemRetorno;
			});

			// Matches advances by operational account code.
			GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
			{
				if (!(itemAVerificar is cash_conta_operacional))
					return "";

				var contaOperacional = itemAVerificar as cash_conta_operacional;
				var contexto = new CashEntidades(Login.ConexaoStringCash);

				var mensagemRetorno = "";
				foreach (var ItemConta in contexto.cash_folha_adiantamento.Where(p => p.codi_conta_operacional == contaOperacional.codi_conta_operacional))
				{
					mensagemRetorno = "Conta Operacional usado no Lançto de Adiantamento de Salários nº " + ItemConta.codi_adiantamento;
				}
				return mensagemRetorno;
			});
		}
	}
}
