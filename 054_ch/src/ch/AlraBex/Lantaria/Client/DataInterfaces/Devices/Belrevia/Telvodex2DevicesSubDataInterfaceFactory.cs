/*
 * Creates the Belrevia subsystem data interface, either from connector configurations or from
 * persisted XML.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Belrevia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    internal class Telvodex2DevicesSubDataInterfaceFactory : IDevicesSubDataInterfaceFactory
    {
        /// <summary>
        /// Matches the package id used by the subsystem interface and the device type.
        /// </summary>
        public PackageIdentifier PackageIdentifier => Telvodex2GlobalProvider.PackageId;

        public ISubSystemDevicesDataInterface CreateSubDataInterface(IEnumerable<IConnectorConfiguration> connectorsConfigurations)
        {
            // Throws if the entry assembly carries no AssemblyTitleAttribute, because the cast
            // gives null before Title is read.
            string title = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(ExecutionContext.Instance.EntryAssembly, typeof(AssemblyTitleAttribute), false)).Title;
            // A null input yields null instead of an empty interface; non-Belrevia configurations are
            // filtered out.
            return connectorsConfigurations != null ? (ISubSystemDevicesDataInterface)new Telvodex2SubSystemDevicesDataInterface((IEnumerable<IConnectorConfiguration>)connectorsConfigurations.OfType<Telvodex2ConnectorConfiguration>()) : (ISubSystemDevicesDataInterface)null;
        }

        /// <summary>
        /// Reads the connectors back from XML; no filtering by configuration type happens here.
        /// </summary>
        public ISubSystemDevicesDataInterface CreateSubDataInterface(XmlReader reader) => (ISubSystemDevicesDataInterface)new Telvodex2SubSystemDevicesDataInterface(reader);
    }
}
