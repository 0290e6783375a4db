/*
 * Shows a searchable, sortable grid of entity objects, with the buttons and keyboard shortcuts to
 * add, view, delete, filter, report and, when opened as a popup, pick one item. The parent
 * element, cast to ILista, supplies the collection, the search predicate, the composite filter and
 * the screen permission. The control wraps that collection in its default ICollectionView and
 * recounts the visible rows after every filter or reload. One Timer ticks every 60 seconds while
 * idle. Typing switches it to 500 ms so the filter runs again after a pause, and the interval is
 * then set back. Closing either clears the main window's panel or writes the chosen item into a
 * ComboBox or TextBox and closes the host window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;
using Key = System.Windows.Input.Key;
using KeyboardSimulator = MouseKeyboardLibrary.KeyboardSimulator;

namespace Titanium.Controles
{
    public partial class ListaBase
    {
        /// <summary>
        /// Sets the horizontal placement of the whole action-button panel in
        /// AdicionaNovoBotaoOperacao, so the alignment given in the last call applies to every
        /// button.
        /// </summary>
        public enum AlinhamentoBotao { ESQUERDA, 
                                       CENTRO, 
                                       DIREITA }

        /// <summary>
        /// Holds the item being viewed, selected or deleted. In popup mode FecharButton_OnClick
        /// reads it to fill the return control, and null there means nothing was chosen.
        /// </summary>
        public object ItemSelecionado = null;
        /// <summary>
        /// Shared timer whose interval doubles as a mode flag. At 60000 ms only the idle tick acts;
        /// at 500 ms a search filter is pending. Every Elapsed handler compares the interval to
        /// decide whether to run.
        /// </summary>
        public Timer Temporizador;
        private bool abertaComoPopup;
        /// <summary>
        /// When true, AtualizaLista skips the database refresh, and neither the refresh button nor
        /// Detalhe_TelaDetalheFechada reloads the list.
        /// </summary>
        public bool ImpedeAtualizacaoLista = false;
        /// <summary>
        /// Set from outside so that the next Detalhe_TelaDetalheFechada reloads the list once; it
        /// is reset to false after that reload.
        /// </summary>
        public bool ForcaAtualizacaoLista = false;
        /// <summary>
        /// When true, Enter in a non-empty search box runs a full refresh through
        /// AplicaFiltroTextoPesquisa, and closing the list raises ListaFechada.
        /// </summary>
        public bool ExibeSomenteOsUltimosMovimentados = false;
        public bool ExibeBotaoFiltrarNaPopUp = false;
        public bool OcultaBotaoSelecionarNaPopUp = false;
        public bool OcultaBotaoVisualizarNaPopUp = false;
        public bool FocaNaUltimaLinhaAoCarregar = false;
        public bool ForcaExibirBotaoIncluir = false;
        public bool AbrePrimeiroJanelaPesquisaComposta = false;
        /// <summary>
        /// Elapsed-time text of the last load. It is shown in parentheses after the row counts in
        /// labelTotalRegistrosFiltrados.
        /// </summary>
        private string TempoCargaLista;
        /// <summary>
        /// Grid height computed in the constructor. ListaBase_OnLoaded runs its one-time setup only
        /// while the grid still has exactly this height.
        /// </summary>
        private double AlturaOriginalGrid;
        public string Titulo
        {
            get { return labelTitulo.Content.ToString(); }
            set { labelTitulo.Content = value; }
        }

        public string TextoPesquisa
        {
            get { return TextoPesquisaTextBox.Text; }
            set { TextoPesquisaTextBox.Text = value; }
        }

        /// <summary>
        /// Raised after the user confirms a deletion; the handler performs the actual delete. It is
        /// invoked without a null check, so a handler has to be attached before the delete button
        /// or the Delete key is used.
        /// </summary>
        public event EventHandler ExcluiSelecionado;

        /// <summary>
        /// Write-only. True collapses the button; false leaves its current visibility untouched and
        /// does not show it again.
        /// </summary>
        public bool OcultaBotaoExcluir
        {
            set
            {
                if (value)
                    excluirButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        public bool OcultaBotaoRelatorio
        {
            set
            {
                if (value)
                    relatorioButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        public bool OcultaBotaoIncluir
        {
            set
            {
                if (value)
                    incluirButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        public bool OcultaBotaoFiltrar
        {
            set
            {
                if (value)
                    filtrarButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Raised with null sender and null args at the end of every AtualizaLista.
        /// </summary>
        public event EventHandler ListaAtualizada;
        /// <summary>
        /// Entity context handed to the detail screens. ListaBase_OnUnloaded disposes it unless the
        /// list was opened as a popup.
        /// </summary>
        public ObjectContext Contexto;
        public object ContextoPesquisa;
        /// <summary>
        /// Starts as the source count from the constructor. DatagridPesquisa_ContagemItens only
        /// ever raises it, so it never drops below the largest visible count seen.
        /// </summary>
        public int TotalRegistrosNaLista;
        public int RegistrosExibidosNaLista;
        public int TotalRegistrosNaTabelaSource;
        /// <summary>
        /// UserControl type built through Activator with (Contexto, item) as arguments for viewing,
        /// and with a null item for including. When it is null, the add, view and delete buttons
        /// are hidden.
        /// </summary>
        public Type TipoTelaDetalhe;
        /// <summary>
        /// Report window type. When it is null, the report button is hidden on load and
        /// relatorioButton_OnClick does nothing.
        /// </summary>
        public Type TipoJanelaRelatorio;
        /// <summary>
        /// Composite search dialog, cast to Window to be shown and closed. Its Filtro is copied to
        /// the parent's Filtro on load and on refresh.
        /// </summary>
        public IPesquisaComposta JanelaPesquisaComposta;
        /// <summary>
        /// Static, so all lists share one start time. Every constructor call and every
        /// AtualizaLista overwrites it.
        /// </summary>
        public static DateTime HoraInicioCarga;
        public ICollectionView View { get; set; }

        public event EventHandler AplicaFiltroTextoPesquisa;
        public event EventHandler ListaFechada;
        /// <summary>
        /// Popup return targets. If ComboBoxRetornoPesquisa is set, closing puts the item's first
        /// codi_ property into its SelectedValue. Otherwise TextBoxRetornoPesquisa gets the text of
        /// the property named NomeCampoRetornoPesquisa.
        /// </summary>
        public ComboBox ComboBoxRetornoPesquisa;
        public TextBox TextBoxRetornoPesquisa;
        public String NomeCampoRetornoPesquisa;
        /// <summary>
        /// Combo value captured on load. It is restored when the popup closes with no item
        /// selected.
        /// </summary>
        public object ItemSelecionadoAntesPopup;
        /// <summary>
        /// Type instantiated on close to rebuild the combo's ItemsSource from its ListaItens
        /// property. FiltroComboBoxItem is passed as the constructor argument when it is set.
        /// </summary>
        public Type TipoComboBoxItem;
        public Func<object,bool> FiltroComboBoxItem;
        public EventHandler ItemPesquisaSelecaoSucesso;
        /// <summary>
        /// Checked before a popup selection is accepted; a false result keeps the popup open. Only
        /// when this is set is ItemPesquisaSelecaoSucesso invoked after a valid choice.
        /// </summary>
        public Func<Object, bool> ItemPesquisaValido;

        public ListaBase(string titulo, ObjectContext contexto, IEnumerable<object> colecao, IEnumerable<DataGridColumn> colunas)
        {
            HoraInicioCarga = DateTime.Now;
            Mouse.OverrideCursor = App.AraraCursor;
            InitializeComponent();
            
            // short.TryParse writes 0 to its out value when the text is missing or not a valid
            // short. The starting 10 therefore does not survive that case, and the list falls into
            // the zero branch below.
            short quantidadeLinhasExibir = 10;
            short.TryParse(
                GerenciadorParametros.ObterParametro(Login.PontoDeAcesso,
                                                     (Enum)Parametros.P_QUANTIDADE_DE_LINHAS_EXIBIR_NA_TELA_DE_LANCAMENTOS),
                                                     out quantidadeLinhasExibir);
            // A zero row count is replaced by the value from GerenciadorHardware.ResolucaoTela and
            // saved as the parameter, so later loads read it directly.
            if (quantidadeLinhasExibir == 0)
            {
                quantidadeLinhasExibir = GerenciadorHardware.ResolucaoTela();
                GerenciadorParametros.DefineParametro(Login.PontoDeAcesso, (Enum)Parametros.P_QUANTIDADE_DE_LINHAS_EXIBIR_NA_TELA_DE_LANCAMENTOS, quantidadeLinhasExibir.ToString());
            }
            // 30 height units per row, so 10 rows give a grid height of 300.
            GridPesquisa.Height = 30 * quantidadeLinhasExibir;
            AlturaOriginalGrid = GridPesquisa.Height;

            Contexto = contexto;
            // CommandTimeout is in seconds, so queries through this context may run for up to 8
            // minutes.
            if (Contexto != null) Contexto.CommandTimeout = 480;

            // GetDefaultView returns the collection's shared default view, so the filter and sort
            // set here also affect other controls bound to the same collection.
            View = CollectionViewSource.GetDefaultView(colecao);
            GridPesquisa.ItemsSource = View;
            // Counts only when the source is an IEnumerable<object>. Otherwise the total starts at
            // 0, and DatagridPesquisa_ContagemItens raises it to the visible count.
            TotalRegistrosNaLista = View.SourceCollection is IEnumerable<object> ? ((IEnumerable<object>)View.SourceCollection).Count() : 0;

            Titulo = titulo;
            foreach (var coluna in colunas)
                GridPesquisa.Columns.Add(coluna);

            Temporizador = new Timer
                               {
                                   Interval = 60 * 1000,
                                   Enabled = true,
                                   AutoReset = true
                               };
            // Idle tick: every 60 seconds it touches Contexto on the UI thread through
            // Dispatcher.Invoke. The interval check keeps it silent while a 500 ms search filter
            // is pending.
            Temporizador.Elapsed += (a, s) =>
                                    {
                                        if (Temporizador.Interval == 60 * 1000)
                                        {
                                            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                            {
                                                if (Contexto != null)
                                                    Contexto.GetHashCode();
                                            }));
                                        }
                                    };
            Temporizador.Start();
        }

        /// <summary>
        /// The setter reads ExibeBotaoFiltrarNaPopUp, OcultaBotaoSelecionarNaPopUp,
        /// OcultaBotaoVisualizarNaPopUp and TipoTelaDetalhe at the moment of assignment, so those
        /// need to be set first.
        /// </summary>
        public bool AbertaComoPopup
        {
            get { return abertaComoPopup; }
            set
            {
                abertaComoPopup = value;
                if (value)
                {
                    relatorioButton.Visibility = System.Windows.Visibility.Collapsed;
                    filtrarButton.Visibility = ExibeBotaoFiltrarNaPopUp ? Visibility.Visible : Visibility.Collapsed;
                    selecionarButton.Visibility = OcultaBotaoSelecionarNaPopUp ? Visibility.Collapsed : Visibility.Visible;
                    // In popup mode Enter selects and F9 views; outside popup mode they are
                    // reversed. DatagridPesquisa_PreviewKeyDown follows the same mapping.
                    selecionarButton.Atalho = "Enter";
                    visualizarButton.Atalho = "F9";
                    // Making the grid 60 taller means ListaBase_OnLoaded sees a height different
                    // from AlturaOriginalGrid and skips its button-hiding and resizing block.
                    GridPesquisa.Height += 60;
                    Width = 1024;
                    if (TipoTelaDetalhe == null)
                    {
                        incluirButton.Visibility =
                        visualizarButton.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                        visualizarButton.Visibility = OcultaBotaoVisualizarNaPopUp ? Visibility.Collapsed : Visibility.Visible;
                }
                else 
                {
                    // Outside popup mode the report and filter buttons are shown here.
                    // ListaBase_OnLoaded can collapse them again when no report type or composite
                    // search is set.
                    relatorioButton.Visibility = filtrarButton.Visibility = System.Windows.Visibility.Visible;
                    selecionarButton.Visibility = System.Windows.Visibility.Collapsed; 
                    selecionarButton.Atalho = "F9";
                    visualizarButton.Atalho = "Enter";
                }
            }
        }

        private void ListaBase_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Stores the combo's current value so that cancelling the popup can restore it.
            if (abertaComoPopup && ComboBoxRetornoPesquisa != null)
                ItemSelecionadoAntesPopup = ComboBoxRetornoPesquisa.SelectedValue;
            // This block runs only while the grid keeps its constructor height. Popup mode has
            // already enlarged it, and the block itself shrinks it, so a later Loaded event does
            // not repeat the setup.
            if (GridPesquisa.Height == AlturaOriginalGrid)
            {
                if (TipoTelaDetalhe == null)
                {
                    incluirButton.Visibility =
                    visualizarButton.Visibility =
                    excluirButton.Visibility = System.Windows.Visibility.Collapsed;
                }
                if (TipoJanelaRelatorio == null)
                    relatorioButton.Visibility = System.Windows.Visibility.Collapsed;

                // Parent has to implement ILista. When a composite search exists, its filter is
                // copied into the parent before the first count.
                if (JanelaPesquisaComposta == null)
                    filtrarButton.Visibility = System.Windows.Visibility.Collapsed;
                else
                    ((ILista)Parent).Filtro = JanelaPesquisaComposta.Filtro;

                // Takes 13 units per footer child. Two footer labels take 26 off the grid, and a
                // footer with no labels takes 10.
                var alturaRodape = 13*RodapeGrid.Children.Count;
                GridPesquisa.Height = AlturaOriginalGrid - (alturaRodape == 0 ? 10 : alturaRodape);

                // Background has to be a LinearGradientBrush. It becomes 60% opaque so the user's
                // background image file, when it exists, shows through.
                if (!AbertaComoPopup && !string.IsNullOrEmpty(Login.UsuarioRegistrado.path_fundo) && File.Exists(Login.UsuarioRegistrado.path_fundo))
                    ((LinearGradientBrush)Background).Opacity = 0.6;

                DatagridPesquisa_ContagemItens(null, null);
            }
            ParametroPesquisaComboBox.Focusable = true;
            // With empty search text, focus goes to the parameter combo and a simulated F10
            // follows. ListaBase_OnPreviewKeyDown receives it as a system key, then clears and
            // focuses the search box.
            if (string.IsNullOrEmpty(TextoPesquisaTextBox.Text) && ParametroPesquisaComboBox.IsEnabled)
            {
                ParametroPesquisaComboBox.Focus();
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F10);
            }
            else
                TextoPesquisaTextBox.Focus();

            MensagemStatus.LimpaMensagemStatus();
            // A single row gets a simulated Enter, which the focused search box or grid key
            // handler turns into moving to or acting on that row.
            if (GridPesquisa.Items.Count == 1)
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Enter);
            else if (GridPesquisa.Items.Count > 1 && FocaNaUltimaLinhaAoCarregar)
            {
                // Selects and scrolls to the last row, then simulates Up and Left so keyboard
                // focus ends up inside the grid near that row.
                GridPesquisa.SelectedItem = GridPesquisa.Items[GridPesquisa.Items.Count - 1];
                GridPesquisa.ScrollIntoView(GridPesquisa.Items[GridPesquisa.Items.Count - 1]);
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Up);
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Left);
            }

            TempoCargaLista = GerenciadorTempo.TempoDecorridoHhMmSs(HoraInicioCarga, DateTime.Now);
        }

        private void ListaBase_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // A popup list works on its caller's context, so only a list hosted in the main window
            // disposes its context on unload.
            if (!abertaComoPopup && Contexto != null)
                Contexto.Dispose();
            GerenciadorMemoria.ColetaLixo();
        }

        public void AtualizaLista(bool forcaLeituraBanco = false)
        {
            HoraInicioCarga = DateTime.Now;
            Mouse.OverrideCursor = App.AraraCursor;
            // The column sort is copied before ItemsSource is replaced and added back afterwards,
            // so a reload keeps the user's sort order.
            var ordenacao = new List<SortDescription>();
            ordenacao.AddRange(GridPesquisa.Items.SortDescriptions);

            // StoreWins overwrites the values of the parent's loaded entities with the current
            // database values. It runs only on a forced reload and when ImpedeAtualizacaoLista is
            // false.
            if (forcaLeituraBanco && Contexto != null && !ImpedeAtualizacaoLista)
                Contexto.Refresh(RefreshMode.StoreWins, ((ILista)Parent).Colecao);

            // Rebuilds the view from the parent's current Colecao, which the parent may have
            // replaced after its Filtro changed, and reapplies the parent's search predicate.
            View = CollectionViewSource.GetDefaultView(((ILista)Parent).Colecao);
            View.Filter = ((ILista) Parent).AplicaPesquisa;
            GridPesquisa.ItemsSource = View;
            DatagridPesquisa_ContagemItens(null, null);
            foreach (var order in ordenacao)
                GridPesquisa.Items.SortDescriptions.Add(order);
            if (ListaAtualizada != null) ListaAtualizada(null, null);

            TempoCargaLista = GerenciadorTempo.TempoDecorridoHhMmSs(HoraInicioCarga, DateTime.Now);
            // "{0:#,###,##0}" groups thousands, so 1234567 prints as 1,234,567 (the separator
            // follows the current culture) and 0 prints as 0.
            labelTotalRegistrosFiltrados.Content = string.Format("{0:#,###,##0}", RegistrosExibidosNaLista) + " / " +
                                                   string.Format("{0:#,###,##0}", TotalRegistrosNaLista) + " (" +
                                                   TempoCargaLista + ")";
           
        }

        public void Detalhe_TelaDetalheFechada(object sender, EventArgs e)
        {
            // Sender is an element inside the detail window. If that window's owner is the main
            // window, the main window is activated before the detail window is closed.
            if (sender != null && Window.GetWindow((UIElement)sender).Owner == App.TelaPrincipal)
            {
                ((Window)App.TelaPrincipal).Activate();
            }
            if (sender != null) Window.GetWindow((UIElement) sender).Close();

            if (ForcaAtualizacaoLista && !ImpedeAtualizacaoLista)
            {
                AtualizaLista();
                ForcaAtualizacaoLista = false;
            }
            // After a possible reload, keyboard focus goes back to the selected row. UpdateLayout
            // runs first so the row container exists; with no selection, a simulated F10 sends
            // focus to the search box.
            if (GridPesquisa.SelectedItem != null)
            {
                GridPesquisa.UpdateLayout();
                GridPesquisa.ScrollIntoView(GridPesquisa.SelectedItem);
                var item = (DataGridRow) GridPesquisa.ItemContainerGenerator.ContainerFromIndex(GridPesquisa.SelectedIndex);
                item.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F10);
            MensagemStatus.LimpaMensagemStatus();
        }

        private void TextoPesquisaTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            MensagemStatus.LimpaMensagemStatus();
            // Marks the search box as active, selects its text for overwriting, and clears the
            // grid selection so Enter and the other shortcuts act on the search box.
            TextoPesquisaTextBox.Background = Brushes.LawnGreen;
            TextoPesquisaTextBox.SelectAll();
            GridPesquisa.SelectedItem = null;

            if (TotalRegistrosNaLista > 0)
                labelTotalRegistrosFiltrados.Content = string.Format("{0:#,###,##0}", RegistrosExibidosNaLista) + " / " +
                                                       string.Format("{0:#,###,##0}", TotalRegistrosNaLista) + " (" +
                                                       TempoCargaLista + ")";
        }

        public void TextoPesquisaTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting Interval on a System.Timers.Timer restarts its count, so each keystroke
            // pushes the filter 500 ms further out. Typing "abc" quickly filters once, 500 ms
            // after the "c".
            Temporizador.Interval = 500;
            // Each text change attaches one more handler. On the tick, the constructor's handler
            // skips, the first of these handlers filters and sets 60000 through the synchronous
            // Invoke, and the rest then see 60000 and skip.
            Temporizador.Elapsed += (a, s) =>
                                    {
                                        if (Temporizador.Interval == 500)
                                        {
                                            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                            {
                                                View.Filter = ((ILista) Parent).AplicaPesquisa;
                                                DatagridPesquisa_ContagemItens(null, null);
                                                Temporizador.Interval = 60*1000;
                                                TextoPesquisaTextBox.Focus();

                                            }));    
                                            
                                        }
                                    };
        }

        private void TextoPesquisaTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // If a filter is still pending when focus leaves, it runs now and the timer returns to
            // idle mode, so the grid matches the typed text at once.
            if (Temporizador != null && Temporizador.Interval == 500)
            {
                View.Filter = ((ILista)Parent).AplicaPesquisa;
                DatagridPesquisa_ContagemItens(null, null);
                Temporizador.Interval = 60 * 1000;
                TextoPesquisaTextBox.Focus();

            }
        }

        public void AdicionaNovoTituloFiltro(string titulo, Brush fundo = null, Brush frente = null)
        {
            // Only the first filter title gets a left margin of 10, so the row of titles starts
            // indented.
            var sobreposicao = NomeFiltrosGrid.Children.Count == 0
                                   ? new Thickness(10, 0, 0, 0)
                                   : new Thickness(0, 0, 0, 0);
            int resto;
            // Alternates by position: even positions are gray with a small right padding, odd
            // positions are black with 20 right padding. Titles 0 and 1 therefore read as a pair,
            // followed by a gap before title 2.
            Math.DivRem(NomeFiltrosGrid.Children.Count, 2, out resto);
            var espacoEntreTitulosFiltro = resto == 0
                                               ? new Thickness(0, 2, 2, 2)
                                               : new Thickness(0, 2, 20, 2);

            
            NomeFiltrosGrid.Children.Add(new Label
                                             {
                                                 Content = titulo,
                                                 FontWeight = FontWeights.Bold,
                                                 FontSize = 16,
                                                 Padding = espacoEntreTitulosFiltro,
                                                 Margin = sobreposicao,
                                                 Foreground = resto == 0 ? Brushes.Gray : Brushes.Black,
                                                 Background = Brushes.Transparent,
                                             });
        }

        public Label ObterTituloFiltro(int posicao)
        {
            // Returns children in the order they were added; the cast fails for any child that is
            // not a Label.
            return (Label)NomeFiltrosGrid.Children[posicao];
        }

        public TitaniumButton ObterBotaoOperacao(int posicao)
        {
            return (TitaniumButton)AcoesGrid.Children[posicao];
        }

        public void AdicionaNovoTituloRodape(string titulo, Brush fundo = null, Brush frente = null)
        {
            // Every footer label shrinks the grid by 13 in ListaBase_OnLoaded, so footer titles
            // need to be added before the control loads.
            RodapeGrid.Children.Add(new Label
            {
                Content = titulo,
                FontWeight = FontWeights.SemiBold,
                FontSize = 16,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Foreground = frente ?? Brushes.DarkBlue,
                Background = fundo ?? Brushes.Transparent
            });
        }

        public void AdicionaParametroPesquisa(string titulo = "", string campoOrdenacao = null, string tipoOrdenacao = null)
        {
            // The first call removes the existing "Nome / Descrição" entry. Items[0] has to exist
            // when this runs, and each call selects the first parameter again.
            if (((ComboBoxItem)ParametroPesquisaComboBox.Items[0]).Content.ToString() == "Nome / Descrição")
                ParametroPesquisaComboBox.Items.Clear();
            ParametroPesquisaComboBox.Items.Add(new ComboBoxItem { Content = titulo });
            ParametroPesquisaComboBox.SelectedIndex = 0;
            // Direction defaults to descending. It becomes ascending for fields starting with
            // "nume" or "desc" or containing NOME in any case: "nome_cliente" sorts ascending,
            // "data_venda" descending.
            if (tipoOrdenacao == null)
            {
                tipoOrdenacao = "D";
                if (campoOrdenacao != null && (campoOrdenacao.StartsWith("nume") || campoOrdenacao.ToUpper().Contains("NOME") || campoOrdenacao.StartsWith("desc")))
                    tipoOrdenacao = "A";
            }
            if (campoOrdenacao != null)
            {
                // Each call attaches its own DropDownClosed handler. The comparison casts to
                // object, so it matches by reference the string this call stored as Content, and
                // only this parameter's handler applies its sort.
                ParametroPesquisaComboBox.DropDownClosed += delegate(object sender, EventArgs args)
                {
                    if ((((ComboBoxItem)ParametroPesquisaComboBox.SelectedItem).Content == (object)titulo))
                        DefineOrdenacao(campoOrdenacao,
                            tipoOrdenacao == "D" ? ListSortDirection.Descending : ListSortDirection.Ascending);
                };
            }
        }

        public Label ObterTituloRodape(int posicao)
        {
            return (Label)RodapeGrid.Children[posicao];
        }

        public void DefineOrdenacao(string propriedade, ListSortDirection direcao)
        {
            // Replaces any existing sort with this single key. An empty view is left untouched and
            // shows no status message.
            if (!View.IsEmpty)
            {
                MensagemStatus.ExibeStatus("Ordenando a Lista de Dados...", CorFundo.CINZACLARO);
                View.SortDescriptions.Clear();
                View.SortDescriptions.Add(new SortDescription(propriedade, direcao));
                View.Refresh();
                MensagemStatus.LimpaMensagemStatus();
            }
        }

        public void AdicionaNovoBotaoCabecalho(string titulo, string atalho,
                                               RoutedEventHandler eventoClick)
        {
            var navegacao = new TitaniumButton(titulo, atalho);
            navegacao.Click += eventoClick;
            navegacao.Fundo = TitaniumCorFundo.AzulNaval;
            // "Ctrl+N" becomes "N" for KeyConverter; a text that is not a key name makes
            // ConvertFrom throw here.
            var textoSemAtalho = atalho.ToUpper().Replace("CTRL", "").Replace("+", "").Trim();
            var converter = new KeyConverter();
            var key = (Key)converter.ConvertFrom(textoSemAtalho);
            PreviewKeyDown += (o, args) =>
            {
                // With CTRL in the shortcut, Ctrl has to be held; without it, the plain key fires.
                // The click handler is invoked with null sender and args.
                if (args.Key == key && (!atalho.ToUpper().Contains("CTRL") || (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
                {
                    args.Handled = true;
                    eventoClick(null, null);
                }
            };
            ControlesCabecalhoGrid.Children.Add(navegacao);
        }

        public void AdicionaNovoTituloCabecalho(string titulo, Brush fundo = null, Brush frente = null)
        {
            // Only the first header child gets a left margin of 20.
            var sobreposicao = ControlesCabecalhoGrid.Children.Count == 0 ? new Thickness(20, 0, 0, 0) : new Thickness(0, 0, 0, 0);
            ControlesCabecalhoGrid.Children.Add(new Label
                {
                    Content = titulo,
                    FontWeight = FontWeights.UltraBold,
                    FontSize = 24,
                    Margin = sobreposicao,
                    Foreground = frente ?? Brushes.DarkBlue,
                    Background = fundo ?? Brushes.Transparent
                });
        }

        public UIElement ObterControleCabecalho(int posicao)
        {
            return ControlesCabecalhoGrid.Children[posicao];
        }

        public void AdicionaNovoBotaoOperacao(string titulo, string atalho, RoutedEventHandler eventoClick, AlinhamentoBotao alinhamento = AlinhamentoBotao.DIREITA)
        {
            var navegacao = new TitaniumButton(titulo, atalho);
            navegacao.Click += eventoClick;

            var textoSemAtalho = atalho.ToUpper().Replace("CTRL", "").Replace("+", "").Trim();
            var converter = new KeyConverter();
            var key = (Key) converter.ConvertFrom(textoSemAtalho);
            PreviewKeyDown += (o, args) =>
                              {
                                  // Unlike header buttons, this always requires Ctrl, so an
                                  // operation button with shortcut "F2" fires on Ctrl+F2 only.
                                  if (args.Key == key && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                                  {
                                      args.Handled = true;
                                      eventoClick(null, null);
                                  }
                              };
            // The alignment is set on the whole AcoesGrid, so the last button added decides where
            // all operation buttons sit.
            if (alinhamento == AlinhamentoBotao.DIREITA)
                AcoesGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            else
                if (alinhamento == AlinhamentoBotao.CENTRO)
                    AcoesGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            else
                if (alinhamento == AlinhamentoBotao.ESQUERDA)
                    AcoesGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            AcoesGrid.Children.Add(navegacao);
        }

        private void DatagridPesquisa_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter selects in a popup with a visible select button, and otherwise opens the
                // view if that button is visible, matching the shortcut labels set by
                // AbertaComoPopup.
                if (AbertaComoPopup && selecionarButton.Visibility == System.Windows.Visibility.Visible)
                    selecionarButton_OnClick(null, null);
                else
                    if (visualizarButton.Visibility == System.Windows.Visibility.Visible)
                        visualizarCadastro(null, null);
            }
            else if (e.Key == Key.F9)
            {
                e.Handled = true;
                // F9 views in popup mode and selects outside it, the opposite of Enter.
                if(AbertaComoPopup)
                    visualizarCadastro(null, null);
                else
                    if (selecionarButton.Visibility == System.Windows.Visibility.Visible)
                        selecionarButton_OnClick(null, null);
            }
            else if (e.Key == Key.Delete && excluirButton.Visibility == System.Windows.Visibility.Visible)
            {
                e.Handled = true;
                if (excluirButton.Visibility == System.Windows.Visibility.Visible)
                    excluirButton_OnClick(null, null);
            }
        }

        private void TextoPesquisaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // In recent-movements mode, Enter with text reloads through atualizaListaButton_Click
            // so the text is used in the query, instead of moving into the grid.
            if ((e.Key == Key.Return) && ExibeSomenteOsUltimosMovimentados && !string.IsNullOrEmpty(TextoPesquisaTextBox.Text))
            {
                e.Handled = true;
                atualizaListaButton_Click(null, null);
            }
            else if ((e.Key == Key.Return || e.Key == Key.Down) || e.Key == Key.Next)
            {
                // Enter, Down or PageDown selects and focuses the first row. With an empty grid or
                // no generated first row, the exception is caught and focus stays in the search
                // box with the text selected.
                try
                {
                    DataGridRow row = new DataGridRow();
                    row = (DataGridRow) GridPesquisa.ItemContainerGenerator.ContainerFromIndex(0);

                    var item = GridPesquisa.Items[0];
                    GridPesquisa.SelectedItem = item;
                    GridPesquisa.ScrollIntoView(item);
                    row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                catch (Exception)
                {
                    TextoPesquisaTextBox.Focus();
                    TextoPesquisaTextBox.SelectAll();
                }
                e.Handled = true;
            }
            if (e.Key == Key.Up)
            {
                // Up moves focus to the element before the search box.
                var uiElementoOriginal = e.OriginalSource as UIElement;
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }

        }

        private void ListaBase_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F10 arrives as Key.System, with the real key in SystemKey. It clears the search and
            // focuses the search box, and the simulated F10 presses elsewhere in this control rely
            // on that.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                e.Handled = true;
                TextoPesquisaTextBox.Text = "";
                TextoPesquisaTextBox.Focus();
                TextoPesquisaTextBox.SelectAll();
            }else if (e.Key == Key.F3)
            {
                e.Handled = true;
                // F3 makes the parameter combo focusable again, since parametroComboBoxLostFocus
                // turns that off, then opens its dropdown.
                ParametroPesquisaComboBox.Focusable = true;
                ParametroPesquisaComboBox.Focus();
                ParametroPesquisaComboBox.IsDropDownOpen = true;
            }
            else if (e.Key == Key.Insert)
            {
                e.Handled = true;
                if (incluirButton.Visibility == System.Windows.Visibility.Visible)
                    incluirButton_OnClick(null, null);
            }
            else if (e.Key == Key.F8)
            {
                if (filtrarButton.Visibility == System.Windows.Visibility.Visible)
                {
                    e.Handled = true;
                    filtrarButton_OnClick(null, null);
                }
            }
            else if (e.Key == Key.F5 )
            {
                e.Handled = true;
                atualizaListaButton_Click(null, null);
            }
            else if (e.Key == Key.P && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (relatorioButton.Visibility == System.Windows.Visibility.Visible)
                {
                    if (relatorioButton.Visibility == System.Windows.Visibility.Visible)
                        relatorioButton_OnClick(null, null);
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Escape in a popup clears the selection, so FecharButton_OnClick restores the
                // value the combo had before the popup opened.
                if (AbertaComoPopup)
                    ItemSelecionado = null;
                FecharButton_OnClick(null,null);
            }
            else if (e.Key == Key.F12)
            {
                // F12 opens the calculator dialog from anywhere in the list.
                new Calculadora().ShowDialog();
                e.Handled = true;
            }
        }

        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The permission check comes first, and then a selection is required; either failing
            // returns without any message from this method.
            if (!GerenciadorPermissoes.UsuarioAtualPossui(((ILista)Parent).PermissaoTela, TipoPermissao.Excluir, Window.GetWindow(this))) return;
            if (GridPesquisa.SelectedItem == null) return;

            if (GridPesquisa.SelectedItems.Count > 1)
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível selecionar mais de um item da grade em uma operação de exclusão.",
                                     CorFundo.CINZA);
            else
            {
                GridPesquisa.Focus();
                // Focuses the selected row before asking for confirmation. The container can be
                // null for a row that has not been generated, hence the check.
                var item = (DataGridRow)GridPesquisa.ItemContainerGenerator.ContainerFromItem(GridPesquisa.SelectedItem);
                GridPesquisa.ScrollIntoView(GridPesquisa.SelectedItem);
                if (item != null) item.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                ItemSelecionado = GridPesquisa.SelectedItem;
                var indexItem = GridPesquisa.SelectedIndex;

                // Stops unless a lock on the item is obtained. From here the lock is released on
                // both the cancel path and after the delete.
                if (!Trava.SolicitaTrava(ItemSelecionado)) return;

                var excluir = MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", você pressionou " + excluirButton.Titulo + "\nQuer mesmo fazer isso ?", CorFundo.BORDO, BotoesVisiveis.SIM_NAO);
                if (excluir != BotaoSelecao.SIM)
                {
                    Trava.LiberaTravas(ItemSelecionado, Login.UsuarioRegistrado.codi_usuario);
                    return;
                }

                MensagemStatus.ExibeStatus("Checando restrições que impedem a Exclusão...", CorFundo.CINZACLARO);
                ExcluiSelecionado(this,null);
                Trava.LiberaTravas(ItemSelecionado, Login.UsuarioRegistrado.codi_usuario);
                // Forces a database reread so the deleted entity no longer appears.
                AtualizaLista(true);

                // Keeps the same position: deleting row 4 of 5 leaves 4 items, so the index drops
                // to 3. If the list becomes empty, the index drops to -1 and focus returns to the
                // search box.
                if (indexItem >= GridPesquisa.Items.Count) indexItem--;
                var proximo = indexItem != -1 && GridPesquisa.Items.Count >= indexItem ? GridPesquisa.Items.GetItemAt(indexItem) : null;
                if (proximo != null)
                {
                    GridPesquisa.UpdateLayout();
                    GridPesquisa.ScrollIntoView(proximo);
                    var linha = (DataGridRow) GridPesquisa.ItemContainerGenerator.ContainerFromIndex(indexItem);
                    if (linha != null) linha.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    // The simulated Right key moves focus inside the newly focused row.
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                }
                else
                    TextoPesquisaTextBox.Focus();
                }
        }

        private void visualizarButton_OnClick(object sender, RoutedEventArgs e)
        {
            visualizarCadastro(null, null);
        }

        public void visualizarCadastro(object sender, RoutedEventArgs e)
        {
            // The Enter, F9 and double-click paths also check this, so a hidden view button blocks
            // viewing entirely.
            if (visualizarButton.Visibility == Visibility.Collapsed) return;
            if (GridPesquisa.SelectedItem == null)
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor, selecione o item que deseja Visualizar.", CorFundo.CINZA);
            else if (GridPesquisa.SelectedItems.Count > 1)
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Para visualização/edição, é necessário selecionar um único item da grade.", CorFundo.CINZA);
            else
            {
                ItemSelecionado = GridPesquisa.SelectedItem;
                try
                {
                    // The search text is saved and written back after the modal detail dialog
                    // closes, so whatever happens inside the dialog leaves the search text as it
                    // was.
                    var textoPesquisa = TextoPesquisaTextBox.Text;
                    // TipoTelaDetalhe needs a constructor that takes the context and the item. A
                    // missing constructor, or a type that is not a UserControl, ends in the catch
                    // below.
                    var janela = Activator.CreateInstance(TipoTelaDetalhe, new[] { Contexto, ItemSelecionado });
                    var tela = (UserControl)janela;
                    var popup = new Popup(tela, Window.GetWindow(this));
                    popup.ShowDialog();
                    TextoPesquisaTextBox.Text = textoPesquisa;
                    ItemSelecionado = null;
                }
                catch (Exception excecao)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha ao visualizar o  registro.", null, excecao);
                }
            }
        }

        public void incluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            // An inactive company blocks adding unless ForcaExibirBotaoIncluir is set. The
            // permission and enabled checks follow.
            if (!Login.EmpresaRegistrada.stat_ativa && !ForcaExibirBotaoIncluir)
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esta Empresa está INATIVA.", CorFundo.CINZA);
            else
            {
                if (!GerenciadorPermissoes.UsuarioAtualPossui(((ILista)Parent).PermissaoTela, TipoPermissao.Incluir, Window.GetWindow(this))) return;

                if (!incluirButton.IsEnabled) return;
                try
                {
                    ItemSelecionado = null;
                    // The null item tells the detail screen to create a new record with the shared
                    // context.
                    var janela = Activator.CreateInstance(TipoTelaDetalhe, new[] { Contexto, ItemSelecionado });
                    var tela = (UserControl)janela;
                    var popup = new Popup(tela, Window.GetWindow(this));
                    popup.ShowDialog();
                }
                catch (Exception excecao)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha no método InicializaNovo().", null, excecao);
                }
            }
        }

        private void DatagridPesquisa_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click follows the same rule as Enter: select in popup mode when possible,
            // otherwise view.
            if (AbertaComoPopup && selecionarButton.Visibility == System.Windows.Visibility.Visible)
                selecionarButton_OnClick(null, null);
            else
                if (visualizarButton.Visibility == System.Windows.Visibility.Visible)
                    visualizarCadastro(null, null);
        }

        private void ParametroPesquisaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the search parameter clears the text, which starts the 500 ms filter
            // through TextoPesquisaTextBox_TextChanged.
            if (TextoPesquisaTextBox != null)
                TextoPesquisaTextBox.Text = "";
        }

        public void filtrarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // JanelaPesquisaComposta has to be a Window. It is shown modally, owned by this list's
            // window.
            if (JanelaPesquisaComposta == null) return;
            filtrarButton.Focus();
            ((Window)JanelaPesquisaComposta).Owner = Window.GetWindow(this);
            ((Window)JanelaPesquisaComposta).ShowDialog();
            TextoPesquisaTextBox.Focus();
        }

        private void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (TipoJanelaRelatorio == null) return;
            var tela = new Window();
            // Prefers a constructor taking one object and passes the selected item to it, which
            // may be null. Otherwise the parameterless constructor is used.
            var construtorComParametro = TipoJanelaRelatorio.GetConstructor(new[] { typeof(object) });
            try
            {
                if (construtorComParametro != null)
                    tela = (Window) Activator.CreateInstance(TipoJanelaRelatorio, new[] {GridPesquisa.SelectedItem});
                else
                    tela = (Window) Activator.CreateInstance(TipoJanelaRelatorio);
                tela.Owner = Window.GetWindow(this);
                // Once the report closes, the main window is activated again.
                tela.Closed += (o, args) => ((Window) App.TelaPrincipal).Activate();
                tela.ShowDialog();
            }
            catch (Exception excecao)
            {
                ExcecaoValrazo.mostrarMensagem("Erro ao Gerar o Relatório", null, excecao);
            }
            GerenciadorMemoria.ColetaLixo();
        }

        public void FecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (JanelaPesquisaComposta != null)
                ((Window) JanelaPesquisaComposta).Close();

            // Hosted in the main window: this hides the panel, shows PanoramaAtual, removes this
            // list from the panel and stops the timer.
            if (Window.GetWindow(this) is Principal)
            {
                ((Principal)Window.GetWindow(this)).PainelPrincipal.Visibility = System.Windows.Visibility.Collapsed;
                ((Principal)Window.GetWindow(this)).PanoramaAtual.Visibility = System.Windows.Visibility.Visible;
                ((Principal)Window.GetWindow(this)).PainelPrincipal.Children.Clear();
                if (Temporizador != null)
                    Temporizador.Close();
            }
            else
            {
                try
                {
                    if (ComboBoxRetornoPesquisa != null)
                    {
                        if (TipoComboBoxItem != null)
                        {
                            // Rebuilds the combo's item list from a fresh TipoComboBoxItem
                            // instance before the value is set, so the value is looked up in the
                            // current list.
                            var comboBoxItem = FiltroComboBoxItem != null
                                                   ? Activator.CreateInstance(TipoComboBoxItem, FiltroComboBoxItem)
                                                   : Activator.CreateInstance(TipoComboBoxItem);
                            var propriedadeListaItens = TipoComboBoxItem.GetProperty("ListaItens");
                            ComboBoxRetornoPesquisa.ItemsSource =
                                (List<ItemCaixaCombinacao>) propriedadeListaItens.GetValue(comboBoxItem, null);
                        }
                        if (ItemSelecionado != null)
                        {
                            // Takes the first public property whose name starts with "codi_" in
                            // reflection order. If there is none, First throws and the catch below
                            // closes the window.
                            var campoRetorno =
                                ItemSelecionado.GetType().GetProperties().First(p => p.Name.StartsWith("codi_"));
                            ComboBoxRetornoPesquisa.SelectedValue = campoRetorno.GetValue(ItemSelecionado, null);
                        }
                        else
                            ComboBoxRetornoPesquisa.SelectedValue = ItemSelecionadoAntesPopup;
                    }
                    else if (TextBoxRetornoPesquisa != null)
                    {
                        if (ItemSelecionado != null)
                        {
                            var campoRetorno =
                                ItemSelecionado.GetType().GetProperties().First(
                                    p => p.Name.Equals(NomeCampoRetornoPesquisa));
                            // The property is found by exact name. A missing property or a null
                            // value throws and ends in the catch.
                            TextBoxRetornoPesquisa.Text = campoRetorno.GetValue(ItemSelecionado, null).ToString();
                        }
                    }
                    Window.GetWindow(this).Close();
                    if (Temporizador != null)
                        Temporizador.Close();
                }
                catch (Exception ex)
                {
                    // Even on failure the window is closed and the timer stopped before the
                    // message is shown.
                    Window.GetWindow(this).Close();
                    if (Temporizador != null)
                        Temporizador.Close();
                    ExcecaoValrazo.mostrarMensagem("Exceção disparada ao atualizar a Lista de Itens", null, ex);
                }
            }
            // ListaFechada is raised without a null check whenever recent-movements mode is on.
            if (ExibeSomenteOsUltimosMovimentados)
                ListaFechada(null, null);
        }

        public void DatagridPesquisa_ContagemItens(object sender, EventArgs e)
        {
            // Counts the rows the filtered view shows. With 50 shown and a total of 40, the total
            // is raised to 50 so the label never shows more shown rows than total rows.
            RegistrosExibidosNaLista = GridPesquisa.Items.Count;
            if (TotalRegistrosNaLista < RegistrosExibidosNaLista) TotalRegistrosNaLista = RegistrosExibidosNaLista;
            labelTotalRegistrosFiltrados.Content = string.Format("{0:#,###,##0}", RegistrosExibidosNaLista) + " / " +
                                                   string.Format("{0:#,###,##0}", TotalRegistrosNaLista) + " (" +
                                                   TempoCargaLista + ")";
        }

        public static Style EstiloCabecalho(System.Windows.HorizontalAlignment alinhamentoHorizontal)
        {
            // Column header style with white text, the given alignment, and a vertical gradient
            // from top to bottom between two fixed colors. Callers attach it to their
            // DataGridColumn headers.
            var estilo = new Style(typeof (System.Windows.Controls.Primitives.DataGridColumnHeader));
            estilo.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.White));
            estilo.Setters.Add(new Setter(HorizontalAlignmentProperty, alinhamentoHorizontal));
            var fundoCabecalho = new LinearGradientBrush {EndPoint = new System.Windows.Point(0.5, 1), StartPoint = new System.Windows.Point(0.5, 0)};
            fundoCabecalho.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
            fundoCabecalho.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
            estilo.Setters.Add(new Setter(Control.BackgroundProperty, fundoCabecalho));
            return estilo;
        }

        private void parametroComboBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // With no parameter chosen, the first one is selected and focus stays on the combo.
            // Otherwise the combo is made unfocusable so Tab skips it, and focus moves to the
            // search box.
            if (ParametroPesquisaComboBox.SelectedIndex < 0)
            {
                ParametroPesquisaComboBox.SelectedIndex = 0;
                ParametroPesquisaComboBox.Focus();
            }
            else
            {
                ParametroPesquisaComboBox.Focusable = false;
                TextoPesquisaTextBox.Focus();
                // A single visible row gets a simulated Tab to move on from the search box.
                if (GridPesquisa.Items.Count == 1)
                    MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            }
        }

        private void selecionarButton_OnClick(object sender, RoutedEventArgs e)
        {
            ItemSelecionado = GridPesquisa.SelectedItem;
            if (ItemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor, escolha o item que deseja selecionar.", CorFundo.CINZA);
            }
            else
            {
                // A failing validation keeps the popup open with the item stored but not returned.
                if (ItemPesquisaValido != null && !ItemPesquisaValido(ItemSelecionado))
                {
                    return;
                }
                try
                {
                    // The success handler runs only when a validator exists, and any exception it
                    // throws is swallowed so closing still happens.
                    if (ItemPesquisaValido != null)
                        ItemPesquisaSelecaoSucesso(null, null);
                }
                catch { }
                // Closing writes ItemSelecionado into the return ComboBox or TextBox and closes
                // the popup window.
                FecharButton_OnClick(null, null);
            }
        }

        private void ParametroPesquisaComboBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Focusing the parameter combo clears the grid selection so row actions do not apply
            // to a stale item.
            GridPesquisa.SelectedItem = null;
        }

        private void ParametroPesquisaComboBox_DropDownClosed(object sender, EventArgs e)
        {
            TextoPesquisaTextBox.Focus();
            // After a parameter is chosen, a single visible row gets a simulated Down key.
            if (GridPesquisa.Items.Count == 1) KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Down);
        }

        private void atualizaListaButton_Click(object sender, RoutedEventArgs e)
        {
            MensagemStatus.ExibeStatus("Atualizando a Lista ...", CorFundo.CINZACLARO);
            // Recent-movements mode first lets the owner rebuild its query from the search text.
            if (ExibeSomenteOsUltimosMovimentados)
                AplicaFiltroTextoPesquisa(null, null);
            if (JanelaPesquisaComposta != null)
                ((ILista)Parent).Filtro = JanelaPesquisaComposta.Filtro;
            if (!ImpedeAtualizacaoLista)
            {
                // Reloads from the database, then clears and focuses the search box. Clearing the
                // text starts the 500 ms filter with an empty search.
                AtualizaLista(true);
                TextoPesquisaTextBox.Text = "";
                TextoPesquisaTextBox.Focus();
                TextoPesquisaTextBox.SelectAll();
            }
        }
    }
}
