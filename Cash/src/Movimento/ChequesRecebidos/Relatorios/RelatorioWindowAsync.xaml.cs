/*
 * Collects filters for a received-cheques report, validates them, loads the matching rows on a
 * BackgroundWorker and passes them to a Crystal Reports report with a caption describing the
 * filters. The constructor seeds the filter controls from SelecaoFiltroChequesRecebidos and from
 * the dates found in cash_cheque_recebido. Generation creates a second instance of this window
 * that serves only as the loader. Its CarregaDadosRelatorio fills the static ListaChequeRecebidos
 * and signals progress through the TarefaAtual setter, which the worker forwards to the progress
 * labels. Completion clears the static GeracaoRptEmAndamento flag, then either opens the report or
 * shows an empty-list message or an error.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Utilitarios;

// ReSharper disable InconsistentNaming

namespace Cash.Movimento.ChequesRecebidos.Relatorios
{
	public partial class RelatorioWindowAsync
	{
		/// <summary>
		/// Report picked in the list box; it is reassigned on each generation attempt and its
		/// Parametros are cleared before validation.
		/// </summary>
		public RelatorioBase relatorio;
		/// <summary>
		/// Static so that rows loaded by the loader instance are visible to the window that started
		/// the run; each run replaces it with a new list before the worker starts.
		/// </summary>
		public static List<ItemChequeRecebido> ListaChequeRecebidos;
		public static bool GeracaoRptEmAndamento;
		public BackgroundWorker RelatorioWorker;
		/// <summary>
		/// Set only by the catch in CarregaDadosRelatorio; DoWork returns it as the worker result
		/// when loading fails.
		/// </summary>
		public Exception ErroOcorrido;
		/// <summary>
		/// Percentage of rows processed so far, written by CarregaDadosRelatorio just before each
		/// TarefaAtual change so the forwarded progress report carries the current value.
		/// </summary>
		public int PercentualProgresso;
		private string tarefaAtual;

		public List<RelatorioBase> Relatorios { get; set; }

		/// <summary>
		/// Holds text in the form "status|elapsed-text"; ProgressChanged splits it at the pipe, so
		/// every assignment must contain one.
		/// </summary>
		public string TarefaAtual
		{
			get { return tarefaAtual; }
			// Raises TarefaAtualModificada on every assignment, including repeated values and the
			// += appends in the loading loop, so each row produces two progress reports.
			set
			{
				tarefaAtual = value;
				if (TarefaAtualModificada != null) TarefaAtualModificada(this, EventArgs.Empty);
			}
		}
		public event EventHandler TarefaAtualModificada;

		public RelatorioWindowAsync()
		{
			InitializeComponent();
			progressoStackPanel.Visibility = Visibility.Collapsed;
			Relatorios = new List<RelatorioBase>();
			Relatorios.Add(new RelatorioBase("Extrato de Cheques Recebidos", "Lista todos os cheques Recebidos pela empresa.", new ExtratoChequesRecebidos(), false));
			selecaoRelatorioListBox.ItemsSource = Relatorios;
			selecaoRelatorioListBox.SelectedIndex = 0;
			// Stored filter values are shown first; the emission dates are replaced below whenever
			// the table has rows.
			emissaoInicialTextBox.Text = SelecaoFiltroChequesRecebidos.EmissaoInicialAtual.ToShortDateString();
			emissaoFinalTextBox.Text = SelecaoFiltroChequesRecebidos.EmissaoFinalAtual.ToShortDateString();
			vctoInicialTextBox.Text = SelecaoFiltroChequesRecebidos.VencimentoInicialAtual.ToShortDateString();
			vctoFinalTextBox.Text = SelecaoFiltroChequesRecebidos.VencimentoFinalAtual.ToShortDateString();
			// Settlement range defaults to MinValue through today and is narrowed only when at
			// least one cheque has a real settlement date.
			baixaInicialTextBox.Text = DateTime.MinValue.ToShortDateString();
			baixaFinalTextBox.Text = DateTime.Today.ToShortDateString();
			situacaoComboBox.SelectedValue = SelecaoFiltroChequesRecebidos.SituacaoAtual;
			var listaStatus = new StatusChequeItem().ListaItens;
			listaStatus.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
			statusChequeComboBox.ItemsSource = listaStatus;
			statusChequeComboBox.SelectedValue = SelecaoFiltroChequesRecebidos.CodigoStatusAtual;

			using (var contexto = new CashEntidades(Login.ConexaoStringCash))
			{
				if (contexto.cash_cheque_recebido.Any())
				{
					emissaoInicialTextBox.Text = contexto.cash_cheque_recebido.Min(p => p.data_emissao).Value.ToShortDateString();
					emissaoFinalTextBox.Text = contexto.cash_cheque_recebido.Max(p => p.data_emissao).Value.ToShortDateString();

					if (contexto.cash_cheque_recebido.Any(p => p.data_baixa != DateTime.MinValue && p.data_baixa != null))
					{
						baixaInicialTextBox.Text = contexto.cash_cheque_recebido.Min(p => p.data_baixa).Value.ToShortDateString();
						baixaFinalTextBox.Text = contexto.cash_cheque_recebido.Max(p => p.data_baixa).Value.ToShortDateString();
						if (contexto.cash_cheque_recebido.Any(p => p.data_baixa != DateTime.MinValue && p.data_baixa != null))
						{
							// These assignments exclude rows whose data_baixa is null or MinValue,
							// so the range shown comes only from cheques that were actually
							// settled.
							baixaInicialTextBox.Text = contexto.cash_cheque_recebido.Where(q=>q.data_baixa!= DateTime.MinValue && q.data_baixa != null).Min(q => q.data_baixa).Value.ToShortDateString();
							baixaFinalTextBox.Text = contexto.cash_cheque_recebido.Where(q=>q.data_baixa!= DateTime.MinValue && q.data_baixa != null).Max(q => q.data_baixa).Value.ToShortDateString();
						}
					}
				}

				// Builds the customer list from the distinct relationship codes present in the
				// cheques; null and non-positive codes are skipped because GetValueOrDefault turns
				// null into 0.
				var listaRelacionamentos = contexto.cash_cheque_recebido.Select(p => p.codi_relacionamento).Distinct().ToList();
				var listaClientesCb = new List<ItemCaixaCombinacao>();
				foreach (var item in listaRelacionamentos)
					if (item.GetValueOrDefault() > 0)
						listaClientesCb.Add(new ItemCaixaCombinacao { chaveNumerica = item.Value, texto = contexto.geral_relacionamento.FirstOrDefault(p => (int?)p.codi_relacionamento == item)?.nome_razao_social?? "NÃO CADASTRADO",  });
				listaClientesCb.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
				relacionamentoComboBox.ItemsSource = listaClientesCb;
			}

			var listaDestino= new BancoCaixaItem().ListaItens;
			listaDestino.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
			destinoBaixaComboBox.ItemsSource = listaDestino;
			destinoBaixaComboBox.SelectedIndex = (int) SelecaoFiltroChequesRecebidos.CodigoDestinoBaixaAtual;
			relacionamentoComboBox.SelectedValue = SelecaoFiltroChequesRecebidos.CodigoRelacionamentoAtual;
		}
		
		private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only index 0 is handled, and the constructor registers exactly one report, so
			// selecting it hides naoFiltrosLabel.
			switch (selecaoRelatorioListBox.SelectedIndex)
			{
				case 0:
					naoFiltrosLabel.Visibility = Visibility.Hidden;
					break;
			}
		}

		private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Escape runs the same path as the exit button, including the cancel prompt while a
			// report is loading.
			if (e.Key == Key.Escape)
			{
				e.Handled = true;
				sairButton_Click(null, null);
			}

			if (e.Key == Key.F9)
			{
				gerarRelatorioButton_Click(null, null);
				e.Handled = true;
			}
		}

		/// <summary>
		/// The prompt appears only while the worker is busy. Close runs afterwards whatever the
		/// answer, so answering no still closes the window while the worker keeps loading.
		/// </summary>
		private void sairButton_Click(object sender, RoutedEventArgs e)
		{
			if (RelatorioWorker != null && RelatorioWorker.IsBusy)
				if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Deseja Cancelar a geração do Relatório", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
				{
					// CancelAsync only sets a flag. The loading loop checks it between rows, so a
					// query already running still finishes after the window closes.
					RelatorioWorker.CancelAsync();
					// Disposing a BackgroundWorker does not stop its DoWork delegate.
					RelatorioWorker.Dispose();
				}
			Close();
		}

		private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key==Key.Enter)
			{
				e.Handled = true;
				// Enter is turned into a simulated Tab key so that focus moves from the list to
				// the next control.
				KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
			}
		}
		private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
		{
			// The flag is static, so a run started from any instance of this window blocks this
			// one.
			if (GeracaoRptEmAndamento)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um relatório em andamento. Aguarde o término.", CorFundo.VERMELHO);
				return;
			}

			relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
			var classeRelatorio = relatorio?.ClasseRelatorio ;
			if (classeRelatorio == null)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.LARANJA);
				return;
			}

			// Cleared before validation so that an aborted attempt leaves no parameters from a
			// previous run; completion clears them again before setting the caption.
			relatorio.Parametros.Clear();

			if (situacaoComboBox.SelectedIndex < 0)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Situação dos Cheques não foi selecionada corretamente .", CorFundo.LARANJA);
				situacaoComboBox.Focus();
				return;
			}

			if (relacionamentoComboBox.SelectedIndex < 0)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Cliente não foi selecionado corretamente .", CorFundo.LARANJA);
				relacionamentoComboBox.Focus();
				return;
			}

			if (statusChequeComboBox.SelectedIndex < 0)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Status dos Cheques não foi selecionado corretamente .", CorFundo.LARANJA);
				statusChequeComboBox.Focus();
				return;
			}

			DateTime emissaoInicial;
			DateTime emissaoFinal;
			if (!DateTime.TryParse(emissaoInicialTextBox.Text, out emissaoInicial) || !DateTime.TryParse(emissaoFinalTextBox.Text, out emissaoFinal))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Período de Emissão inválido", CorFundo.LARANJA);
				emissaoInicialTextBox.Focus();
				return;
			}

			if (emissaoInicial > emissaoFinal)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a Emissão final", CorFundo.LARANJA);
				emissaoInicialTextBox.Focus();
				return;
			}

			DateTime vencimentoInicial;
			DateTime vencimentoFinal;
			if (!DateTime.TryParse(vctoInicialTextBox.Text, out vencimentoInicial) || !DateTime.TryParse(vctoFinalTextBox.Text, out vencimentoFinal))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Período de Vencimentos inválido", CorFundo.LARANJA);
				vctoInicialTextBox.Focus();
				return;
			}

			if (vencimentoInicial > vencimentoFinal)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a vencimento final", CorFundo.LARANJA);
				vctoInicialTextBox.Focus();
				return;
			}

			// When the settlement panel is hidden, the full MinValue to MaxValue range is used
			// without reading the text boxes; the query checks these dates only for the BAIXADOS
			// situation.
			var baixaInicial = DateTime.MinValue;
			var baixaFinal = DateTime.MaxValue;
			if (baixaStackPanel.Visibility == Visibility.Visible)
			{
				if (!DateTime.TryParse(baixaInicialTextBox.Text, out baixaInicial) || !DateTime.TryParse(baixaFinalTextBox.Text, out baixaFinal))
				{
					MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Período de Baixa inválido", CorFundo.LARANJA);
					baixaInicialTextBox.Focus();
					return;
				}
				if (baixaInicial > baixaFinal)
				{
					MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a vencimento final", CorFundo.LARANJA);
					baixaInicialTextBox.Focus();
					return;
				}
			}

			var situacaoSelecionada = situacaoComboBox.Text;
			progressoStackPanel.Visibility = Visibility.Visible;
			var clienteSelecionado = int.Parse(relacionamentoComboBox.SelectedValue.ToString());
			var destinoSelecionado = short.Parse(destinoBaixaComboBox.SelectedValue.ToString());
			var statusSelecionado = int.Parse(statusChequeComboBox.SelectedValue.ToString());
			ListaChequeRecebidos = new List<ItemChequeRecebido>();

			// Constructing the loader window runs its constructor on the UI thread, including its
			// database queries, before the worker starts.
			var geradorRelatorio = new RelatorioWindowAsync();
			RelatorioWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
			RelatorioWorker.DoWork += (o, args) =>
			{
				// The static flag, set before the worker starts, blocks a second run in any window
				// of this type. It is cleared in RunWorkerCompleted on every outcome, so a failed
				// run does not leave generation locked.
				geradorRelatorio.RelatorioWorker = RelatorioWorker;
				// Each TarefaAtual assignment in the loader becomes a ReportProgress call carrying
				// the percentage and the "status|elapsed" text, which ProgressChanged handles on
				// the UI thread.
				geradorRelatorio.TarefaAtualModificada += (c, q) =>
				{
					RelatorioWorker.ReportProgress(geradorRelatorio.PercentualProgresso, geradorRelatorio.TarefaAtual);
				};
				var resultado = geradorRelatorio.CarregaDadosRelatorio(emissaoInicial,  emissaoFinal,  vencimentoInicial,  vencimentoFinal,baixaInicial,baixaFinal, clienteSelecionado, situacaoSelecionada, statusSelecionado, destinoSelecionado);
				// A cancel during the row loop makes CarregaDadosRelatorio break and return
				// Sucesso, so cancellation is detected here rather than from the returned text.
				if (((BackgroundWorker)o).CancellationPending) { args.Cancel = true; return; }
				if (resultado == "Sucesso") args.Result = true;
				else args.Result = geradorRelatorio.ErroOcorrido ?? (object)resultado;
			};
			RelatorioWorker.ProgressChanged += (o, args) =>
			{
				// For "Filtrando...|", the status label gets "Filtrando..." and the time label
				// gets an empty string; every TarefaAtual value has a pipe, so index 1 exists.
				statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
				tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
				progressoLabel.Content = args.ProgressPercentage + @"%";
				progressoProgressBar.Value = args.ProgressPercentage;
			};
			RelatorioWorker.RunWorkerCompleted += (o, args) =>
			{
				// Cleared before the other checks so that every outcome, including cancellation,
				// lets a new report be started.
				GeracaoRptEmAndamento = false;
				if (args.Cancelled) return;
				if (args.Result is bool)
				{
					// An empty result counts as success but opens no report; the message replaces
					// it.
					if (!ListaChequeRecebidos.Any())
					{
						carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
						MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.LARANJA);
						return;
					}

					classeRelatorio.SetDataSource(ListaChequeRecebidos);
					relatorio.Parametros.Clear();
					var filtroUtilizado = "Emissão :" + emissaoInicial.ToShortDateString();
					// When start and end are equal, only one date is printed instead of a range.
					filtroUtilizado += emissaoInicial == emissaoFinal ? "" : " a " + emissaoFinal.ToShortDateString();
					filtroUtilizado += "     Vencimento:" + vencimentoInicial.ToShortDateString();
					// The line break is appended together with the vencimento end date, so a
					// single-day vencimento range keeps the situation text on the same caption
					// line.
					filtroUtilizado += vencimentoInicial == vencimentoFinal ? "" : " a " + vencimentoFinal.ToShortDateString() + "\n";
					if (situacaoSelecionada == "TODOS")
						filtroUtilizado += "BAIXADOS e A BAIXAR";
					else
					{
						filtroUtilizado += "SOMENTE os Cheques " + situacaoSelecionada;
						if (situacaoSelecionada == "BAIXADOS")
						{
							// Runs only for BAIXADOS, where the panel was visible and both
							// settlement dates were parsed from the text boxes.
							filtroUtilizado += baixaInicial == baixaFinal ? " em "+baixaInicial.ToShortDateString() : " de " + baixaInicial.ToShortDateString() + " a " + baixaFinal.ToShortDateString();
							if(destinoSelecionado>0)filtroUtilizado += " para " + destinoBaixaComboBox.Text;
						}
					}

					filtroUtilizado += " - Status: " + statusChequeComboBox.Text;
					if (clienteSelecionado > 0) filtroUtilizado += "\nCliente :" + relacionamentoComboBox.Text;
					relatorio.DefineParametro("filtroRelatorio", filtroUtilizado);
					relatorio.FonteDeDadosLocal = true;
					new Report(relatorio, true);
					progressoStackPanel.Visibility = Visibility.Collapsed;
				}
				else if (args.Result is string)
				{
					MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.VERMELHO);
				}

				else
				{
					progressoStackPanel.Visibility = Visibility.Collapsed;
					ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, args.Result as Exception);
				}
				// Not reached on cancellation or on an empty list, because those paths return
				// earlier.
				GerenciadorMemoria.LimpaLixo();
			};
			GeracaoRptEmAndamento = true;
			RelatorioWorker.RunWorkerAsync();
		}

		private void RelatorioWindow_Activated(object sender, EventArgs e)
		{
			// Dims the owner window while this one is active; Deactivated restores full opacity.
			if (Owner != null) Owner.Opacity = 0.6;
			situacaoComboBox.Focus();
		}

		private void RelatorioWindow_Deactivated(object sender, EventArgs e)
		{
			if (Owner != null) Owner.Opacity = 1.00;
		}

		private string CarregaDadosRelatorio(DateTime emissaoInicial, DateTime emissaoFinal, DateTime vencimentoInicial, DateTime vencimentoFinal, DateTime baixaInicial, DateTime baixaFinal, int clienteSelecionado, string situacao, int statusSelecionado, short destinoSelecionado)
		{
			var inicioProcessamento = DateTime.Now;
			try
			{
				using (var contexto = new CashEntidades(Login.ConexaoStringCash))
				{
					TarefaAtual = "Filtrando Cheques Recebidos do Período.....|";
					var lista = contexto.cash_cheque_recebido
						.Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa
						            && (clienteSelecionado == 0 || p.codi_relacionamento == clienteSelecionado)
						            && (destinoSelecionado == 0 || p.codi_banco_caixa_baixa == destinoSelecionado)
						            && p.data_emissao >= emissaoInicial && p.data_emissao <= emissaoFinal
						            && p.data_vencimento >= vencimentoInicial && p.data_vencimento <= vencimentoFinal
						            && (statusSelecionado == 0 || p.codi_cheque_status == statusSelecionado)
						            && (situacao == "TODOS" || (situacao == "A BAIXAR" && (p.data_baixa == null || p.data_baixa == DateTime.MinValue)) || (situacao == "BAIXADOS" && p.data_baixa >= baixaInicial && p.data_baixa <= baixaFinal) || (situacao == "DEVOLVIDOS" && p.data_devolucao != null && p.data_devolucao != DateTime.MinValue))
						)
						.AsNoTracking().ToList();
					// Counts from 1 so the percentage is computed after the current row: with 4
					// rows the reports are 25, 50, 75 and 100.
					var totalItens = (decimal)1;
					var quantidade = (decimal)lista.Count;
					foreach (var item in lista)
					{
						// Cancellation ends the loop early but keeps the rows already added to the
						// static list.
						if (RelatorioWorker != null && RelatorioWorker.CancellationPending) break;
						var tempo = GerenciadorTempo.TempoDecorridoHhMmSs(inicioProcessamento, DateTime.Now);
						// Math.Round on a decimal rounds halves to even, so row 1 of 8 gives 12.5,
						// reported as 12.
						PercentualProgresso = (int)Math.Round(totalItens / quantidade * 100, 0);
						TarefaAtual = "Processando......." + item.nume_cheque + "|";
						TarefaAtual += tempo + "  Processando " + totalItens + " de " + quantidade + " itens";
						totalItens++;
						var Item = new ItemChequeRecebido();
						Item.codigoChequeEmitido = item.codi_cheque;
						Item.origem = item.tipo_cheque == "P" ? "PRÉ-DATADO" : "A VISTA";
						if (item.geral_relacionamento != null) Item.nomeCliente = item.geral_relacionamento.nome_razao_social;
						Item.nomeEmitente = item.nome_emitente;
						Item.numeroCheque = item.nume_cheque;
						// The destination is filled only for settled cheques with a linked conta
						// corrente collection, taken from its first entry; an empty collection
						// makes First throw, which ends the whole load in the catch.
						if (!GerenciadorObjetos.EstaNullOuMinValue(item.data_baixa) && item.cash_conta_corrente!=null)
						{
							var codigoBancoCaixa = item.cash_conta_corrente.First().codi_banco_caixa;
							var ctaCorrente = contexto.cash_banco_caixa.FirstOrDefault(p => (int?)p.codi_banco_caixa == codigoBancoCaixa);
							if (ctaCorrente != null) Item.destinoBaixa = ctaCorrente.nume_codigo_reduzido + @"-" + ctaCorrente.nome_banco_caixa;
						}
						// Value throws on a null date or amount; the catch then returns Erro and
						// the report is not opened, even though earlier rows stay in the list.
						Item.dataEmissao = item.data_emissao.Value;
						Item.dataVencimento = item.data_vencimento.Value;
						if (!GerenciadorObjetos.EstaNullOuMinValue(item.data_baixa)) Item.dataCompensacao = item.data_baixa.Value;
						Item.valorCheque = item.valo_cheque.Value;
						Item.historico = item.obse_cheque;
						ListaChequeRecebidos.Add(Item);
					}
				}
			}
			catch (Exception exception)
			{
				ErroOcorrido = exception;
				return "Erro";
			}
			return "Sucesso";
		}

		private void situacaoComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The guard covers the event firing while the window is still being built, when the
			// field or the selection can still be null.
			if (situacaoComboBox == null||situacaoComboBox.SelectedValue==null) return;
			// Panel visibility also decides whether gerarRelatorioButton_Click validates the
			// settlement dates or uses the full date range.
			baixaStackPanel.Visibility = situacaoComboBox.SelectedValue as string == "BAIXADOS" ? Visibility.Visible : Visibility.Collapsed;
			destinoStackPanel.Visibility = baixaStackPanel.Visibility;
		}
	}
}
