/*
 * Raises one static event with the changed object, property name, previous value and new value;
 * nothing is raised while no handler is attached.
 */
#region Using Directives

using System;

#endregion

namespace ch.AlraBex.Lantaria.Controls.Binding
{
    public static class BindingHelper
    {
        public static event System.Action<object, string, object, object> BindingValueChanged;

        public static void PulseBindingChanged(object changedObjectNode, string propertyName, object previousValue, object newValue)
        {
            if (BindingValueChanged != null)
                BindingValueChanged(changedObjectNode, propertyName, previousValue, newValue);
        }
    }
}
