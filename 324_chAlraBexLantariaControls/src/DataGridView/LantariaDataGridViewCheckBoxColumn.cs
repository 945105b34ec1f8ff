using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// A column of check boxes in which each cell in the column is a <see cref="LantariaDataGridViewCheckBoxCell"/>
    /// </summary>
    /// <seealso cref="LantariaDataGridViewCheckBoxCell"/>
    public class LantariaDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        /// <summary>
        ///  Gets or sets the cell template that is cloned to create new cells.
        /// </summary>
        /// <value>The cell template that is cloned to create new cells. The default is null.</value>
        /// <exception cref="InvalidCastException">The value specified for a set operation is not a <see cref="LantariaDataGridViewCheckBoxCell"/> null reference (Nothing in Visual Basic).</exception>
        /// <remarks>
        /// Used to set and retrieve a copy of the cell that is used as a template for all cells in the column. When a new row is added to the control, a copy of this template is made for each cell in the new row.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get
            { return base.CellTemplate; }
            set
            {
                // The new template must be an LantariaDataGridViewCheckBoxCell, because cells cloned
                // from it are what raise ValueChanged. Null is still passed through to the base
                // setter.
                var lantariaCell = value as LantariaDataGridViewCheckBoxCell;
                if (value != null && lantariaCell == null)
                {
                    throw new InvalidCastException(ResourceStrings.Get(27634));
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="LantariaDataGridViewCheckBoxColumn"/> class with <see cref="CellTemplate"/> set.
        /// </summary>
        /// <seealso cref="LantariaDataGridViewCheckBoxCell"/>
        public LantariaDataGridViewCheckBoxColumn()
        {
            // The template must be set here, since rows added later clone it and any other check
            // box cell type would be rejected by the setter.
            var cell = new LantariaDataGridViewCheckBoxCell();
            CellTemplate = cell;
        }
    }
}
