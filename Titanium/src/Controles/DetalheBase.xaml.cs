/*
 * Hosts a record's detail form inside a shared frame with a title, save, edit, insert and cancel
 * buttons, and drives it through view, edit and insert modes. inicializaBanco must run first: it
 * stores the context and collection view and takes the first child of GridDetalheDados as the
 * form, which every other method then reaches through IDetalheGrid for its hooks
 * (AoAlterarOuIncluir, AntesDeGravar, DepoisDeGravar, AoCancelar), field container and error list.
 * Editing an existing record holds a lock from Trava, renewed by button clicks and checked by a
 * 14-second timer; leaving edit mode releases it. Saving validates, commits through the view,
 * saves the ObjectContext and then closes, stays open or restarts insertion according to the mode
 * flags.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;
using Action = System.Action;
using Timer = System.Timers.Timer;
using Window = System.Windows.Window;
using UserControl = System.Windows.Controls.UserControl;

namespace Titanium.Controles
{
	public partial class DetalheBase : UserControl
	{
		public int OrdemItem;
		/// <summary>
		/// Entity context set by inicializaBanco; used to save and to reload records from the store
		/// with RefreshMode.StoreWins, which overwrites unsaved edits on the reloaded object.
		/// </summary>
		public ObjectContext Contexto;
		/// <summary>
		/// The form hosted in GridDetalheDados, captured by inicializaBanco; every method casts it
		/// to IDetalheGrid or UserControl, so member access on it throws NullReferenceException
		/// until that call has run.
		/// </summary>
		private object GridDetalheEspecifico = null;
		/// <summary>
		/// Collection view of the records; its CurrentItem is the record shown, locked and
		/// cancelled, and PageUp/PageDown move through it.
		/// </summary>
		public BindingListCollectionView View;
		/// <summary>
		/// True from a successful entraEdicao(true) until edit mode is left; the lock timer, the
		/// lock renewal on button clicks, F9 saving and Return handling all test it.
		/// </summary>
		public bool EstaEditando = false;
		/// <summary>
		/// When set, a successful insertion simulates F5 and closes the window instead of clearing
		/// the panel or starting another insertion.
		/// </summary>
		public bool FechaAposInsercao = false;
		/// <summary>
		/// When set, saving keeps the panel open: an edited record gets focus on its first field
		/// again, and an insertion with no ListaBase in the owner window is not cancelled.
		/// </summary>
		public bool FicaAbertoAposGravacao = false;
		/// <summary>
		/// Static, so shared by every DetalheBase instance: holds the last inserted record, set
		/// after a successful insert and cleared by Cancel or when FechaAposInsercao closes the
		/// window.
		/// </summary>
		public static object ItemInserido;
		/// <summary>
		/// Checks every 14 seconds whether the lock on the record being edited is still held by the
		/// logged user.
		/// </summary>
		public Timer VerificaTravasTimer;
		/// <summary>
		/// Set after the first Loaded so the lock-renewing Click handlers are attached to the
		/// buttons only once, even if Loaded fires again.
		/// </summary>
		private bool botoesRenovamTrava = false;

		/// <summary>
		/// Reads and writes the title label's content; iniciaInsercao reads it to build the
		/// "Inclusão de ..." title.
		/// </summary>
		public String Titulo
		{
			get { return labelTitulo.Content.ToString(); }
			set { labelTitulo.Content = value; }
		}

		public static event EventHandler TelaDetalheFechada;

		/// <summary>
		/// Starts with an empty subtitle and the insert button hidden, and routes PageUp, PageDown
		/// and F12 through DetalheBase_KeyDown.
		/// </summary>
		public DetalheBase()
		{
			InitializeComponent();

			labelSubTitulo.Content = "";
			incluirButton.Visibility = Visibility.Collapsed;
			// Escape pressed while alterarButton has focus is forwarded to
			// UserControl_PreviewKeyDown, the same shortcut search used for the rest of the panel.
			alterarButton.PreviewKeyDown += (sender, args) =>
			                                 {
				                                 if (args.Key == Key.Escape)
					                                 UserControl_PreviewKeyDown(sender, args);
			                                 };
			KeyDown += DetalheBase_KeyDown;

			// System.Timers.Timer raises Elapsed on a thread-pool thread, so the UI work below is
			// marshalled through Dispatcher.Invoke. Enabling it here starts the 14000 ms cycle at
			// construction; entraEdicao starts and stops it around edits.
			VerificaTravasTimer = new Timer();
			VerificaTravasTimer.Interval = 14000;
			VerificaTravasTimer.Enabled = true;
			VerificaTravasTimer.Elapsed += (b, c) =>
			{
				// With no current record there is nothing locked to check.
				if (View.CurrentItem == null)
					return;
				// Only an existing record in edit mode is checked, since new records are never
				// locked. When PossuiTrava reports the user no longer holds the lock, the edit is
				// cancelled as a Cancel click would cancel it and the user is told the edit time
				// expired.
				if (EstaEditando && !EstaInserindo && !Titanium.Utilitarios.Trava.PossuiTrava(View.CurrentItem, Login.UsuarioRegistrado.codi_usuario))
					Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
					                                                        {
						                                                        Console.WriteLine(View.CurrentItem.GetType().ToString());
																				cancelarButton_OnClick(null, null);
						                                                        MessageBox.Show("Tempo de alteração de item expirado.");
					                                                        }));
			};
		}

		/// <summary>
		/// Lets callers set the title font size; inicializaBanco may also change it to 16.
		/// </summary>
		public void TamanhoFonteTituloDetalheBase(int tamanho)
		{
			this.labelTitulo.FontSize = tamanho;
		}

		/// <summary>
		/// Key.Prior and Key.Next are PageUp and PageDown: they move the view's current record by
		/// one, staying put on the first or last item, and the key is marked handled even at the
		/// ends. F12 opens the calculator as a modal dialog.
		/// </summary>
		private void DetalheBase_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Prior)
			{
				if (this.View.CurrentPosition > 0)
					this.View.MoveCurrentToPrevious();
				e.Handled = true;
			}
			if (e.Key == Key.Next)
			{
				if (this.View.CurrentPosition < this.View.Count - 1)
					this.View.MoveCurrentToNext();
				e.Handled = true;
			}
			if (e.Key == Key.F12)
			{
				e.Handled = true;
				new Titanium.Utilitarios.Calculadora().ShowDialog();
			}
		}

		/// <summary>
		/// Must run before the panel is used: stores the view and context and takes the first child
		/// of GridDetalheDados as the concrete form. The Loaded handler registered here sets
		/// initial focus, resets the error list, hooks binding validation errors and attaches lock
		/// renewal to the buttons.
		/// </summary>
		public void inicializaBanco(ObjectContext contexto, BindingListCollectionView view)
		{
			View = view;
			Contexto = contexto;
			// The form must be a UserControl implementing IDetalheGrid; its background is cleared
			// so the frame shows through.
			GridDetalheEspecifico = GridDetalheDados.Children[0];
			((UserControl) GridDetalheEspecifico).Background = Brushes.Transparent;
			((UserControl) GridDetalheEspecifico).Loaded += (b, c) =>
			{
				// Outside insertion, focus goes to the edit button when it is visible; otherwise a
				// simulated Tab moves focus forward.
				if (view.IsAddingNew)
				{
					// When adding, focus goes to the first IControleValrazo found in the field
					// container. The loop breaks after the first one.
					foreach (UIElement item in ((IDetalheGrid) GridDetalheEspecifico).ContainerCampos.FindChildren<UIElement>().OfType<IControleValrazo>())
					{
						item.Focus();
						break;
					}
				}
				else if (alterarButton.Visibility == Visibility.Visible)
					alterarButton.Focus();
				else
					KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
				((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao = new List<string>();
				// The error list is recreated just before this, so it starts empty on each load;
				// binding validation errors raised anywhere in the form's content panel then reach
				// camposGrid_Error, which keeps that list in sync.
				Validation.AddErrorHandler(((UserControl) GridDetalheEspecifico).Content as Panel, camposGrid_Error);
				// Clears any application-wide cursor override so the normal cursor shows again.
				Mouse.OverrideCursor = null;
				if (!botoesRenovamTrava)
				foreach (var bot in this.FindChildren<TitaniumButton>())
				{
					// Clicking any TitaniumButton in the panel while editing an existing record
					// requests the record lock again, which keeps it alive while the user works.
					bot.Click += (e,k) => 
					{
						if (EstaEditando && !EstaInserindo)
							Titanium.Utilitarios.Trava.SolicitaTrava(View.CurrentItem);
					};
				}
				botoesRenovamTrava = true;
				
			};
			// A title longer than 15 characters on a form narrower than 515 units drops to 16 pt,
			// e.g. a 20-character title on a form 480 wide; a width of 0, or of 515 and over,
			// keeps the font. The subtitle then copies the title's size.
			int larguraGrid = 0;
			var gridEspecifico = GridDetalheEspecifico as IDetalheGrid;
			larguraGrid = (int)(gridEspecifico as FrameworkElement).Width;
			if ((labelTitulo.Content.ToString().Length > 15) && (larguraGrid > 0) && (larguraGrid < 515 ))
				labelTitulo.FontSize = 16;
			labelSubTitulo.FontSize = labelTitulo.FontSize;

		}

		/// <summary>
		/// Tracks binding validation errors by the Label placed just before the failing control in
		/// its parent panel. The stored text is "Campo " + label content + " " + error content;
		/// Added stores it once, Removed deletes one matching copy. A control at index 0, or one
		/// not preceded by a Label, records nothing.
		/// </summary>
		void camposGrid_Error(object sender, ValidationErrorEventArgs e)
		{
			if (e.Action == ValidationErrorEventAction.Added)
			{
				// como os labels sempre são o elemento anterior do controle que tem erro, bastar buscar esse elemento na lista de filhos
				// e acrescentar na check list
				var lista = ((Control)e.OriginalSource).Parent as Panel; // pega o grid de cima
				// Starting at 1 guarantees the matched control has a previous sibling to read.
				for (int i = 1; i < lista.Children.Count; i++)
				{
					if (lista.Children[i] == e.OriginalSource)
					{
						var lb = lista.Children[i - 1] as Label;
						if (lb != null)
							if (!((IDetalheGrid)GridDetalheEspecifico).ErrosValidacao.Any(p => p == "Campo " + lb.Content + " " + e.Error.ErrorContent))
								((IDetalheGrid)GridDetalheEspecifico).ErrosValidacao.Add("Campo " + lb.Content + " " + e.Error.ErrorContent);
					}
				}
			}
			else 
				if (e.Action == ValidationErrorEventAction.Removed) 
				{

				// Builds exactly the text the Added branch stored, so List.Remove finds the entry.
				var lista = ((Control)e.OriginalSource).Parent as Panel; 
				for (int i = 1; i < lista.Children.Count; i++) 
				{
					if (lista.Children[i] == e.OriginalSource) 
					{
						var lb = lista.Children[i - 1] as Label;
						if (lb != null) 
						{
							((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Remove("Campo " + lb.Content + " " + e.Error.ErrorContent); 
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the subtitle text; the optional brushes recolor the main title label, not the
		/// subtitle.
		/// </summary>
		public void AdicionaSubTituloCabecalho(String titulo, Brush fundo = null, Brush frente = null, short tamanhoFonte = 16)
		{
			labelSubTitulo.Visibility = Visibility.Visible;
			labelSubTitulo.Content = titulo;
			if (fundo != null)
				labelTitulo.Background = fundo;
			if (frente != null)
				labelTitulo.Foreground = frente;
		}

		/// <summary>
		/// Switches to insert mode for a new record already added to the view, passing itemPrevio
		/// to the form's InicializaNovo. The title gains the "Inclusão de " prefix only once, and
		/// not at all when the save button is titled "Finalizar".
		/// </summary>
		public void iniciaInsercao(object itemPrevio = null)
		{
			if (!labelTitulo.Content.ToString().Contains("Inclusão de") && gravarButton.Titulo != "Finalizar")
				labelTitulo.Content = "Inclusão de " + Titulo;
			// EstaInserindo is set before entraEdicao so that the change-permission check and the
			// record lock are skipped for a new record.
			EstaInserindo = true;
			entraEdicao(true);
			// If edit mode was not authorised, insertion is undone and a simulated Escape is sent;
			// AvisaCancelarInclusao is cleared first, so DetalheBase_OnKeyDown, on receiving the
			// key for a new record, cancels without asking.
			if (!EdicaoAutorizada)
			{
				AvisaCancelarInclusao = false;
				EstaInserindo = false;
				KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
				return;
			}
			// Form buttons other than PesquisaButton, and icon buttons, are enabled by their
			// VisivelAoInserir flag; disabled ones are dimmed to half opacity.
			foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumButton>().Where(p => !(p is PesquisaButton)))
			{
				botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoInserir;
				botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
			}
			foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumIconeButton>())
			{
				botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoInserir;
				botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
			}
			// The edit button is hidden during insertion, and the form is then told to prepare the
			// new record.
			alterarButton.Visibility = Visibility.Collapsed;
			((IDetalheGrid)GridDetalheEspecifico).InicializaNovo(itemPrevio);
		}

		/// <summary>
		/// True while the current record is new; entraEdicao then skips permission and locking, the
		/// lock timer ignores the record, and after a save inside a Popup the next insertion
		/// starts.
		/// </summary>
		public bool EstaInserindo = false;
		/// <summary>
		/// Set by entraEdicao(true) once the permission check passes or is skipped; iniciaInsercao
		/// reads it.
		/// </summary>
		public bool EdicaoAutorizada = false;

		/// <summary>
		/// entraEdicao(true) checks the Alterar permission for existing records (skipped when
		/// inserting or AbertaModoLancamento), takes the lock, unlocks the fields and runs the
		/// form's AoAlterarOuIncluir hook; a denied permission or refused lock returns with the
		/// panel unchanged. entraEdicao(false), and a false from that hook, reach the end instead:
		/// stop the timer, release the lock, lock the fields and show the view-mode buttons.
		/// </summary>
		public void entraEdicao(Boolean EmEdicao)
		{
			if (EmEdicao)
			{
				if (!EstaInserindo && !AbertaModoLancamento)
				{
					if (!GerenciadorPermissoes.UsuarioAtualPossui(((IDetalheGrid)GridDetalheEspecifico).PermissaoTela, TipoPermissao.Alterar, Window.GetWindow(this)))
					{
						
						return;
					}
				}
				EdicaoAutorizada = true;
				if (!EstaInserindo)
				{
					// The timer starts only after the lock is granted; a refused lock returns with
					// EdicaoAutorizada already true and the panel still in view mode.
					bool ret = Titanium.Utilitarios.Trava.SolicitaTrava(View.CurrentItem);
					if (!ret)
						return;
					VerificaTravasTimer.Start();
				}
				
				gravarButton.Visibility = Visibility.Visible;
				alterarButton.Visibility = Visibility.Collapsed;
				incluirButton.Visibility = Visibility.Collapsed;
				EstaEditando = true;
				defineApenasLeitura(false, ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos);
				// Edit mode stays on only when the hook agrees. An existing record is first
				// reloaded from the store (StoreWins), so editing starts from the saved values,
				// and its buttons then follow VisivelAoAlterar.
				if (((IDetalheGrid) GridDetalheEspecifico).AoAlterarOuIncluir())
				{
					if (!EstaInserindo)
					{
						Contexto.Refresh(RefreshMode.StoreWins, View.CurrentItem);
						foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumButton>().Where(p => !(p is PesquisaButton)))
						{
							botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoAlterar;
							botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
						}
						foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumIconeButton>())
						{
							botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoAlterar;
							botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
						}
					}
					((IDetalheGrid) GridDetalheEspecifico).PrimeiroCampo.Focus();
					// After the first field is focused, a ComboBox there also gets a simulated
					// Tab.
					if (((IDetalheGrid) GridDetalheEspecifico).PrimeiroCampo is ComboBox)
						KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
					return;
				}
			}
			VerificaTravasTimer.Stop();
			VerificaTravasTimer.Enabled = false;
			Titanium.Utilitarios.Trava.LiberaTravas(View.CurrentItem, Login.UsuarioRegistrado.codi_usuario);
			gravarButton.Visibility = Visibility.Collapsed;
			alterarButton.Visibility = Visibility.Visible;
			incluirButton.Visibility = Visibility.Collapsed;
			EstaEditando = false;
			defineApenasLeitura(true, ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos);
			// Buttons return to their VisivelAoVisualizar state, the same rule UserControl_Loaded
			// applies.
			foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumButton>().Where(p => !(p is PesquisaButton)))
			{
				botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoVisualizar;
				botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
			}
			foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumIconeButton>())
			{
				botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoVisualizar;
				botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
			}
			alterarButton.Focus();
		}

		/// <summary>
		/// p = true means read-only. PesquisaButton and IControleValrazo receive !p, while
		/// TitaniumButton receives p itself, so the meaning of the argument differs per control
		/// type.
		/// </summary>
		public static void defineApenasLeitura(bool p, Panel grid)
		{
			// Walks the tree: nested Panels, a Border's Panel child, ScrollViewer and GroupBox
			// content and each TabItem's content are visited recursively, and other elements are
			// set by type. A DataGrid uses IsReadOnly directly, and a PasswordBox only loses or
			// regains focusability.
			foreach (UIElement objGenerico in grid.Children)
			{
				if (objGenerico is Panel)
					defineApenasLeitura(p, objGenerico as Panel);
				if (objGenerico is Border)
				{
					if ((objGenerico as Border).Child is Panel)
						defineApenasLeitura(p, (objGenerico as Border).Child as Panel);
				}
				if (objGenerico is ScrollViewer)
					defineApenasLeitura(p, (objGenerico as ScrollViewer).Content as Panel);
				else if (objGenerico is GroupBox)
					defineApenasLeitura(p, (objGenerico as GroupBox).Content as Panel);
				else if (objGenerico is PesquisaButton)
					(objGenerico as PesquisaButton).defineEditavel(!p);
				else if (objGenerico is TitaniumButton)
					(objGenerico as TitaniumButton).defineEditavel(p);
				else if (objGenerico is IControleValrazo)
					(objGenerico as IControleValrazo).defineEditavel(!p);
				else if (objGenerico is DataGrid)
					(objGenerico as DataGrid).IsReadOnly = p;
				else if (objGenerico is System.Windows.Controls.PasswordBox)
					(objGenerico as System.Windows.Controls.PasswordBox).Focusable = !p;
				else if (objGenerico is TabControl)
				{
					foreach (TabItem aba in (objGenerico as TabControl).Items)
						defineApenasLeitura(p, aba.Content as Panel);
				}
			}
		}

		/// <summary>
		/// Puts the panel in view mode with read-only fields and focus on the first field; unlike
		/// entraEdicao(false), it leaves the timer, the lock and the form's buttons as they are.
		/// </summary>
		public void iniciaVisualizacao(object ItemVisualizacao)
		{
			gravarButton.Visibility = Visibility.Collapsed;
			alterarButton.Visibility = Visibility.Visible;
			EstaEditando = false;
			defineApenasLeitura(true, ((IDetalheGrid) GridDetalheEspecifico).ContainerCampos);
			((IDetalheGrid) GridDetalheEspecifico).PrimeiroCampo.Focus();
		}

		/// <summary>
		/// Cancels the current operation unless the form's AoCancelar hook returns false, which
		/// keeps the panel and focuses Cancel. Editing an existing record drops back to view mode;
		/// anything else discards a pending new record and closes the panel.
		/// </summary>
		public void CancelaDetalhe()
		{
			if (!((IDetalheGrid) GridDetalheEspecifico).AoCancelar())
			{
				cancelarButton.Focus();
				return;
			}
			// Leaving edit mode releases the lock, then the StoreWins refresh overwrites unsaved
			// changes on the entity with database values and the view re-reads its items.
			if (EstaEditando && !View.IsAddingNew)
			{
				this.entraEdicao(false);
				if (View.CurrentItem != null)
					this.Contexto.Refresh(RefreshMode.StoreWins, View.CurrentItem);
				this.View.Refresh();
				((IDetalheGrid) GridDetalheEspecifico).AlteracaoEncerrada();
				if (alterarButton.Visibility == Visibility.Visible)
					alterarButton.Focus();
				else
					cancelarButton.Focus();
			}
			else
			{
				// CancelNew drops an uncommitted new item, then the host window decides how the
				// panel closes.
				View.CancelNew();
				// Inside Principal, the panel's parent sits in a Grid whose first child is the
				// list (ILista); the list is told the detail closed, with the current position as
				// Source, and the parent element is removed from the main panel.
				if (Window.GetWindow(this) is Principal)
				{
					(((this.Parent as Control).Parent as Grid).Children[0] as ILista).ListaBaseTela.Detalhe_TelaDetalheFechada(null, new RoutedEventArgs() { Source = View.CurrentPosition });
					(Window.GetWindow(this) as Principal).PainelPrincipal.Children.Remove(this.Parent as UIElement); 
				}
				else if (Window.GetWindow(this) is Popup)
				{
					// In a Popup, the owner window's first ListaBase is notified with this panel
					// as sender; with none, the popup window simply closes.
					Window wDono = Window.GetWindow(this).Owner;
					ListaBase lb = wDono.FindChildren<ListaBase>().FirstOrDefault();
					if (lb != null)
						lb.Detalhe_TelaDetalheFechada(this, null);
					else
						Window.GetWindow(this).Close();
				}
			}

		}

		/// <summary>
		/// Any key other than Return, Tab, Escape or Down marks that the user typed, which
		/// DetalheBase_OnKeyDown uses to decide whether to confirm cancelling an insertion.
		/// </summary>
		private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Return && e.Key != Key.Tab && e.Key != Key.Escape && e.Key != Key.Down) TeclaFoiPressionada = true;
			var statCtrlPressionado = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
			if (!e.Handled)
			{
				// Searches TitaniumButton, then NavegacaoButton, then TitaniumIconeButton in the
				// field container; the first visible, enabled button with a shortcut label and a
				// matching Atalho wins. A match is the key name itself (Atalho "F5" for Key.F5)
				// or, with Ctrl held, Atalho with "CTRL", "+" and spaces removed, so "Ctrl + S"
				// matches Key.S.
				var bt = ((IDetalheGrid) GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumButton>().
				                                                FirstOrDefault(p => p.atalhoLabel.Content != null &&
				                                                                    p.Visibility == Visibility.Visible && p.IsEnabled &&
				                                                                    (p.Atalho.ToUpper() == e.Key.ToString() ||
				                                                                     statCtrlPressionado &&
				                                                                     p.Atalho.ToUpper().Replace("CTRL", "").Replace("+", "").Replace(" ", "") ==
				                                                                     e.Key.ToString()));
				if (bt != null)
				{
					// The button is focused and then invoked through its UI Automation peer, which
					// raises its Click as a real click would.
					bt.Focus();
					var peer = new ButtonAutomationPeer(bt);
					var invokePattern = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
					if (invokePattern != null)
					{
						invokePattern.Invoke();
						e.Handled = true;
					}
				}
				else
				{
					var navBt = ((IDetalheGrid) GridDetalheEspecifico).ContainerCampos.FindChildren<NavegacaoButton>().FirstOrDefault(
					                                                                                                                 p => p.atalhoLabel.Content != null && p.Visibility == Visibility.Visible && p.IsEnabled &&
					                                                                                                                      (p.Atalho.ToUpper() == e.Key.ToString() ||
					                                                                                                                       statCtrlPressionado && p.Atalho.ToUpper().Replace("CTRL", "").
					                                                                                                                                 Replace("+", "").Replace(" ", "") ==
					                                                                                                                       e.Key.ToString()));
					if (navBt != null)
					{
						navBt.Focus();
						var peer = new ButtonAutomationPeer(navBt);
						var invokePattern = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
						if (invokePattern != null)
						{
							invokePattern.Invoke();
							e.Handled = true;
						}
					}
					else
					{
						var iconeBt = (((IDetalheGrid) GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumIconeButton>().FirstOrDefault(
							                                                                                                                   p => p.atalhoLabel.Content != null && p.Visibility == Visibility.Visible && p.IsEnabled &&
							                                                                                                                        (p.Atalho.ToUpper() == e.Key.ToString() ||
							                                                                                                                         statCtrlPressionado && p.Atalho.ToUpper().Replace("CTRL", "").
							                                                                                                                                   Replace("+", "").Replace(" ", "") ==
							                                                                                                                         e.Key.ToString())));
						if (iconeBt != null)
						{
							iconeBt.Focus();
							var peer = new ButtonAutomationPeer(iconeBt);
							var invokePattern = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
							if (invokePattern != null)
							{
								invokePattern.Invoke();
								e.Handled = true;
							}
						}
					}
				}
				
				// These keys are tested after the shortcut search, inside the same !e.Handled
				// block, so they are checked whether or not a button was invoked above. F9 saves
				// while editing, Insert clicks the insert button when shown, and Return enters
				// edit mode unless Cancel has focus.
				if (e.Key == Key.F9 && EstaEditando && gravarButton.Visibility == Visibility.Visible)
				{
					GravaRegistro(false);
					e.Handled = true;
				}
				else if (e.Key == Key.Insert && incluirButton.Visibility == Visibility.Visible)
				{
					incluirButton_OnClick(null, null);
					e.Handled = true;
				}
				else if (e.Key == Key.Return && !EstaEditando && alterarButton.Visibility == Visibility.Visible && !cancelarButton.IsFocused)
				{
					entraEdicao(true);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Checks bound, editable, visible controls in three passes (masked boxes, text boxes,
		/// combo boxes), adding one message per distinct failure to ErrosValidacao and remembering
		/// the first failing control of each kind. Messages name the field from NomeCampo, else
		/// from the control's Name read by reflection with its type suffix removed, or from nearby
		/// labels. Returns true only when the list, binding errors included, is empty.
		/// </summary>
		public bool VerificaValidade()
		{
			var grid = ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos;
			var erroComboBox = default(ComboBox);
			var erroTextBox = default(TextBox);
			var erroTextBoxMascarada = default(TextBoxMascarada);
			foreach (var box in grid.FindChildren<TextBoxMascarada>().Where(t => t.GetBindingExpression(TextBox.TextProperty) != null))
			{
				if (box.IsReadOnly || !box.IsVisible || !box.IsEnabled) continue;
				try
				{
					// A colon marks a time mask. "__:__:__" is the empty mask and fails only with
					// RejeitaNulo; any other 8-character text must split into hh:mm:ss within
					// 0-23, 0-59 and 0-59, so "25:10:00" fails on the hour. Text of any other
					// length stays valid.
					if (box.Text.Contains(":"))
					{
						var valida = true;
						if (box.Text != "__:__:__")
						{
							var hora = box.Text;
							if (hora.Length == 8)
							{
								int h, m, s;
								valida = Int32.TryParse(hora.Substring(0, 2), out h) && Int32.TryParse(hora.Substring(3, 2), out m) &&
								         Int32.TryParse(hora.Substring(6, 2), out s) &&
								         h >= 0 && h < 24 && m >= 0 && m < 60 && s >= 0 && s < 60;
							}
						}
						else
							if (box.RejeitaNulo && box.Text == "__:__:__") valida = false;
						// The message is built before knowing whether the value failed, and is
						// added only if it did.
						var textoErro = "";
						if (box.NomeCampo != null)
							textoErro = "O Campo " + box.NomeCampo + " NÃO está preenchido corretamente.";
						else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
						          (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
						{
							PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
							var nome = prop.GetValue(box, null).ToString().Replace("TextBoxMascarada", "");
							textoErro = "O campo " + nome + " NÃO está preenchido Corretamente.";
						}
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-" &&
						         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] is Label)
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO está preenchido corretamente.";
						else
							textoErro = "Há algum Campo que NÃO está preenchido corretamente.";
						if (!valida)
						{
							if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
								((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
							erroTextBoxMascarada = erroTextBoxMascarada ?? box;
						}
					}
					else
						if (box.Visibility == Visibility.Visible && box.Mask.Contains("##/##/"))
						{
							DateTime valida;
							DateTime.TryParse(box.Text, out valida);
							if (valida != DateTime.MinValue)
							{
								continue;
							}
							var textoErro = "";
							if (box.NomeCampo != null)
								textoErro = "O Campo " + box.NomeCampo + " NÃO está preenchido corretamente.";
							else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
							          (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
							{
								PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
								var nome = prop.GetValue(box, null).ToString().Replace("TextBoxMascarada", "");
								textoErro = "O campo " + nome + " NÃO está preenchido Corretamente.";
							}
							else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-" && (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] is Label)
								textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO está preenchido corretamente.";
							else
								textoErro = "Há algum campo de DATA que NÃO está preenchido corretamente.";

							if (box.RejeitaNulo || (!box.RejeitaNulo && box.Text.Replace("_", "").Replace("/", "").Trim() != ""))
							{
								if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
									((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
								erroTextBoxMascarada = erroTextBoxMascarada ?? box;
							}
						}
				}
				catch (Exception err)
				{
					ExcecaoValrazo.mostrarMensagem("Erro na Validação de TextBoxMascarada VerificaValidade(RejeitaNulo)", null, err);
				}

			}

			// Each TextBox check sits in its own try, so an exception shows an error and the next
			// check still runs. A hidden parent panel makes continue skip all remaining checks for
			// that box.
			foreach (var box in grid.FindChildren<TextBox>().Where(t => t.GetBindingExpression(TextBox.TextProperty) != null))
			{
				if (box.IsReadOnly || !box.IsVisible || !box.IsEnabled) continue;
				try
				{
					// RejeitaNulo fails a box whose Text is null or empty; when its label reads
					// "-", the field name is taken from the Label three positions back.
					if (box.RejeitaNulo && box.Visibility == Visibility.Visible)
					{
						var textoErro = "";
						if (box.Parent is Panel && (box.Parent as Panel).Visibility != Visibility.Visible)
						{
							continue;
						}
						if (box.NomeCampo != null)
							textoErro = "O Campo " + box.NomeCampo + " NÃO está preenchido corretamente.";
						else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
						         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
						{
							PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
							var nome = prop.GetValue(box, null).ToString().Replace("TextBox", "");
							textoErro = "O campo " + nome + " NÃO está preenchido Corretamente.";
						}
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content != "-")
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content.ToString().Replace(":", "") + " NÃO está preenchido corretamente.";
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-")
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO está preenchido corretamente.";
						else
							textoErro = "Há algum Campo que NÃO está preenchido corretamente.";

						if (String.IsNullOrEmpty(box.Text))
						{
							if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
							{
								((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
								// Here the focus target is recorded only when the message is new
								// to the list.
								erroTextBox = erroTextBox ?? box;
							}
						}
					}
				}
				catch (Exception err)
				{
					ExcecaoValrazo.mostrarMensagem("Erro na Validação de TextBox VerificaValidade(RejeitaNulo)", null, err);
				}

				try
				{
					// "R$" and "-" are stripped before decimal.TryParse, so "R$ -12" is checked as
					// " 12" and passes while letters fail; the message shows the stripped text.
					if (box.RejeitaNaoNumeros && box.Visibility == Visibility.Visible && !String.IsNullOrEmpty(box.Text))
					{
						var valor = default(decimal);
						var campoTratado = box.Text.Replace("R$", "").Replace("-", "");
						var textoErro = "";
						if (box.Parent is Panel && (box.Parent as Panel).Visibility != Visibility.Visible)
						{
							continue;
						}
						if (box.NomeCampo != null)
							textoErro = "O Campo " + box.NomeCampo + " (" + campoTratado + ") SÓ ACEITA NÚMEROS.";
						else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
						         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
						{
							PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
							var nome = prop.GetValue(box, null).ToString().Replace("TextBox", "");
							textoErro = "O campo  (" + campoTratado + ")" + nome + " SÓ ACEITA NÚMEROS.";
						}
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content != "-")
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content.ToString().Replace(":", "") + " (" + campoTratado + ") SÓ ACEITA NÚMEROS.";
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-")
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " (" + campoTratado + ") SÓ ACEITA NÚMEROS.";
						else
							textoErro = "Há algum Campo que NÃO está preenchido corretamente.";

						if (!decimal.TryParse(campoTratado, out valor))
						{
							if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
								((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
							erroTextBox = erroTextBox ?? box;
						}
					}
				}
				catch (Exception err)
				{
					ExcecaoValrazo.mostrarMensagem("Erro na Validação de TextBox VerificaValidade(RejeitaNaoNumeros)", null, err);
				}

				try
				{
					// decimal.TryParse writes 0 on failure, replacing the -1 start value, so empty
					// or non-numeric text counts as zero and fails together with negative values.
					if (box.RejeitaNegativoOuZero && box.Visibility == Visibility.Visible)
					{
						var textoErro = "";
						var valor = -1m;
						var campoTratado = box.Text.Replace("R$", "");
						decimal.TryParse(campoTratado, out valor);
						if (box.Parent is Panel && (box.Parent as Panel).Visibility != Visibility.Visible)
						{
							continue;
						}
						if (box.NomeCampo != null)
							textoErro = "O Campo " + box.NomeCampo + " NÃO pode ser negativo ou ZERO.";
						else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
						         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
						{
							PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
							var nome = prop.GetValue(box, null).ToString().Replace("TextBox", "");
							textoErro = "O campo " + nome + " NÃO pode ser negativo ou igual a ZERO.";
						}
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content != "-")
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content.ToString().Replace(":", "") + " NÃO pode ser negativo ou ZERO.";
						else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-")
							textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO pode ser negativo ou ZERO.";
						else
							textoErro = "Há algum Campo que NÃO está preenchido corretamente.";

						if (valor <= 0)
						{
							if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
								((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
							erroTextBox = erroTextBox ?? box;
						}
					}
				}
				catch (Exception err)
				{
					ExcecaoValrazo.mostrarMensagem("Erro na Validação de TextBox VerificaValidade(RejeitaNegativoOuZero)", null, err);
				}

				// Dots are removed from both the limit and the text, treating them as thousands
				// separators: with limit "1.500" and text "2.000", 2000 > 1500 fails. A limit that
				// does not parse becomes 0, and empty text is not checked.
				if (!String.IsNullOrEmpty(box.RejeitaMaiorQue))
				{
					if (box.Visibility == Visibility.Visible)
					{
						if (!String.IsNullOrEmpty(box.Text))
						{
							try
							{
								var textoErro = "";
								var valorMaximo = default(decimal);
								var valorTextBox = -1m;
								var campoTratado = box.Text.Replace("R$", "").Replace(".", "");
								decimal.TryParse(box.RejeitaMaiorQue.Replace(".", ""), out valorMaximo);
								decimal.TryParse(campoTratado, out valorTextBox);
								if (box.Parent is Panel && (box.Parent as Panel).Visibility != Visibility.Visible)
								{
									continue;
								}
								if (box.NomeCampo != null)
									textoErro = "O Campo " + box.NomeCampo + " NÃO pode ser MAIOR que " + box.RejeitaMaiorQue + ".";
								else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
								         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
								{
									PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
									var nome = prop.GetValue(box, null).ToString().Replace("TextBox", "");
									textoErro = "O campo " + nome + " NÃO pode ser MAIOR que " + box.RejeitaMaiorQue + ".";
								}
								else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content != "-")
									textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content.ToString().Replace(":", "") + " NÃO pode ser MAIOR que " + box.RejeitaMaiorQue + ".";
								else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-")
									textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO pode ser MAIOR que " + box.RejeitaMaiorQue + ".";
								else
									textoErro = "Há algum Campo que NÃO está preenchido corretamente.";

								if (valorTextBox > valorMaximo)
								{
									if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
										((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
									erroTextBox = erroTextBox ?? box;
								}
							}
							catch (Exception err)
							{
								ExcecaoValrazo.mostrarMensagem("Erro na Validação de TextBox VerificaValidade(RejeitaMaiorQue)", null, err);
							}
						}
					}
				}

				// The text loses "R$" and its dots, the limit has its dots turned into commas, and
				// text below the limit fails; empty text is not checked.
				if (!String.IsNullOrEmpty(box.RejeitaMenorQue))
				{
					if (box.Visibility == Visibility.Visible)
					{
						if (!String.IsNullOrEmpty(box.Text))
						{
							try
							{
								var textoErro = "";
								var valorMinimo = default(decimal);
								var valorTextBox = -1m;
								var campoTratado = box.Text.Replace("R$", "").Replace(".", "");
								decimal.TryParse(box.RejeitaMenorQue.Replace(".", ","), out valorMinimo);
								decimal.TryParse(campoTratado, out valorTextBox);
								if (box.Parent is Panel && (box.Parent as Panel).Visibility != Visibility.Visible)
								{
									continue;
								}
								if (box.NomeCampo != null)
									textoErro = "O Campo " + box.NomeCampo + " NÃO pode ser MENOR que " + box.RejeitaMenorQue + ".";
								else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
								         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
								{
									PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
									var nome = prop.GetValue(box, null).ToString().Replace("TextBox", "");
									textoErro = "O campo " + nome + " NÃO pode ser MENOR que " + box.RejeitaMenorQue + ".";
								}
								else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content != "-")
									textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content.ToString().Replace(":", "") + " NÃO pode ser MENOR que " + box.RejeitaMenorQue + ".";
								else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-")
									textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO pode ser MENOR que " + box.RejeitaMenorQue + ".";
								else
									textoErro = "Há algum Campo que NÃO está preenchido corretamente.";

								if (valorTextBox < valorMinimo)
								{
									if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
										((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
									erroTextBox = erroTextBox ?? box;
								}
							}
							catch (Exception err)
							{
								ExcecaoValrazo.mostrarMensagem("Erro na Validação de TextBox VerificaValidade(RejeitaMaiorQue)", null, err);
							}
						}
					}
				}
			}

			// Combo boxes bound on SelectedValue fail when RejeitaNulo is set and nothing is
			// selected; otherwise the same message is removed, so a combo fixed since the last
			// attempt stops reporting. A "-" label may also point back to a TitaniumButton, whose
			// title without "_" names the field.
			foreach (var box in grid.FindChildren<ComboBox>().Where(t => t.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedValueProperty) != null))
			{
				if (box.IsReadOnly || !box.IsVisible || !box.IsEnabled) continue;
				var textoErro = "";
				if (box.Parent is Panel && (box.Parent as Panel).Visibility != Visibility.Visible)
				{
					continue;
				}
				if (box.NomeCampo != null)
					textoErro = "O Campo " + box.NomeCampo + "  NÃO está preenchido corretamente..";
				else if (!((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box)] is Label) ||
				         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label == null)
				{
					PropertyInfo prop = box.GetType().GetProperties().First(q => q.Name == "Name");
					var nome = prop.GetValue(box, null).ToString().Replace("ComboBox", "");
					textoErro = "O campo " + nome + " NÃO está preenchido Corretamente.";
				}
				else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content != "-")
					textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content.ToString().Replace(":", "") + " NÃO está preenchido corretamente.";
				else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-" &&
				         (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] is Label)
					textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as Label).Content.ToString().Replace(":", "") + " NÃO está preenchido corretamente.";
				else if ((string)((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 1] as Label).Content == "-" &&
						 (box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] is TitaniumButton)
					textoErro = "O Campo " + ((box.Parent as Panel).Children[(box.Parent as Panel).Children.IndexOf(box) - 3] as TitaniumButton).Titulo.Replace("_", "") + " NÃO está preenchido corretamente.";
				else
					textoErro = "Há algum Campo que NÃO está preenchido corretamente.";

				if (box.RejeitaNulo && box.SelectedItem == null && box.Visibility == Visibility.Visible)
				{
					if (!string.IsNullOrEmpty(textoErro) && !((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
						((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Add(textoErro);
					erroComboBox = erroComboBox ?? box;
				}
				else if (((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any(u => u == textoErro))
				{
					((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Remove(textoErro);
				}
			}
			// The list is shown and then loses the checks' messages, so every save attempt
			// revalidates from scratch; binding errors ("Campo ...") stay until their Removed event,
			// as no new Added event comes for them. Focus goes to a TextBox first, then a masked
			// box, then a ComboBox.
			if (((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Any())
			{
				// Messages are joined one per line under the header, e.g. errors A and B give the
				// header, a blank line, A, B, and then the closing instruction.
				var aviso = ((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.Aggregate("Foram encontrados erros que impedem a gravação:\n\n", (current, erro) => current + (erro + "\n"));
				aviso += "\n\nCorrija os erros e tente gravar novamente.";
				MessageBox.Show(aviso);
				((IDetalheGrid) GridDetalheEspecifico).ErrosValidacao.RemoveAll(erro => !erro.StartsWith("Campo "));
				if (erroTextBox != null)
					erroTextBox.Focus();
				else if (erroTextBoxMascarada != null)
					erroTextBoxMascarada.Focus();
				else if (erroComboBox != null)
				{
					erroComboBox.IsDropDownOpen = true;
					erroComboBox.Focus();
				}
				else
				{
					// With no remembered control to focus, the first tab is selected when the
					// container starts with a TabControl, and two simulated Tabs move focus
					// forward.
					if (((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.Children[0] is TabControl && ((((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.Children[0]) as TabControl).Items.Count > 0)
						(((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.Children[0] as TabControl).SelectedIndex = 0;
					KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
					KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// When false, the green success notice after a manual save is skipped.
		/// </summary>
		public bool NotificaGravacaoSucesso = true;
		/// <summary>
		/// Set by typing in the panel and cleared when a Popup starts the next insertion; together
		/// with AvisaCancelarInclusao it makes Escape ask before discarding a new record.
		/// </summary>
		public bool TeclaFoiPressionada = false;
		public bool AvisaCancelarInclusao = false;
		/// <summary>
		/// When set, entraEdicao skips the Alterar permission check for existing records.
		/// </summary>
		public bool AbertaModoLancamento = false;

		/// <summary>
		/// Saves the current record of the form's ViewAtual. gravacaoAutomatica skips the focus
		/// change, validation, AntesDeGravar, the notice and DepoisDeGravar, and returns true right
		/// after saving, before any closing logic. Returns false on a lost lock, failed validation,
		/// a hook veto or an exception.
		/// </summary>
		public bool GravaRegistro(bool gravacaoAutomatica = false)
		{
			// Moving focus to the save button makes a TextBox using the default LostFocus update
			// trigger push its text into the bound entity before the commit.
			if (!gravacaoAutomatica)
				((System.Windows.Controls.Button)gravarButton).Focus();
			// Current item and adding state are read once here and used for the rest of the save,
			// since CommitNew and Refresh may change the view's state.
			var itemCurrent = ((IDetalheGrid)GridDetalheEspecifico).ViewAtual.CurrentItem;
			var isAddingNew = ((IDetalheGrid)GridDetalheEspecifico).ViewAtual.IsAddingNew;
			//segunranca
			if (!Titanium.Utilitarios.Trava.PossuiTrava(itemCurrent, Login.UsuarioRegistrado.codi_usuario))
				Titanium.Utilitarios.Trava.SolicitaTrava(itemCurrent);
			// A missing lock is requested again first; an existing record still without it is not
			// saved, the edit is cancelled as on Cancel, and the user is warned in red. New
			// records go on without a lock.
			if (!isAddingNew && !Titanium.Utilitarios.Trava.PossuiTrava(itemCurrent, Login.UsuarioRegistrado.codi_usuario))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Tempo de alteração de item expirado.", CorFundo.VERMELHO, 0);
				cancelarButton_OnClick(null, null);
				return false;
			}

			// fim segunranca

			if (!gravacaoAutomatica)
			{
				if (!VerificaValidade())
					return false;
				if (!((IDetalheGrid) GridDetalheEspecifico).AntesDeGravar())
					return false;
			}

			// The owner window's lists are read before saving; an empty result later makes an
			// inserted record close the panel through CancelaDetalhe unless FicaAbertoAposGravacao
			// is set.
			var gridPanel = Window.GetWindow(this).Owner.FindChildren<ListaBase>();
			try
			{
				// CommitNew ends the view's add transaction for a new record and CommitEdit ends
				// an edit; only then does SaveChanges write through the context.
				if (isAddingNew)
				{
					((IDetalheGrid) GridDetalheEspecifico).ViewAtual.CommitNew();
					((IDetalheGrid) GridDetalheEspecifico).ViewAtual.Refresh();
				}
				else
					((IDetalheGrid) GridDetalheEspecifico).ViewAtual.CommitEdit();
				try
				{
					// After saving, the entity is reloaded with store values, and the owner's
					// first ListaBase is told to select it and refresh its list.
					Contexto.SaveChanges();
					Contexto.Refresh(RefreshMode.StoreWins, itemCurrent);
					if (Window.GetWindow(this).Owner.FindChildren<ListaBase>().Any())
					{
						Window.GetWindow(this).Owner.FindChildren<ListaBase>().First().ItemSelecionado = itemCurrent;
						Window.GetWindow(this).Owner.FindChildren<ListaBase>().First().ForcaAtualizacaoLista = true;
					}
				}
				catch (Exception err)
				{
					ExcecaoValrazo.mostrarMensagem(Login.UsuarioRegistrado.nome_usuario + ", houve falha ao gravar o registro. Caso essa mensagem se repita com frequência, por favor, avise o Suporte Técnico.", null, err);
					return false;
				}

				((IDetalheGrid) GridDetalheEspecifico).ViewAtual.Refresh();

				if (!gravacaoAutomatica)
				{
					try
					{
						if (NotificaGravacaoSucesso)
							MensagemAlerta.Pergunta("blz " + Login.UsuarioRegistrado.nome_usuario + ", a Gravação foi concluída.\n\n Aguarde...", CorFundo.VERDE, BotoesVisiveis.NENHUM, 1);
						((IDetalheGrid) GridDetalheEspecifico).DepoisDeGravar(isAddingNew, itemCurrent);
							
					}
					catch (Exception err)
					{
						ExcecaoValrazo.mostrarMensagem(Login.UsuarioRegistrado.nome_usuario + ", o Sistema gravou o registro com sucesso, mas falhou na operação subsequente DepoisDeGravar().\n Caso essa mensagem se repita, por favor, avise o Suporte Técnico.", null, err);
						return false;
					}
					((System.Windows.Controls.Button)gravarButton).Focus();
					// After an insert outside a Popup, focus goes to Cancel and the insert button
					// appears. Inside a Popup, a new insertion starts at once with the saved
					// record as itemPrevio, unless the save button reads "Finalizar" or
					// FechaAposInsercao is set; isAddingNew is forced true for the closing logic
					// below.
					if (EstaInserindo)
					{
						if (Titanium.Utilitarios.TreeHelper.TryFindParent<Popup>(this) == null) cancelarButton.Focus();
						ItemInserido = itemCurrent;
						incluirButton.Visibility = Visibility.Visible;
						if (Titanium.Utilitarios.TreeHelper.TryFindParent<Popup>(this) != null)
						{
							isAddingNew = true;
							incluirButton.Visibility = Visibility.Collapsed;
							if (gravarButton.Titulo != "Finalizar" && !FechaAposInsercao)
							{
								TeclaFoiPressionada = false;
								alterarButton.Visibility = Visibility.Collapsed;
								View.MoveCurrentTo(null);
								this.iniciaInsercao(ItemInserido);
							}
						}
					}
				}
				if (gravacaoAutomatica)
				{
					return true;
				}
			}
			catch (Exception e)
			{
				ExcecaoValrazo.mostrarMensagem("Não foi possível gravar o registro atual no banco de dados.", null, e);
				return false;
			}

			// Closing logic for a manual save: a new record is kept in the static ItemInserido,
			// and FechaAposInsercao clears it, simulates F5 and closes the window. An edited
			// record stays open with focus on the first field under FicaAbertoAposGravacao, or
			// else leaves through CancelaDetalhe.
			if (isAddingNew)
			{
				ItemInserido = itemCurrent;

				if (FechaAposInsercao)
				{
					ItemInserido = null;
					KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F5);
					Window.GetWindow(this).Close();
				}
				else if (!gridPanel.Any() && !FicaAbertoAposGravacao)
				{
					CancelaDetalhe();
				}
			}
			else
				if (FicaAbertoAposGravacao)
				{
					((IDetalheGrid)GridDetalheEspecifico).PrimeiroCampo.Focus();
					if (((IDetalheGrid)GridDetalheEspecifico).PrimeiroCampo is ComboBox)
						KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
				}
			else
					CancelaDetalhe();
			return true;
		}

		/// <summary>
		/// A null list counts as valid. Each invalid IControleValrazo adds one message line, has its
		/// borders updated, and the first invalid one receives focus.
		/// </summary>
		public bool validaControles(List<UIElement> controles)
		{
			var erro = "";
			UIElement primeiroErro = null;
			if (controles == null)
				return true;
			foreach (UIElement item in controles)
			{
				if (item is IControleValrazo)
				{
					if (!(item as IControleValrazo).getValid())
					{
						erro = erro + (item as IControleValrazo).getMensagemErro() + "\n";
						(item as IControleValrazo).ModificaBordas(null, null);
						if (primeiroErro == null)
							primeiroErro = item as UIElement;
					}
				}
			}
			// Count() on a string counts its characters, so any message text means at least one
			// control failed and primeiroErro is set.
			if (erro.Count() > 0)
			{
				erro = "Os seguintes campos impedem a gravação:\n\n" + erro;
				MessageBox.Show(erro);
				primeiroErro.Focus();
				return false;
			}
			else
				return true;
		}

		#region Eventos de Botões

		private void alterarButton_OnClick(object sender, RoutedEventArgs e)
		{
			this.entraEdicao(true);
		}

		private void gravarButton_OnClick(object sender, RoutedEventArgs e)
		{
			GravaRegistro(false);

		}

		/// <summary>
		/// Cancel clears the shared ItemInserido, so no inserted record is held after it, then runs
		/// CancelaDetalhe, which the form's AoCancelar hook may veto.
		/// </summary>
		private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			ItemInserido = null;
			this.CancelaDetalhe();
		}

		/// <summary>
		/// In view mode at load, buttons take their VisivelAoVisualizar state and disabled ones are
		/// dimmed, matching entraEdicao(false).
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (!View.IsAddingNew && !EstaEditando)
			{
				foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumButton>().Where(p => !(p is PesquisaButton)))
				{
					botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoVisualizar;
					botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
				}
				foreach (var botoesTelaInsercao in ((IDetalheGrid)GridDetalheEspecifico).ContainerCampos.FindChildren<TitaniumIconeButton>().Where(p => 0 == 0))
				{
					botoesTelaInsercao.IsEnabled = botoesTelaInsercao.VisivelAoVisualizar;
					botoesTelaInsercao.Opacity = botoesTelaInsercao.IsEnabled ? 1 : 0.5;
				}
			}
		}
		#endregion

		private void incluirButton_OnClick(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Escape focuses Cancel and cancels. While adding a new record, it cancels at once unless
		/// the user typed something and AvisaCancelarInclusao is set; then it asks first, and on No
		/// sends three simulated Tabs instead.
		/// </summary>
		private void DetalheBase_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{ 
				cancelarButton.Focus();
				e.Handled = true;
				
				if (((IDetalheGrid)GridDetalheEspecifico).ViewAtual.IsAddingNew)
				{
					if (!TeclaFoiPressionada || !AvisaCancelarInclusao)
						CancelaDetalhe();
					else
					{
						if (MensagemAlerta.Pergunta(
							"Deseja cancelar a inclusão do registro atual", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO, 0) == BotaoSelecao.SIM)
							CancelaDetalhe();
						else
						{
							KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
							KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
							KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
						}
					}
						
				}
				else
					CancelaDetalhe();
			}
		}
	}
}
