using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    public class LantariaDataGridViewTimeSpanBoxEditingControl : LantariaTimeSpanBox, IDataGridViewEditingControl
    {
        public LantariaDataGridViewTimeSpanBoxEditingControl()
        {
            ValueChanged += OnValueChanged;
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get
            {
                return Value.ToString();
            }
            set
            {
                if (value is TimeSpan timeSpan)
                {
                    Value = timeSpan;
                }
                else if (value is string text && (TimeSpan.TryParse(text, out timeSpan) || TryParse(text, out timeSpan)))
                {
                    Value = timeSpan;
                }
            }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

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
            ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        private void OnValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
