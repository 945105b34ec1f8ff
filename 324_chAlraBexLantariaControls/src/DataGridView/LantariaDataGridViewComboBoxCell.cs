using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    public class LantariaDataGridViewComboBoxCell : DataGridViewComboBoxCell, IBindable
    {
        public event BindableValueChangedHandler ValueChanged;

        object IBindable.Value
        {
            set
            {
                if ((Value != null && !Value.Equals(value)) ||
                    (Value == null && value != null))
                {
                    Value = value;
                }
            }
        }

        void IBindable.NotifyType(Type type)
        {
        }

        void IBindable.OnUnbind()
        {
            m_isUnbinding = true;
            Value = null;
            m_isUnbinding = false;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            bool retValue = base.SetValue(rowIndex, value);

            if (!m_isUnbinding && ValueChanged != null)
            {
                ValueChanged(this, new BindableValueChangedArgs(value));
            }

            return retValue;
        }

        private bool m_isUnbinding;
    }
}
