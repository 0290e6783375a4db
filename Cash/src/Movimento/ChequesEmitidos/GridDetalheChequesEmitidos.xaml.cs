/*
 * Detail form for an issued own cheque (cash_cheque_proprio), driven by a grid host through the
 * IDetalheGrid members. InicializaNovo adds a row to the shared collection view and fills its
 * defaults. The handlers then read and write View.CurrentItem, so they act on whichever row that
 * view has current. Before saving, AntesDeGravar rejects a non-positive value or a number already
 * used on the same account, requires the split (rateio) dialog to finish, copies the payee name,
 * and advances the account's next cheque number. The payee type combo switches which payee inputs
 * are visible, and the search buttons open list popups that write their choice back into a combo
 * box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Cadastro.BancosCaixa;
using Cash.Cadastro.Financeiro.EmitenteCheque;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Utilitarios;

namespace Cash.Movimento.ChequesEmitidos
{
	/// <summary>
	/// Interaction logic for ChequesEmitidos.xaml
	/// </summary>
	public partial class GridDetalheChequesEmitidos : UserControl, IDetalheGrid
	{
		/// <summary>
		/// Collection view whose current item every handler reads and edits.
		/// </summary>
		private BindingListCollectionView View;
		/// <summary>
		/// Entity context shared with the caller: lookups and split deletions go through it, and
		/// only RateiosButtonOnClick saves it from here.
		/// </summary>
		private CashEntidades Contexto;

		public GridDetalheChequesEmitidos(CashEntidades contexto, BindingListCollectionView view)
		{
			// Assigned before InitializeComponent, so the bindings created there already see the
			// cheque set.
			DataContext = contexto.cash_cheque_proprio;
			Contexto = contexto;
			InitializeComponent();
			ErrosValidacao = new List<string>();
			View = DetalheChequesEmitidos.View;

			// An existing cheque that is the origin of a current-account transfer hides the split
			// button; a new cheque, or one with no such transfer, keeps it.
			var itemAtual = View.CurrentItem as cash_cheque_proprio;
			if (itemAtual != null)
			{
				if (Contexto.cash_conta_corrente_transferencia.Any(p => p.codi_cheque_proprio_origem == itemAtual.codi_cheque_proprio))
					rateioButton.Visibility = Visibility.Collapsed;
			}

			// The filter keeps employees with a code above zero; the third argument is true unless
			// the company parameter RestringirAcessoSomenteFuncionarioLogado is "S".
			funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.RestringirAcessoSomenteFuncionarioLogado) != "S").ListaItens;
			// Only active relationships whose type string contains "F" are offered.
			relacionamentoComboBox.ItemsSource = new RelacionamentosItem(relac => relac.tipo_relacionamento.Contains("F") && relac.stat_ativo, "").ListaItens;
		}

		public System.Enum PermissaoTela
		{
			get { return Permissoes.Cash_Movimento_ChequesPropriosTL; }
		}

		public List<string> ErrosValidacao { get; set; }

		public BindingListCollectionView ViewAtual
		{
			get { return View; }
		}

		#region IDetalheGrid Members

		public Panel ContainerCampos
		{
			get { return camposGrid; }
		}

		public UIElement PrimeiroCampo
		{
			get { return emitenteComboBox; }
		}

		public void InicializaNovo(object itemPrevio)
		{
			// AddNew makes the new cheque the current item, which the rest of the form then edits;
			// both dates default to today and the value to zero.
			cash_cheque_proprio c = View.AddNew() as cash_cheque_proprio;
			c.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
			c.data_emissao = c.data_vencimento = DateTime.Today;
			c.valo_cheque_proprio = decimal.Zero;

			// When the filter screen has an account chosen, the cheque is tied to it, its number
			// is taken from that account's next number, and the account combo is locked; with 0
			// the user picks the account.
			if (SelecaoFiltroChequesEmitidos.ContaBancariaAtual > 0)
			{
				c.codi_banco_caixa = SelecaoFiltroChequesEmitidos.ContaBancariaAtual;
				// Passing nulls works because the handler uses only the current item.
				ContasBancoComboBox_OnSourceUpdated(null, null);
				bancoCaixaComboBox.defineEditavel(false);
			}

			// Every visibility change of the emitter combo moves focus to it.
			PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();

			KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
		}

		/// <summary>
		/// Returns false to block the save, after showing a message and focusing the field at
		/// fault; true lets the host save.
		/// </summary>
		public bool AntesDeGravar()
		{

			// Zero is refused as well; a negative typed value has normally already been made
			// positive by ValorChequeTextBox_OnTextChanged.
			if ((View.CurrentItem as cash_cheque_proprio).valo_cheque_proprio <= 0)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do cheque não pode ser negativo ou 0,00. Por favor, verifique.",
				                           CorFundo.VERMELHO);
				valorChequeTextBox.Focus();
				return false;
			}

			cash_cheque_proprio chequeAtual = View.CurrentItem as cash_cheque_proprio;
			// The whole cheque set is checked in memory, and the current cheque is excluded by its
			// own code, so re-saving an edited cheque does not clash with itself. Example: if
			// account 3 already has cheque 120, another 120 on account 3 is refused, but 120 on
			// account 4 passes.
			List<cash_cheque_proprio> lista = Contexto.cash_cheque_proprio.ToList();

			if (lista.Any(p => p.codi_banco_caixa == chequeAtual.codi_banco_caixa && p.nume_cheque_proprio == chequeAtual.nume_cheque_proprio
			                   && p.codi_cheque_proprio != chequeAtual.codi_cheque_proprio))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um cheque de mesmo número e mesma conta lançado. Por favor, verifique.",
				                           CorFundo.VERMELHO);
				bancoCaixaComboBox.Focus();
				return false;
			}

			//  válida rateios
			SelecaoRateio selecao = new SelecaoRateio(Window.GetWindow(this), View.CurrentItem as cash_cheque_proprio);
			bool rateadoSucesso = false;

			selecao.SelecaoSucesso += (c, e) =>
				{
					// Splits worth more than zero are attached to the cheque; then any split on
					// the cheque whose code is not in the dialog's list is deleted from the
					// context and detached.
					foreach (cash_cheque_proprio_rateio geralChequeProprioRateio in selecao.Rateios.Where(p => p.valo_rateio > decimal.Zero))
					{
						(View.CurrentItem as cash_cheque_proprio).cash_cheque_proprio_rateio.Add(geralChequeProprioRateio);
					}

					foreach (cash_cheque_proprio_rateio geralChequeProprioRateio in (View.CurrentItem as cash_cheque_proprio).cash_cheque_proprio_rateio.ToList())
					{
						if (!selecao.Rateios.ToList().Exists(p => p.codi_cheque_proprio_rateio == geralChequeProprioRateio.codi_cheque_proprio_rateio))
						{
							Contexto.cash_cheque_proprio_rateio.DeleteObject(geralChequeProprioRateio);
							(View.CurrentItem as cash_cheque_proprio).cash_cheque_proprio_rateio.Remove(geralChequeProprioRateio);
						}
					}

					selecao.Close();
					rateadoSucesso = true;
				};

			selecao.ShowDialog();

			if (!rateadoSucesso)
			{
				MensagemAlerta.Exibe("O rateio não foi concluído. É necessário concluir o rateio antes de salvar a conta corrente.",
				                           CorFundo.VERMELHO);

				valorChequeTextBox.Focus();
				return false;
			}

			// For "U" and "R" the stored name is copied from the chosen employee or relationship.
			// Other types keep the typed name. For "U" a missing employee is refused with a message;
			// for "R" First throws when no row matches, including when no payee is selected.
			switch (chequeAtual.tipo_favorecido)
			{
				case "U":

					geral_funcionario funcionario = Contexto.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == chequeAtual.codi_funcionario);
					if (funcionario == null)
					{
						MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", É necessário selecionar o funcionário favorecido. Por favor, verifique.",
						                           CorFundo.VERMELHO);
						funcionarioComboBox.Focus();
						return false;
					}
					chequeAtual.nome_favorecido = funcionario.nome_funcionario;

					break;
				case "R":

					chequeAtual.nome_favorecido = Contexto.geral_relacionamento.First(p => p.codi_relacionamento == chequeAtual.codi_relacionamento).nome_razao_social;

					break;
			}

			// First throws if the cheque's account has no row in the context.
			cash_banco_caixa book = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == chequeAtual.codi_banco_caixa);

			// Example: with next number 120, cheque 120 makes it 121, while cheque 100 leaves it
			// at 120.
			if (book.nume_cheque_proximo <= chequeAtual.nume_cheque_proprio)
				//número do cheque será automaticamente incrementado apenas se o cheque usado for igual ou maior ao próximo número disponível na conta bancária
				book.nume_cheque_proximo = chequeAtual.nume_cheque_proprio + 1;

			return true;
		}

		public bool DepoisDeGravar(bool isInsercao, object item)
		{
			return false;
		}

		public bool AoCancelar()
		{
			return true;
		}

		public bool AoAlterarOuIncluir()
		{
			return true;
		}

		public void AlteracaoEncerrada()
		{
		}

		#endregion

		/// <summary>
		/// Splits can be edited only outside edit mode, and both read-only checks must pass.
		/// </summary>
		private void RateiosButtonOnClick(object sender, RoutedEventArgs e)
		{
			if (!dataEmissaoTextBox.IsReadOnly)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.",
				                     CorFundo.AMARELO);

				return;
			}

			if (!valorChequeTextBox.IsReadOnly)
			{
				MensagemAlerta.Exibe("Para efetuar rateios, é necessário sair do modo de alteração, gravando ou cancelando as alterações efetuadas.",
				                     CorFundo.AMARELO);

				valorChequeTextBox.Focus();

				return;
			}

			// Same merge as in AntesDeGravar, but here the context is saved at once inside the
			// success handler, and nothing happens if the dialog closes without success.
			SelecaoRateio selecao = new SelecaoRateio(Window.GetWindow(this), View.CurrentItem as cash_cheque_proprio);

			selecao.SelecaoSucesso += (c, n) =>
				{
					foreach (cash_cheque_proprio_rateio geralChequeProprioRateio in selecao.Rateios.Where(p => p.valo_rateio > decimal.Zero))
					{
						(View.CurrentItem as cash_cheque_proprio).cash_cheque_proprio_rateio.Add(geralChequeProprioRateio);
					}

					foreach (cash_cheque_proprio_rateio geralChequeProprioRateio in (View.CurrentItem as cash_cheque_proprio).cash_cheque_proprio_rateio.ToList())
					{
						if (!selecao.Rateios.ToList().Exists(p => p.codi_cheque_proprio_rateio == geralChequeProprioRateio.codi_cheque_proprio_rateio))
						{
							Contexto.cash_cheque_proprio_rateio.DeleteObject(geralChequeProprioRateio);
							(View.CurrentItem as cash_cheque_proprio).cash_cheque_proprio_rateio.Remove(geralChequeProprioRateio);
						}
					}

					Contexto.SaveChanges();
					selecao.Close();
				};

			selecao.ShowDialog();
		}

		/// <summary>
		/// A negative value that parses is written back as its absolute value, e.g. "-50" becomes
		/// 50 on the current cheque; text that does not parse is left untouched.
		/// </summary>
		private void ValorChequeTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			decimal r = decimal.Zero;
			if (decimal.TryParse(valorChequeTextBox.Text, out r) && r < decimal.Zero)
				(View.CurrentItem as cash_cheque_proprio).valo_cheque_proprio = r * decimal.MinusOne;
		}

		private void ContasBancoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
		{
			ListaBancosCaixa lista = new ListaBancosCaixa();
			lista.ListaBaseTela.AbertaComoPopup = true;
			// The popup list writes the chosen row back into this combo, building items of the
			// given type; the other search buttons follow the same pattern.
			lista.ListaBaseTela.ComboBoxRetornoPesquisa = bancoCaixaComboBox;
			lista.ListaBaseTela.TipoComboBoxItem = typeof (BancoCaixaItem);

			Popup popup = new Popup(lista, Window.GetWindow(this));

			popup.ShowDialog();
		}

		private void FuncionarioPesquisaButton_Click(object sender, RoutedEventArgs e)
		{
			ListaFuncionarios listaFuncionarios = new ListaFuncionarios();
			listaFuncionarios.ListaBaseTela.AbertaComoPopup = true;
			listaFuncionarios.ListaBaseTela.ComboBoxRetornoPesquisa = funcionarioComboBox;
			listaFuncionarios.ListaBaseTela.TipoComboBoxItem = typeof (FuncionariosItem);

			Popup popup = new Popup(listaFuncionarios, Window.GetWindow(this));

			popup.ShowDialog();
		}

		private void RelacionamentoPesquisaButton_Click(object sender, RoutedEventArgs e)
		{
			ListaRelacionamentos listaRelacionamentos = new ListaRelacionamentos('F');
			listaRelacionamentos.ListaBaseTela.AbertaComoPopup = true;
			listaRelacionamentos.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
			listaRelacionamentos.ListaBaseTela.TipoComboBoxItem = typeof (RelacionamentosItem);

			Popup popup = new Popup(listaRelacionamentos, Window.GetWindow(this));

			popup.ShowDialog();
		}

		private void TipoFavorecidoComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The handler can fire while InitializeComponent builds the controls, before View or
			// the relationship combo exist, so it returns early then; an empty selection also
			// changes nothing.
			if (View == null || relacionamentoComboBox == null) return;
			if (e.AddedItems.Count == 0)
				return;
			object itemBindado = e.AddedItems[0];

			// "R" shows the relationship inputs, "U" the employee inputs, and "N" only the
			// free-text name; any other key leaves visibility as it is.
			switch ((itemBindado as ItemCaixaCombinacao).chaveCaractere)
			{
				case "R":
					relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Visible;
					nome_favorecidoTextBox.Visibility = funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Collapsed;

					break;
				case "N":
					relacionamentoComboBox.Visibility = funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility =
						relacionamentoPesquisaButton.Visibility = Visibility.Collapsed;
					nome_favorecidoTextBox.Visibility = Visibility.Visible;

					break;
				case "U":
					funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Visible;
					nome_favorecidoTextBox.Visibility = relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Collapsed;

					break;
			}
		}

		private void ContasBancoComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
		{
			// Whenever an account is set, the cheque number is overwritten with that account's
			// next number; First throws if the account code has no matching row.
			if ((View.CurrentItem as cash_cheque_proprio).codi_banco_caixa != null)
			{
				short? codigoBanco = (View.CurrentItem as cash_cheque_proprio).codi_banco_caixa;
				cash_banco_caixa book = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == codigoBanco);

				(View.CurrentItem as cash_cheque_proprio).nume_cheque_proprio = book.nume_cheque_proximo;
			}
		}

		private void GridDetalheChequesEmitidos_OnLoaded(object sender, RoutedEventArgs e)
		{
			var cheque = View.CurrentItem as cash_cheque_proprio;

			// The cancelled label shows only for cancelled cheques, and the printed label stays
			// visible only when the cheque is both printed and cancelled.
			if (!TrataBooleano.EhVerdadeiro(cheque.stat_cancelado)) canceladoLabel.Visibility = Visibility.Collapsed;
			if (!TrataBooleano.EhVerdadeiro(cheque.stat_impresso) || !TrataBooleano.EhVerdadeiro(cheque.stat_cancelado)) impressoLabel.Visibility = Visibility.Collapsed;
		}

		private void EmitentePesquisaButton_Click(object sender, RoutedEventArgs e)
		{
			ListaEmitenteCheque emitenteCheque = new ListaEmitenteCheque();
			emitenteCheque.ListaBaseTela.AbertaComoPopup = true;
			emitenteCheque.ListaBaseTela.ComboBoxRetornoPesquisa = emitenteComboBox;
			emitenteCheque.ListaBaseTela.TipoComboBoxItem = typeof (EmitenteChequeItem);

			Popup popup = new Popup(emitenteCheque, Window.GetWindow(this));

			popup.ShowDialog();
		}

		private void nome_favorecidoTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{

		}
	}
}
