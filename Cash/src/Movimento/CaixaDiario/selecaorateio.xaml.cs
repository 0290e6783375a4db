/*
 * Splits one cash-diary movement (CaixaDiario.valo_movimento) across allocation rows, each one a
 * SelecaoRateioItem in lancamentosPanel backed by a cash_caixa_diario_rateio in Rateios. Every add
 * or remove touches both the collection and the panel, which keeps them in step. Row handlers call
 * AtualizaTotais whenever focus leaves a row, which recomputes the amount still unallocated.
 * Tabbing out of a row's vehicle/machine box adds another row while money remains. Confirmation
 * validates the rows and only raises SelecaoSucesso; the window does not close itself on success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;

namespace Cash.Movimento.CaixaDiario
{
	/// <summary>
	/// Lógica interna para SelecaoRateio.xaml
	/// </summary>
	public partial class SelecaoRateio
	{
		/// <summary>
		/// The rows being edited, in the same order as the controls in lancamentosPanel.
		/// </summary>
		public ObservableCollection <cash_caixa_diario_rateio> Rateios { get; set; }
		public cash_caixa_diario CaixaDiario;
		public bool StatEstornoOutraConta;
		/// <summary>
		/// Movement value minus the sum of all rows, recomputed by AtualizaTotais. A negative value
		/// means the rows exceed the movement.
		/// </summary>
		public decimal ValorARatear;

		/// <summary>
		/// Raised with null sender and args once validation passes. It is invoked directly, so a
		/// handler must be attached before the user can confirm.
		/// </summary>
		public event EventHandler SelecaoSucesso;

		#region Métodos construtores

		/// <summary>
		/// Existing rateios of the caixa are shown as rows built with the true flag. With none, a
		/// single new row is created holding the full movement value.
		/// </summary>
		public SelecaoRateio(Window owner, cash_caixa_diario caixaDiario)
		{
			Owner = owner;

			CaixaDiario = caixaDiario;
			ValorARatear = 0;

			Rateios = new ObservableCollection<cash_caixa_diario_rateio>();
			InitializeComponent();

			//Se o sistema for de Frota ou Farms, deixa visível a coluna de Veículo/Máquina
			if (Login.NomeSistema.ToUpper() == "FROTA") labelVeiculoMaquina.Visibility = Visibility.Visible;
			if (Login.NomeSistema.Replace("-","").ToUpper() == "FARMS") labelVeiculoMaquina.Visibility = Visibility.Visible;
			
			// Rateios is still empty here, so the labels show the whole movement as unallocated.
			AtualizaTotais();

			//Lista os rateios cadastrados (se existir) ou cria um novo rateio com o valor a ratear
			if (CaixaDiario.cash_caixa_diario_rateio.Count > 0)
			{
				foreach (cash_caixa_diario_rateio r in CaixaDiario.cash_caixa_diario_rateio)
				{
					Rateios.Add(r);
					SelecaoRateioItem itemRateio = new SelecaoRateioItem(r, CaixaDiario, true);
					itemRateio.excluirButton.Click += excluirButton_OnClick;
					itemRateio.PreviewKeyDown += delegate (object o, KeyEventArgs args)
					{
						if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
						{
							excluirButton_OnClick(null, null);
							args.Handled = true;
						}
					};
					lancamentosPanel.Children.Add(itemRateio);

					// When a value is typed that pushes the total past the movement, that row is
					// reset to zero. For example, with a movement of 100 and rows of 60 and 50,
					// ValorARatear is -10. The 50 row goes to 0 and 40 remains.
					itemRateio.valorTextBox.LostFocus += delegate (object c, RoutedEventArgs e)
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

					itemRateio.LostFocus += delegate(object c, RoutedEventArgs e)
					{
						AtualizaTotais();
					};

					// Focus moving to a button means the user tabbed out of the last field. A new
					// row is added only if money remains and this row itself has a value.
					itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += delegate(object o, KeyboardFocusChangedEventArgs args)
					{
						if (args.NewFocus is TitaniumButton)
						{
							AtualizaTotais();
							if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
								NovoRateioButton_Click(null, null);
						}
					};
				}
				// Recomputed after every existing row is loaded so the labels reflect their sum.
				AtualizaTotais();
			}
			else
			{
				NovoRateioButton_Click(null, null);
			}
		}

		#endregion

		#region Controles

		/// <summary>
		/// Esc cancels, Insert adds a row, and Ctrl+Delete removes the marked row.
		/// </summary>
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
				NovoRateioButton_Click(sender, e);
			}
			else if (e.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				excluirButton_OnClick(sender, e);
			}
		}
		
		private void confirmarButton_Click(object sender, RoutedEventArgs e)
		{

			// Checks run in order, and only the first failure is reported, with focus returned to
			// the confirm button.
			if (Rateios.Any(Rateio => Rateio.codi_centro_custo == null || Rateio.codi_conta_operacional == null))
			{
				MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", não é possível prosseguir pois nem todas as contas operacionais ou centros de custos foram selecionados. Por favor, verifique.", CorFundo.VERMELHO);
				confirmarButton.Focus();
			}
			else if (labelVeiculoMaquina.Visibility == Visibility.Visible && Rateios.Any(Rateio => Rateio.codi_veiculo_maquina == null))
			{
				MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Falta informar o Rateio p/ Veículo/Máquina.", CorFundo.VERMELHO);
				confirmarButton.Focus();
			}
			else if (labelSafra.Visibility == Visibility.Visible && Rateios.Any(Rateio => Rateio.codi_safra == null))
			{
				MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Falta informar o Rateio p/ Safra.", CorFundo.VERMELHO);
				confirmarButton.Focus();
			}
			else if (Rateios.Sum(p => p.valo_rateio) < CaixaDiario.valo_movimento)
			{
				MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", não é possível prosseguir enquanto o valor rateado for inferior ao valor do movimento. Por favor, verifique.", CorFundo.VERMELHO);
				confirmarButton.Focus();
			}
			else
				SelecaoSucesso(null,null);
		}

		private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void Window_Activated(object sender, EventArgs e)
		{
			OpacityMask = null;
			Opacity = 1;
		}
		#endregion

		#region Métodos privados
		
		/// <summary>
		/// Rows with a null valo_rateio count as zero in the sums, but valo_movimento must have a
		/// value.
		/// </summary>
		private void AtualizaTotais()
		{
			//Atualiza os totais
			valorContaLabel.Content = string.Format("{0:c}", CaixaDiario.valo_movimento);
			valorRateadoLabel.Content = string.Format("{0:c}", Rateios.Sum(p => p.valo_rateio).Value);
			ValorARatear = Rateios != null ? CaixaDiario.valo_movimento.Value - Rateios.Sum(p => p.valo_rateio).Value : 0;
			valorARatearLabel.Content = string.Format("{0:c}", ValorARatear);
			
			novoRateioButton.Visibility = Visibility.Visible;
			if (novoRateioButton.Visibility == Visibility.Hidden)
				todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Rows whose indicator image is visible are the ones targeted. The data is removed from
		/// Rateios before the control is removed from the panel.
		/// </summary>
		private void excluirButton_OnClick(object sender, RoutedEventArgs e)
		{
			SelecaoRateioItem rateioItem = null;
			foreach (SelecaoRateioItem i in lancamentosPanel.Children)
			{
				if (i.indicadorImage.Visibility == Visibility.Visible)
				{
					Rateios.Remove(i.Rateio);
					rateioItem = i;
				}
			}
			if (rateioItem != null) lancamentosPanel.Children.Remove(rateioItem);

			AtualizaTotais();
		}

		private void NovoRateioButton_Click(object sender, RoutedEventArgs e)
		{
			CriaNovoRateio(null);
		}

		private void CriaNovoRateio(cash_caixa_diario_rateio dadosRateio)
		{
			AtualizaTotais();
			// Totals are refreshed first so a new row takes the current remainder. For example, a
			// movement of 100 with rows summing 70 gives a new row of 30. A row passed in keeps
			// its own value.
			cash_caixa_diario_rateio Rateio = dadosRateio ?? new cash_caixa_diario_rateio { valo_rateio = ValorARatear };
			Rateios.Add(Rateio);
			SelecaoRateioItem itemRateio = new SelecaoRateioItem(Rateio, CaixaDiario, false);
			itemRateio.PreviewKeyDown += delegate(object o, KeyEventArgs args)
			{
				if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
				{
					excluirButton_OnClick(null, null);
					args.Handled = true;
				}
			};
			itemRateio.excluirButton.Click += excluirButton_OnClick;
			lancamentosPanel.Children.Add(itemRateio);
			
			// The new row takes focus at its cost center so entry can start immediately.
			itemRateio.centroCustoComboBox.Focus();

			itemRateio.valorTextBox.LostFocus += delegate (object c, RoutedEventArgs e)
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

			// Any focus leaving the row refreshes the remainder labels.
			itemRateio.LostFocus += delegate(object c, RoutedEventArgs e)
			{
				//Atualiza o valor a ratear
				AtualizaTotais();

			};

			//Entao se o o focos foi parar no botão é porque clicou no Tab
			itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += delegate(object o, KeyboardFocusChangedEventArgs args)
			{
				if (args.NewFocus is TitaniumButton)
				{
					AtualizaTotais();
					if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
						NovoRateioButton_Click(null, null);
				}
			};
		}

		/// <summary>
		/// On open, focus goes to the first row's cost center, or to confirm if there are no rows.
		/// </summary>
		private void SelecaoRateio_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (Rateios.Count > 0)	((SelecaoRateioItem)lancamentosPanel.Children[0]).centroCustoComboBox.Focus();
			else confirmarButton.Focus();
		}

		/// <summary>
		/// F9 confirms and Ctrl+T spreads the movement over every vehicle/machine.
		/// </summary>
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
		/// Replaces all rows with one row per vehicle/machine listed in the first row's combo. Each
		/// new row reuses that row's cost center and operational account. The list's first entry is
		/// removed before splitting.
		/// </summary>
		private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (todosVeiculoMaquinaButton.Visibility == Visibility.Hidden) return;
			if (lancamentosPanel.Children.Count == 0) return;
			List<ItemCaixaCombinacao> veiculosMaquinas = (List<ItemCaixaCombinacao>)((SelecaoRateioItem)lancamentosPanel.Children[0]).veiculoMaquinaComboBox.ItemsSource;
			if (veiculosMaquinas.Count == 0) return;
			veiculosMaquinas.RemoveAt(0);

			var valor = CaixaDiario.valo_movimento;
			// Read before the controls are cleared below, since the first row is discarded there.
			var centroCusto = (short?)((SelecaoRateioItem) lancamentosPanel.Children[0]).centroCustoComboBox.SelectedValue;
			var contaOperacional = (short?)((SelecaoRateioItem)lancamentosPanel.Children[0]).contaOperacionalComboBox.SelectedValue;

			Rateios.Clear();
			lancamentosPanel.Children.Clear();
			foreach (ItemCaixaCombinacao item in veiculosMaquinas)
			{
				cash_caixa_diario_rateio rateio = new cash_caixa_diario_rateio
				{
					valo_rateio = Math.Round(valor.Value / veiculosMaquinas.Count, 2, MidpointRounding.AwayFromZero),
					codi_veiculo_maquina = item.chaveNumerica,
					codi_centro_custo = centroCusto,
					codi_conta_operacional = contaOperacional
				};
				// The last row absorbs the rounding gap. With the example above, 66.66 + 33.33 =
				// 99.99, so the last row becomes 33.34 and the total is exactly 100.
				if (item.Equals(veiculosMaquinas.Last()) && (Rateios.Sum(p => p.valo_rateio) + rateio.valo_rateio) != CaixaDiario.valo_movimento)
				{
					rateio.valo_rateio += CaixaDiario.valo_movimento - (Rateios.Sum(p => p.valo_rateio) + rateio.valo_rateio);
				}
				// Passing the prepared rateio keeps its computed value instead of seeding from the
				// remainder.
				CriaNovoRateio(rateio);
			}

			// Hiding the button makes the early return above skip any later Ctrl+T.
			todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
		}
		#endregion
	}
}
