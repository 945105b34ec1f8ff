using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    public class LantariaDataGridViewWatermarkTextBoxCell : DataGridViewTextBoxCell
    {
        private string m_watermarkText = string.Empty;

        public string WatermarkText
        {
            get
            {
                return m_watermarkText;
            }
            set
            {
                m_watermarkText = value;
            }
        }

        public override object Clone()
        {
            LantariaDataGridViewWatermarkTextBoxCell cell = (LantariaDataGridViewWatermarkTextBoxCell)base.Clone();
            cell.WatermarkText = WatermarkText;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (OwningColumn == null || OwningColumn.Site == null || !OwningColumn.Site.DesignMode)
            {
                if (RowIndex < 0 || !IsInEditMode)
                {
                    if (!string.IsNullOrEmpty(WatermarkText))
                    {
                        object cellValue = GetValue(rowIndex);
                        if (cellValue == null || cellValue == DBNull.Value)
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
