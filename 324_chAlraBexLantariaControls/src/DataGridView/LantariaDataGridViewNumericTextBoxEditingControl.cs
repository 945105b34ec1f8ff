/*
 * Numeric text box that the grid hosts while a numeric cell is edited, exchanging its Text as the
 * formatted value. The grid supplies itself and the row index through the editing properties,
 * while the control keeps its own cursor, style and dirty flag. Accepted key presses, and text
 * changes while MainBox has focus, both go through NotifyDataGridViewOfValueChange. That method
 * marks the current cell dirty only once until EditingControlValueChanged is set back to false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// Editing control that is hosted by the <see cref="DataGridView"/> control
    /// when a numeric textbox cell enters edit mode. <see cref="LantariaDataGridViewNumericTextBoxCell"/>
    /// </summary>
    internal class LantariaDataGridViewNumericTextBoxEditingControl : LantariaNumericTextBox,
                                                                 IDataGridViewEditingControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaDataGridViewNumericTextBoxEditingControl" /> class.
        /// </summary>
        public LantariaDataGridViewNumericTextBoxEditingControl()
        {
            // Keeps the hosted control out of the tab order.
            TabStop = false;
        }

        #endregion Constructor

        #region IDataGridViewEditingControl implementation
        public virtual System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return m_dataGridView;
            }
            set
            {
                m_dataGridView = value;
            }
        }

        public virtual object EditingControlFormattedValue
        {
            get
            {
                // Returns Text, since GetEditingControlFormattedValue ignores its context.
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // Casts to string: any other type throws InvalidCastException, and null is passed
                // on as null Text.
                Text = (string)value;
            }
        }

        public virtual int EditingControlRowIndex
        {
            get
            {
                return m_rowIndex;
            }
            set
            {
                m_rowIndex = value;
            }
        }

        public virtual bool EditingControlValueChanged
        {
            get
            {
                return m_valueChanged;
            }
            set
            {
                m_valueChanged = value;
            }
        }

        public virtual Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.Default;
            }
        }

        public virtual bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            // A translucent back color gets full alpha with the same RGB, for example alpha 64
            // becomes 255, and the editing panel is painted to match; m_dataGridView must be set
            // here.
            if (dataGridViewCellStyle.BackColor.A < 0xff)
            {
                Color c = Color.FromArgb(0xff, dataGridViewCellStyle.BackColor);
                BackColor = c;
                m_dataGridView.EditingPanel.BackColor = c;
            }
            else
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }
            ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking drops modifiers, so Shift+Home counts as Home. End, Home and the four arrows
            // lie in the End to Down range; they and Delete always stay with the text box. Any
            // other key goes to the box only if the grid does not want it.
            var key = keyData & Keys.KeyCode;
            if (key >= Keys.End && key <= Keys.Down
                || key == Keys.Delete)
            {
                return true;
            }
            else
            {
                return !dataGridViewWantsInputKey;
            }
        }

        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        #endregion IDataGridViewEditingControl implementation

        #region Event handling

        private void NotifyDataGridViewOfValueChange()
        {
            // Only the first change after a reset notifies the grid; later ones find the flag
            // already set.
            if (!m_valueChanged)
            {
                m_valueChanged = true;
                m_dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// Called when a key is pressed.
        /// </summary>
        /// <param name="e">A <see cref="KeyPressEventArgs"/> that contains the event data.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base handler runs first; the check below never cancels the key, it only decides
            // whether the cell becomes dirty.
            base.OnKeyPress(e);
            bool isValidInput = false;
            if (Char.IsDigit(e.KeyChar)) // A number is typed
            {
                isValidInput = true;
            }
            else // Check if a decimal separator has been typed
            {
                NumberFormatInfo info = LantariaCultureInfo.CurrentCulture.NumberFormat;
                string decimalSeparator = info.NumberDecimalSeparator;
                string groupSeparator = info.NumberGroupSeparator;
                string negativeSign = info.NegativeSign;

                // Separators and the sign count only when they are a single character; with a
                // decimal separator of ',' typing ',' is accepted, while a two-character separator
                // never matches.
                if (!String.IsNullOrEmpty(decimalSeparator) && decimalSeparator.Length == 1)
                {
                    isValidInput = decimalSeparator[0] == e.KeyChar;
                }
                if (!isValidInput && !String.IsNullOrEmpty(groupSeparator) &&
                    groupSeparator.Length == 1)
                {
                    isValidInput = groupSeparator[0] == e.KeyChar;
                }
                if (!isValidInput && !String.IsNullOrEmpty(negativeSign) &&
                    negativeSign.Length == 1)
                {
                    isValidInput = negativeSign[0] == e.KeyChar;
                }
            }

            // Other characters, such as letters or Backspace, do not mark the cell dirty here,
            // though the resulting text change may still do so.
            if (isValidInput)
            {
                NotifyDataGridViewOfValueChange();
            }
        }

        /// <summary>
        /// Event triggered when text changed in EditControl
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text changes made while MainBox lacks focus do not mark the cell dirty.
            if (MainBox.Focused)
            {
                NotifyDataGridViewOfValueChange();
            }
        }

        #endregion Event handling

        #region Constants and fields

        private System.Windows.Forms.DataGridView m_dataGridView;
        /// <summary>
        /// Set on the first change and cleared only through EditingControlValueChanged.
        /// </summary>
        private bool m_valueChanged;
        private int m_rowIndex;

        #endregion Constants and fields
    }
}
