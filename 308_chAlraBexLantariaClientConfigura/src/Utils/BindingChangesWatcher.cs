/*
 * Sets the shared Helper.HasChanges flag on every BindingHelper value change that occurs between
 * StartWatch and StopWatch.
 */
using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    public class BindingChangesWatcher
    {
        public void StartWatch()
        {
            BindingHelper.BindingValueChanged += OnBindingHelperBindingValueChanged;
        }
        public void StopWatch()
        {
            BindingHelper.BindingValueChanged -= OnBindingHelperBindingValueChanged;
        }

        /// <summary>
        /// All arguments are ignored and any event sets the flag; nothing here clears it again.
        /// </summary>
        private void OnBindingHelperBindingValueChanged(Object changedObject, String propertyName, Object previousValue, Object newValue)
        {
            Helper.HasChanges = true;
        }
    }
}
