/*
 * Lets a binding set a Nevron numeric tree-list cell through IBindable. Values arrive as any
 * object and are parsed into a decimal from their text form. Change subscriptions are accepted and
 * ignored.
 */
using System;

using ch.AlraBex.Lantaria.Controls.Binding;

using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    public class LantariaTreeListNodeNumericSubItem : NTreeListNodeNumericSubItem, IBindable
    {
        event BindableValueChangedHandler IBindable.ValueChanged
        {
            add { }

            remove { }
        }

        object IBindable.Value
        {
            set
            {
                if(value != null)
                {
                    // Parsing uses the current culture, so the decimal separator depends on
                    // locale. Unparsable text makes Convert.ToDecimal throw.
                    Value = Convert.ToDecimal(value.ToString());
                }
            }
        }

        public LantariaTreeListNodeNumericSubItem()
        {
            decimal value = new decimal();
            Value = value;

        }
        void IBindable.NotifyType(Type type)
        {
        }

        void IBindable.OnUnbind()
        {
        }
    }
}
