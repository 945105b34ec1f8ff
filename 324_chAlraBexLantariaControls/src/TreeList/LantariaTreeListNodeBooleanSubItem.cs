/*
 * Lets a binding push values into a Nevron boolean tree-list cell through IBindable, optionally
 * inverted. Each incoming value is parsed as a boolean from its text form before it is stored.
 */
using System;

using ch.AlraBex.Lantaria.Controls.Binding;

using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    public class LantariaTreeListNodeBooleanSubItem : NTreeListNodeBooleanSubItem, IBindable
    {
        private bool m_isInverted;
        public bool IsInverted
        {
            get { return m_isInverted; }
            set { m_isInverted = value; }
        }

        object IBindable.Value
        {
            set
            {
                if(value != null)
                {
                    // Parsing goes through the text form, so the string "false" and a boxed bool
                    // both work. Any other text makes Convert.ToBoolean throw a FormatException.
                    var boolValue = Convert.ToBoolean(value.ToString());
                    Value = m_isInverted ? !boolValue : boolValue;
                }
            }
        }

        public event BindableValueChangedHandler ValueChanged;

        public void NotifyType(Type type)
        {
        }

        void IBindable.OnUnbind()
        {
        }

        private void NotifyValueChanged()
        {
            if(ValueChanged != null)
            {
                ValueChanged(this, new BindableValueChangedArgs(Value));
            }
        }
    }
}
