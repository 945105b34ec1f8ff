using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// A column of text in which each cell in the column is a <see cref="LantariaDataGridViewWatermarkTextBoxCell"/>
    /// </summary>
    /// <seealso cref="LantariaDataGridViewWatermarkTextBoxCell"/>
    public class LantariaDataGridViewWatermarkTextBoxColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="LantariaDataGridViewWatermarkTextBoxColumn"/> class with <see cref="CellTemplate"/> set.
        /// </summary>
        /// <seealso cref="LantariaDataGridViewWatermarkTextBoxCell" />
        public LantariaDataGridViewWatermarkTextBoxColumn()
        {
            // The template must stay an LantariaDataGridViewWatermarkTextBoxCell, because WatermarkText
            // casts to it and throws for any other type.
            CellTemplate = new LantariaDataGridViewWatermarkTextBoxCell();
        }

        /// <summary>
        /// Gets or sets watermark text.
        /// </summary>
        /// <value>A <see cref="System.String" />. Default is a <see cref="String.Empty"/></value>
        public string WatermarkText
        {
            get
            {
                if (CellTemplate == null)
                {
                    throw new InvalidOperationException(ResourceStrings.Get(29504));
                }
                return ((LantariaDataGridViewWatermarkTextBoxCell) CellTemplate).WatermarkText;
            }
            set
            {
                // An unchanged value skips the row loop. The getter throws when there is no
                // template.
                if (WatermarkText != value)
                {
                    ((LantariaDataGridViewWatermarkTextBoxCell)CellTemplate).WatermarkText = value;
                    if (DataGridView != null)
                    {
                        var rows = DataGridView.Rows;
                        int rowCount = rows.Count;
                        // Every row cell of this column is updated, but the column is not
                        // repainted here.
                        for (int i = 0; i < rowCount; ++i)
                        {
                            var dataGridViewCell =
                                rows.SharedRow(i).Cells[Index] as LantariaDataGridViewWatermarkTextBoxCell;
                            if (dataGridViewCell != null)
                            {
                                dataGridViewCell.WatermarkText = value;
                            }
                        }
                    }
                }
            }
        }
    }
}
