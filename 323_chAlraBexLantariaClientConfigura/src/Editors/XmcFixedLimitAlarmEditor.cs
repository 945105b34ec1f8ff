/*
 * Gives property-grid editing for fixed limit alarms through a modal type editor and a string
 * converter. EditValue takes the alarm nodes from the context instance, which is either one
 * multi-edit wrapper or a collection of them. It shows them in FixedLimitAlarmEditorDialog through
 * the editor service and returns the dialog's collection. The converter turns region and limit
 * collections into text by passing them to their adapters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Editors
{
    [TypeConverter(typeof(XmcFixedLimitAlarmConverter))]
    public class XmcFixedLimitAlarmUiEditor : UITypeEditor
    {
        /// <summary>
        /// Holds the dialog made by EditValue; the returned collection is read from it.
        /// </summary>
        private FixedLimitAlarmEditorDialog m_editor;

        #region UITypeEditor properties

        /// <summary>
        /// Gets a value indicating whether the Edit Value button should display ellipses.
        /// </summary>
        /// <returns>The UITypeEditorEditStyle.Modal value.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that opens the dialog.
            return UITypeEditorEditStyle.Modal;
        }
        #endregion
        
        #region UITypeEditor methods
        /// <summary>
        /// Edits the specified value by using the editor with a service provider.
        /// </summary>
        /// <returns>The edited fixed limit alarms.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no context or no instance, no dialog is shown and null is returned.
            if ((context == null) || (context.Instance == null)) return null;
            var fixedLimitAlarms = new List<object>();
            // Every element is cast to MultiEditConfigurationNodeWrapper, and the cast throws
            // InvalidCastException for any other element type. Only nodes that are
            // XmcFixedLimitAlarm are kept.
            if (context.Instance is ICollection<object>)
            {
                var fixedLimitAlarmsCollection = context.Instance as ICollection<object>;
                var enumerator = fixedLimitAlarmsCollection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var configObj = ((MultiEditConfigurationNodeWrapper)enumerator.Current).ConfigurationNode;
                    if (configObj is XmcFixedLimitAlarm)
                        fixedLimitAlarms.Add(configObj);
                }
            }
            else
            {
                // The single-wrapper case: the as-cast gives null for other node types, so the
                // list stays empty.
                var fixedLimitAlarm = ((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode as XmcFixedLimitAlarm;
                if (fixedLimitAlarm != null)
                    fixedLimitAlarms.Add(fixedLimitAlarm);
            }
            // The dialog opens only when there is at least one alarm and an editor service is
            // available.
            if (fixedLimitAlarms.Any() && provider != null)
            {
                var editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (editorService != null)
                {
                    m_editor = new FixedLimitAlarmEditorDialog { AlarmCollection = fixedLimitAlarms.ToArray() };
                    editorService.ShowDialog(m_editor);
                }
            }
            // Null when this editor has never created a dialog.
            return m_editor?.AlarmCollection;
        }
        #endregion
    }

    public class XmcFixedLimitAlarmConverter : TypeConverter
    {
        #region Type converter methods
        /// <summary>
        /// Returns whether the alarm can be converted to the specified type.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only conversion to string is reported as supported.
            return destinationType == typeof(string);
        }

        /// <summary>
        /// Converts the value to the specified type.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Region collections go to one adapter and limit collections to another. Any other
            // value, null included, ends in NotSupportedException.
            if (value is RegionCollection)
            {
                return FixedLimitsAlarmRegionsAdapter.Adapt((RegionCollection)value);   
            }
            if (value is LimitCollection)
            {
                return LimitCollectionAdapter.Adapt((LimitCollection)value);
            }
            throw new NotSupportedException();
        }
        #endregion
    }
}
