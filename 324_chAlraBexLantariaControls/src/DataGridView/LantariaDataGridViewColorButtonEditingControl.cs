/*
 * Color button that the grid hosts while a color cell is edited, exchanging its Color as the
 * formatted value. The grid assigns EditingControlDataGridView and the row index. The control
 * marks the current cell dirty on every ColorChanged. On leaving, if the color differs from the
 * one captured on entering, it also sets EditingControlValueChanged through
 * NotifyDataGridViewOfValueChange.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Nevron.UI.WinForm.Controls;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    /// <summary>
    /// Editing control that is hosted by the <see cref="DataGridView"/> control
    /// when a color button cell enters edit mode. <see cref="LantariaDataGridViewColorButtonCell"/>
    /// </summary>
    public class LantariaDataGridViewColorButtonEditingControl : NColorButton, IDataGridViewEditingControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaDataGridViewColorButtonEditingControl" /> class.
        /// </summary>
        public LantariaDataGridViewColorButtonEditingControl()
        {
            // Subscribed in the constructor, so color changes reach OnColorChanged for the whole
            // life of the control.
            ColorChanged += OnColorChanged;
        }

        #region IDataGridViewEditingControl implementation

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get;
            set;
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return Color;
            }
            set
            {
                // Unboxes the value: a non-Color throws InvalidCastException and null throws
                // NullReferenceException.
                Color = (Color)value;
            }
        }

        public int EditingControlRowIndex
        {
            get;
            set;
        }

        public bool EditingControlValueChanged
        {
            get;
            set;
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            // A translucent back color is made opaque with the same RGB, for example alpha 128
            // becomes 255, and the grid's editing panel gets the same color; this branch needs
            // EditingControlDataGridView to be set.
            if (dataGridViewCellStyle.BackColor.A < 0xff)
            {
                Color c = Color.FromArgb(0xff, dataGridViewCellStyle.BackColor);
                BackColor = c;
                EditingControlDataGridView.EditingPanel.BackColor = c;
            }
            else
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }
            ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public bool EditingControlWantsInputKey(
            Keys keyData,
            bool dataGridViewWantsInputKey)
        {
            // Keys the grid claims stay with the grid; all others go to the color button.
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(
            DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        private void OnColorChanged(object sender, EventArgs args)
        {
            // Null while the control is not hosted, so color changes then mark nothing dirty.
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        #endregion IDataGridViewEditingControl implementation

        /// <summary>
        /// Called when the control receives focus.
        /// </summary>
        protected override void OnEnter(EventArgs eventArgs)
        {
            base.OnEnter(eventArgs);
            // Baseline for the comparison in OnLeave.
            m_previousColor = Color;
        }

        /// <summary>
        /// Called when the control loses focus.
        /// </summary>
        protected override void OnLeave(EventArgs eventArgs)
        {
            base.OnLeave(eventArgs);

            // Leaving with an unchanged color raises no notification.
            if (Color != m_previousColor)
            {
                NotifyDataGridViewOfValueChange();
            }
        }

        /// <summary>
        /// Notifies the data grid view that the value has changed.
        /// </summary>
        protected virtual void NotifyDataGridViewOfValueChange()
        {
            EditingControlValueChanged = true;
            var dataGridView = EditingControlDataGridView;
            if (dataGridView != null)
            {
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// Color at the last OnEnter; only read by OnLeave.
        /// </summary>
        private Color m_previousColor;
    }
}
