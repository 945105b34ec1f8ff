/*
 * Singleton factory that turns either connector configurations or serialized XML into an
 * XmcDataInterface for the XMC package. Connector configurations are filtered by type and paired
 * with a client name read from the entry assembly's title attribute. On the XML path the reader
 * goes straight to the data interface.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal class XmcDeviceDataInterfacesProviderFactory : IDevicesSubDataInterfaceFactory
    {
        public static IDevicesSubDataInterfaceFactory Instance = new XmcDeviceDataInterfacesProviderFactory();

        private XmcDeviceDataInterfacesProviderFactory()
        {
        }

        #region IDevicesSubDataInterfaceFactory Members

        public ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.ISubSystemDevicesDataInterface CreateSubDataInterface(IEnumerable<IConnectorConfiguration> connectorsConfigurations)
        {
            // A null collection yields no data interface at all rather than an empty one.
            if (connectorsConfigurations == null)
            {
                return null;
            }
            // The title comes from the AssemblyTitleAttribute of the entry assembly known to the
            // execution context; inherited attributes are not searched.
            string clientName = ((System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(ExecutionContext.Instance.EntryAssembly,
                                                                                                               typeof(System.Reflection.AssemblyTitleAttribute), false)).Title;
            // Only XmcDataInterfaceConnectorConfiguration entries are kept; configurations of
            // other kinds in the same collection are dropped without error.
            return new XmcDataInterface(connectorsConfigurations.OfType<XmcDataInterfaceConnectorConfiguration>(), clientName);
        }

        #endregion

        public ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.ISubSystemDevicesDataInterface CreateSubDataInterface(XmlReader reader)
        {
            return new XmcDataInterface(reader);
        }

        #region IDevicesSubDataInterfaceFactory Members

        public ch.AlraBex.Lantaria.PackageIdentifier PackageIdentifier
        {
            get
            {
                return XmcGlobalProvider.PackageId;
            }
        }

        #endregion
    }
}
