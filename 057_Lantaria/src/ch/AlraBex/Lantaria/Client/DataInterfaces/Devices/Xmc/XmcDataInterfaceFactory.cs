/*
 * Builds XmcDataInterface instances for the XMC package, either from connector configurations plus
 * the running application's title, or from a serialized XML reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal class XmcDataInterfaceFactory : IDevicesSubDataInterfaceFactory
    {
        #region Implementation of IDevicesSubDataInterfaceFactory

        public PackageIdentifier PackageIdentifier => XmcGlobalProvider.PackageId;

        public ISubSystemDevicesDataInterface CreateSubDataInterface(
            IEnumerable<IConnectorConfiguration> connectorsConfigurations)
        {
            if (connectorsConfigurations == null)
            {
                // A null input yields no interface at all rather than one with no drivers.
                return null;
            }
            // The client name is the Title of the entry assembly's AssemblyTitleAttribute.
            var clientName = ((AssemblyTitleAttribute) Attribute.GetCustomAttribute(ExecutionContext.Instance.EntryAssembly,
                typeof(AssemblyTitleAttribute),
                false)).Title;
            // OfType drops every configuration not of this type or derived from it, so a list of
            // three connectors with one XMC entry yields one driver.
            return new XmcDataInterface(connectorsConfigurations.OfType<XmcDataInterfaceConnectorConfiguration>(), clientName);
        }

        public ISubSystemDevicesDataInterface CreateSubDataInterface(XmlReader reader)
        {
            return new XmcDataInterface(reader);
        }

        #endregion
    }
}
