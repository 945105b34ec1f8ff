/*
 * Builds the DMS devices sub data interface through two singleton factories. The outer factory
 * answers whether a device type is one of the registered DMS types, gives a serialization name and
 * returns the single inner factory. The inner factory then builds the data interface from
 * connector configurations or from an XML reader.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Dms;

using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal class DmsSubDataInterfaceFactory : IDevicesSubDataInterfaceFactory
    {
        public static DmsSubDataInterfaceFactory Instance = new DmsSubDataInterfaceFactory();

        public PackageIdentifier PackageIdentifier => DmsGlobalProvider.PackageId;

        /// <summary>
        /// The private constructor stops outside code from creating further instances besides
        /// Instance.
        /// </summary>
        private DmsSubDataInterfaceFactory()
        {
        }

        public ISubSystemDevicesDataInterface CreateSubDataInterface(System.Collections.Generic.IEnumerable<IConnectorConfiguration> connectorsConfigurations)
        {
            // Null input yields null. OfType drops other configuration types, so a list with no
            // DMS entries gives an interface with no connectors.
            return connectorsConfigurations != null ? new DmsSubSystemDevicesDataInterface(connectorsConfigurations.OfType<ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.DmsDataInterfaceConnectorConfiguration>()) : null;
        }

        public ISubSystemDevicesDataInterface CreateSubDataInterface(XmlReader reader)
        {
            return new DmsSubSystemDevicesDataInterface(reader);
        }
    }

    internal class DmsSubDataInterfaceFactoryFactory : IDevicesSubDataInterfaceFactoryFactory
    {
        public static DmsSubDataInterfaceFactoryFactory Instance = new DmsSubDataInterfaceFactoryFactory();

        public string DevicesSubDataInterfaceSerializationName => "network-deviceconnections";

        private DmsSubDataInterfaceFactoryFactory()
        {
        }

        public IDevicesSubDataInterfaceFactory Create()
        {
            return DmsSubDataInterfaceFactory.Instance;
        }

        public bool IsApplicable(DeviceTypeInformation deviceTypeInformation)
        {
            // Matching follows the equality that DeviceTypeInformation defines, because Contains
            // compares with it.
            return DmsDeviceRegistrations.DmsDeviceTypes.Contains(deviceTypeInformation);
        }
    }
}
