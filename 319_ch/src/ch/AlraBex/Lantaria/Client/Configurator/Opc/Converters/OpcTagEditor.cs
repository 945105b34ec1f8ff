/*
 * Lets the property grid pick an OPC tag for a single OPC data entity by opening a modal browser
 * dialog against that entity's device, and shows such values as text. EditValue reads the host,
 * the server name and two sets of credentials from the device of the entity's processing block. On
 * OK it writes the chosen item id into OpcTagName before calling Binder.Pulse. OpcTagConverter,
 * attached to the editor type, renders an entity as its tag name, passes strings through and
 * rejects anything else.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Converters
{
    [TypeConverter(typeof(OpcTagConverter))]
    public class OpcTagEditor : UITypeEditor
    {
        /// <summary>
        /// Holds the most recently opened browser dialog; each edit replaces it with a new
        /// instance.
        /// </summary>
        private OpcBrowserDialog m_editor;
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null || context.Instance == null)
            {
                return null;
            }

            // Multi-selections are not edited; the original value is returned and the browser dialog is skipped.
            if (context.Instance is ICollection<object>)
            {
                return value;
            }
            // At this point the instance must be a single wrapper; a node that is not an
            // OpcDataEntity leaves config null, so no dialog opens and null is returned.
            var config = ((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode as OpcDataEntity;
            if (config != null)
            {
                IWindowsFormsEditorService? windowsFormsEditorService = null;
                if (provider != null)
                {
                    windowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                }
                if (windowsFormsEditorService != null)
                {
                    var opc = config.ProcessingBlock.Device;
                    OpcBrowserSecurityInformationConfiguration userinformation;
                    // Each credential set falls back to the parameterless configuration when its
                    // default-authentication flag is set; the first set comes from the plain user
                    // fields, the second from the OPC server user fields.
                    if (opc.UseDefaultAuthentication)
                    {
                        userinformation = new OpcBrowserSecurityInformationConfiguration();
                    }
                    else
                    {
                        userinformation = new OpcBrowserSecurityInformationConfiguration(opc.UserName, opc.UserPassword, opc.UserDomain);
                    }

                    OpcBrowserSecurityInformationConfiguration opcServerUserInformation;
                    if (opc.UseOpcServerDefaultAuthentication)
                    {
                        opcServerUserInformation = new OpcBrowserSecurityInformationConfiguration();
                    }
                    else
                    {
                        opcServerUserInformation = new OpcBrowserSecurityInformationConfiguration(opc.OpcServerUserName, opc.OpcServerUserPassword,
                            opc.OpcServerUserDomain);
                    }

                    m_editor = new OpcBrowserDialog(opc.HostNameOrAddress, opc.OpcServerName, userinformation, opcServerUserInformation);
                    if (windowsFormsEditorService.ShowDialog(m_editor) == DialogResult.OK)
                    {
                        config.OpcTagName = m_editor.SelectedOpcItem.ItemId;
                        // Pulse runs after the assignment, so it sees the new tag name.
                        Binder.Pulse(config, "OpcTagName");

                    }
                }
            }

            // Returns the entity's current tag name rather than the incoming value, so a cancelled
            // dialog or a missing editor service yields the unchanged stored name.
            return config?.OpcTagName;
        }

    }

    public class OpcTagConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only string is reported as a target; ConvertTo does not check destinationType
            // itself.
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is OpcDataEntity entity)
            {
                return entity.OpcTagName;
            }
            else
            {
                if (value is string s)
                {
                    return s;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }
    }
}
