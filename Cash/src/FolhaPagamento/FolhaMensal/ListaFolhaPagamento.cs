/*
 * Shows payroll entries in a searchable grid and runs the monthly payroll operations on them:
 * posting fixed events, carrying the previous month's credit or debit balance forward, generating
 * or reversing payables, closing a period and reverting it, programmed discounts and deletion. The
 * constructor builds the columns and a ListaBase around Colecao. A successful composite filter
 * stores its predicate in Filtro, rewrites the filter labels and the balance footer, and refreshes
 * the grid. Every handler reads the static employee and period state of
 * SelecaoFiltroFolhaPagamento and works through the one shared Contexto. Handlers that post
 * entries finish with a single SaveChanges and then reload the list.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.FolhaPagamento.FolhaMensal.Relatorios;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.FolhaPagamento.FolhaMensal
{
	/// <summary>
	/// Grid screen for cash_folha_pagamento rows, exposed to the host through ILista, with
	/// ListaBaseTela as the visual content.
	/// </summary>
	public class ListaFolhaPagamento : UserControl, ILista
	{
		private const string Titulo = "Folha de Pagamentos";
		public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_FolhaTL; } }
		/// <summary>
		/// One object context shared by the grid, the ListaBase and every handler, so changes left
		/// pending by one operation are still tracked when the next one saves.
		/// </summary>
		public CashEntidades Contexto;
		public ListaBase ListaBaseTela { get; private set; }

		/// <summary>
		/// Each read queries the database again, so a caller that reads it several times runs the
		/// query several times; exibeRodapeSaldos reads it up to three times per call.
		/// </summary>
		public IEnumerable<object> Colecao
		{
			get
			{
				// Limits rows to the registered company only when separaPorEmpresa is set. Sorting
				// by tipo_provento_desconto descending puts "P" rows before "D" rows for the same
				// employee and date.
				var colecao = Contexto.cash_folha_pagamento
					.Where(p => !separaPorEmpresa || p.codi_empresa == EmpresaRegistrada.codi_empresa)
					.OrderBy(p => p.geral_funcionario.nome_funcionario)
					.ThenBy(p => p.data_lancamento)
					.ThenByDescending(p => p.tipo_provento_desconto)
					.ThenBy(p => p.codi_folha_pagamento)
					.ToList();

				// Filtro runs in memory over the loaded list. Without a filter the result is a
				// materialized list; with one it is a deferred Where that re-evaluates Filtro on
				// each enumeration.
				return Filtro == null ? colecao.Cast<object>().ToList() : colecao.Cast<object>().Where(Filtro);
			}
		}

		/// <summary>
		/// Set from the composite search window's predicate each time that window reports success;
		/// it stays null until then.
		/// </summary>
		public Func<object, bool> Filtro { get; set; }
		/// <summary>
		/// True unless the parameter value is exactly "S". It is a field initializer, so it is read
		/// once per instance before the constructor body runs, and Colecao can use it when the
		/// ListaBase is built.
		/// </summary>
		private readonly bool separaPorEmpresa = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S";

		public ListaFolhaPagamento()
		{
			// Must come first, because Colecao is read when the ListaBase is created below.
			Contexto = new CashEntidades(ConexaoStringCash);
			// Column order matters: index 2 is the employee column, which the filter handler hides
			// by position. The balance column binds to the whole row (".") and leaves the
			// calculation to its converter.
			var Colunas = new List<DataGridColumn>
			{
				new ColunaTexto("Código", new Binding("codi_folha_pagamento"), 0, AlinhamentoColuna.DIREITA),
				new ColunaTexto("Lançamento", new Binding("data_lancamento") { StringFormat = "{0:d}" }),
				new ColunaTexto("Funcionário", new Binding("geral_funcionario.nome_funcionario"), 2),
				new ColunaTexto("Evento", new Binding("cash_evento_folha_pagamento.nome_evento"), 2),
				new ColunaTexto("Documento", new Binding("nume_documento") { StringFormat = "{0:n}" }, 0.7),
				new ColunaTexto("Data Docum.", new Binding("data_documento") { StringFormat = "{0:d}" }),
				new ColunaTexto("Histórico", new Binding("hist_lancamento"), 2),

				new ColunaComposta("Valor", "valo_lancamento", 0.6, AlinhamentoColuna.DIREITA)
				{
					BindingTexto = new Binding("valo_lancamento") { StringFormat = "{0:n}" },
					ValorAlinhamentoTexto = TextAlignment.Right,
					BindingFrente = new Binding("cash_evento_folha_pagamento.tipo_provento_desconto") { Converter = new MovimentosFuncionariosBackgroundConverter() }
				},
				new ColunaTexto("S a l d o", new Binding(".") { Converter = new ConversorSaldoAtualFuncionario(), StringFormat = "{0:n2}" }, 0.6, AlinhamentoColuna.DIREITA)
			};

			// Colecao is read here while Filtro is still null, so the ListaBase starts with the
			// unfiltered, company-limited list.
			ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas) { TipoJanelaRelatorio = typeof(RelatorioWindowAsync), TipoTelaDetalhe = typeof(DetalheFolhaPagamento), JanelaPesquisaComposta = new SelecaoFiltroFolhaPagamento(), AbrePrimeiroJanelaPesquisaComposta = true };

			// Filtro is assigned before the footer and the refresh because both read Colecao,
			// which applies Filtro. When a single employee is chosen, every row has the same name,
			// so the employee column is collapsed.
			ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
			{
				Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
				exibeFiltrosAtivos();

				exibeRodapeSaldos(SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual > 0);
				Colunas[2].Visibility = SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual > 0 ? Visibility.Collapsed : Visibility.Visible;
				ListaBaseTela.AtualizaLista();
			};
			// Runs after every list refresh. Passing true still hides the footer when no employee
			// is chosen, because exibeRodapeSaldos checks the employee code itself.
			ListaBaseTela.ListaAtualizada += (sender, args) => exibeRodapeSaldos(true);

			ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
			// Four label slots, numbered 0 to 3: 0 and 2 are fixed captions, and
			// exibeFiltrosAtivos fills slots 1 and 3 with the employee and the period.
			ListaBaseTela.AdicionaNovoTituloFiltro("Funcionário:", null, Brushes.Black);
			ListaBaseTela.AdicionaNovoTituloFiltro(string.Empty, null, Brushes.DarkMagenta);
			ListaBaseTela.AdicionaNovoTituloFiltro("Período:", null, Brushes.Black);
			ListaBaseTela.AdicionaNovoTituloFiltro(string.Empty, null, Brushes.Green);

			// Operation buttons with their keyboard shortcuts; each button's handler is defined
			// below.
			ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar Eventos Fixos", "Ctrl F", lancamentosFixosButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar Saldo CREDOR Mês Anterior", "Ctrl C", saldoCredorMesAnteriorButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar Saldo DEVEDOR Mês Anterior", "Ctrl D", saldoDevedorMesAnteriorButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Desconto Programado", "Ctrl O", DescontoProgramadoButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Gerar Conta a Pagar", "Ctrl G", ContaPagarButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Estornar Conta a Pagar", "Ctrl E", EstornarContaPagarButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Fechamento", "Ctrl H", FechamentoButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Reverter Fechamento", "Ctrl R", ReverteFechamentoButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);

			// The footer panel is added as the first footer child and starts collapsed;
			// exibeRodapeSaldos finds it at index 0 and resizes the grid only when its visibility
			// changes.
			ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoContaStackPanel { Visibility = Visibility.Collapsed });
			AddChild(ListaBaseTela);
		}

		/// <summary>
		/// Builds the label text for slots 1 and 3 from the current employee and period selection.
		/// </summary>
		private void exibeFiltrosAtivos()
		{
			var colaboradorTexto = "TODOS";
			if (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual != 0)
			{
				if (Contexto.geral_funcionario.Any(p => p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual))
					colaboradorTexto = SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual + "-" + Contexto.geral_funcionario.ToList().First(p => p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual).nome_funcionario;
				else colaboradorTexto = "NÃO CADASTRADO.";
			}

			// Year 1 marks an open period. Equal start and end give one upper-case month in the
			// current culture's month names; otherwise the label reads "DE start A end".
			var periodo = SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.Year == 1 ? "PERÍODO ABERTO" :
				SelecaoFiltroFolhaPagamento.PeriodoInicialAtual == SelecaoFiltroFolhaPagamento.PeriodoFinalAtual ? SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper() : "DE " + SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper() + " A " +
				SelecaoFiltroFolhaPagamento.PeriodoFinalAtual.ToString("MMMM/yyyy").ToUpper();

			ListaBaseTela.ObterTituloFiltro(1).Content = colaboradorTexto;
			ListaBaseTela.ObterTituloFiltro(3).Content = periodo;
		}

		/// <summary>
		/// Copies each fixed event of the previous month into the target month, once per event and
		/// employee. When the system name contains the checked text, it also adds a
		/// quinzenal-advance discount for each advance of event 2. Everything is saved at the end
		/// in one SaveChanges.
		/// </summary>
		private void lancamentosFixosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			MensagemStatus.ExibeStatus("Lançando Eventos Fixos...", CorFundo.CINZA);

			// Each action works on the whole month of the start of the filter period and reads the
			// calendar month before it, e.g. a start of 15/03 gives 01/03–31/03 and 01/02–29/02 in
			// a leap year. An open period (year 1) works on the current month.
			var periodoInicialAtual = SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.Year == 1 ? DateTime.Today : SelecaoFiltroFolhaPagamento.PeriodoInicialAtual;
			var primeiroDiaPeriodoAtual = new DateTime(periodoInicialAtual.Year, periodoInicialAtual.Month, 1);
			var ultimoDiaPeriodoAtual = new DateTime(periodoInicialAtual.Year, periodoInicialAtual.Month, DateTime.DaysInMonth(periodoInicialAtual.Year, periodoInicialAtual.Month));

			var diaFinalAnterior = primeiroDiaPeriodoAtual.AddDays(-1);
			var diaInicialAnterior = new DateTime(diaFinalAnterior.Year, diaFinalAnterior.Month, 1);

			// Always filters by the registered company, whatever separaPorEmpresa says. It loads
			// every event of the previous month, and the loop keeps only the fixed ones.
			var fixosMesAnterior = Contexto.cash_folha_pagamento.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa
				&& p.data_lancamento <= diaFinalAnterior && p.data_lancamento >= diaInicialAnterior && (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual)).ToList();

			foreach (var itemEvento in fixosMesAnterior)
			{
				// Rows whose event or employee link is missing are skipped rather than failing the
				// run.
				if (itemEvento.cash_evento_folha_pagamento == null) continue;
				if (itemEvento.geral_funcionario == null) continue;

				var evento = itemEvento.cash_evento_folha_pagamento;
				var funcionario = itemEvento.geral_funcionario;

				if (evento.stat_evento_fixo)
				{
					// Looks in the database for the same event and employee inside the target
					// month. When a match exists it is reused and not duplicated, so rerunning the
					// button only updates the salary-based value and history.
					var jahExiste = Contexto.cash_folha_pagamento.FirstOrDefault(p =>
						p.codi_evento == itemEvento.codi_evento
						&& p.codi_funcionario == itemEvento.codi_funcionario
						&& p.data_lancamento >= primeiroDiaPeriodoAtual
						&& p.data_lancamento <= ultimoDiaPeriodoAtual);

					if (jahExiste == null)
					{
						jahExiste = new cash_folha_pagamento();
						jahExiste.codi_empresa = funcionario.codi_empresa;
						jahExiste.codi_evento = itemEvento.codi_evento;
						jahExiste.codi_funcionario = itemEvento.codi_funcionario;
						// Zero-padded month and year of the target month, e.g. month 3 gives "03/"
						// followed by the year.
						jahExiste.nume_documento = ultimoDiaPeriodoAtual.Month.ToString().PadLeft(2, '0') + "/" + ultimoDiaPeriodoAtual.Year;
						// New entries are dated on the last day of the target month, which stays
						// inside the range the duplicate check searches.
						jahExiste.data_lancamento = jahExiste.data_documento = ultimoDiaPeriodoAtual;
						jahExiste.hist_lancamento = itemEvento.hist_lancamento;
						jahExiste.tipo_provento_desconto = evento.tipo_provento_desconto;
						jahExiste.valo_lancamento = itemEvento.valo_lancamento;

						// The employee's department/setor supplies the expense account used for
						// the new entry.
						var setor = Contexto.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == funcionario.codi_departamento_setor);
						if (setor == null)
						{
							MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o funcionário " + funcionario.nome_funcionario + " não está alocado em um Departamento/Setor.", CorFundo.VERMELHO);
							// Returning here abandons the whole run without SaveChanges, and the
							// entries it added or changed for earlier employees are undone in
							// Contexto, so no later SaveChanges on it writes them.
							foreach (var novo in Contexto.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added).Select(p => p.Entity).OfType<cash_folha_pagamento>().ToList()) Contexto.Detach(novo);
							Contexto.Refresh(RefreshMode.StoreWins, Contexto.cash_folha_pagamento);
							return;
						}

						// The first event flag that is set picks the setor account, in this order:
						// base salary, pro-labore, family allowance, other earnings, vacation,
						// thirteenth salary. If none is set, the account stays 0.
						var contaContabil = 0;
						if (evento.stat_salario_base) contaContabil = setor.nume_conta_salario_base;
						else if (evento.stat_pro_labore) contaContabil = setor.nume_conta_pro_labore;
						else if (evento.stat_salario_familia) contaContabil = setor.nume_conta_salario_familia;
						else if (evento.stat_outros_proventos) contaContabil = setor.nume_conta_outros_proventos;
						else if (evento.stat_ferias) contaContabil = setor.nume_conta_ferias;
						else if (evento.stat_decimo_terceiro) contaContabil = setor.nume_conta_decimo_terceiro;
						jahExiste.nume_conta_despesa = contaContabil;

						Contexto.cash_folha_pagamento.AddObject(jahExiste);
					}

					// evento cujo valor seja o do sálario fixo
					if (evento.stat_salario_base)
					{
						// ajusta o valor a partir do funcionario
						if (!funcionario.sala_fixo.EstaNuloOuZero()) jahExiste.valo_lancamento = funcionario.sala_fixo;

						// Runs for both new and reused entries, so the history always ends as
						// "REF. MÊS " plus the entry's own document number.
						jahExiste.hist_lancamento = "REF. MÊS " + jahExiste.nume_documento;
					}

					// Falls back to the previous month's value when the salary branch left the
					// value empty, for example when the employee has no fixed salary.
					if (jahExiste.valo_lancamento.EstaNuloOuZero())
						jahExiste.valo_lancamento = itemEvento.valo_lancamento;
				}
			}

			// adiantamento dos personal
			var adiantamentosMesAnterior = new List<cash_folha_adiantamento>();
			// Reads advances dated inside the target month itself, not the previous one, with the
			// same company and employee limits as above.
			if (NomeSistema.ToUpper().Contains("PERSONAL")) adiantamentosMesAnterior = Contexto.cash_folha_adiantamento.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa
				&& p.data_lancamento >= primeiroDiaPeriodoAtual
				&& p.data_lancamento <= ultimoDiaPeriodoAtual
				&& (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual))
				.ToList();

			foreach (var itemEvento in adiantamentosMesAnterior)
			{
				var funcionario = itemEvento.geral_funcionario;
				var evento = itemEvento.cash_evento_folha_pagamento;

				// Only advances whose event number is 2 produce a discount; each one adds an event
				// 7 discount carrying the advance's amount, document number and document date.
				if (evento != null && funcionario != null && evento.nume_evento == 2)
				{
					// 7-DESCONTO DE ADTO QUINZENAL
					var eventoDescontoQuinzena = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 7);
					if (eventoDescontoQuinzena == null)
					{
						MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O EVENTO nº 7-DESCONTO DE ADTO QUINZENAL não está Cadastrado.", CorFundo.AMARELO);
						// As above, a missing event 7 returns before SaveChanges, and the
						// entries added or changed so far are undone.
						foreach (var novo in Contexto.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added).Select(p => p.Entity).OfType<cash_folha_pagamento>().ToList()) Contexto.Detach(novo);
						Contexto.Refresh(RefreshMode.StoreWins, Contexto.cash_folha_pagamento);
						return;
					}

					// The same one-per-employee-per-month duplicate check as for fixed events,
					// this time keyed on event 7.
					var jahExiste = Contexto.cash_folha_pagamento.FirstOrDefault(p => p.codi_evento == eventoDescontoQuinzena.codi_evento
						&& p.codi_funcionario == itemEvento.codi_funcionario
						&& p.data_lancamento >= primeiroDiaPeriodoAtual
						&& p.data_lancamento <= ultimoDiaPeriodoAtual);

					if (jahExiste == null)
					{
						jahExiste = new cash_folha_pagamento();
						jahExiste.codi_empresa = funcionario.codi_empresa;
						jahExiste.codi_evento = eventoDescontoQuinzena.codi_evento;
						jahExiste.codi_funcionario = itemEvento.codi_funcionario;
						jahExiste.data_lancamento = ultimoDiaPeriodoAtual;
						jahExiste.data_documento = itemEvento.data_documento;
						jahExiste.nume_documento = itemEvento.nume_documento;
						jahExiste.hist_lancamento = "DESC.AUTOM.QUINZENA";
						jahExiste.tipo_provento_desconto = eventoDescontoQuinzena.tipo_provento_desconto;
						jahExiste.valo_lancamento = itemEvento.valo_lancamento;

						Contexto.cash_folha_pagamento.AddObject(jahExiste);
					}
				}
			}

			// Nothing reaches the database until here, so an early return above leaves the
			// database unchanged.
			Contexto.SaveChanges();
			ListaBaseTela.AtualizaLista();
			MensagemAlerta.Exibe("Pronto " + UsuarioRegistrado.nome_usuario + ". Os Eventos Fixos foram lançados.", CorFundo.VERDE);
		}

		/// <summary>
		/// Sums each employee's previous-month entries and keeps one event 3 credit entry in the
		/// target month when the result is positive.
		/// </summary>
		private void saldoCredorMesAnteriorButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			var periodoInicialAtual = SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.Year == 1 ? DateTime.Today : SelecaoFiltroFolhaPagamento.PeriodoInicialAtual;
			var primeiroDiaPeriodoAtual = new DateTime(periodoInicialAtual.Year, periodoInicialAtual.Month, 1);
			var ultimoDiaPeriodoAtual = new DateTime(periodoInicialAtual.Year, periodoInicialAtual.Month, DateTime.DaysInMonth(periodoInicialAtual.Year, periodoInicialAtual.Month));

			var diaFinalAnterior = primeiroDiaPeriodoAtual.AddDays(-1);
			var diaInicialAnterior = new DateTime(diaFinalAnterior.Year, diaFinalAnterior.Month, 1);

			// Loaded before the confirmation question, so declining only discards this read.
			var movimentosMesAnterior = Contexto.cash_folha_pagamento.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa
				&& p.data_lancamento <= diaFinalAnterior && p.data_lancamento >= diaInicialAnterior && (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual)).ToList();

			if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", você tem certeza que quer transferir eventuais Saldos CREDORES do Período anterior ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;

			MensagemStatus.ExibeStatus("Lançando Saldo Credor...", CorFundo.CINZA);
			// Falls back to 0 when no event numbered 3 exists.
			var codigoEventoSaldoCredor = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 3)?.codi_evento ?? 0;

			var agrupadoPorFuncionario = movimentosMesAnterior.GroupBy(p => p.codi_funcionario);
			foreach (var itemFuncionario in agrupadoPorFuncionario)
			{
				var somaMovimentos = 0m;
				// Earnings ("P") add and every other type subtracts; a null value counts as zero.
				// For example, P 1000 and D 300 give 700. Transfer entries dated in the previous
				// month are part of the sum, so a balance keeps rolling forward month after month.
				foreach (var movimentoAnterior in movimentosMesAnterior.Where(p => p.codi_funcionario == itemFuncionario.Key)) somaMovimentos += movimentoAnterior.valo_lancamento.GetValueOrDefault() * (movimentoAnterior.tipo_provento_desconto == "P" ? 1 : -1);

				// lança saldo credor
				var jaExiste = Contexto.cash_folha_pagamento.FirstOrDefault(p => p.codi_evento == codigoEventoSaldoCredor
					&& p.codi_funcionario == itemFuncionario.Key
					&& p.data_lancamento >= primeiroDiaPeriodoAtual
					&& p.data_lancamento <= ultimoDiaPeriodoAtual);

				// Positive sum with no entry: add one. Positive sum with an entry: update its
				// value. Zero or negative sum with an entry: delete it. Zero or negative sum with
				// no entry: do nothing. Rerunning therefore keeps a single credit entry that
				// matches the current sum.
				if (jaExiste == null && somaMovimentos > 0)
				{
					Contexto.cash_folha_pagamento.AddObject(new cash_folha_pagamento
					{
						codi_empresa = EmpresaRegistrada.codi_empresa,
						codi_evento = (short)codigoEventoSaldoCredor,
						codi_funcionario = itemFuncionario.Key,
						nume_documento = "REF. MÊS " + diaFinalAnterior.Month.ToString().PadLeft(2, '0') + "/" + diaFinalAnterior.Year,
						data_lancamento = ultimoDiaPeriodoAtual,
						data_documento = ultimoDiaPeriodoAtual,
						hist_lancamento = "TRANSF.AUTOM.SALDO CREDOR MES ANTERIOR",
						tipo_provento_desconto = "P",
						valo_lancamento = Math.Abs(somaMovimentos)
					});
				}
				else if (jaExiste != null)
				{
					if (somaMovimentos > 0) jaExiste.valo_lancamento = Math.Abs(somaMovimentos);
					else Contexto.cash_folha_pagamento.DeleteObject(jaExiste);
				}
			}

			Contexto.SaveChanges();
			ListaBaseTela.AtualizaLista();
			MensagemAlerta.Exibe("Pronto " + UsuarioRegistrado.nome_usuario + "Saldo CREDOR do mês anterior devidamente lançado.", CorFundo.VERDE);
		}

		/// <summary>
		/// Mirror of the credit transfer: a negative sum becomes an event 4 discount ("D") for its
		/// absolute value. For example, P 500 and D 800 give -300, so a D entry of 300 is posted.
		/// </summary>
		private void saldoDevedorMesAnteriorButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			var periodoInicialAtual = SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.Year == 1 ? DateTime.Today : SelecaoFiltroFolhaPagamento.PeriodoInicialAtual;
			var primeiroDiaPeriodoAtual = new DateTime(periodoInicialAtual.Year, periodoInicialAtual.Month, 1);
			var ultimoDiaPeriodoAtual = new DateTime(periodoInicialAtual.Year, periodoInicialAtual.Month, DateTime.DaysInMonth(periodoInicialAtual.Year, periodoInicialAtual.Month));

			var diaFinalAnterior = primeiroDiaPeriodoAtual.AddDays(-1);
			var diaInicialAnterior = new DateTime(diaFinalAnterior.Year, diaFinalAnterior.Month, 1);

			var movimentosMesAnterior = Contexto.cash_folha_pagamento.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa
				&& p.data_lancamento <= diaFinalAnterior && p.data_lancamento >= diaInicialAnterior && (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual)).ToList();

			if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", você tem certeza que quer transferir eventuais Saldos DEVEDORES do Período anterior ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;

			MensagemStatus.ExibeStatus("Lançando Saldo Devedor...", CorFundo.CINZA);
			var codigoEventoSaldoDevedor = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 4)?.codi_evento ?? 0;

			var agrupadoPorFuncionario = movimentosMesAnterior.GroupBy(p => p.codi_funcionario);
			foreach (var itemFuncionario in agrupadoPorFuncionario)
			{
				var somaMovimentos = 0m;
				foreach (var movimentoAnterior in movimentosMesAnterior.Where(p => p.codi_funcionario == itemFuncionario.Key)) somaMovimentos += movimentoAnterior.valo_lancamento.GetValueOrDefault() * (movimentoAnterior.tipo_provento_desconto == "P" ? 1 : -1);

				// lança saldo devedor
				var jaExiste = Contexto.cash_folha_pagamento.FirstOrDefault(p => p.codi_evento == codigoEventoSaldoDevedor
					&& p.codi_funcionario == itemFuncionario.Key
					&& p.data_lancamento >= primeiroDiaPeriodoAtual
					&& p.data_lancamento <= ultimoDiaPeriodoAtual);

				// The same add, update or delete rules as the credit case, with the sign reversed;
				// a sum of exactly zero removes an existing debit entry.
				if (jaExiste == null && somaMovimentos < 0)
				{
					Contexto.cash_folha_pagamento.AddObject(new cash_folha_pagamento
					{
						codi_empresa = EmpresaRegistrada.codi_empresa,
						codi_evento = (short)codigoEventoSaldoDevedor,
						codi_funcionario = itemFuncionario.Key,
						nume_documento = "REF. MÊS " + diaFinalAnterior.Month.ToString().PadLeft(2, '0') + "/" + diaFinalAnterior.Year,
						data_lancamento = ultimoDiaPeriodoAtual,
						data_documento = ultimoDiaPeriodoAtual,
						hist_lancamento = "DESC.AUTOM.SALDO DEVEDOR MES ANTERIOR",
						tipo_provento_desconto = "D",
						valo_lancamento = Math.Abs(somaMovimentos)
					});
				}
				else if (jaExiste != null)
				{
					if (somaMovimentos < 0) jaExiste.valo_lancamento = Math.Abs(somaMovimentos);
					else Contexto.cash_folha_pagamento.DeleteObject(jaExiste);
				}
			}

			Contexto.SaveChanges();
			ListaBaseTela.AtualizaLista();
			MensagemAlerta.Exibe("Pronto " + UsuarioRegistrado.nome_usuario + "Saldo DEVEDOR do mês anterior devidamente lançado.", CorFundo.VERDE);
		}

		/// <summary>
		/// Deletes the payable generated from the single selected entry and clears the entry's link
		/// to it, provided nothing has been paid on it.
		/// </summary>
		private void EstornarContaPagarButtonOnClick(object sender, RoutedEventArgs e)
		{
			cash_folha_pagamento movimentoAtual;
			if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0)
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", selecione um movimento válido que tenha gerado conta a pagar.");
				// With nothing selected, the method sends an F8 key press and puts focus on the
				// search box.
				KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F8);
				ListaBaseTela.TextoPesquisaTextBox.Focus();
			}
			else if (ListaBaseTela.GridPesquisa.SelectedItems.Count > 1)
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é posso efetuar essa operação sobre múltiplos itens selecionados.");
			}
			else
			{
				movimentoAtual = ListaBaseTela.GridPesquisa.SelectedItem as cash_folha_pagamento;
				if (movimentoAtual.codi_conta_pagar_destino.EstaNuloOuZero())
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O movimento selecionado não gerou uma conta a pagar.");
					return;
				}

				// verifica se a conta a pagar foi liquidado e não pode estornar
				if (movimentoAtual.cash_conta_pagar_destino.valo_liquidado > 0)
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O movimento selecionado gerou uma conta a pagar que já foi totalmente ou parcialmente liquidada. Acesse a tela de Contas a Pagar e exclua seus pagamentos.");
					return;
				}

				// ok, pode estornar
				if (MensagemAlerta.Pergunta("Posso mesmo ESTORNAR o lançamento de Conta a Pagar ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;
				var contaPagar = movimentoAtual.cash_conta_pagar_destino;

				// tenta remover
				try
				{
					// The payable delete and the link reset on the tracked entry are committed
					// together by the following SaveChanges; any failure only produces the error
					// message.
					Contexto.cash_conta_pagar.DeleteObject(contaPagar);
					Contexto.cash_folha_pagamento.First(p => p.codi_folha_pagamento == movimentoAtual.codi_folha_pagamento).codi_conta_pagar_destino = default(int?);

					Contexto.SaveChanges();
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Ok. O lançamento de Conta a Pagar foi estornado.", CorFundo.VERDE);
					// Reloads the entries from the store after the save, so the tracked objects
					// match the database.
					Contexto.Refresh(RefreshMode.StoreWins, Contexto.cash_folha_pagamento);
					ListaBaseTela.TextoPesquisaTextBox.Focus();
				}
				catch
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Ocorreu um erro ao estornar a conta a pagar.", CorFundo.VERMELHO);
				}
			}
		}

		/// <summary>
		/// Undoes one employee's closing for one period: the payable it generated, if any, and the
		/// closing record.
		/// </summary>
		private void ReverteFechamentoButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			// Checks run in order: one employee chosen, a single period (start equals end), then a
			// closing for that employee ending exactly on the filter's final date.
			if (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0)
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", só posso reverter Fechamento de um Funcionário por Período de cada vez. Selecione APENAS um Funcionário e tente novamente.");
			else if (SelecaoFiltroFolhaPagamento.PeriodoFinalAtual != SelecaoFiltroFolhaPagamento.PeriodoInicialAtual)
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", só posso reverter Fechamento de um Período por Funcionário de cada vez. Selecione APENAS um Período e tente novamente.");
			else if (!Contexto.cash_folha_pagamento_periodo.Any(p => p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual && p.data_termino_periodo == SelecaoFiltroFolhaPagamento.PeriodoFinalAtual))
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Você não selecionou nenhum lançamento que seja passível de reversão.");
			else
			{
				var fechamento = Contexto.cash_folha_pagamento_periodo.First(p => p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual && p.data_termino_periodo == SelecaoFiltroFolhaPagamento.PeriodoFinalAtual);
				// A closing whose payable has any liquidated amount cannot be reverted.
				if (fechamento.cash_conta_pagar != null && fechamento.cash_conta_pagar.valo_liquidado > 0)
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não posso reverter o Fechamento pois, gerou uma conta a pagar que já foi parcial ou integralmente liquidada. Cancele os pagamentos e tente novamente");
					return;
				}

				// Only the latest closing can be reverted: with closings ending in March and in
				// April, a request for March is refused while the April one exists.
				if (Contexto.cash_folha_pagamento_periodo.Any(p => p.codi_funcionario == fechamento.codi_funcionario && p.data_termino_periodo > fechamento.data_termino_periodo))
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não posso reverter um fechamento de período anterior ao último período fechado.");
					return;
				}

				// A positive amount is shown in the culture's currency format; zero or negative
				// shows the absolute value marked "(SALDO DEVEDOR)", so a closing of -250 appears
				// as 250 with that mark.
				var mensagemValorFechamento = (fechamento.valo_encerramento > 0) ? string.Format("{0:c}", fechamento.valo_encerramento) : string.Format("{0:c}", Math.Abs(fechamento.valo_encerramento.Value)) + " (SALDO DEVEDOR) ";
				var resposta = MessageBox.Show("Posso  reverter o fechamento de " + mensagemValorFechamento + " referente ao período de " + fechamento.data_termino_periodo.Value.ToString("MMMM/yyyy").ToUpper() + " do funcionário " + fechamento.geral_funcionario.nome_funcionario + "?", "Confirmação", MessageBoxButton.YesNo);
				if (resposta != MessageBoxResult.Yes) return;

				var contaPagar = fechamento.cash_conta_pagar;

				// The payable (a closing with a debit balance has none) and the closing record are removed together in one SaveChanges.
				if (contaPagar != null) Contexto.cash_conta_pagar.DeleteObject(contaPagar);
				Contexto.cash_folha_pagamento_periodo.DeleteObject(fechamento);

				try
				{
					Contexto.SaveChanges();
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", blz. O fechamento foi revertido.", CorFundo.VERDE);
					// Entries are reloaded from the store and the list is queried again so the
					// grid shows the database state after the deletion.
					Contexto.Refresh(RefreshMode.StoreWins, Contexto.cash_folha_pagamento);
					ListaBaseTela.AtualizaLista();
					ListaBaseTela.TextoPesquisaTextBox.Focus();
				}
				catch
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Ocorreu um erro ao reverter o fechamento.", CorFundo.VERMELHO);
				}
			}
		}

		/// <summary>
		/// Opens the payable-generation window for exactly one selected entry that has neither a
		/// payable nor a closing yet.
		/// </summary>
		private void ContaPagarButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0) MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum movimento foi selecionado.");
			else if (ListaBaseTela.GridPesquisa.SelectedItems.Count > 1) MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não posso selecionar mais de um movimento para esta operação.");
			else
			{
				// obtém o movimento selecionado
				var movimentoAtual = (cash_folha_pagamento)ListaBaseTela.GridPesquisa.SelectedItem;
				// An existing payable or an existing closing link rejects the entry before any
				// window opens.
				if (!movimentoAtual.codi_conta_pagar_destino.EstaNuloOuZero()
					|| !movimentoAtual.codi_folha_pagamento_periodo.EstaNuloOuZero())
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O movimento já possui conta a pagar gerada ou pertence a um fechamento já efetuado.", CorFundo.VERMELHO);
					ListaBaseTela.TextoPesquisaTextBox.Focus();
					return;
				}

				var selecaoOperacaoFolha = new SelecaoGeracaoContaPagar(movimentoAtual);
				selecaoOperacaoFolha.SelecaoSucesso += (c, e) =>
				{
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Conta a pagar gerada com sucesso.", CorFundo.VERDE);
				};

				selecaoOperacaoFolha.Owner = Window.GetWindow(this);
				// ShowDialog blocks until the window closes, so the refresh below runs afterwards
				// whether or not a payable was generated.
				selecaoOperacaoFolha.ShowDialog();

				Contexto.Refresh(RefreshMode.StoreWins, Contexto.cash_folha_pagamento);
			}
		}

		private void FechamentoButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			// The window takes the filter's final period and employee (all of them when none is chosen).
			var selecaoFechamento = new SelecaoFechamentoPeriodo();
			// Only reports success; the closing work belongs to the window itself.
			selecaoFechamento.SelecaoSucesso += (c, e) =>
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Fechamento efetuado com sucesso.", CorFundo.VERDE);
			};

			selecaoFechamento.Owner = Window.GetWindow(this);
			selecaoFechamento.ShowDialog();

			// Entries are reloaded from the store before the list is queried again, so links
			// written by the window become visible.
			Contexto.Refresh(RefreshMode.StoreWins, Contexto.cash_folha_pagamento);
			ListaBaseTela.AtualizaLista();
		}

		/// <summary>
		/// Shows or hides the footer balance panel and fills its totals from the current Colecao.
		/// The grid is 60 units shorter while the panel is visible.
		/// </summary>
		private void exibeRodapeSaldos(bool exibir)
		{
			// Does nothing unless the first footer child is the balance panel added by the
			// constructor.
			if (ListaBaseTela.RodapeStackPanel.Children.Count == 0 || !(ListaBaseTela.RodapeStackPanel.Children[0] is SaldoContaStackPanel)) return;
			var saldoConta = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;

			if (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0 || !exibir)
			{
				// The grid gets its 60 units back only when the panel was visible, so repeated
				// hide calls do not keep growing it.
				if (saldoConta.Visibility == Visibility.Visible) ListaBaseTela.GridPesquisa.Height += 60;
				saldoConta.Visibility = Visibility.Collapsed;
			}
			else
			{
				// A set final period gives the month of the final period: its first day up to the
				// final date itself.
				if (SelecaoFiltroFolhaPagamento.PeriodoFinalAtual.Year > 1)
				{
					saldoConta.DataInicial = new DateTime(SelecaoFiltroFolhaPagamento.PeriodoFinalAtual.Year, SelecaoFiltroFolhaPagamento.PeriodoFinalAtual.Month, 1);
					saldoConta.DataFinal = SelecaoFiltroFolhaPagamento.PeriodoFinalAtual;
				}
				else
				{
					// Without a period, the range starts the day after the last matching closing
					// in the loaded list and stays open. With no closing, the dates keep their
					// previous values.
					var ultimoFechamento = Contexto.cash_folha_pagamento_periodo.ToList().LastOrDefault(p => p.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual);
					if (ultimoFechamento != null)
					{
						saldoConta.DataInicial = ultimoFechamento.data_termino_periodo.Value.AddDays(1);
						saldoConta.DataFinal = DateTime.MaxValue;
					}
				}

				saldoConta.TotalDebitos = decimal.Zero;
				saldoConta.TotalCreditos = decimal.Zero;
				saldoConta.SaldoDisponivel = decimal.Zero;

				// Totals cover only the filtered rows. Sum over nullable values skips nulls and
				// returns a value even when no row matches, so .Value does not see null here.
				if (Colecao.Count() > 0)
				{
					saldoConta.TotalDebitos = Colecao.Where(p => ((cash_folha_pagamento)p).tipo_provento_desconto == "D").Sum(q => ((cash_folha_pagamento)q).valo_lancamento).Value;
					saldoConta.TotalCreditos = Colecao.Where(p => ((cash_folha_pagamento)p).tipo_provento_desconto == "P").Sum(q => ((cash_folha_pagamento)q).valo_lancamento).Value;
					// Balance equals the previous balance minus discounts plus earnings; for
					// example, previous 100, D 300 and P 1000 give 800.
					saldoConta.SaldoDisponivel = saldoConta.SaldoAnterior - saldoConta.TotalDebitos + saldoConta.TotalCreditos;
				}

				// The pattern always shows at least one integer digit and two decimals, with
				// grouping and separators from the current culture.
				saldoConta.totalDebitoFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoConta.TotalDebitos);
				saldoConta.totalCreditoFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoConta.TotalCreditos);
				saldoConta.saldoFinalFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoConta.SaldoDisponivel);

				// The height shrinks only on the collapsed-to-visible change, which pairs with the
				// restore in the hide branch.
				if (saldoConta.Visibility == Visibility.Collapsed) ListaBaseTela.GridPesquisa.Height -= 60;
				saldoConta.Visibility = Visibility.Visible;
				// The payable button appears only for a positive balance.
				saldoConta.ContaPagarButton.Visibility = saldoConta.SaldoDisponivel > 0 ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Opens the programmed-discount window for a single selected earnings entry that has no
		/// programmed discounts yet and no closed period.
		/// </summary>
		private void DescontoProgramadoButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			if (ListaBaseTela.GridPesquisa.SelectedItem == null)
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", é necessário selecionar um lançamento válido para gerar os descontos programados.");
				return;
			}

			var lancamentoSelecionado = (cash_folha_pagamento)ListaBaseTela.GridPesquisa.SelectedItem;
			// The type is read from the entry's event, not from the entry's own
			// tipo_provento_desconto.
			if (lancamentoSelecionado.cash_evento_folha_pagamento.tipo_provento_desconto != "P")
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O lançamento selecionado não é um provento. Não é possível gerar descontos programados.");
				return;
			}

			// Programmed discounts are recognised by a document number containing "DEP-" plus the
			// entry code plus "/". For entry 42 the marker is "DEP-42/", and the slash keeps it
			// from matching "DEP-421/". The check loads the whole table into memory.
			if (Contexto.cash_folha_pagamento.ToList().Exists(p => p.nume_documento != null && p.nume_documento.Contains("DEP-" + lancamentoSelecionado.codi_folha_pagamento.ToString() + "/")))
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O lançamento selecionado já possui descontos programados. Não é possível gerar outros descontos programados.");
				return;
			}

			if (lancamentoSelecionado.codi_folha_pagamento_periodo != 0)
			{
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O lançamento selecionado pertence a um período fechado. Não é possível gerar descontos programados.");
				return;
			}

			var selecaoOperacaoFolha = new SelecaoDescontoProgramado(lancamentoSelecionado);
			selecaoOperacaoFolha.SelecaoSucesso += (c, e) =>
			{
			};

			selecaoOperacaoFolha.Owner = Window.GetWindow(this);
			selecaoOperacaoFolha.ShowDialog();
		}

		/// <summary>
		/// Deletes the selected entry and every entry whose document number carries its "DEP-code/"
		/// marker, and saves them together.
		/// </summary>
		private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
		{
			var movimentoSelecionado = (cash_folha_pagamento)ListaBaseTela.ItemSelecionado;

			// Rejection order: a multi-month filter, then membership in a closing, then origin in
			// a payable.
			if (SelecaoFiltroFolhaPagamento.PeriodoInicialAtual != SelecaoFiltroFolhaPagamento.PeriodoFinalAtual)
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é permitido Exclusão de lançamentos em PERÍODOS MÚLTIPLOS.", CorFundo.VERMELHO);
			else if (movimentoSelecionado.cash_folha_pagamento_periodo != null)
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O movimento selecionado integra um fechamento. É necessário estornar seu fechamento antes de excluí-lo.", CorFundo.VERMELHO);
			else if (movimentoSelecionado.cash_conta_pagar_origem != null)
				MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O Lançamento selecionado foi Originado de Contas a Pagar. Não posso excluí-lo.", CorFundo.VERMELHO);
			else
			{
				if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", Posso mesmo EXCLUIR o lançamento selecionado ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;

				try
				{
					var movimentoAtual = (cash_folha_pagamento)ListaBaseTela.ItemSelecionado;
					// An entry with a closing id is passed to GeraEstorno; any other entry is
					// deleted directly.
					if (movimentoAtual.codi_folha_pagamento_periodo > 0) GerenciadorFolhaPagamento.GeraEstorno(movimentoAtual);
					else Contexto.cash_folha_pagamento.DeleteObject((cash_folha_pagamento)ListaBaseTela.ItemSelecionado);

					// exclui o registro de debito quinzenal
					if (Contexto.cash_folha_pagamento.ToList().Exists(p => p.nume_documento != null && p.nume_documento.Contains("DEP-" + movimentoAtual.codi_folha_pagamento.ToString() + "/")))
					{
						foreach (var item in Contexto.cash_folha_pagamento.ToList().Where(p => p.nume_documento != null && p.nume_documento.Contains("DEP-" + movimentoAtual.codi_folha_pagamento.ToString() + "/")).ToList())
						{
							if (item.codi_folha_pagamento_periodo > 0) GerenciadorFolhaPagamento.GeraEstorno(item);
							else Contexto.cash_folha_pagamento.DeleteObject(item);
						}
					}

					exibeRodapeSaldos(SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual > 0);
					// One SaveChanges commits the entry and its dependents together; an exception
					// shows the error dialog instead.
					ListaBaseTela.Contexto.SaveChanges();
					MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Ok. Lançamento Excluído do Banco de Dados.", CorFundo.VERMELHO);
				}
				catch (Exception ex)
				{
					ExcecaoValrazo.mostrarMensagem("Não foi possível excluir o lançamento.", null, ex);
				}
			}
		}

		/// <summary>
		/// Row predicate for the search box: an empty or whitespace search accepts every row.
		/// Otherwise the accent-stripped search text must occur, case-sensitively, in
		/// "name_documentdate_launchdate", with the dates in the culture's short date format.
		/// </summary>
		public bool AplicaPesquisa(object o)
		{
			if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa)) return true;

			var pesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
			var textoComparacao = TrataString.RemoveAcentos(((cash_folha_pagamento)o).geral_funcionario.nome_funcionario);
			textoComparacao += "_" + ((cash_folha_pagamento)o).data_documento.Value.ToShortDateString();
			textoComparacao += "_" + ((cash_folha_pagamento)o).data_lancamento.Value.ToShortDateString();

			// Because the three parts are joined with "_", a search can match the employee name or
			// either date, or text that runs across one of the joins.
			return textoComparacao.Contains(pesquisa);
		}
	}
}
