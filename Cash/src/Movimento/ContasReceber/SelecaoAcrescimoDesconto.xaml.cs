/*
 * A window that lists, adds and removes surcharge or deduction entries on one receivable account,
 * showing only the entry kind chosen by the constructor's type argument. On load it maps that type
 * to a one-letter code, title and colour. For an open, ungrouped account it first adds fine or
 * interest through GerenciadorContasReceber, using company parameters, and saves. It then builds
 * one row control per matching entry. AtualizaTotais recomputes the totals and writes the status
 * and open amount back to the account; confirm validates the rows, attaches them and saves, and
 * each save or delete raises SelecaoSucesso.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using System.Windows.Media;
using Titanium;

namespace Cash.Movimento.ContasReceber
{
	/// <summary>
	/// Tela para lançamento de acréscimos e deduções de uma conta a receber
	/// </summary>
	public partial class SelecaoAcrescimoDesconto : Window
	{
		/// <summary>
		/// Shared context that the Loaded handler, confirm and delete save through; deletions here
		/// stay pending until a later SaveChanges.
		/// </summary>
		public CashEntidades Contexto;
		public cash_conta_receber ContaReceber;
		public cash_agrupamento_conta_receber AgrupamentoContaReceber;
		public event EventHandler SelecaoSucesso;
		/// <summary>
		/// Rows shown in the panel, both loaded and new; confirm walks this list to validate and
		/// attach entries.
		/// </summary>
		public ObservableCollection < cash_conta_receber_dedu_acres > AcrescimoDescontos { get; set; }
		public Titanium.Utilitarios.TipoAcrescimoDeducao TipoAcrescimoDeducaoAtual;

		/// <summary>
		/// Letter code for the current type (J, M, A, D, S or U), set only in the Loaded handler;
		/// new rows take their type from it.
		/// </summary>
		public string TipoDeducaoAcrescimoChar;
		/// <summary>
		/// Construtor da tela
		/// </summary>
		public SelecaoAcrescimoDesconto(CashEntidades contexto, Window owner, cash_conta_receber contaReceber, Titanium.Utilitarios.TipoAcrescimoDeducao tipoAcrescimoDeducao)
		{
			// Fields are assigned before InitializeComponent so they are ready when the Loaded
			// handler runs.
			Contexto = contexto;
			Owner = owner;
			ContaReceber = contaReceber;
			TipoAcrescimoDeducaoAtual = tipoAcrescimoDeducao;
			AcrescimoDescontos = new ObservableCollection < cash_conta_receber_dedu_acres >();
			InitializeComponent();
		}

		private void SelecaoAcrescimoDesconto_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (novoAcrescimoDescontoButton.Visibility == Visibility.Visible)
				novoAcrescimoDescontoButton.Focus();
			else
				cancelarButton.Focus();

			// Each branch maps the enum to a letter, title and colour; the letters match the ones
			// AtualizaTotais groups by.
			if (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.JurosContaReceber)
			{
				TipoDeducaoAcrescimoChar = "J";
				tituloLabel.Content = "Lançamentos de Juros";
				tituloStackPanel.Background = Brushes.OliveDrab;
			}
			if (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.MultaContaReceber)
			{
				TipoDeducaoAcrescimoChar = "M";
				tituloLabel.Content = "Lançamentos de Multa";
				tituloStackPanel.Background = Brushes.Orange;
			}
			if (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.AcrescimoContaReceber)
			{
				TipoDeducaoAcrescimoChar = "A";
				tituloLabel.Content = "Lançamentos de Outros Acréscimos";
				tituloStackPanel.Background = Brushes.LightSeaGreen;
			}
			if (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.DeducaoContaReceber)
			{
				TipoDeducaoAcrescimoChar = "D";
				tituloLabel.Content = "Lançamentos de Deduções/Abatimentos";
				tituloStackPanel.Background = Brushes.LightSeaGreen;
			}
			if (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.AcrescimoAgrupContaReceber)
			{
				TipoDeducaoAcrescimoChar = "S";
				tituloLabel.Content = "Lançamentos de Acrésc.Agrupamento";
				tituloStackPanel.Background = Brushes.OrangeRed;
			}
			if (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.DeducaoAgrupContaReceber)
			{
				TipoDeducaoAcrescimoChar = "U";
				tituloLabel.Content = "Lançamentos de Deduções/Abat.Agrupamento";
				tituloStackPanel.Background = Brushes.OrangeRed;
			}
			// True when the account is not LIQUIDADA and its codi_agrupamento passes
			// EstaNuloOuZero; only then can the user confirm.
			var contaSemAgrupamento = !ContaReceber.situ_conta.Equals("LIQUIDADA") && Titanium.Utilitarios.GerenciadorObjetos.EstaNuloOuZero(ContaReceber.codi_agrupamento);
			confirmarButton.Visibility = contaSemAgrupamento ? Visibility.Visible : Visibility.Collapsed;
			//*** Verifica se é uma conta a receber em aberto e não é um agrupamento ***
			if (contaSemAgrupamento && ContaReceber.valo_aberto > 0 && TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.MultaContaReceber)
			{
				//*** Primeiro chama o método para verificar as datas e adicionar a multa ***
				decimal multa = 0; decimal.TryParse(Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
					Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".", ","), out multa);
				if (multa > 0)
					GerenciadorContasReceber.AtualizaMultaIndividual(ContaReceber, multa, DateTime.Today);
			}
			//*** Verifica se é uma conta a receber em aberto e não é um agrupamento ***
			if (contaSemAgrupamento && ContaReceber.valo_aberto > 0 && TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.JurosContaReceber)
			{
				//*** Primeiro chama o método para verificar as datas e adicionar os juros ***
				var jurosStr = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada,
					Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ",");
				decimal juros = 0; decimal.TryParse(jurosStr, out juros);
				if (juros > 0)
					GerenciadorContasReceber.AtualizaJurosIndividual(ContaReceber, juros, DateTime.Today);
			}
			// Persists any fine or interest entries added above before the list is built, so they
			// appear as rows.
			Contexto.SaveChanges();
			// Preenche a lista de lançamentos
			foreach (cash_conta_receber_dedu_acres contaReceberDeduAcres in ContaReceber.cash_conta_receber_dedu_acres.Where(p =>
				p.tipo_dedu_acres == TipoDeducaoAcrescimoChar || (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.AcrescimoContaReceber && p.tipo_dedu_acres == "S") ||
					  (TipoAcrescimoDeducaoAtual == Titanium.Utilitarios.TipoAcrescimoDeducao.DeducaoContaReceber && p.tipo_dedu_acres == "U")))
			{
				AcrescimoDescontos.Add(contaReceberDeduAcres);

				SelecaoAcrescimoDescontoItem novoItem = new SelecaoAcrescimoDescontoItem(contaReceberDeduAcres, ContaReceber);
				lancamentosPanel.Children.Add(novoItem);
				// Each loaded row gets delete wiring, and its LostFocus recomputes the totals so
				// edited values show at once.
				novoItem.excluirButton.Click += (c, o) => ExcluirItem();
				novoItem.LostFocus += (c, q) => AtualizaTotais( );
			}
			AtualizaTotais();
		}

		/// <summary>
		/// Construtor da tela
		/// </summary>
		public SelecaoAcrescimoDesconto(CashEntidades contexto, Window owner, cash_agrupamento_conta_receber agrupamentoContaReceber, Titanium.Utilitarios.TipoAcrescimoDeducao tipoAcrescimoDeducao)
		{
			Titanium.Controles.MensagemAlerta.Exibe("FALTA FAZER", Titanium.Controles.CorFundo.CINZA);
		}

		///<summary>
		///Controle de seleção de atalhos
		///</summary>
		private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			//*** Verifica se é ESCAPE ***
			if (e.Key == Key.Escape)
			{
				// Marking the key handled stops it from reaching focused controls; the handlers
				// are then called directly with null arguments.
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			}
			//*** Verifica se é F9 ***
			if (e.Key == Key.F9)
			{
				e.Handled = true;
				confirmarButton_Click(null, null);
			}
			else if (e.Key == Key.Insert)
			{
				if (novoAcrescimoDescontoButton.Visibility == Visibility.Visible)
				{
					e.Handled = true;
					novoAcrescimoDescontoButton_Click(sender, e);
				}
			}
			else if (e.Key == Key.Delete)
			{
				// Delete removes an entry only together with Ctrl, so a plain Delete still edits
				// text inside a row.
				if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
				{
					e.Handled = true;
					ExcluirItem();
				}
			}
		}

		/// <summary>
		/// Evento de clique do botão Confirmar
		/// </summary>
		private void confirmarButton_Click(object sender, RoutedEventArgs e)
		{
			//*** Verifica se está tudo OK com os lançamentos ***
			foreach (cash_conta_receber_dedu_acres acrescimoDesconto in AcrescimoDescontos)
			{
				//*** Verifica se o valor está zerado. Se sim, ele ignora ***
				if (acrescimoDesconto.valo_dedu_acres == 0) continue;
				if (string.IsNullOrWhiteSpace(acrescimoDesconto.desc_dedu_acres))
				{
					Titanium.Controles.MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
															  ", existem lançamentos sem descrição. Por favor, verifique.", Titanium.Controles.CorFundo.VERMELHO);
					return;
				}
				//*** Verifica se o lançamento está sem data ***
				if (acrescimoDesconto.data_dedu_acres.Value.Year == 1)
				{
					Titanium.Controles.MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
															  ", existem lançamentos sem data. Por favor, verifique.", Titanium.Controles.CorFundo.VERMELHO);
					return;
				}
				if (acrescimoDesconto.valo_dedu_acres < 0)
				{
					Titanium.Controles.MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
															  ", existem lançamentos com valor incorreto ou menor que R$ 0,00. Por favor, verifique.", Titanium.Controles.CorFundo.LARANJA);
					return;
				}
				//*** Verifica se o valor total é menor que R$ 0,00
				decimal totalLiquido = 0;
				// Removes thousands dots and the currency prefix from the text AtualizaTotais
				// wrote, so "R$ 1.234,56" becomes "1234,56"; if parsing fails, totalLiquido stays
				// 0 and the check passes.
				decimal.TryParse(valorLiquidoLabel.Content.ToString().Replace(".", "").Replace("R$ ", ""), out totalLiquido);
				if (totalLiquido < 0)
				{
					Titanium.Controles.MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
															  ", o Valor TOTAL LÍQUIDO da Conta a Receber não pode ser MENOR que R$ 0,00. Por favor, verifique.", Titanium.Controles.CorFundo.LARANJA);
					return;
				}
				// Stamps the responsible user as the zero-padded code, a hyphen, a name cut to 15
				// characters and the current time, e.g. code 7 gives "007-...".
				acrescimoDesconto.usua_responsavel =
					Titanium.Login.UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0') + "-" +
					Titanium.Utilitarios.TrataString.Trunca(Titanium.Login.UsuarioRegistrado.nome_usuario, 15) + " " + DateTime.Now.ToString();
				// Attaches the validated entry to the account so the following SaveChanges writes
				// it.
				ContaReceber.cash_conta_receber_dedu_acres.Add(acrescimoDesconto);
			}
			try
			{
				// Any validation failure returns before this point, so nothing is saved; a save
				// error only shows its message and leaves the window open.
				Contexto.SaveChanges();
				SelecaoSucesso(null, null);
			}
			catch (Exception ex)
			{
				Titanium.Controles.MensagemAlerta.Exibe(ex.Message, Titanium.Controles.CorFundo.VERMELHO);
			}
		}

		/// <summary>
		/// Quando o botão cancelar for clicado
		/// </summary>
		void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			Close();
		}

		public void AtualizaTotais()
		{
			// Totals start from the entries already in the account's collection, grouped by
			// letter: A and S are surcharges, D and U are deductions, and M and J are fine and
			// interest.
			valorBrutoLabel.Content = string.Format("{0:c}", ContaReceber.valo_documento);

			var totalAcrescimos = ContaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S")
															  .Sum(p => p.valo_dedu_acres);

			var totalDescontos = ContaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U")
															   .Sum(p => p.valo_dedu_acres);

			decimal totalMulta = ContaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "M")
												.Sum(p => p.valo_dedu_acres);

			decimal totalJuros = ContaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J")
												.Sum(p => p.valo_dedu_acres);

			//*** Calcula o total de novos itens ***
			foreach (SelecaoAcrescimoDescontoItem item in lancamentosPanel.Children)
			{
				// Entries already in ContaReceber.cash_conta_receber_dedu_acres, saved or attached
				// by a confirm that stopped on a later row, are counted above. Only rows not yet
				// in that collection are added here, so no entry is counted twice.
				if (!ContaReceber.cash_conta_receber_dedu_acres.Contains(item.AcrescimoDesconto))
				{
					if (item.AcrescimoDesconto.tipo_dedu_acres == "J") totalJuros += item.AcrescimoDesconto.valo_dedu_acres;
					else if (item.AcrescimoDesconto.tipo_dedu_acres == "M") totalMulta += item.AcrescimoDesconto.valo_dedu_acres;
					else if (item.AcrescimoDesconto.tipo_dedu_acres == "A" || item.AcrescimoDesconto.tipo_dedu_acres == "S") totalAcrescimos += item.AcrescimoDesconto.valo_dedu_acres;
					else if (item.AcrescimoDesconto.tipo_dedu_acres == "D" || item.AcrescimoDesconto.tipo_dedu_acres == "U") totalDescontos += item.AcrescimoDesconto.valo_dedu_acres;
				}
			}

			valorMultaLabel.Content = string.Format("{0:c}", totalMulta);
			valorJurosLabel.Content = string.Format("{0:c}", totalJuros);
			valorAcrescimosLabel.Content = string.Format("{0:c}", totalAcrescimos);
			valorDescontosLabel.Content = string.Format("{0:c}", totalDescontos);
			// Net equals document plus fine, interest and surcharges, minus deductions; e.g. 100 +
			// 2 + 1 + 0 − 5 = 98.
			valorLiquidoLabel.Content = string.Format("{0:c}", ContaReceber.valo_documento + totalMulta + totalJuros + totalAcrescimos - totalDescontos);
			var valorTotal = ContaReceber.valo_liquidado;
			//*** Verifica a situação da conta ***
			if (valorTotal < ContaReceber.valo_documento + totalMulta + totalJuros + totalAcrescimos - totalDescontos)
			{
				// With the net at 98 and 50 already received, the status becomes REC.PARCIAL and
				// valo_aberto becomes 48; with nothing received, it becomes A RECEBER with 98
				// open.
				ContaReceber.situ_conta = ContaReceber.valo_liquidado > 0 ? "REC.PARCIAL" : "A RECEBER";
				ContaReceber.valo_aberto = ContaReceber.valo_documento + totalMulta + totalJuros + totalAcrescimos - totalDescontos - ContaReceber.valo_liquidado;
			}
			// A net at or below what was already received leaves nothing open, and the account
			// is settled.
			else if (valorTotal >= ContaReceber.valo_documento + totalMulta + totalJuros + totalAcrescimos - totalDescontos)
			{
				ContaReceber.situ_conta = "LIQUIDADA";
				ContaReceber.valo_aberto = 0;
			}

			bool contaSemAgrupamento = !ContaReceber.situ_conta.Equals("LIQUIDADA") && Titanium.Utilitarios.GerenciadorObjetos.EstaNuloOuZero (ContaReceber.codi_agrupamento);
			// Hides the new-entry button when the net is exactly zero, or when the account is
			// settled or grouped; this re-evaluates after the status change above.
			novoAcrescimoDescontoButton.Visibility = (ContaReceber.valo_documento + totalMulta + totalJuros + totalAcrescimos - totalDescontos == 0) || contaSemAgrupamento == false ? Visibility.Collapsed : Visibility.Visible;
		}

		private void ExcluirItem()
		{
			SelecaoAcrescimoDescontoItem itemExcluir = null;
			foreach (SelecaoAcrescimoDescontoItem item in lancamentosPanel.Children)
			{
				//*** Verifica se o item ta selecionado ***
				if (item.Background == Brushes.GreenYellow)
				{
					AcrescimoDescontos.Remove(item.AcrescimoDesconto);
					itemExcluir = item;
				}
			}
			if (itemExcluir != null)
			{
				try
				{
					lancamentosPanel.Children.Remove(itemExcluir);
					// DeleteObject is called only when the store already holds an entity with this
					// entry's key; the removal is written on the next SaveChanges.
					if (Contexto.cash_conta_receber_dedu_acres.Any(p => p.codi_conta_receber_dedu_acres == itemExcluir.AcrescimoDesconto.codi_conta_receber_dedu_acres))
						Contexto.cash_conta_receber_dedu_acres.DeleteObject(itemExcluir.AcrescimoDesconto);
				}
				catch (Exception)
				{
				}
				// Totals are recomputed and SelecaoSucesso is raised after a removal, even if the
				// removal threw, since the exception is ignored.
				novoAcrescimoDescontoButton.Focus();
				AtualizaTotais();
				SelecaoSucesso(null, null);
			}
		}

		private void novoAcrescimoDescontoButton_Click(object sender, RoutedEventArgs e)
		{
			// Recomputing first updates the account status and the button visibility before the
			// new row is created.
			AtualizaTotais();
			var novoAcrescimo = new cash_conta_receber_dedu_acres();
			novoAcrescimo.tipo_dedu_acres = TipoDeducaoAcrescimoChar;
			novoAcrescimo.data_dedu_acres = DateTime.Today;
			// Only M, J, D and A get a default description; S and U rows start blank, and confirm
			// rejects them unless their value stays zero.
			if (novoAcrescimo.tipo_dedu_acres == "M") novoAcrescimo.desc_dedu_acres = "MULTA POR ATRASO";
			else if (novoAcrescimo.tipo_dedu_acres == "J") novoAcrescimo.desc_dedu_acres = "JUROS DE MORA";
			else if (novoAcrescimo.tipo_dedu_acres == "D") novoAcrescimo.desc_dedu_acres = "DESCONTO FINANCEIRO";
			else if (novoAcrescimo.tipo_dedu_acres == "A") novoAcrescimo.desc_dedu_acres = "ACRÉSCIMO FINANCEIRO";
			novoAcrescimo.valo_dedu_acres = 0;
			AcrescimoDescontos.Add(novoAcrescimo);
			SelecaoAcrescimoDescontoItem novoItem = new SelecaoAcrescimoDescontoItem(novoAcrescimo, ContaReceber);
			novoItem.excluirButton.Click += (c, q) =>
			{
				ExcluirItem();
			};
			lancamentosPanel.Children.Add(novoItem);
			confirmarButton.Focus();
			// Focus starts at the confirm button and is moved by simulated Tab presses: two, plus
			// three for each earlier row. With 3 rows that is 2 + 2 × 3 = 8 presses.
			var qtdtab = 2 + ((lancamentosPanel.Children.Count - 1) * 3);
			for (var i = 0; i < qtdtab; i++) MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
		}
	}
}
