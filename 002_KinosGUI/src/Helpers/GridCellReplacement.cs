using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace KinosGUI.Helpers
{
    /// <summary>
    /// Makes "row.Cells[i] = cell" replace the cell under Mono as it does on .NET. Mono's
    /// DataGridViewCellCollection indexer inserts the new cell before the old one, so the old
    /// cell and every cell after it move one column to the right.
    /// </summary>
    internal static class GridCellReplacement
    {
        /// <summary>
        /// Mono's internal DataGridViewCell.SetColumnIndex(int); null on .NET.
        /// </summary>
        private static readonly MethodInfo setColumnIndex = Type.GetType("Mono.Runtime") == null ? null :
            typeof(DataGridViewCell).GetMethod("SetColumnIndex", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// From now on, each row added to the grid drops the old cell again when a cell is set
        /// through the indexer, and the new cell takes over the old one's selection, as on .NET.
        /// Does nothing on .NET.
        /// </summary>
        /// <param name="grid">The grid, before its rows are added</param>
        internal static void ReplaceOnSet(DataGridView grid)
        {
            if (setColumnIndex == null)
            {
                return;
            }
            grid.RowsAdded += (sender, e) =>
            {
                for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
                {
                    DataGridViewCellCollection cells = grid.Rows[rowIndex].Cells;
                    cells.CollectionChanged += (collection, change) =>
                    {
                        // Only an insert makes the row one cell longer than the grid is wide.
                        if (change.Action != CollectionChangeAction.Add || cells.Count <= grid.ColumnCount)
                        {
                            return;
                        }
                        DataGridViewCell cell = (DataGridViewCell)change.Element;
                        int index = cells.IndexOf(cell);
                        DataGridViewCell oldCell = cells[index + 1];
                        cells.RemoveAt(index + 1);
                        // The grid may still hold the old cell (as its current cell or the cell
                        // under the mouse) and finds it by its column index, which then leads
                        // to the new cell.
                        setColumnIndex.Invoke(oldCell, new object[] { index });
                        if (oldCell.Selected)
                        {
                            cell.Selected = true;
                        }
                    };
                }
            };
        }
    }
}
