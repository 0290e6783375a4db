/*
 * Lets the user split a payable's net amount into lines, each with a cost center, operational
 * account and vehicle or machine. Each line is shown as a SelecaoRateioItem in lancamentosPanel
 * and backed by an entry in Rateios. AtualizaTotais recomputes the remaining amount from Rateios
 * and runs after nearly every edit, add or removal; that remainder decides whether new lines may
 * be added. Lines come from the bill's existing splits, from the Insert key or button,
 * automatically when money is left after a value is entered, or all at once from the
 * split-every-vehicle action.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
	/// <summary>
	/// Lógica interna para SelecaoRateio.xaml
	/// </summary>
	public partial class SelecaoRateio : Window
	{
		/// <summary>
		/// Raised with null arguments by confirmarButton_Click, and only after all of its checks
		/// pass.
		/// </summary>
		public event EventHandler SelecaoSucesso;

		/// <summary>
		/// Its valo_liquido is the total the lines must reach, and its existing splits seed the
		/// dialog.
		/// </summary>
		public cash_conta_pagar ContaPagar;

		public ObservableCollection<cash_conta_pagar_rateio> Rateios { get; set; }

		/// <summary>
		/// Net amount minus the sum of Rateios, kept current by AtualizaTotais; a negative value
		/// means the lines exceed the bill.
		/// </summary>
		public decimal ValorARatear;

		public SelecaoRateio(Window owner, cash_conta_pagar contaPagar)
		{
			Owner       = owner;
			ContaPagar  = contaPagar;
			ValorARatear = default(decimal);
			Rateios = new ObservableCollection<cash_conta_pagar_rateio>();

			InitializeComponent();

			AtualizaTotais();

			// Existing splits get the same handlers CriaNovoRateio attaches, except that an
			// over-limit value is reset to zero rather than the line being removed. With no
			// splits, a first line is created holding the whole net amount.
			if(ContaPagar.cash_conta_pagar_rateio.Count > 0)
			{
				foreach(cash_conta_pagar_rateio r in ContaPagar.cash_conta_pagar_rateio)
				{
					Rateios.Add(r);
					SelecaoRateioItem itemRateio = new SelecaoRateioItem(r, ContaPagar, false);

					itemRateio.excluirButton.Click += excluirButton_OnClick;

					itemRateio.PreviewKeyDown +=  new KeyEventHandler((object o, KeyEventArgs args) =>
					{
						if(args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
						{
							excluirButton_OnClick(null, null);
							args.Handled = true;
						}
					});

					lancamentosPanel.Children.Add(itemRateio);
					// Over the limit, the line is zeroed and focus returns to its first enabled
					// selector; if money is still left, another line is opened.
					itemRateio.valorTextBox.LostFocus += new RoutedEventHandler((object c, RoutedEventArgs e) =>
					{
						AtualizaTotais();
						
						if(ValorARatear < 0)
						{
							MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO);
							
							itemRateio.Rateio.valo_rateio = 0;

							AtualizaTotais();

							if(itemRateio.centroCustoComboBox.IsEnabled)
								itemRateio.centroCustoComboBox.Focus();
							else itemRateio.contaOperacionalComboBox.Focus();
						}
						else if (ValorARatear > 0) 
							novoRateioButton_Click(null, null);
					});

					itemRateio.LostFocus += new RoutedEventHandler((object c, RoutedEventArgs e) =>
					{
						AtualizaTotais();
					});
					
					// Leaving the vehicle/machine box for a button adds a line only when money
					// remains and this line already has a value, so an empty line does not spawn
					// another.
					itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler((object o, KeyboardFocusChangedEventArgs args) =>
					{
						if(args.NewFocus is TitaniumButton)
						{
							AtualizaTotais();
							if(ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
								novoRateioButton_Click(null, null);
						}
					});
				}
				AtualizaTotais();
			}
			else { CriaNovoRateio(); }
		}

		/// <summary>
		/// Insert adds a line only while the new-line button is visible, which means money is left
		/// to split.
		/// </summary>
		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.Escape)
            {
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			} 
			else if(e.Key == Key.Insert && novoRateioButton.Visibility == Visibility.Visible)
            {
				e.Handled = true;
				novoRateioButton_Click(sender, e);
			}
			else if(e.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				excluirButton_OnClick(sender, e);
			}
		}

		private void confirmarButton_Click(object sender, RoutedEventArgs e)
		{
			// Moving focus here first makes an open value box lose focus, so its handler updates
			// the totals before the checks run.
			confirmarButton.Focus();

			// Only the first failing check is shown, in this order: a missing cost center or
			// account, lines summing below the net amount, then, with accounting enabled, a line
			// whose codi_conta_radar is 0.
			if(Rateios.Any(Rateio => GerenciadorObjetos.EstaNuloOuZero(Rateio.codi_centro_custo) || GerenciadorObjetos.EstaNuloOuZero(Rateio.codi_conta_operacional)))
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível prosseguir pois nem todas as contas operacionais, máquinas ou centros de custos foram selecionados. Por favor, verifique.", CorFundo.VERMELHO);
			else if (Rateios.Sum(p => p.valo_rateio) < ContaPagar.valo_liquido)
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor, faça o Rateio da Provisão.", CorFundo.VERMELHO);
			else if (Login.UtilizaContabilidade && Rateios.Any(p => p.codi_conta_radar == 0))
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor informe a Conta Contábil.", CorFundo.LARANJA);
			else
				SelecaoSucesso(null, null);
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

		/// <summary>
		/// A null valo_rateio adds nothing to the sum. Example: net 500 with lines of 300 and 150
		/// leaves 50 and shows the new-line button; at exactly 0 the button is hidden, which also
		/// disables the Insert shortcut.
		/// </summary>
		private void AtualizaTotais()
		{
			valorContaLabel.Content      = String.Format("{0:c}", ContaPagar.valo_liquido);
			valorRateadoLabel.Content    = String.Format("{0:c}", Rateios.Sum(p => p.valo_rateio).Value);
			ValorARatear                 = Rateios                   != null  ? ContaPagar.valo_liquido.Value - Rateios.Sum(p => p.valo_rateio).Value : 0;
			valorARatearLabel.Content    = String.Format("{0:c}", ValorARatear);
			novoRateioButton.Visibility  = ValorARatear == 0                    ? Visibility.Hidden           : Visibility.Visible;
		}

		/// <summary>
		/// Sender and arguments are ignored, so key handlers pass nulls. Each line whose indicator
		/// image is visible leaves Rateios; the panel child is removed after the loop because
		/// Children cannot change while it is being enumerated.
		/// </summary>
		private void excluirButton_OnClick(object sender, RoutedEventArgs e)
		{
			SelecaoRateioItem item = null;

			foreach(SelecaoRateioItem itemRateio in lancamentosPanel.Children)
			{
				if(itemRateio.indicadorImage.Visibility == Visibility.Visible)
				{
					Rateios.Remove(itemRateio.Rateio);
					item = itemRateio;
				}
			}

			if(item != null)
				lancamentosPanel.Children.Remove(item);

			AtualizaTotais();
		}

		private void novoRateioButton_Click(object sender, RoutedEventArgs e)
		{
			CriaNovoRateio();
		}

		/// <summary>
		/// With no argument, the new line takes the remainder just refreshed, so it fills the gap;
		/// a supplied rateio is added unchanged. Either way the object goes into Rateios and is
		/// wrapped in a SelecaoRateioItem.
		/// </summary>
		private void CriaNovoRateio(cash_conta_pagar_rateio dadosRateio = null)
		{
			AtualizaTotais();
			cash_conta_pagar_rateio novoRateio = dadosRateio ?? new cash_conta_pagar_rateio { valo_rateio = ValorARatear };
			Rateios.Add(novoRateio);

			SelecaoRateioItem itemRateio = new SelecaoRateioItem(novoRateio, ContaPagar, false);

			itemRateio.PreviewKeyDown +=  new KeyEventHandler((object o, KeyEventArgs args) =>
			{
				if(args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
				{
					excluirButton_OnClick(null, null);
					args.Handled = true;
				}
			});

			itemRateio.excluirButton.Click += excluirButton_OnClick;
			lancamentosPanel.Children.Add(itemRateio);
			// Unlike the loaded lines, an over-limit new line is removed from both the panel and
			// Rateios.
			itemRateio.valorTextBox.LostFocus += new RoutedEventHandler((object c, RoutedEventArgs e) =>
			{
				AtualizaTotais();
				if(ValorARatear < 0)
				{
					MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO);
					lancamentosPanel.Children.Remove(itemRateio);
					Rateios.Remove(novoRateio);
					AtualizaTotais();
					
					if(itemRateio.centroCustoComboBox.IsEnabled)
						itemRateio.centroCustoComboBox.Focus();
					else itemRateio.contaOperacionalComboBox.Focus();
				}
				
				// This check also runs after that removal. Money left triggers a simulated Insert
				// keystroke, which the window's key handlers turn into a new line while the button
				// is visible.
				if(ValorARatear > 0) KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Insert);
			});

			itemRateio.LostFocus += new RoutedEventHandler((object c, RoutedEventArgs e) =>
			{
				AtualizaTotais();
			});
					
			itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler((object o, KeyboardFocusChangedEventArgs args) =>
			{
				if(args.NewFocus is TitaniumButton)
				{
					AtualizaTotais();

					if(ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
						novoRateioButton_Click(null, null);
				}
			});

			itemRateio.Focus();
		}

		/// <summary>
		/// Repeats the Escape, Insert and Ctrl+Delete handling of Window_KeyDown, and adds F9 to
		/// confirm and Ctrl+T to split the amount across every vehicle or machine.
		/// </summary>
		private void SelecaoRateio_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.F9)
			{
				e.Handled = true;
				confirmarButton_Click(null, null);
			}
			else if(e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				TodosVeiculoMaquinaButton_OnClick(null, null);
				e.Handled = true;
			}
			else if(e.Key == Key.Escape)
			{
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			} 
			else if(e.Key == Key.Insert && novoRateioButton.Visibility == Visibility.Visible)
			{
				e.Handled = true;
				novoRateioButton_Click(sender, e);
			}
			else if(e.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				excluirButton_OnClick(sender, e);
			}
		}

		/// <summary>
		/// Replaces all lines with one per vehicle or machine from the first line's list, each
		/// getting an equal share of the net amount rounded to cents. It stops if the button is
		/// hidden, the panel is empty, the list is empty or the first line has no account.
		/// </summary>
		private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
		{
			if(todosVeiculoMaquinaButton.Visibility != Visibility.Visible)
				return;
			
			if(lancamentosPanel.Children.Count == 0)
				return;
			
			List<ItemCaixaCombinacao> cc = (List<ItemCaixaCombinacao>)(((SelecaoRateioItem)lancamentosPanel.Children[0]).veiculoMaquinaComboBox.ItemsSource);
			
			if(cc.Count == 0)
				return;
			
			short?              contaSelecionadaPrimeiro  = (short?)((SelecaoRateioItem)lancamentosPanel.Children[0]).contaOperacionalComboBox.SelectedValue;
			
			if(!contaSelecionadaPrimeiro.HasValue)
				return;
			
			// Removes the first entry from the very list object the first line's combo box uses as
			// its source.
			cc.RemoveAt(0);

			decimal             valorRateio               = ContaPagar.valo_liquido.Value;
			// The first line's cost center and operational account are read before the panel is
			// cleared, and copied onto every generated line. Nothing is changed if no account is
			// selected on that line.
			short?              centroSelecionadoPrimeiro = (short?)((SelecaoRateioItem)lancamentosPanel.Children[0]).centroCustoComboBox.SelectedValue;
			
			Rateios.Clear();
			lancamentosPanel.Children.Clear();
			
			foreach(ItemCaixaCombinacao item in cc)
			{
				cash_conta_pagar_rateio novoRateio = new cash_conta_pagar_rateio()
				{
					valo_rateio            = Math.Round(valorRateio / cc.Count, 2, MidpointRounding.AwayFromZero),
					codi_veiculo_maquina   = item.chaveNumerica,
					codi_centro_custo      = centroSelecionadoPrimeiro,
					codi_conta_operacional = contaSelecionadaPrimeiro.Value
				};

				if(item.Equals(cc.Last()) && Rateios.Sum(p => p.valo_rateio) + novoRateio.valo_rateio != ContaPagar.valo_liquido)
					novoRateio.valo_rateio = novoRateio.valo_rateio - ((Rateios.Sum(p => p.valo_rateio) + novoRateio.valo_rateio) - ContaPagar.valo_liquido);

				CriaNovoRateio(novoRateio);
			}

			// Once collapsed, the button makes the handler return at its first check, so Ctrl+T
			// cannot repeat the split.
			todosVeiculoMaquinaButton.Visibility = Visibility.Collapsed;
		}
	}
}
