/*
 * Draws a grey italic watermark in a combo box cell whose value is null or DBNull, except in the
 * designer and while the cell is being edited. Paint changes the style's font and colour and the
 * formatted value, then hands off to the base painter. Clone copies the watermark so cells made
 * from a template keep it.
 */
namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class LantariaDataGridViewWatermarkComboBoxCell : LantariaDataGridViewComboBoxCell
    {
        private string m_watermarkTextValue;
        public string WatermarkText
        {
            set
            {
                m_watermarkTextValue = value;
            }
            get
            {
                return m_watermarkTextValue;
            }
        }

        /// <summary>
        /// base.Clone makes the copy, and the watermark is set on it by hand so cloned cells show
        /// the same text.
        /// </summary>
        public override object Clone()
        {
            LantariaDataGridViewWatermarkComboBoxCell dataGridViewCell = (LantariaDataGridViewWatermarkComboBoxCell)base.Clone();
            dataGridViewCell.WatermarkText = this.WatermarkText;
            return dataGridViewCell;
        }

        protected override void Paint(Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Site is null for columns created at run time; in design mode the normal value is
            // drawn.
            if (OwningColumn.Site == null || !OwningColumn.Site.DesignMode)
            {
                // In edit mode the editing control shows the real value, so no watermark is drawn
                // there.
                if (RowIndex < 0 || IsInEditMode == false)
                {
                    if (!string.IsNullOrEmpty(WatermarkText))
                    {
                        // The value is read through the rowIndex argument rather than RowIndex, so
                        // shared cells with a negative RowIndex are still checked.
                        if (this.GetValue(rowIndex) == null || this.GetValue(rowIndex) == DBNull.Value)
                        {
                            cellStyle.Font = new Font(cellStyle.Font, FontStyle.Italic);
                            cellStyle.ForeColor = Color.Gray;
                            formattedValue = WatermarkText;
                        }
                    }
                }
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
