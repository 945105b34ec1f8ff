using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// A column of color buttons in which each cell in the column is a <see cref="LantariaDataGridViewColorButtonCell"/>
    /// </summary>
    /// <seealso cref="LantariaDataGridViewColorButtonCell"/>
    /// <seealso cref="LantariaDataGridViewColorButtonEditingControl"/>
    public class LantariaDataGridViewColorButtonColumn : DataGridViewColumn
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="LantariaDataGridViewColorButtonColumn"/> class with <see cref="CellTemplate"/> set.
        /// </summary>
        public LantariaDataGridViewColorButtonColumn()
            : base(new LantariaDataGridViewColorButtonCell())
        {
            // Automatic sorting compares the cell values, which is why ValueType is set to Color
            // next.
            SortMode = DataGridViewColumnSortMode.Automatic;
            ValueType = typeof(System.Drawing.Color);
        }

        /// <summary>
        ///  Gets or sets the cell template that is cloned to create new cells.
        /// </summary>
        /// <value>The cell template that is cloned to create new cells. The default is null.</value>
        /// <exception cref="InvalidCastException">The value specified for a set operation is not a <see cref="LantariaDataGridViewColorButtonCell"/> null reference (Nothing in Visual Basic).</exception>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get
            { return base.CellTemplate; }
            set
            {
                // This test passes only when the value's type is LantariaDataGridViewColorButtonCell or
                // a base type of it. A subclass of LantariaDataGridViewColorButtonCell is rejected.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(LantariaDataGridViewColorButtonCell)))
                {
                    throw new InvalidCastException(ResourceStrings.Get(29257));
                }
                base.CellTemplate = value;
            }
        }
    }
}
