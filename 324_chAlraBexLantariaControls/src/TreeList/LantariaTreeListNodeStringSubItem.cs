/*
 * Lets a binding set a Nevron string tree-list cell through IBindable: bound values become the
 * cell's text, and unbinding blanks it. Change subscriptions are accepted and ignored.
 */
using System;

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    public class LantariaTreeListNodeStringSubItem : NTreeListNodeStringSubItem, IBindable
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
                Text = value != null ? value.ToString() : string.Empty;

                // The tree view is repainted only when the cell already belongs to a node in a
                // tree. A detached cell just keeps its new text.
                if (Owner != null && Owner.TreeView != null) Owner.TreeView.Invalidate();
            }
        }

        public LantariaTreeListNodeStringSubItem()
        {
            Text = string.Empty;
        }

        void IBindable.NotifyType(Type type)
        {
        }

        void IBindable.OnUnbind()
        {
            Text = string.Empty;
        }
    }
}
