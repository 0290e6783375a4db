/*
 * Edits one operational account in a four-level code hierarchy (first, second, third and fourth
 * level) as a detail panel over the context's cash_conta_operacional set, read through a
 * BindingListCollectionView. On load it fills cascading level combo boxes. For an existing record
 * it locks the hierarchy and shows only the panels that match the record's depth. When adding,
 * choosing a level refills the next level's combo and switches between picking an existing group
 * and creating a new one. The radio and combo handlers write levels onto the current entity, and
 * AntesDeGravar numbers new groups, derives the account nature and writes the extended code before
 * saving.
 */
using MouseKeyboardLibrary;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.ContaOperacional
{
	public partial class GridDetalheContaOperacional : IDetalheGrid
	{
		public System.Windows.UIElement PrimeiroCampo =>
			primeiroNivelComboBox;
		
		public Enum PermissaoTela => Permissoes.Titanium_Cadastro_ContaOperacionalTL;

		public List<string> ErrosValidacao { get; set; }
		/// <summary>
		/// Each instance keeps the view over its own entity set.
		/// </summary>
		private BindingListCollectionView View;
		public BindingListCollectionView ViewAtual => View;
		public Panel ContainerCampos => camposGrid;
		/// <summary>
		/// Queried directly for the highest level numbers and reduced codes already in use, so new
		/// records get the next free number.
		/// </summary>
		private TitaniumEntidades Contexto;

		public GridDetalheContaOperacional(TitaniumEntidades contexto)
		{
			// The set is assigned before InitializeComponent, but View only after it, so handlers
			// raised while the XAML loads see View as null and return early.
			DataContext = contexto.cash_conta_operacional;
			Contexto = contexto;
			ErrosValidacao = new List<string>();
			InitializeComponent();
			// The cast requires the default view to be a BindingListCollectionView, which WPF
			// creates for sources implementing IBindingList.
			View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
		}

		private void GridDetalheContaOperacional_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (!Login.UtilizaContabilidade) contabilidadeStackPanel.Visibility = Visibility.Collapsed;
			var contaAtual = View.CurrentItem as cash_conta_operacional;

			// Top-level accounts are those with a first level and an empty second level.
			primeiroNivelComboBox.ItemsSource =
				new ItensContaOperacional(
						p => !p.nume_nivel_primeiro.EstaNuloOuZero() && p.nume_nivel_segundo.EstaNuloOuZero(), 1)
					.ListaItens;

			if (contaAtual != null)
			{
				// For an existing current item, lists the second-level groups under its first
				// level, meaning second level set and third empty.
				segundoNivelComboBox.ItemsSource =
					new ItensContaOperacional(
							p => p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro &&
							     !p.nume_nivel_segundo.EstaNuloOuZero() && p.nume_nivel_terceiro.EstaNuloOuZero(), 2).ListaItens;

				// Third-level groups share the current first and second levels, have a third level
				// and a fourth level of zero.
				terceiroNivelComboBox.ItemsSource =
					new ItensContaOperacional(
							p => p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro &&
							     p.nume_nivel_segundo == contaAtual.nume_nivel_segundo &&
							     !p.nume_nivel_terceiro.EstaNuloOuZero() && p.nume_nivel_quarto == 0, 3).ListaItens;
			}

			// Replacing ItemsSource can drop the selection, so the bound value is saved here and
			// restored afterwards.
			var centroCustoAtual = centroCustoComboBox.SelectedValue;
			centroCustoComboBox.ItemsSource =
				new CentroDeCustosItem(p => p.codi_centro_custo != 0, "Nenhum").
					ListaItens;
			centroCustoComboBox.SelectedValue = centroCustoAtual;
			
			// Editing an existing record: its place in the hierarchy is fixed, so level combos and
			// new/existing radios are disabled.
			if (!View.IsAddingNew)
			{
				primeiroNivelComboBox.IsEnabled = segundoNivelComboBox.IsEnabled = terceiroNivelComboBox.IsEnabled = false;
				existenteTerceiroRadioButton.IsEnabled = novoTerceiroRadioButton.IsEnabled = false;

				nomeSegundoTextBox.Visibility = nomeTerceiroTextBox.Visibility = Visibility.Collapsed;

				// Depth decides the visible panels, for example: a top-level record hides all
				// three level panels, 1.2 hides the second and third, 1.2.03 hides only the third,
				// and 1.2.03.0015 keeps all three.
				if ((View.CurrentItem as cash_conta_operacional).nume_nivel_segundo.EstaNuloOuZero())
				{
					primeiroNivelStackPanel.Visibility = Visibility.Collapsed;
					segundoNivelStackPanel.Visibility = Visibility.Collapsed;
				}

				if ((View.CurrentItem as cash_conta_operacional).nume_nivel_terceiro.EstaNuloOuZero())
				{
					segundoNivelStackPanel.Visibility = Visibility.Collapsed;
					terceiroNivelStackPanel.Visibility = Visibility.Collapsed;
				}

				if ((View.CurrentItem as cash_conta_operacional).nume_nivel_quarto == 0)
					terceiroNivelStackPanel.Visibility = Visibility.Collapsed;

				// Builds the displayed code from non-empty levels, padding the third level to two
				// digits and the fourth to four; levels 1, 2, 3, 15 give "1.2.03.0015".
				if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
					codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
				if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
				if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero())
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
				if (contaAtual.nume_nivel_quarto != 0)
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');

				// Only fourth-level (analytic) accounts show the analytic and fixed/variable
				// panels.
				if (contaAtual.nume_nivel_quarto == 0)
				{
					contaAnaliticaStackPanel.Visibility = TipoFixaVariavelStackPanel.Visibility = Visibility.Collapsed;
				}
				else
				{
					// "F" checks Fixa; any other value, including null, checks Variavel.
					TipoVariavelRadioButton.IsChecked = (contaAtual.tipo_fixa_variavel == "F") == false ? true : false;
					TipoFixaRadioButton.IsChecked = ((contaAtual.tipo_fixa_variavel == "F") == true);
				}

			}
			else
			{
				// Adding: second and third level radios stay disabled until a level selection
				// enables them, and new accounts default to variable.
				existenteSegundoRadioButton.IsEnabled = novoSegundoRadioButton.IsEnabled = false;
				existenteTerceiroRadioButton.IsEnabled = novoTerceiroRadioButton.IsEnabled = false;
				TipoVariavelRadioButton.IsChecked = true;
			}
		}
		
		public void InicializaNovo(object itemPrevio)
		{
			// AddNew makes the new entity the view's current item and puts the view in
			// IsAddingNew, which later handlers and AntesDeGravar test.
			var novaConta = View.AddNew() as cash_conta_operacional; ;
			novaConta.nume_nivel_primeiro = 0;
			novaConta.codi_centro_custo_padrao = 0;
			novaConta.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
			novaConta.esta_inativo = false;
		}

		public bool AntesDeGravar()
		{
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			// Rebuilds the label from the entity; a third level of -1 is left out of the label.
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero() && contaAtual.nume_nivel_terceiro != -1)
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
			// Accounts without a fourth level get an empty reduced code.
			if (contaAtual.nume_nivel_quarto != 0)
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');
			else
				contaAtual.nume_codigo_reduzido = "";

			// Expects the first-level combo text to contain a dot; the nature is read from the
			// segment after the first dot and throws if there is none.
			var naturezaContaNome = primeiroNivelComboBox.Text.Split('.')[1];
			// Keywords are tested in this order, so a name matching several takes the first match;
			// if none matches, tipo_natureza_conta keeps its current value.
			if (naturezaContaNome.ToUpper().Contains("ATIVO"))
				contaAtual.tipo_natureza_conta = "A";
			else if (naturezaContaNome.ToUpper().Contains("PASSIVO"))
				contaAtual.tipo_natureza_conta = "P";
			else if (naturezaContaNome.ToUpper().Contains("RECEITA"))
				contaAtual.tipo_natureza_conta = "R";
			else if (naturezaContaNome.ToUpper().Contains("CUSTO"))
				contaAtual.tipo_natureza_conta = "C";
			else if (naturezaContaNome.ToUpper().Contains("DESPESA") || naturezaContaNome.ToUpper().Contains("GASTO"))
				contaAtual.tipo_natureza_conta = "D";
			else if (naturezaContaNome.ToUpper().Contains("RESULTADO"))
				contaAtual.tipo_natureza_conta = "T";
			else if (naturezaContaNome.ToUpper().Contains("PL") ||
			         naturezaContaNome.ToUpper().RemoveAcentos().Contains("LIQ"))
				contaAtual.tipo_natureza_conta = "L";

			if (View.IsAddingNew)
			{
				string[] codigos = codigoContaLabel.Content.ToString().Split('.');
				// Four segments mean the third-level handler already chose the fourth level, so it
				// is read back from the label.
				if (codigos.Length == 4)
				{
					contaAtual.nume_nivel_quarto = Int16.Parse(codigos[3]);
				}
				else
				{
					short? maiorNumero = null;
					if (novoSegundoRadioButton.IsChecked.Value)
					{
						var grupoAtual = contaAtual;
						// The whole set is loaded with ToList before filtering, so the predicate
						// runs in memory; Max over the nullable column returns null when no group
						// matches.
						maiorNumero = Contexto.cash_conta_operacional.ToList().Where(p =>
								p.nume_nivel_primeiro == grupoAtual.nume_nivel_primeiro && !p.nume_nivel_segundo.EstaNuloOuZero() &&
						     p.nume_nivel_terceiro.EstaNuloOuZero())
							.Max(p => p.nume_nivel_segundo);
						// With existing groups 3.1 and 3.2 under first level 3, the maximum is 2
						// and the new group becomes 3.3; with none it becomes 3.1.
						if (maiorNumero.EstaNuloOuZero()) maiorNumero = 0;
						contaAtual.nume_nivel_segundo = 
							(short?)(maiorNumero + 1);
						
						contaAtual.nume_codigo_extendido = grupoAtual.nume_nivel_primeiro + "." + contaAtual.nume_nivel_segundo;
					}
					else if (novoTerceiroRadioButton.IsChecked.Value)
					{
						var grupoAtual = contaAtual;
						// Looks for third-level groups under the same first and second level;
						// existing 1.2.01 and 1.2.03 give 1.2.04.
						var maiorExiste = Contexto.cash_conta_operacional.ToList().Where(p =>
								p.nume_nivel_primeiro == grupoAtual.nume_nivel_primeiro &&
							    p.nume_nivel_segundo == grupoAtual.nume_nivel_segundo &&
							     !p.nume_nivel_terceiro.EstaNuloOuZero() && p.nume_nivel_quarto == 0)
							.Max(p => p.nume_nivel_terceiro);
						
						if (!maiorExiste.HasValue) maiorExiste = 0;
						contaAtual.nume_nivel_terceiro = (short?) (maiorExiste + 1);
						contaAtual.nume_codigo_extendido = grupoAtual.nume_nivel_primeiro + "." + grupoAtual.nume_nivel_segundo + "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
					}
				}
			}

			// Recomputed from all levels and assigned last, so it replaces any extended code set
			// in the branches above; levels 1, 2, 3, 15 give "1.2.03.0015", while 1, 0, null, 0
			// gives "1".
			var numeroExtendido = contaAtual.nume_nivel_primeiro.ToString();
			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				numeroExtendido += "." + contaAtual.nume_nivel_segundo;
			if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero())
				numeroExtendido += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
			if (contaAtual.nume_nivel_quarto != 0)
				numeroExtendido += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');

			contaAtual.nume_codigo_extendido = numeroExtendido;

			return true;
		}

		public bool DepoisDeGravar(bool isInsercao, object item)
		{
			var grupoAtual = View.CurrentItem as cash_conta_operacional;
			// After a group (fourth level zero) is saved, a simulated Escape key press is sent.
			if (grupoAtual.nume_nivel_quarto == 0)
				KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
			return true;
		}

		public bool AoCancelar()
		{
			return true;
		}

		public bool AoAlterarOuIncluir()
		{
			// Editing keeps the hierarchy fixed, so the new/existing choices are disabled again.
			if (!View.IsAddingNew)
			{
				existenteSegundoRadioButton.IsEnabled = novoSegundoRadioButton.IsEnabled = false;
				existenteTerceiroRadioButton.IsEnabled = novoTerceiroRadioButton.IsEnabled = false;
			}
			return true;
		}

		public void AlteracaoEncerrada()
		{
		}
		private void NovoSegundoRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			// Checked can be raised while the XAML is still loading, before the named controls are
			// assigned; the null check returns early then.
			if (segundoNivelComboBox == null) return;

			segundoNivelComboBox.Visibility = terceiroNivelStackPanel.Visibility = contaAnaliticaStackPanel.Visibility = TipoFixaVariavelStackPanel.Visibility = Visibility.Collapsed;
			// Only while adding is the entity itself reset; when editing, the handler only changes
			// visibility.
			if (View.IsAddingNew)
			{
				tituloContaStackPanel.Visibility = Visibility.Collapsed;
				// Clearing the third and fourth levels makes this entry a new subgroup.
				var contaAtual = View.CurrentItem as cash_conta_operacional;
				contaAtual.nume_nivel_terceiro = null;
				contaAtual.nume_nivel_quarto = 0;
				if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
					codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			}
			nomeSegundoTextBox.Visibility = Visibility.Visible;
			nomeSegundoTextBox.Focus();
		}

		private void ExistenteSegundoRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			// Switches back to choosing an existing second-level group from the combo.
			if (segundoNivelComboBox == null) return;

			nomeSegundoTextBox.Visibility = Visibility.Collapsed;
			segundoNivelComboBox.Visibility = contaAnaliticaStackPanel.Visibility = TipoFixaVariavelStackPanel.Visibility = Visibility.Visible;
			segundoNivelComboBox.IsEnabled = true;
		}

		private void NovoTerceiroRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			if (terceiroNivelComboBox == null) return;

			// Unlike the second-level handler, this clears the third and fourth levels even when
			// not adding.
			terceiroNivelComboBox.Visibility = contaAnaliticaStackPanel.Visibility = TipoFixaVariavelStackPanel.Visibility = novaContaStackPanel.Visibility = Visibility.Collapsed;
			if (View.IsAddingNew) tituloContaStackPanel.Visibility = Visibility.Collapsed;

			cash_conta_operacional contaAtual = View.CurrentItem as cash_conta_operacional;
			contaAtual.nume_nivel_terceiro = null;
			contaAtual.nume_nivel_quarto = 0;
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			// The label shows only the parent path, for example "1.2", until AntesDeGravar assigns
			// the new third level.
			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			nomeTerceiroTextBox.Visibility = Visibility.Visible;
			nomeTerceiroTextBox.Focus();
		}

		private void existenteTerceiroRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			if (terceiroNivelComboBox == null) return;

			// Restores the combo and the panels for choosing an existing third-level group.
			nomeTerceiroTextBox.Visibility = Visibility.Collapsed;
			tituloContaStackPanel.Visibility = terceiroNivelComboBox.Visibility = contaAnaliticaStackPanel.Visibility = TipoFixaVariavelStackPanel.Visibility = Visibility.Visible;
		}

		private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Opens the cost-centre list as a modal popup that writes its selection back into
			// centroCustoComboBox.
			ListaCentroDeCustos centroDeCustos = new ListaCentroDeCustos();
			centroDeCustos.ListaBaseTela.AbertaComoPopup = true;
			centroDeCustos.ListaBaseTela.ComboBoxRetornoPesquisa = centroCustoComboBox;
			centroDeCustos.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);
			Popup popup = new Popup(centroDeCustos, Window.GetWindow(this));
			popup.ShowDialog();
		}

		private void primeiroNivelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (View == null) return;
			if (!View.IsAddingNew) return;
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			if (contaAtual == null || primeiroNivelComboBox.SelectedValue == null) return;

			// Reads the level from SelectedValue rather than the entity; a value that does not
			// parse gives 0.
			Int16.TryParse(primeiroNivelComboBox.SelectedValue.ToString(), out var codigoPrimeiroNivel);

			segundoNivelComboBox.ItemsSource =
				new ItensContaOperacional(
						p => p.nume_nivel_primeiro == codigoPrimeiroNivel && !p.nume_nivel_segundo.EstaNuloOuZero() &&
						     p.nume_nivel_terceiro.EstaNuloOuZero(), 2).ListaItens;
			// With no second-level groups under the chosen first level, the user can only create a
			// new one, so the existing option is disabled and the name box shown.
			if (segundoNivelComboBox.Items.Count == 0)
			{
				novoSegundoRadioButton.IsChecked = true;
				existenteSegundoRadioButton.IsEnabled = false;
				segundoNivelComboBox.Visibility = Visibility.Collapsed;
				nomeSegundoTextBox.Visibility = Visibility.Visible;
			}
			else
			{
				novoSegundoRadioButton.IsEnabled = true;
				existenteSegundoRadioButton.IsEnabled = true;
				existenteSegundoRadioButton.IsChecked = true;
				segundoNivelComboBox.Visibility = Visibility.Visible;
				nomeSegundoTextBox.Visibility = Visibility.Collapsed;
			}
			// The label is rebuilt from the entity values, so it reflects whatever levels the
			// bindings have written so far.
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero() && contaAtual.nume_nivel_terceiro != -1)
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
			if (contaAtual.nume_nivel_quarto != 0)
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');
		}

		private void SegundoNivelComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
		{
			if (View == null) return;
			if (!View.IsAddingNew) return;
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			if (contaAtual == null || segundoNivelComboBox.SelectedValue == null) return;

			Int16.TryParse(segundoNivelComboBox.SelectedValue.ToString(), out var codigoSegundoNivel);

			// Raised on SourceUpdated, after the binding has written the selection, so the filter
			// uses the entity's own first and second levels.
			terceiroNivelComboBox.ItemsSource =
				new ItensContaOperacional(
						p => p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro &&
						     p.nume_nivel_segundo == contaAtual.nume_nivel_segundo &&
						     !p.nume_nivel_terceiro.EstaNuloOuZero() && p.nume_nivel_quarto == 0, 3).ListaItens;

			// Same rule as the second level: with no third-level groups, only creating a new one
			// is offered.
			if (terceiroNivelComboBox.Items.Count == 0)
			{
				novoTerceiroRadioButton.IsChecked = true;
				existenteTerceiroRadioButton.IsEnabled = false;
				terceiroNivelComboBox.Visibility = Visibility.Collapsed;
				nomeTerceiroTextBox.Visibility = Visibility.Visible;
			}
			else
			{
				novoTerceiroRadioButton.IsEnabled = true;
				existenteTerceiroRadioButton.IsEnabled = true;
				existenteTerceiroRadioButton.IsChecked = true;
				terceiroNivelComboBox.Visibility = Visibility.Visible;
				nomeTerceiroTextBox.Visibility = Visibility.Collapsed;
			}

			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero() && contaAtual.nume_nivel_terceiro != -1)
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
			if (contaAtual.nume_nivel_quarto != 0)
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');
		}

		private void TerceiroNivelComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
		{
			if (View == null) return;
			if (!View.IsAddingNew) return;
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			if (contaAtual == null) return;

			if (terceiroNivelComboBox.SelectedValue == null) return;

			novaContaStackPanel.Visibility = Visibility.Visible;
			// This Max runs as a query against the context; siblings sharing all three levels,
			// such as 1.2.03.0007, yield 7, and the new account gets 8.
			short maiorNumeroQuarto = Contexto.cash_conta_operacional
				.Where(p => p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro && p.nume_nivel_segundo == contaAtual.nume_nivel_segundo &&
				            p.nume_nivel_terceiro == contaAtual.nume_nivel_terceiro)
				.Max(p => p.nume_nivel_quarto);

			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			if (View.IsAddingNew)
			{
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
				codigoContaLabel.Content += "." + (maiorNumeroQuarto + 1).ToString().PadLeft(4, '0');
				// The fourth level is written to both the label and the entity, so AntesDeGravar
				// finds four label segments and reuses it.
				contaAtual.nume_nivel_quarto = (short) (maiorNumeroQuarto + 1);
			}
				

			if (View.IsAddingNew)
			{
				// The next reduced code is one above the largest numeric code in use; for "15",
				// "102" and "x" the result is "103".
				List<cash_conta_operacional> contasComCodigoReduzido = Contexto.cash_conta_operacional.Where(p => !string.IsNullOrEmpty(p.nume_codigo_reduzido)).ToList();
				int codigoReduzido = 0;
				int maiorCodigoReduzido = 0;

				foreach (cash_conta_operacional conta in contasComCodigoReduzido)
				{
					// TryParse sets the value to 0 on failure, so non-numeric codes never raise
					// the maximum.
					int.TryParse(conta.nume_codigo_reduzido, out codigoReduzido);
					if (maiorCodigoReduzido < codigoReduzido)
						maiorCodigoReduzido = codigoReduzido;
				}

				contaAtual.nume_codigo_reduzido = (maiorCodigoReduzido + 1).ToString();
			}
		}
		
		private void TipoFixaRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			// Stores the fixed/variable choice directly on the current entity as "F"; the variable
			// handler below stores "V".
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			contaAtual.tipo_fixa_variavel = "F";
		}

		private void TipoVariavelRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			contaAtual.tipo_fixa_variavel = "V";
		}
	}
}
