using System.Linq;

namespace System.Windows.Forms
{
    /// <summary>
    /// This class implements a set of extensions for <see cref="TableLayoutPanel"/>.
    /// </summary>
    public static class TableLayoutPanelExtension
    {
        #region Public Methods

        /// <summary>
        /// Removes the row from the  <see cref="TableLayoutPanel"/>.
        /// </summary>
        /// <param name="panel">The panel from which the row should be removed.</param>
        /// <param name="rowIndex">Index of the row.</param>
        public static void RemoveRow(this TableLayoutPanel panel, int rowIndex)
        {
            // The RowStyle is removed before the controls, so rowIndex must be valid for RowStyles
            // or RemoveAt throws before anything else changes.
            panel.RowStyles.RemoveAt(rowIndex); //remove from internal collection
            for (int i = 0; i < panel.ColumnCount; i++)
            {
                Control control = panel.GetControlFromPosition(i, rowIndex);
                // An empty cell returns null, and removing null from the collection is accepted,
                // so empty cells need no check.
                panel.Controls.Remove(control);
            }

            // Later rows are shifted up one at a time, top to bottom. This way each cell moves
            // into a row that has already been cleared or vacated.
            for (int i = rowIndex + 1; i < panel.RowCount; i++)
            {
                for (int j = 0; j < panel.ColumnCount; j++)
                {
                    Control prevControl = panel.GetControlFromPosition(j, i);
                    if (prevControl != null)
                    {
                        panel.SetRow(prevControl, i - 1);
                    }
                }
            }

            // The row count is decremented last. If it were decremented earlier, the shift loop
            // would stop before it reached the last row.
            panel.RowCount--;
        }

        #endregion
    }
}
