/*
 * Check box cell usable as an IBindable: bound values are written only when they differ, and
 * values stored through SetValue are reported via ValueChanged, except while OnUnbind clears the
 * cell.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;


namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    public class LantariaDataGridViewCheckBoxCell : DataGridViewCheckBoxCell, IBindable
    {
        public event BindableValueChangedHandler ValueChanged;

        object IBindable.Value
        {
            set
            {
                // Equal values, including null over null, are not written again.
                if ((Value != null && !Value.Equals(value)) ||
                    (Value == null && value != null))
                {
                    Value = value;
                }
            }
        }

        void IBindable.NotifyType(Type type)
        {
            // Do nothing
        }

        void IBindable.OnUnbind()
        {
            // SetValue reads this flag, so the null written on unbind is not echoed back through
            // ValueChanged.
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
