/*
 * Extends the WPF DataGrid with helpers that find rows and cells by index, a validation-message
 * contract, and keyboard rules for entering, editing and leaving the grid. Row and cell lookups go
 * through the ItemContainerGenerator and scroll the target into view when virtualization has not
 * yet created its container. The preview key handler records in the public flags EdicaoConfirmada
 * and EdicaoCancelada whether Enter or Escape is ending an edit, and the CellEditEnding handler
 * reads and resets them. As a result, FinalizandoEdicao is raised only for edits confirmed with
 * Enter, and any other ending is cancelled. PageUp, Up and Enter at the first or last row move
 * keyboard focus out of the grid.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;

namespace Titanium.Controles
{
    public partial class DataGridEditavel : DataGrid, IControleValrazo
    {
        /// <summary>
        /// Error text for the validation contract; getValid treats both null and "" as valid.
        /// </summary>
        string mensagemErro = null;
        bool editavel = true;

        public DataGridEditavel()
        {
            InitializeComponent();
        }

        public bool Editavel
        {
            get { return editavel; }
            set { editavel = value; }
        }
        
        public string MensagemErro
        {
            get { return mensagemErro; }
            set { mensagemErro = value; }
        }

        public event EventHandler<DataGridCellEditEndingEventArgs> FinalizandoEdicao;

        /// <summary>
        /// Turns CurrentCell's item and column into indexes and resolves them to the visual cell.
        /// It returns null when no column is current, and it can also return null when no row
        /// container can be produced. Columns.IndexOf gives collection order, not display order.
        /// </summary>
        public DataGridCell CelulaSelecionada
        {
            get
            {
                if (CurrentCell.Column == null)
                    return null;
                else
                    return ObterCelula(this.Items.IndexOf(CurrentCell.Item), Columns.IndexOf(CurrentCell.Column));
            }
        }

        /// <summary>
        /// This uses DisplayIndex. After the user drags columns into a new order, it can differ
        /// from the Columns index that CelulaSelecionada uses.
        /// </summary>
        public int IndiceColunaSelecionada
        {
            get { return CelulaSelecionada.Column.DisplayIndex; }
        }

        /// <summary>
        /// A current-row index of -1 (no current item) gives null. Otherwise this returns the item
        /// bound to that row's container.
        /// </summary>
        public object ObterItemSelecionado
        {
            get
            {
                if (IndiceLinhaSelecionada == -1)
                    return null;
                else
                    return ObterLinha(IndiceLinhaSelecionada).Item;
            }
        }

        /// <summary>
        /// IndexOf gives -1 when CurrentCell has no item or its item is not in Items.
        /// </summary>
        public int IndiceLinhaSelecionada
        {
            get { return this.Items.IndexOf(CurrentCell.Item); }
        }

        /// <summary>
        /// For example, 5 items give 4. An empty grid also gives 0, the same as a one-row grid, so
        /// comparisons with IndiceLinhaSelecionada cannot tell those two apart.
        /// </summary>
        public int IndiceUltimaLinha
        {
            get { return this.Items != null && this.Items.Count > 0 ? this.Items.Count - 1 : 0; }
        }

        /// <summary>
        /// Obtem uma célula
        /// </summary>
        /// <param name="indiceLinha">Índice da linha que a contém</param>
        /// <param name="indiceColuna">Índice da coluna em que a célula está inserida</param>
        public DataGridCell ObterCelula(int indiceLinha, int indiceColuna)
        {
            // ObterLinha may scroll the row into view to create it. When no row comes back, the
            // cell lookup returns null as well.
            DataGridRow linha = ObterLinha(indiceLinha);

            if (linha == null)
                return null;
            else
                return ObterCelula(linha, indiceColuna);
        }

        /// <summary>
        /// Obtem uma célula
        /// </summary>
        /// <param name="linha">Linha que a contém</param>
        /// <param name="indiceColuna">Índice da coluna em que a célula está inserida</param>
        public DataGridCell ObterCelula(DataGridRow linha, int indiceColuna)
        {
            if (linha != null)
            {
                // A row that has not been laid out, for example one that is virtualized
                // off-screen, has no cells presenter yet. Scrolling to that row and column forces
                // it to be generated, and then the search runs again.
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(linha);

                if (presenter == null)
                {
                    ScrollIntoView(linha.Item, Columns[indiceColuna]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(linha);
                }

                // The presenter's generator indexes cells in Columns order. With column
                // virtualization, a column that has not been realized yields null here.
                DataGridCell celula = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(indiceColuna);
                return celula;
            }

            return null;
        }

        public void SelecionarCelula(int linha, int coluna)
        {
            if (this.Items.Count > 0)
            {
                // This picks the item and column at the given indexes. Nothing happens when the
                // grid has no items.
                CurrentCell = new DataGridCellInfo(this.Items[linha], Columns[coluna]);
                // Adds the new current cell to SelectedCells; nothing here clears the cells
                // selected before.
                SelectedCells.Add(CurrentCell);
            }
        }

        /// <summary>
        /// Implements the validity check as "no error text set".
        /// </summary>
        public bool getValid()
        {
            return string.IsNullOrEmpty(MensagemErro);
        }

        public string getMensagemErro()
        {
            return MensagemErro;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Focus styling keyed on the current background, compared by reference with the shared
        /// Brushes instances. A white cell turns black with yellow text and a green-yellow border.
        /// Any other cell turns light blue with black text and a red border.
        /// </summary>
        public static void ItensDataGridCell_GotFocus(object sender, RoutedEventArgs e)
        {
            DataGridCell dataGridCell = sender as DataGridCell;
            dataGridCell.BorderThickness = new Thickness(1);
            dataGridCell.BorderBrush = Brushes.Red;

            if (dataGridCell.Background == Brushes.White)
            {
                dataGridCell.BorderBrush = Brushes.GreenYellow;
                dataGridCell.Background = Brushes.Black;
                dataGridCell.Foreground = Brushes.Yellow;
            }
            else
            {
                dataGridCell.Foreground = Brushes.Black;
                dataGridCell.Background = Brushes.LightBlue;
            }
        }

        /// <summary>
        /// Undoes the focus styling and sets a white border. A cell that was white before focus
        /// goes white, then black, then back to white with blue text. A cell that was any other
        /// colour goes light blue on focus and then MediumSpringGreen with black text.
        /// </summary>
        public static void ItensDataGridCell_LostFocus(object sender, RoutedEventArgs e)
        {
            DataGridCell dataGridCell = sender as DataGridCell;
            dataGridCell.BorderThickness = new Thickness(1);
            dataGridCell.BorderBrush = Brushes.White;
            dataGridCell.Foreground = Brushes.Blue;

            if (dataGridCell.Background == Brushes.Black)
            {
                dataGridCell.Background = Brushes.White;
                dataGridCell.Foreground = Brushes.Blue;
            }
            else
            {
                dataGridCell.Background = Brushes.MediumSpringGreen;
                dataGridCell.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Editing is controlled through IsReadOnly; this leaves the editavel field unchanged.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;
            FontWeight = IsReadOnly ? FontWeights.Normal : FontWeights.Normal;
        }
        
        #region METODOS

        /// <summary>
        /// Depth-first search of the visual tree that returns the first descendant of type T, or
        /// null when there is none. Each child is tested before its own subtree, so a match deep
        /// inside an earlier child wins over a direct match in a later child.
        /// </summary>
        static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;

                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }

                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        /// <summary>
        /// ContainerFromIndex returns null for rows not yet generated, so the row is scrolled into
        /// view and looked up again. Any exception is swallowed and turns into null, including an
        /// out-of-range index such as -1 from IndiceLinhaSelecionada.
        /// </summary>
        public DataGridRow ObterLinha(int indiceLinha)
        {
            try
            {
                DataGridRow linha = (DataGridRow)ItemContainerGenerator.ContainerFromIndex(indiceLinha);

                if (linha == null)
                {
                    ScrollIntoView(this.Items[indiceLinha]);
                    linha = (DataGridRow)ItemContainerGenerator.ContainerFromIndex(indiceLinha);
                }

                return linha;
            }
            catch
            {
                return null;
            }
        }

        public int ObterIndiceLinha(DataGridCell celula)
        {
            // Reads DataGridCell's non-public RowDataItem property through reflection to get the
            // row's item, then returns its position in Items, or -1 when the item is absent.
            PropertyInfo rowDataItemProperty = celula.GetType().GetProperty("RowDataItem", BindingFlags.Instance | BindingFlags.NonPublic);
            return this.Items.IndexOf(rowDataItemProperty.GetValue(celula, null));
        }

        #endregion

        #region EVENTOS

        /// <summary>
        /// Written by OnPreviewKeyDown before the grid acts on the key, then consumed and reset by
        /// OnCellEditEnding.
        /// </summary>
        public bool EdicaoConfirmada = false;
        public bool EdicaoCancelada = false;

        /// <summary>
        /// When a cell is current, this selects it in cell-selection mode and sets a tooltip on how
        /// to leave the grid. With a single row, the index is both 0 and the last index, so the
        /// Enter hint overwrites the PgUp hint.
        /// </summary>
        private void DataGridEditavel_GotFocus(object sender, RoutedEventArgs e)
        {
            if (CelulaSelecionada == null)
                return;

            if (SelectionUnit == DataGridSelectionUnit.Cell)
                CelulaSelecionada.IsSelected = true;

            if (IndiceLinhaSelecionada == 0)
                CelulaSelecionada.ToolTip = "Pressione PgUp ou Shift+Tab se quiser sair da Lista de Itens...";

            if (IndiceLinhaSelecionada == IndiceUltimaLinha)
                CelulaSelecionada.ToolTip = "Pressione ENTER se quiser sair da Lista de Itens...";
        }

        /// <summary>
        /// Escape during an edit is marked handled so the grid does not process it further, and the
        /// edit is cancelled.
        /// </summary>
        private void DataGridEditavel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && CelulaSelecionada != null && CelulaSelecionada.IsEditing)
            {
                e.Handled = true;
                CancelEdit();
            }
        }

        #region DataGrid
        
        private void DataGridEditavel_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Shows a 1-based row number in the header, so index 0 displays "1". The header is set
            // again each time a row container is loaded.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void DataGridEditavel_OnPreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // When focus is about to land on a cell of a template column, a Tab key press is
            // simulated through MouseKeyboardLibrary so that focus moves on from that cell.
            if (e.NewFocus is DataGridCell && (e.NewFocus as DataGridCell).Column is DataGridTemplateColumn)
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }

        private void DataGridEditavel_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The conditions combine with && binding tighter than ||. A null source always
            // cancels. Otherwise the edit is cancelled and the selection cleared only when the
            // source is neither a cell nor a direct child of one and a cell is being edited.
            if (e.OriginalSource == null || (!(e.OriginalSource is DataGridCell) && !((e.OriginalSource as FrameworkElement).Parent is DataGridCell) && CelulaSelecionada != null && CelulaSelecionada.IsEditing))
            {
                CancelEdit();
                SelectedCells.Clear();
            }
        }

        private void DataGridEditavel_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Records how the edit is ending before the grid handles the key. OnCellEditEnding
            // uses these flags to tell Enter and Escape apart from other endings.
            if (e.Key == Key.Return && CelulaSelecionada != null && CelulaSelecionada.IsEditing)
            {
                EdicaoConfirmada = true;
            }

            if (e.Key == Key.Escape && CelulaSelecionada != null && CelulaSelecionada.IsEditing)
            {
                EdicaoCancelada = true;
            }

            // Key.Prior is PageUp. On the first row it moves focus to the previous element outside
            // the grid and sets Principal.TeclaUpPressionada.
            if (e.Key == Key.Prior)
            {
                if (IndiceLinhaSelecionada == 0)
                {
                    e.Handled = true;
                    UIElement keyboardFocus = e.OriginalSource as UIElement;
                    keyboardFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    Principal.TeclaUpPressionada = true;
                }
            }
            else if (e.Key == Key.Up)
            {
                // On an empty grid, Up leaves the grid in the same way that PageUp does on the
                // first row.
                if (this.Items.Count == 0)
                {
                    e.Handled = true;
                    UIElement keyboardFocus = e.OriginalSource as UIElement;
                    keyboardFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    Principal.TeclaUpPressionada = true;
                }
                else if (CelulaSelecionada != null && IndiceLinhaSelecionada == 0)
                {
                    // On the first row, Up is swallowed and a Left arrow press is simulated, so
                    // the cursor moves one cell left instead of trying to go above the first row.
                    e.Handled = true;
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Left);
                }
            }
            else if (e.Key == Key.Return && CelulaSelecionada != null && !CelulaSelecionada.IsEditing)
            {
                // Enter on the last row outside an edit holds Control, presses Tab and releases
                // Control, as the last-row tooltip promises. Control must be released last so that
                // it does not stay held down.
                if (IndiceLinhaSelecionada == IndiceUltimaLinha)
                {
                    e.Handled = true;
                    KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Control);
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                    KeyboardSimulator.KeyUp(System.Windows.Forms.Keys.Control);
                }
            }
        }

        /// <summary>
        /// Three outcomes. If EdicaoCancelada is set, it is only reset. If the edit is unconfirmed
        /// (ended by Tab, a click or losing focus), the flag is set before CancelEdit, so when
        /// CancelEdit ends the edit again and re-enters this handler, that nested call only resets
        /// it. If the edit is confirmed, the flag is reset and subscribers are notified: Enter sets
        /// EdicaoConfirmada, then FinalizandoEdicao fires.
        /// </summary>
        private void DataGridEditavel_OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (EdicaoCancelada)
            {
                EdicaoCancelada = false;
            }
            else
            {
                if (!EdicaoConfirmada)
                {
                    EdicaoCancelada = true;
                    CancelEdit();
                }
                else
                {
                    EdicaoConfirmada = false;

                    if (FinalizandoEdicao != null)
                        FinalizandoEdicao(sender, e);
                }
            }
        }

        #endregion

        #endregion
    }
}
