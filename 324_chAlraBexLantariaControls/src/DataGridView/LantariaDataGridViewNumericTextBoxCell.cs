using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using ch.AlraBex.Lantaria.Controls.Binding;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// A <see cref="DataGridViewCell"/> that contains <see cref="LantariaNumericTextBox"/>
    /// on cell edit.
    /// </summary>
    /// <seealso cref="LantariaDataGridViewNumericTextBoxColumn"/>
    /// <seealso cref="LantariaDataGridViewNumericTextBoxEditingControl"/>
    public class LantariaDataGridViewNumericTextBoxCell : DataGridViewTextBoxCell, IBindable
    {
        /// <summary>
        /// Returns the type of the editing control that <see cref="LantariaDataGridViewNumericTextBoxCell" /> uses.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return m_defaultEditType;
            }
        }

        /// <summary>
        /// Returns the default value type of the <see cref="LantariaDataGridViewNumericTextBoxCell"/>.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                // A ValueType set on the cell or column wins. Otherwise the value type is decimal.
                Type valueType = base.ValueType;
                if (valueType != null)
                {
                    return valueType;
                }
                return m_defaultValueType;
            }
        }

        #region IBindable implementation

        object IBindable.Value
        {
            set { Value = value; }
        }

        public void NotifyValueChanged(object value)
        {
            // Only assign when the value really differs or goes from null to non-null, so no
            // ValueChanged is raised for an unchanged value.
            if (Value != null && !Value.Equals(value))
            {
                Value = value;
            }
            else if (Value == null && value != null)
            {
                Value = value;
            }
        }

        public void NotifyType(Type type)
        {
            // Do nothing
        }

        public void OnUnbind()
        {
            // The flag suppresses the ValueChanged raised by SetValue while the cell is cleared,
            // so unbinding does not write null back to the source.
            m_isUnbinding = true;
            Value = null;
            m_isUnbinding = false;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            bool retValue = base.SetValue(rowIndex, value);

            if (!m_isUnbinding && ValueChanged != null)
            {
                // The value is converted to the column's NumericType before it is raised, so
                // listeners get the exact CLR type. Example: a decimal 3 becomes the Int32 3. A
                // null value becomes 0 under these conversions, and an unlisted type throws after
                // the base value is already stored.
                switch (NumericType)
                {
                    case NumericType.Byte:
                        ValueChanged(this, new BindableValueChangedArgs(Convert.ToByte(value)));
                        break;
                    case NumericType.Double:
                        ValueChanged(this, new BindableValueChangedArgs(Convert.ToDouble(value)));
                        break;
                    case NumericType.Int32:
                        ValueChanged(this, new BindableValueChangedArgs(Convert.ToInt32(value)));
                        break;
                    case NumericType.Single:
                        ValueChanged(this, new BindableValueChangedArgs(Convert.ToSingle(value)));
                        break;
                    case NumericType.UInt16:
                        ValueChanged(this, new BindableValueChangedArgs(Convert.ToUInt16(value)));
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }

            return retValue;
        }
        #endregion IBindable implementation
        /// <summary>
        /// Converts the actual value of the cell to the specified type.
        /// </summary>
        /// <param name="value">The <see cref="Object"/> that represents the cell's value to format.</param>
        /// <param name="rowIndex">The zero-based row index of the cell being formatted.</param>
        /// <param name="cellStyle">A <see cref="DataGridViewCellStyle"/> in effect for the cell.</param>
        /// <param name="formattedValueTypeConverter">A <see cref="TypeConverter"/>
        /// that converts the object defined by <see cref="ValueType"/>
        /// to the type of parameter <paramref name="valueTypeConverter"/> in the shared cell.</param>
        /// <param name="valueTypeConverter">A <see cref="TypeConverter"/> that converts the type
        /// of parameter <paramref name="value"/> to the object defined by <see cref="ValueType"/>
        /// in the shared cell.</param>
        /// <param name="context">A <see cref="DataGridViewDataErrorContexts"/> that specifies the context in which the formatting is being done.</param>
        /// <returns>A <see cref="String"/> that represents the value of the cell that has been formatted.</returns>
        protected override object GetFormattedValue(object value,
            int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            object formattedValue = base.GetFormattedValue(
                value,
                rowIndex,
                ref cellStyle,
                valueTypeConverter,
                formattedValueTypeConverter,
                context);

            var valueString = formattedValue as string;
            // A null value or an empty formatted string is returned as the base formatted it. No
            // decimal parsing is tried on it.
            if (value == null || string.IsNullOrEmpty(valueString))
            {
                return formattedValue;
            }
            // The formatted string is parsed with the current culture. A string that is not a
            // plain number, for example one with a currency symbol, throws here.
            var valueDecimal = Convert.ToDecimal(value);
            var valueStringDecimal = Convert.ToDecimal(valueString);
            // With ShowNullWhenZero set, zero is shown the way the base formats a null value,
            // usually an empty cell.
            if (valueDecimal == 0.0m && m_showNullWhenZero)
            {
                return base.GetFormattedValue(
                    null,
                    rowIndex,
                    ref cellStyle,
                    valueTypeConverter,
                    formattedValueTypeConverter,
                    context);
            }
            // The fixed decimal-place format is applied only when the displayed text still equals
            // the raw value numerically. Any other text is returned as the base made it.
            if (valueDecimal == valueStringDecimal)
            {
                return valueStringDecimal.ToString(
                    ResourceStrings.Get(29566) + m_decimalPlaces.ToString(),
                    CultureInfo.InvariantCulture);
            }
            return valueString;
        }

        /// <summary>
        /// Creates an exact copy of this cell.
        /// </summary>
        /// <value>An <see cref="Object"/> that represents the cloned <see cref="LantariaDataGridViewNumericTextBoxCell"/></value>
        public override object Clone()
        {
            // The base clone does not copy these three fields, so without these lines new cells
            // made from the template would lose their settings.
            var cell = base.Clone() as LantariaDataGridViewNumericTextBoxCell;
            if (cell != null)
            {
                cell.DecimalPlaces = DecimalPlaces;
                cell.NumericType = NumericType;
                cell.ShowNullWhenZero = ShowNullWhenZero;
            }
            return cell;
        }

        /// <summary>
        /// Gets or sets the number of decimal places.
        /// </summary>
        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get
            {
                return m_decimalPlaces;
            }
            set
            {
                if (m_decimalPlaces != value)
                {
                    // The setter only acts on a real change. It then refreshes the cell, or the
                    // whole column when this is a template or shared cell (RowIndex -1).
                    SetDecimalPlaces(RowIndex, value);
                    OnCommonChange();
                }
            }
        }

        /// <summary>
        /// The column uses this to update rows without refreshing each cell. The OwnsEditingControl
        /// result is ignored here, so an open editor is not changed.
        /// </summary>
        internal void SetDecimalPlaces(int rowIndex, int value)
        {
            m_decimalPlaces = value;
            OwnsEditingControl(rowIndex);
        }

        /// <summary>
        /// Gets the type of numeric value.
        /// </summary>
        /// <value>A <see cref="NumericType"/> that specifies the type of numeric value</value>
        [DefaultValue(NumericType.Int32)]
        public NumericType NumericType
        {
            get
            {
                return m_numericType;
            }
            set
            {
                if (m_numericType != value)
                {
                    SetNumericType(RowIndex, value);
                    OnCommonChange();
                }
            }
        }

        internal void SetNumericType(int rowIndex, NumericType value)
        {
            // An open editor for this row takes the new type at once, so typed input follows it.
            m_numericType = value;
            if (OwnsEditingControl(rowIndex))
            {
                EditingLantariaNumericTextBoxBox.NumericType = value;
            }
        }

        /// <summary>
        /// Gets or sets whether null is shown when the value is zero.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowNullWhenZero
        {
            get
            {
                return m_showNullWhenZero;
            }
            set
            {
                if (m_showNullWhenZero != value)
                {
                    EnableShowNullWhenZero(RowIndex, value);
                    OnCommonChange();
                }
            }
        }

        internal void EnableShowNullWhenZero(int rowIndex, bool value)
        {
            // Only the field is set. The caller must invalidate the display itself, as the column
            // does after its loop.
            m_showNullWhenZero = value;
        }

        public event BindableValueChangedHandler ValueChanged;

        #region Implementation

        private LantariaDataGridViewNumericTextBoxEditingControl EditingLantariaNumericTextBoxBox
        {
            get
            {
                // This throws if the cell is not in a grid. It is only reached after
                // OwnsEditingControl has checked that.
                return DataGridView.EditingControl as LantariaDataGridViewNumericTextBoxEditingControl;
            }
        }

        private void OnCommonChange()
        {
            if (DataGridView != null && !DataGridView.IsDisposed && !DataGridView.Disposing)
            {
                // A RowIndex of -1 means a template or shared cell, so the whole column is redrawn
                // because no single cell can be updated.
                if (RowIndex == -1)
                {
                    DataGridView.InvalidateColumn(ColumnIndex);
                }
                else
                {
                    DataGridView.UpdateCellValue(ColumnIndex, RowIndex);
                }
            }
        }

        private bool OwnsEditingControl(int rowIndex)
        {
            // Template and shared cells (row -1) never own the editor.
            if (rowIndex == -1 || DataGridView == null)
            {
                return false;
            }

            var lantariaNumEditing = DataGridView.EditingControl as LantariaDataGridViewNumericTextBoxEditingControl;
            return lantariaNumEditing != null && rowIndex == lantariaNumEditing.EditingControlRowIndex;
        }
        #endregion Implementation

        /// <summary>
        /// Prepares the currently selected cell for editing.
        /// </summary>
        /// <param name="initialFormattedValue">An <see cref="Object"/> that represents the value displayed when editing is initiated.</param>
        /// <param name="dataGridViewCellStyle">A <see cref="DataGridViewCellStyle"/> that represents the style of the cell.</param>
        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(
                rowIndex,
                initialFormattedValue,
                dataGridViewCellStyle);
            // The editor is set up for this cell's type, and an empty start value is replaced by a
            // fixed text.
            LantariaNumericTextBox numEditingControl = DataGridView.EditingControl as LantariaNumericTextBox;
            if (numEditingControl != null)
            {
                numEditingControl.BorderStyle = BorderStyle.None;
                numEditingControl.NumericType = NumericType;
                var initialFormattedValueString = initialFormattedValue as string;
                numEditingControl.Text = string.IsNullOrEmpty(initialFormattedValueString) ?
                    ResourceStrings.Get(28152) : initialFormattedValueString;
            }
        }
        /// <summary>
        /// Detaches the <see cref="DataGridView.EditingControl"/> from its cell.
        /// </summary>
        /// <exception cref="InvalidOperationException">DataGridView or DataGridView.EditingControl is null.</exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            System.Windows.Forms.DataGridView dataGridView = DataGridView;
            // The check gives a clear exception when the grid or editor is already gone, before
            // the base detach runs.
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException(ResourceStrings.Get(27058));
            }
            base.DetachEditingControl();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="LantariaDataGridViewNumericTextBoxCell"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="LantariaDataGridViewNumericTextBoxCell"/>.
        /// </returns>
        public override string ToString()
        {
            return ResourceStrings.Get(26766) + ColumnIndex.ToString(CultureInfo.CurrentCulture) +
                ResourceStrings.Get(27621) + RowIndex.ToString(CultureInfo.CurrentCulture) + ResourceStrings.Get(27633);

        }
        #region Constants and fields

        private bool m_showNullWhenZero;
        private int m_decimalPlaces;
        private NumericType m_numericType;
        private bool m_isUnbinding;
        private static readonly Type m_defaultEditType = typeof(LantariaDataGridViewNumericTextBoxEditingControl);
        private static readonly Type m_defaultValueType = typeof(decimal);

        #endregion Constants and fields
    }
}
