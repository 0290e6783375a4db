using Titanium;
using System.Data;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System;using System.Threading.Tasks;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Extension helpers for WPF DataGrid navigation. Cells and rows are looked up through their
    /// generated containers, so with virtualization they exist only once scrolled into view.
    /// </summary>
    public static class ListaEditavel
    {
        /// <summary>
        /// Depth-first search returning the first descendant of type T, or null when none exists.
        /// The first match in visual order wins, even when it sits deep under an earlier sibling.
        /// </summary>
        private static T GetVisualChild<T>(Visual parent) where T : Visual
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
        ///     Extação de método para obter a célula selecionada
        /// </summary>
        /// <param name="grid">Objeto do data grid</param>
        public static DataGridCell CelulaSelecionada(this DataGrid grid)
        {
            // Returns null when no cell is current, so callers must handle a null cell.
            if (grid.CurrentCell.Column == null)
                return null;
            return ObterCelula(grid, grid.Items.IndexOf(grid.CurrentCell.Item), grid.CurrentCell.Column.DisplayIndex);
        }

        /// <summary>
        ///     Extação de método que obtém o número da linha selecionada no data grid
        /// </summary>
        /// <param name="grid">Objeto do datagrid</param>
        public static int LinhaSelecionada(this DataGrid grid)
        {
            // With no current item, IndexOf gives -1.
            return grid.Items.IndexOf(grid.CurrentCell.Item);
        }


        /// <summary>
        ///     Extação de método que um valor inteiro da última linha do data grid
        /// </summary>
        /// <param name="grid">Objeto do datagrid</param>
        public static int UltimaLinha(this DataGrid grid)
        {
            // Returns 0 both for an empty grid and for a grid with one row, so the result alone
            // cannot tell them apart.
            return (grid.Items != null && grid.Items.Count > 0) ? grid.Items.Count - 1 : 0;
        }


        /// <summary>
        ///     Extação de método que obtém o número da coluna da celula selecionada no data grid
        /// </summary>
        /// <param name="grid">Objeto do datagrid</param>
        public static int ColunaSelecionada(this DataGrid grid)
        {
            // Throws when no cell is current, because CelulaSelecionada then returns null.
            return CelulaSelecionada(grid).Column.DisplayIndex;
        }

        /// <summary>
        ///     Extação de método que obtém a célula selecionada
        /// </summary>
        /// <param name="grid">Objeto do datagrid</param>
        /// <param name="row">Vlor da linha</param>
        /// <param name="column">Valor da coluna</param>
        public static DataGridCell ObterCelula(this DataGrid grid, int row, int column)
        {
            // Row and column are positions in the item list and by display index, not indexes into
            // the visual tree.
            DataGridRow rowContainer = GetRow(grid, row);
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                // ContainerFromIndex returns null for a column whose cell is not generated, and
                // the cast passes that null through.
                return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(grid.Columns.IndexOf(grid.ColumnFromDisplayIndex(column)));
            }
            return null;
        }

        /// <summary>
        ///     Obtém a linha do data grid a partir do item
        /// </summary>
        /// <param name="grid">Objeto do datagrid</param>
        /// <param name="index">Valor da linha</param>
        public static DataGridRow GetRow(DataGrid grid, int index)
        {
            try
            {
                // A virtualized row not yet on screen has no container, which is why the grid is
                // scrolled before a second try.
                DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
                if (row == null)
                {
                    grid.ScrollIntoView(grid.Items[index]);
                    row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
                }
                return row;
            }
            catch
            {
                // Any failure, such as an index out of range, yields null instead of throwing.
                return null;
            }
        }

        public static int ObterIndiceDaLinha(DataGridCell dataGridCell)
        {
            // RowDataItem is a non-public property read through reflection. If it is absent, pInfo
            // is null and the GetValue call below throws.
            var pInfo = dataGridCell.GetType().GetProperty("RowDataItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            DataGrid dataGrid = GetDataGridFromChild(dataGridCell);
            // Returns -1 when the cell's item is not in the grid's Items.
            var row = dataGrid.Items.IndexOf(pInfo.GetValue(dataGridCell, null));

            return row;
        }

        /// <summary>
        /// Walks up the visual tree until it reaches the owning DataGrid. Reaching the root without
        /// one throws NullReferenceException.
        /// </summary>
        public static DataGrid GetDataGridFromChild(DependencyObject dataGridPart)
        {
            if (VisualTreeHelper.GetParent(dataGridPart) == null) throw new NullReferenceException("Control is null.");

            if (VisualTreeHelper.GetParent(dataGridPart) is DataGrid) return (DataGrid)VisualTreeHelper.GetParent(dataGridPart);

            return GetDataGridFromChild(VisualTreeHelper.GetParent(dataGridPart));
        }


        public static void BarraRolagemItemFinal(DataGrid itensDataGrid, int linhasDataGrid)
        {
            // Scrolls only when the item count reaches linhasDataGrid, meaning the rows presumably
            // no longer fit. With an empty grid and linhasDataGrid of 0 or less, GetItemAt(-1)
            // throws.
            if (itensDataGrid.Items.Count < linhasDataGrid) return;

            itensDataGrid.ScrollIntoView(itensDataGrid.Items.GetItemAt(itensDataGrid.Items.Count - 1));
            // Forces layout so the last row's container exists for callers that look it up right
            // afterwards.
            itensDataGrid.UpdateLayout();
        }
    }
}
