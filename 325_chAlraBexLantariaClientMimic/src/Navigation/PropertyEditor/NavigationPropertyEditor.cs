/*
 * Modal property-grid editor for a component's navigation targets. EditValue opens
 * NavigationPropertyEditorForm on the current list and, on OK, replaces that list with one holding
 * at most the single target the form picked. The form asks for candidate targets through its own
 * event, and this editor relays that request to the static NavigationListNeeded event, which the
 * host subscribes to.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor
{
    public class NavigationPropertyEditor : UITypeEditor
    {
        private object m_value;

        /// <summary>
        /// Kept across calls, so when a later call gets no provider, the service from an earlier
        /// call is still used.
        /// </summary>
        private IWindowsFormsEditorService m_editorService;

        public static event NavigationListNeededHandler NavigationListNeeded;


        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            m_value = value;
            if (provider != null)
            {
                m_editorService =
                    provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }
            if (m_editorService != null)
            {
                // The cast expects value to be a List<IMimicNavigationTarget> or null; any other
                // type throws InvalidCastException.
                var form = new NavigationPropertyEditorForm((List<IMimicNavigationTarget>)value);
                form.NavigationListNeeded += EditionControlNavigationListNeeded;
                if (DialogResult.OK == m_editorService.ShowDialog(form))
                {
                    // A picked target gives a one-element list and no pick gives an empty list,
                    // never null; Cancel leaves m_value as the incoming value.
                    m_value = form.ResultValue != null ? new List<IMimicNavigationTarget> {form.ResultValue} : new List<IMimicNavigationTarget>();
                }
            }
            return m_value;
        }

        private static List<object> EditionControlNavigationListNeeded(object sender, EventArgs<MimicNavigationTargetType> args)
        {
            // Returns null when nothing subscribes to the static event.
            return NavigationListNeeded?.Invoke(sender, args);
        }


        #region Nested type: NavigationListNeededHandler

        public delegate List<object> NavigationListNeededHandler(object sender, EventArgs<MimicNavigationTargetType> args);

        #endregion
    }
}
