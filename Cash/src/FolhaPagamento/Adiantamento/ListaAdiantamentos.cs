/*
 * Lists the employee salary advances whose type matches TipoAdiantamento and hands the grid,
 * search, report and detail screens to a ListaBase built in the constructor. The composite filter
 * window sets Filtro and the static employee and period selection in SelecaoFiltroAdiantamentos.
 * The filter captions, the footer balance panel, the fortnightly launch and Colecao all read that
 * selection. Every list refresh recalculates the footer totals from Colecao. The fortnightly
 * button creates or updates one type "Q" advance per eligible employee through event number 2, and
 * the delete handler removes the selected entry after the user confirms. All reads and writes go
 * through the one Contexto created here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.FolhaPagamento.Adiantamento.Relatorios;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.Adiantamento
{
	public class ListaAdiantamentos : UserControl, ILista
	{
		#region Campos

		/// <summary>
		/// Colecao compares every row's tipo_adiantamento with this value, so it must be set before
		/// the list loads; because it is static, changing it affects every open instance.
		/// </summary>
		public static String TipoAdiantamento = "";
		private const String Titulo = "Adiantamentos a Funcionários";
		/// <summary>
		/// True when the company parameter is anything other than "S"; Colecao then keeps only rows
		/// of the logged-in company. It is read once, when the instance is constructed.
		/// </summary>
		private readonly bool separaPorEmpresa = (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S");
		/// <summary>
		/// The grid, the fortnightly launch, the footer totals and the delete handler all share
		/// this context.
		/// </summary>
		public CashEntidades Contexto;

		#endregion

		#region Construtores
		public ListaAdiantamentos()
		{
			// Cria o contexto para esta tela
			Contexto = new CashEntidades(Login.ConexaoStringCash);

			// Coleção de colunas no grid
			var colunasGrid = new List<DataGridColumn>
			                  	{
			                  		new ColunaTexto("Código", new Binding("codi_adiantamento"), 0.00, AlinhamentoColuna.DIREITA),
			                  		new ColunaTexto("Lançamento", new Binding("data_lancamento") {StringFormat = "{0:d}"}, 0.04),
			                  		new ColunaTexto("Funcionário", new Binding("geral_funcionario.nome_funcionario"), 0.10),
			                  		new ColunaTexto("Documento", new Binding("nume_documento") {StringFormat = "{0:n}"}, 0.08),
			                  		new ColunaTexto("Data Docum.", new Binding("data_documento") {StringFormat = "{0:d}"}, 0.04),
			                  		new ColunaTexto("Histórico", new Binding("hist_lancamento"), 0.40),
									new ColunaComposta("Valor", "valo_lancamento", 0.06, AlinhamentoColuna.DIREITA)
			                  		{
										BindingTexto = new Binding("valo_lancamento") { StringFormat = "{0:n}" },
										ValorAlinhamentoTexto = TextAlignment.Right,
										BindingFrente = new Binding("cash_evento_folha_pagamento.tipo_provento_desconto"){Converter = new MovimentosFuncionariosBackgroundConverter()}
									},
			                  		new ColunaTexto("Saldo", new Binding(".") { Converter = new ConversorSaldoAdiantamentoFuncionario(), StringFormat = "{0:c}" }, 0.06, AlinhamentoColuna.DIREITA)
			                  	};

			// Instancia o ListaBase
			ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunasGrid)
			{
				TipoJanelaRelatorio = typeof (RelatorioWindowAsync),
				TipoTelaDetalhe = typeof (DetalheAdiantamentos),
				JanelaPesquisaComposta = new SelecaoFiltroAdiantamentos(),
				AbrePrimeiroJanelaPesquisaComposta = true
			};


			// Passes true on every refresh, but exibeRodapeSaldos still hides the panel when no
			// employee is selected.
			ListaBaseTela.ListaAtualizada += (sender, args) => exibeRodapeSaldos(true);
			ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
			// Titles are added in this order because the selection handler writes the employee
			// caption into the first NomeFiltrosGrid child and the period caption into the second.
			ListaBaseTela.AdicionaNovoTituloFiltro("FUNCIONÁRIO: TODOS", null, Brushes.DarkGreen);
			ListaBaseTela.AdicionaNovoTituloFiltro("PERÍODO: TODOS", null, null);
			ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar Quinzena Geral", "Ctrl L", LancarQuinzenaGeralButtonOnClick, ListaBase.AlinhamentoBotao.DIREITA);
			// The panel starts collapsed. exibeRodapeSaldos acts only when this panel is the first
			// child of RodapeStackPanel, so nothing may be inserted before it.
			ListaBaseTela.RodapeStackPanel.Children.Add(new FolhaMensal.SaldoContaStackPanel(){Visibility = Visibility.Collapsed});


			// Coloca este objeto na tela
			AddChild(ListaBaseTela);

			// Runs after a successful composite selection. It copies the new filter, rewrites both
			// captions, toggles the footer and reloads the list.
			ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
					{
						Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;

						String nomeFuncionario = "TODOS";
						// Code 0 means all employees. A code that has no matching employee is
						// shown as "NÃO CADASTRADO.".
						if (SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual != 0)
                        {
                            if (Contexto.geral_funcionario.Any(p => p.codi_funcionario == SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual))
                                nomeFuncionario = Contexto.geral_funcionario.ToList().First(p => p.codi_funcionario == SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual).nome_funcionario;
                            else
                                nomeFuncionario = "NÃO CADASTRADO.";
                        }

						// A start year of 1 (an unset date) gives "PERÍODO ABERTO". Equal start
						// and end dates give a single upper-cased "MMMM/yyyy". Anything else gives
						// "DE start A end". Month names follow the current culture.
						String periodo = SelecaoFiltroAdiantamentos.PeriodoInicialAtual.Year == 1 ? "PERÍODO ABERTO" : SelecaoFiltroAdiantamentos.PeriodoInicialAtual == SelecaoFiltroAdiantamentos.PeriodoFinalAtual ? SelecaoFiltroAdiantamentos.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper() : "DE " + SelecaoFiltroAdiantamentos.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper() + " A " + SelecaoFiltroAdiantamentos.PeriodoFinalAtual.ToString("MMMM/yyyy").ToUpper();

						((ListaBaseTela.NomeFiltrosGrid.Children[0] as Label)).Content = "Funcionário:" + nomeFuncionario;
						((ListaBaseTela.NomeFiltrosGrid.Children[1] as Label)).Content = periodo;
						exibeRodapeSaldos(SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual > 0);
						// Reloads only after Filtro is assigned, so Colecao applies the new
						// filter.
						ListaBaseTela.AtualizaLista();
					};
		}
		private void LancarQuinzenaGeralButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			cash_evento_folha_pagamento eventoQuinzena;
			// The first day of the current month is the lower bound used to find an existing
			// fortnight advance.
			var primeiroDiaPeriodo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			// The filter must be a single period (start equal to end) that does not end before the
			// current month. An open period has a year-1 end date, so it is rejected here.
			if (SelecaoFiltroAdiantamentos.PeriodoFinalAtual < primeiroDiaPeriodo || SelecaoFiltroAdiantamentos.PeriodoInicialAtual != SelecaoFiltroAdiantamentos.PeriodoFinalAtual)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é possível lançar QUINZENA apenas no PERÍODO ATUAL.", CorFundo.AMARELO);
				return;
			}
			// Continues only when no employee is selected and the user answers yes; with an
			// employee selected the method returns silently.
			if (SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual > 0 || MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Confirma o Lançamento do Adiantamento Quinzenal \npara TODOS os Funcionários ATIVOS", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO )
				return;

			
			// The employee condition is always true at this point because the code is 0. The list
			// keeps employees of the logged-in company whose status is contained in "AE".
			List<geral_funcionario> funcionarios = Contexto.geral_funcionario.Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa && (SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual) && "AE".Contains(p.stat_funcionario)).ToList();
	
			var ultimoDiaPeriodo = SelecaoFiltroAdiantamentos.PeriodoFinalAtual;
			// Event number 2 supplies the percentage or the fixed value for the fortnight.
			if ((eventoQuinzena = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 2)) == null)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Evento nº 2=ADIANTAMENTO QUINZENAL não está cadastrado.", CorFundo.AMARELO);
				return;
			}

			// The event needs at least a percentage or a fixed value, or there is nothing to
			// calculate.
			if (eventoQuinzena.perc_salario_base == 0 && GerenciadorObjetos.EstaNuloOuZero(eventoQuinzena.valo_fixo))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Evento nº 2=ADIANTAMENTO QUINZENAL não possui % sobre o Salário Base e nem Valor Fixo.", CorFundo.AMARELO);
				return;
			}

			foreach (var itemFuncionario in funcionarios)
			{
				// Searches for an existing "Q" advance for the same event and employee launched
				// between the first day of the current month and the filter's end date. Because of
				// this, running the launch again updates the entry instead of adding a duplicate.
				var adiantamentoPeriodoAtual = Contexto.cash_folha_adiantamento.FirstOrDefault(p => p.codi_evento == eventoQuinzena.codi_evento && p.codi_funcionario == itemFuncionario.codi_funcionario && p.tipo_adiantamento == "Q" && p.data_lancamento >= primeiroDiaPeriodo && p.data_lancamento <= ultimoDiaPeriodo);
				if (adiantamentoPeriodoAtual == null)
				{
					adiantamentoPeriodoAtual = new cash_folha_adiantamento();
					adiantamentoPeriodoAtual.codi_empresa = itemFuncionario.codi_empresa;
					adiantamentoPeriodoAtual.codi_funcionario = itemFuncionario.codi_funcionario;
					adiantamentoPeriodoAtual.codi_evento = eventoQuinzena.codi_evento;
					adiantamentoPeriodoAtual.data_lancamento = DateTime.Today;
					adiantamentoPeriodoAtual.data_documento = DateTime.Today;
					// The document number is the filter's end month, zero-padded, followed by "/"
					// and the year; month 3 gives "03/" and then the four-digit year.
					adiantamentoPeriodoAtual.nume_documento = ultimoDiaPeriodo.Month.ToString().PadLeft(2, '0') + "/" + ultimoDiaPeriodo.Year.ToString();
					adiantamentoPeriodoAtual.tipo_provento_desconto = "P";
					adiantamentoPeriodoAtual.tipo_adiantamento = "Q";
					// A positive percentage takes precedence over the fixed value. For example,
					// sala_fixo 2000 with perc_salario_base 40 gives 2000 × 0.40 = 800.
					adiantamentoPeriodoAtual.valo_lancamento = eventoQuinzena.perc_salario_base > 0 ? itemFuncionario.sala_fixo * (eventoQuinzena.perc_salario_base / 100) : eventoQuinzena.valo_fixo;
					Contexto.cash_folha_adiantamento.AddObject(adiantamentoPeriodoAtual);
				}
				else
				{
					// An existing entry keeps its launch date; only the document date and the
					// value are refreshed.
					adiantamentoPeriodoAtual.data_documento = DateTime.Today;
					adiantamentoPeriodoAtual.valo_lancamento = eventoQuinzena.perc_salario_base > 0 ? itemFuncionario.sala_fixo * (eventoQuinzena.perc_salario_base / 100) : eventoQuinzena.valo_fixo;
				}
				
			}

			// Saves all employees in a single SaveChanges call, then reloads the grid.
			Contexto.SaveChanges();
			ListaBaseTela.AtualizaLista();
			MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", OK ! Adiantamento Quinzenal lançado com Sucesso.", CorFundo.VERDE);
		}
		private void exibeRodapeSaldos(bool exibir)
		{
			// Leaves the footer alone unless the first footer child is the balance panel added in
			// the constructor.
			if (ListaBaseTela.RodapeStackPanel.Children.Count == 0 || !(ListaBaseTela.RodapeStackPanel.Children[0] is FolhaMensal.SaldoContaStackPanel))
				return;

			var saldoContaStackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as FolhaMensal.SaldoContaStackPanel;
			// The panel is hidden when no employee is selected or when the caller passes false.
			if (SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual == 0 || !exibir)
			{
				// Gives back the 60 units only when the panel was visible, so the grid height
				// changes only when visibility actually changes.
				if (saldoContaStackPanel.Visibility == Visibility.Visible)
					ListaBaseTela.GridPesquisa.Height += 60;
				saldoContaStackPanel.Visibility = Visibility.Collapsed;
				return;
			}

			// Year 1 means no end date. Otherwise the panel range runs from the first day of the
			// end month to the end date.
			if (SelecaoFiltroAdiantamentos.PeriodoFinalAtual.Year > 1)
			{
				saldoContaStackPanel.DataInicial = new DateTime(SelecaoFiltroAdiantamentos.PeriodoFinalAtual.Year, SelecaoFiltroAdiantamentos.PeriodoFinalAtual.Month, 1);
				saldoContaStackPanel.DataFinal = SelecaoFiltroAdiantamentos.PeriodoFinalAtual;
			}

			// Resets the totals first so that an empty list shows zeros.
			saldoContaStackPanel.TotalDebitos = 0;
			saldoContaStackPanel.TotalCreditos = 0;
			saldoContaStackPanel.SaldoDisponivel = 0;

			if (Colecao.Count() > 0)
			{
				// "D" rows add to debits and "P" rows add to credits.
				saldoContaStackPanel.TotalDebitos = Colecao.Where(p => ((cash_folha_adiantamento)p).tipo_provento_desconto == "D").Sum(q => ((cash_folha_adiantamento)q).valo_lancamento).Value;
				saldoContaStackPanel.TotalCreditos = Colecao.Where(p => ((cash_folha_adiantamento)p).tipo_provento_desconto == "P").Sum(q => ((cash_folha_adiantamento)q).valo_lancamento).Value;
				// For example, SaldoAnterior 100, debits 30 and credits 50 give 100 − 30 + 50 =
				// 120.
				saldoContaStackPanel.SaldoDisponivel = saldoContaStackPanel.SaldoAnterior - saldoContaStackPanel.TotalDebitos + saldoContaStackPanel.TotalCreditos;
			}
			// The format groups thousands and always shows two decimals, with at least "0.00".
			saldoContaStackPanel.totalDebitoFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoContaStackPanel.TotalDebitos);
			saldoContaStackPanel.totalCreditoFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoContaStackPanel.TotalCreditos);
			saldoContaStackPanel.saldoFinalFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoContaStackPanel.SaldoDisponivel);
			// Takes the 60 units from the grid only when the panel goes from collapsed to visible,
			// matching the restore above.
			if (saldoContaStackPanel.Visibility == Visibility.Collapsed)
				ListaBaseTela.GridPesquisa.Height -= 60;
			saldoContaStackPanel.Visibility = Visibility.Visible;
		}
		private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
		{
			// A "no" answer returns before anything is marked for deletion.
			if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Posso mesmo EXCLUIR o lançamento selecionado ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;
			try
			{
				(ListaBaseTela.Contexto as CashEntidades).cash_folha_adiantamento.DeleteObject(ListaBaseTela.ItemSelecionado as cash_folha_adiantamento);
				exibeRodapeSaldos(SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual > 0);
				ListaBaseTela.Contexto.SaveChanges();
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Lançamento Excluído do Banco de Dados.", CorFundo.VERMELHO);
			}
			catch (Exception ex)
			{
				// Any failure while deleting, recalculating or saving ends here and is shown
				// together with the exception.
				ExcecaoValrazo.mostrarMensagem("Não foi possível excluir o lançamento.", null, ex);
			}            
		}
		#endregion

		#region GeradorTelaSimplesCS

		#region GerenciadoresEstado

        public IEnumerable<object> Colecao
        {
			get
			{
				// Filters by advance type and, when separaPorEmpresa is true, by the logged-in
				// company. Results are ordered by employee name and then by launch date.
				var query = Contexto.cash_folha_adiantamento.Where(p => p.tipo_adiantamento == TipoAdiantamento && (!separaPorEmpresa || p.codi_empresa == Login.EmpresaRegistrada.codi_empresa)).OrderBy(p => p.geral_funcionario.nome_funcionario).ThenBy(r => r.data_lancamento);
				// Without a filter the query is turned into a list; with one, the Func is applied
				// in memory to the query's results.
				return Filtro == null ? query.ToList() : query.Where(Filtro);
			}
		}

		public Enum PermissaoTela => Permissoes.Cash_Movimento_FolhaTL;

		/// <summary>
		/// Assigned by the selection handler; null means no extra filtering.
		/// </summary>
		public Func<object, bool> Filtro { get; set; }

		public ListaBase ListaBaseTela { get; private set; }
        #endregion

        public bool AplicaPesquisa(object o)
		{
			// A blank search text matches every row.
			if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
				return true;

			var listaBaseTela = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

			// The accent-free search text must be a substring of "name_documentdate_launchdate".
			// For example, part of a name, or a date typed in the current culture's short format,
			// matches. The comparison is case-sensitive.
			var itemAComparar = TrataString.RemoveAcentos(((cash_folha_adiantamento)o).geral_funcionario.nome_funcionario);
			itemAComparar += "_" + ((cash_folha_adiantamento) o).data_documento.Value.ToShortDateString();
			itemAComparar += "_" + ((cash_folha_adiantamento) o).data_lancamento.Value.ToShortDateString();
			return itemAComparar.Contains(listaBaseTela);

			
		}
		#endregion
	}
}
