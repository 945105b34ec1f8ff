using System;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// A column of text in which each cell in the column is a <see cref="LantariaDataGridViewWatermarkNumericTextBoxCell"/>
    /// </summary>
    /// <seealso cref="LantariaDataGridViewWatermarkNumericTextBoxCell"/>
    public class LantariaDataGridViewWatermarkNumericTextBoxColumn : LantariaDataGridViewNumericTextBoxColumn
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="LantariaDataGridViewWatermarkNumericTextBoxColumn"/> class with <see cref="CellTemplate"/> set.
        /// </summary>
        /// <seealso cref="LantariaDataGridViewWatermarkNumericTextBoxCell" />
        public LantariaDataGridViewWatermarkNumericTextBoxColumn()
        {
            // This replaces the numeric template from the base constructor. Settings made in that
            // constructor on the earlier template, such as DecimalPlaces, are not carried over.
            CellTemplate = new LantariaDataGridViewWatermarkNumericTextBoxCell();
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
                    throw new InvalidOperationException(ResourceStrings.Get(29601));
                }
                return ((LantariaDataGridViewWatermarkNumericTextBoxCell)CellTemplate).WatermarkText;
            }
            set
            {
                // An unchanged value skips the row loop. The getter throws when there is no
                // template, and a template of another cell type throws on the cast.
                if (WatermarkText != value)
                {
                    ((LantariaDataGridViewWatermarkNumericTextBoxCell)CellTemplate).WatermarkText = value;
                    if (DataGridView != null)
                    {
                        var rows = DataGridView.Rows;
                        int rowCount = rows.Count;
                        // Every row cell of this column is updated, but the column is not
                        // repainted here.
                        for (int i = 0; i < rowCount; ++i)
                        {
                            var dataGridViewCell =
                                rows.SharedRow(i).Cells[Index] as LantariaDataGridViewWatermarkNumericTextBoxCell;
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
