using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// A column of text in which each cell in the column is a <see cref="LantariaDataGridViewNumericTextBoxCell"/>
    /// </summary>
    /// <seealso cref="LantariaDataGridViewNumericTextBoxCell"/>
    public class LantariaDataGridViewNumericTextBoxColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// The highest value the DecimalPlaces setter accepts. Zero through this value are allowed.
        /// </summary>
        private const int ALLOW_MAX_DECIMAL_PLACES = 6;

        /// <summary>
        ///  Initializes a new instance of the <see cref="LantariaDataGridViewNumericTextBoxColumn"/> class with <see cref="CellTemplate"/> set.
        /// </summary>
        /// <seealso cref="LantariaDataGridViewNumericTextBoxCell" />
        public LantariaDataGridViewNumericTextBoxColumn()
        {
            var cell = new LantariaDataGridViewNumericTextBoxCell();
            CellTemplate = cell;

            SortMode = DataGridViewColumnSortMode.Automatic;
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The display format is built from the template's decimal places, which is 0 at this
            // point.
            DefaultCellStyle.Format = ResourceStrings.Get(29564) + DecimalPlaces.ToString();
        }

        private LantariaDataGridViewNumericTextBoxCell NumEditCellTemplate
        {
            get
            {
                var numEditCellTemplate = CellTemplate as LantariaDataGridViewNumericTextBoxCell;
                if (numEditCellTemplate == null)
                {
                    // The column's properties all read the template. Replacing it with another
                    // cell type makes them throw here.
                    throw new InvalidOperationException(ResourceStrings.Get(29552));
                }
                return numEditCellTemplate;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the length of double value.
        /// </summary>
        /// <value>An <see cref="Int32"/> that represents length of double value</value>
        /// <exception cref="ArgumentOutOfRangeException"> It's not between 0 and allowed maximum decimal places</exception>
        [DefaultValue(0)]
        [Category("Appearance")]
        [Description("The decimal length of cell value.")]
        public int DecimalPlaces
        {
            get
            {
                return NumEditCellTemplate.DecimalPlaces;
            }
            set
            {
                // The range is checked before any change. A value out of range leaves the format
                // and all cells as they were.
                if ((value < 0) || (value > ALLOW_MAX_DECIMAL_PLACES))
                {
                    throw new ArgumentOutOfRangeException(ResourceStrings.Get(29397) +
                        ALLOW_MAX_DECIMAL_PLACES.ToString() + ResourceStrings.Get(29324));
                }
                // The column format and each cell must agree. GetFormattedValue applies the cell's
                // own count to the text the format produced.
                DefaultCellStyle.Format = ResourceStrings.Get(29326) + value.ToString();
                NumEditCellTemplate.DecimalPlaces = value;
                if (DataGridView == null)
                {
                    return;
                }
                int rowCount = DataGridView.Rows.Count;
                for (int i = 0; i < rowCount; i ++)
                {
                    // SharedRow avoids unsharing rows, but a shared row gives index -1 through its
                    // own RowIndex. So the loop index is passed in explicitly.
                    LantariaDataGridViewNumericTextBoxCell dataGridViewCell =
                        DataGridView.Rows.SharedRow(i).Cells[Index] as LantariaDataGridViewNumericTextBoxCell;
                    if (dataGridViewCell != null)
                    {
                        dataGridViewCell.SetDecimalPlaces(i, value);
                    }
                }
                // The cells were changed without their own refresh, so the whole column is
                // repainted once here.
                DataGridView.InvalidateColumn(Index);
            }
        }

        /// <summary>
        /// Gets or sets the type of numeric value.
        /// </summary>
        /// <value>An <see cref="Int32"/> that specifies the type of the numeric value</value>
        [DefaultValue(NumericType.Int32)]
        [Category("Appearance")]
        [Description("The numeric type of cell value.")]
        public NumericType NumericType
        {
            get
            {
                return NumEditCellTemplate.NumericType;
            }
            set
            {
                // Unlike DecimalPlaces there is no range check. Every NumericType value reaches
                // the cells, and SetValue throws for one it does not handle.
                NumEditCellTemplate.NumericType = value;
                if (DataGridView == null)
                {
                    return;
                }
                int rowCount = DataGridView.Rows.Count;
                for (int i = 0; i < rowCount; i ++)
                {
                    LantariaDataGridViewNumericTextBoxCell dataGridViewCell =
                        DataGridView.Rows.SharedRow(i).Cells[Index] as LantariaDataGridViewNumericTextBoxCell;
                    if (dataGridViewCell != null)
                    {
                        dataGridViewCell.SetNumericType(i, value);
                    }
                }
                DataGridView.InvalidateColumn(Index);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the null value can be set to cell.
        /// </summary>
        /// <value>An <see cref="Boolean"/> that indicates whether a null can be set to cell</value>
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Whether show null when value is zero or not.")]
        public bool ShowNullWhenZero
        {
            get
            {
                return NumEditCellTemplate.ShowNullWhenZero;
            }
            set
            {
                // The setters apply through the template and every row, then one repaint of the
                // column. They do nothing further when the column is not in a grid.
                NumEditCellTemplate.ShowNullWhenZero = value;
                if (DataGridView != null)
                {
                    int rowCount = DataGridView.Rows.Count;
                    for (int i = 0; i < rowCount; i ++)
                    {
                        LantariaDataGridViewNumericTextBoxCell dataGridViewCell =
                            DataGridView.Rows.SharedRow(i).Cells[Index] as LantariaDataGridViewNumericTextBoxCell;
                        if (dataGridViewCell != null)
                        {
                            dataGridViewCell.EnableShowNullWhenZero(i, value);
                        }
                    }
                    DataGridView.InvalidateColumn(Index);
                }
            }
        }

        /// <summary>
        /// See DataGridViewColumn class
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder(100);
            builder.Append(ResourceStrings.Get(29341));
            builder.Append(Name);
            builder.Append(ResourceStrings.Get(29220));
            builder.Append(Index.ToString(CultureInfo.CurrentCulture));
            builder.Append(ResourceStrings.Get(29247));
            return builder.ToString();
        }
    }
}
