/*
 * Combo box column whose cells show a watermark when empty: it installs the watermark cell as its
 * template and keeps WatermarkText on the template and on every existing row's cell in step. The
 * getter reads the template, so the template holds the column's value.
 */
#region References

using System;

using System.Windows.Forms;

#endregion

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// Represents a DataGridViewComboBoxColumn that has a watermark.
    /// </summary>
    public class LantariaDataGridViewWatermarkComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// Initializes a new instance of the LantariaDataGridViewWatermarkComboBoxColumn class.
        /// </summary>
        public LantariaDataGridViewWatermarkComboBoxColumn()
        {
            // New rows clone their cell from this template, which is how new cells get the current
            // watermark.
            CellTemplate = new LantariaDataGridViewWatermarkComboBoxCell();
        }

        public string WatermarkText
        {
            set
            {
                // Comparing through the getter skips all work for an unchanged value; the getter
                // throws if CellTemplate is null.
                if (WatermarkText != value)
                {
                    LantariaDataGridViewWatermarkComboBoxCell watermarkTextBoxCell =
                        (LantariaDataGridViewWatermarkComboBoxCell)CellTemplate;

                    watermarkTextBoxCell.WatermarkText = value;

                    //
                    //Update the belonging cells
                    //
                    if (DataGridView != null)
                    {
                        // Cells in existing rows were cloned before this change, so each is
                        // updated here as well; SharedRow reads the row without unsharing it.
                        DataGridViewRowCollection rows = DataGridView.Rows;
                        int rowCount = rows.Count;
                        for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                        {
                            LantariaDataGridViewWatermarkComboBoxCell watermarkTextBoxCell2 =
                                rows.SharedRow(rowIndex).Cells[Index]as LantariaDataGridViewWatermarkComboBoxCell;
                            // The as cast returns null for a cell of another type, and that cell
                            // is skipped.
                            if (watermarkTextBoxCell2 != null)
                            {
                                watermarkTextBoxCell2.WatermarkText = value;
                            }
                        }
                    }
                }
            }
            get
            {
                if (CellTemplate == null)
                {
                    throw new InvalidOperationException("The column does not have a cell template.");
                }

                return ((LantariaDataGridViewWatermarkComboBoxCell)CellTemplate).WatermarkText;
            }
        }
    }
}
