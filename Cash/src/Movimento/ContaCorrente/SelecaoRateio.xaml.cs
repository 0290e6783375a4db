/*
 * Lets the user split a current-account movement's amount across allocation rows. Each row is a
 * SelecaoRateioItem in lancamentosPanel, backed by an entry in Rateios. The constructor loads the
 * movement's existing allocations, or opens one row holding the whole amount. AtualizaTotais
 * recomputes the remaining amount after each edit, deletion or addition, and the row handlers use
 * that figure to reject over-allocation and to add rows automatically. Confirming checks the
 * required fields and full coverage before raising SelecaoSucesso, and Ctrl+T replaces every row
 * with an equal split across the vehicle/machine list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaCorrente
{
	/// <summary>
	/// Lógica interna para SelecaoRateio.xaml
	/// </summary>
	public partial class SelecaoRateio
	{
		public cash_conta_corrente ContaCorrente;
		public bool StatEstornoOutraConta;
		/// <summary>
		/// Amount still unallocated, the movement value minus the sum of all rows; a negative value
		/// means the rows exceed the movement.
		/// </summary>
		public decimal ValorARatear;
		public ObservableCollection<cash_conta_corrente_rateio> Rateios { get; set; }
		/// <summary>
		/// Raised with null sender and arguments once confirmation passes every check.
		/// </summary>
		public event EventHandler SelecaoSucesso;

		public SelecaoRateio(Window owner, cash_conta_corrente contaCorrente)
		{
			Owner = owner;
			ContaCorrente = contaCorrente;
			// True for an unsaved movement (code 0), or when another current-account record points
			// to this one through codi_conta_corrente_estorno.
			StatEstornoOutraConta = ContaCorrente.codi_conta_corrente == 0 || new CashEntidades(Login.ConexaoStringCash).cash_conta_corrente.Any(p => p.codi_conta_corrente_estorno == ContaCorrente.codi_conta_corrente);
			ValorARatear = 0;
			Rateios = new ObservableCollection<cash_conta_corrente_rateio>();

			InitializeComponent();

			if (!Login.NomeSistema.ToUpper().Contains("FARM"))
				labelSafra.Visibility = Visibility.Collapsed;

			if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.VisualizarVeiculosMaquinas) != "S")
			{
				labelVeiculoMaquina.Visibility = Visibility.Collapsed;
			}

			// Runs before any rows are added, so at this point ValorARatear equals the full
			// movement value.
			AtualizaTotais();
			// Existing allocations are reused as they are; otherwise a single new row is created
			// that takes the whole amount.
			if (ContaCorrente.cash_conta_corrente_rateio.Count > 0)
			{
				foreach (var rateio in ContaCorrente.cash_conta_corrente_rateio)
				{
					Rateios.Add(rateio);
					var itemRateio = new SelecaoRateioItem(rateio, ContaCorrente, false);
					itemRateio.excluirButton.Click += excluirButton_OnClick;
					itemRateio.PreviewKeyDown += (o, args) =>
					{
						if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
						{
							excluirButton_OnClick(null, null);
							args.Handled = true;
						}
					};
					lancamentosPanel.Children.Add(itemRateio);

					// When a row's value pushes the total past the movement, that row is reset to
					// 0 and focus returns to its cost centre.
					itemRateio.valorTextBox.LostFocus += (c, e) =>
					{
						AtualizaTotais();
						if (ValorARatear < 0)
						{
							MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO);
							itemRateio.Rateio.valo_rateio = 0;
							AtualizaTotais();
							itemRateio.centroCustoComboBox.Focus();
						}
					};

					itemRateio.LostFocus += (c, e) =>
					{
						AtualizaTotais();
					};


					// Moving from the vehicle/machine box onto a button adds another row, but only
					// while an amount remains and this row has a value.
					itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
					{
						if (args.NewFocus is TitaniumButton)
						{
							AtualizaTotais();

							if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
								novoRateioButton_Click(null, null);
						}
					};
				}
				AtualizaTotais();
			}
			else
			{
				// With no allocations yet, the first row starts with the whole movement value.
				novoRateioButton_Click(null, null);
			}
		}

		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			}

			else if (e.Key == Key.Insert && novoRateioButton.Visibility == Visibility.Visible)
			{
				e.Handled = true;
				novoRateioButton_Click(sender, e);
			}

			else if (e.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				excluirButton_OnClick(sender, e);
			}
		}

		private void confirmarButton_Click(object sender, RoutedEventArgs e)
		{
			// Confirmation requires cost centre and operational account on every allocation, and
			// vehicle/machine only while the rows offer a vehicle list (HABILITAR_VEICULOS, as in
			// SelecaoRateioItem).
			if (Rateios.Any(Rateio => !Rateio.codi_centro_custo.HasValue || !Rateio.codi_conta_operacional.HasValue || (!Rateio.codi_veiculo_maquina.HasValue && GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.HABILITAR_VEICULOS) == "S")))
			{
				MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", não é possível prosseguir pois nem todas as contas operacionais, máquinas ou centros de custos foram selecionados. Por favor, verifique.", CorFundo.VERMELHO);
				confirmarButton.Focus();
			}
			else if (Rateios.Sum(p => p.valo_rateio) < ContaCorrente.valo_movimento)
			{
				MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", não é possível prosseguir enquanto o valor rateado for inferior ao valor do movimento. Por favor, verifique.", CorFundo.VERMELHO);
				confirmarButton.Focus();
			}
			else
				SelecaoSucesso(null, null);
		}

		private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void Window_Activated(object sender, EventArgs e)
		{
			OpacityMask = null;
			Opacity = 1;
		}

		private void AtualizaTotais()
		{
			valorContaLabel.Content = $"{ContaCorrente.valo_movimento:c}";
			valorRateadoLabel.Content = $"{Rateios.Sum(p => p.valo_rateio):c}";
			// Example: with a movement of 100 and rows of 30 and 50, this gives 20 remaining.
			ValorARatear = Rateios != null ? ContaCorrente.valo_movimento.Value - Rateios.Sum(p => p.valo_rateio).Value : 0;
			valorARatearLabel.Content = $"{ValorARatear:c}";

			novoRateioButton.Visibility = Visibility.Visible;
			if (novoRateioButton.Visibility == Visibility.Hidden)
				todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
		}

		private void excluirButton_OnClick(object sender, RoutedEventArgs e)
		{
			SelecaoRateioItem itemRemover = null;
			// Picks the row whose indicator image is showing. The panel removal waits until after
			// the loop, because changing Children while enumerating it would throw.
			foreach (SelecaoRateioItem child in lancamentosPanel.Children)
			{
				if (child.indicadorImage.Visibility == Visibility.Visible)
				{
					Rateios.Remove(child.Rateio);
					itemRemover = child;
				}
			}

			if(itemRemover != null)
				lancamentosPanel.Children.Remove(itemRemover);

			AtualizaTotais();
		}

		private void novoRateioButton_Click(object sender, RoutedEventArgs e)
		{
			CriaNovoRateio(null);
		}

		private void CriaNovoRateio(cash_conta_corrente_rateio dadosRateio)
		{
			AtualizaTotais();
			// A new row defaults to the remaining amount; for example, with a movement of 100 and
			// 60 already allocated it starts at 40. Rows passed in keep their own values.
			var rateio = dadosRateio ?? new cash_conta_corrente_rateio { valo_rateio = ValorARatear };
			Rateios.Add(rateio);

			var itemRateio = new SelecaoRateioItem(rateio, ContaCorrente, false);
			itemRateio.PreviewKeyDown += (o, args) =>
			{
				if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
				{
					excluirButton_OnClick(null, null);
					args.Handled = true;
				}
			};
			itemRateio.excluirButton.Click += excluirButton_OnClick;
			lancamentosPanel.Children.Add(itemRateio);
			// Each row added takes focus, so when rows are added in a loop, focus ends on the last
			// one.
			itemRateio.centroCustoComboBox.Focus();

			// Unlike rows loaded in the constructor, an over-allocated new row sends focus back to
			// its own value box, with the text selected.
			itemRateio.valorTextBox.LostFocus += (c, e) =>
			{
				AtualizaTotais();
				if (ValorARatear < 0)
				{
					MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO);
					itemRateio.Rateio.valo_rateio = 0;
					AtualizaTotais();
					itemRateio.valorTextBox.SelectAll();
					itemRateio.valorTextBox.Focus();
				}
			};

			itemRateio.LostFocus += (c, e) =>
			{
				AtualizaTotais();
			};

			itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
			{
				if (args.NewFocus is TitaniumButton)
				{
					AtualizaTotais();

					if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
						novoRateioButton_Click(null, null);
				}
			};
		}

		private void SelecaoRateio_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (Rateios.Count > 0)
				(lancamentosPanel.Children[0] as SelecaoRateioItem)?.centroCustoComboBox.Focus();
			else
				confirmarButton.Focus();
		}

		private void SelecaoRateio_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F9)
			{
				e.Handled = true;
				confirmarButton_Click(null, null);
			}

			else if (e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				TodosVeiculoMaquinaButton_OnClick(null, null);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Método que cria os rateios pra todas as máquinas / veículos.
		/// </summary>
		private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
		{
			// The button is hidden after a distribution, so repeating the action does nothing.
			if (todosVeiculoMaquinaButton.Visibility == Visibility.Hidden)
				return;

			if (lancamentosPanel.Children.Count == 0)
				return;

			// Uses the first row's vehicle/machine list; RemoveAt(0) below drops the first entry
			// from that same list object before splitting.
			var itens = (List<ItemCaixaCombinacao>)(((lancamentosPanel.Children[0] as SelecaoRateioItem)?.veiculoMaquinaComboBox).ItemsSource);

			if (itens.Count == 0)
				return;

			itens.RemoveAt(0);

			var total = ContaCorrente.valo_movimento;
			// The first row's cost centre and operational account are copied into every generated
			// row.
			var centroCusto = (short?)((lancamentosPanel.Children[0] as SelecaoRateioItem)?.centroCustoComboBox).SelectedValue;
			var contaOperacional = (short?)((lancamentosPanel.Children[0] as SelecaoRateioItem)?.contaOperacionalComboBox).SelectedValue;

			// All current rows are discarded and replaced by one row per remaining list entry.
			Rateios.Clear();
			lancamentosPanel.Children.Clear();

			foreach (var item in itens)
			{
				var registro = new cash_conta_corrente_rateio
				{
					valo_rateio = Math.Round((total / itens.Count).Value, 2, MidpointRounding.AwayFromZero),
					codi_veiculo_maquina = item.chaveNumerica,
					codi_centro_custo = centroCusto,
					codi_conta_operacional = contaOperacional
				};


				// The last entry absorbs the rounding difference. For example, 100 over 3 gives
				// 33.33 each; at the third entry 66.66 + 33.33 = 99.99, so that row becomes 33.34.
				if (item.Equals(itens.Last()) && Rateios.Sum(p => p.valo_rateio) + registro.valo_rateio != ContaCorrente.valo_movimento)
				{
					registro.valo_rateio = registro.valo_rateio - ((Rateios.Sum(p => p.valo_rateio) + registro.valo_rateio) - ContaCorrente.valo_movimento);
				}

				CriaNovoRateio(registro);
			}

			todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
		}
	}
}
