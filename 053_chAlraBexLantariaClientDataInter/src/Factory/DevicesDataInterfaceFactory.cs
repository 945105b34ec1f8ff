/*
 * Creates devices data interfaces from XML, from a devices identifier, or from a list of network
 * device identifiers. For a list, devices are grouped first by package and then by the sub data
 * interface factory the registry picks for their type. Each factory receives the connector
 * configurations of its devices and builds one sub data interface, and all of these are combined
 * into one DevicesDataInterface. The constructor builds DeviceTypeInformationProvider from a
 * semicolon-separated list of GUIDs in application settings and throws when that setting is
 * absent.
 */
using System.Xml;
using ch.AlraBex.Lantaria.ApplicationSettings;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    public class DevicesDataInterfaceFactory : IDataInterfaceFactory
    {
        private const string NETWORK_NODE_CONFIG_NAME = "NETWORK_NODES_PROVIDERS";
        /// <summary>
        /// Holds the interface most recently made by the XML and identifier overloads; the list
        /// overload does not store its result here.
        /// </summary>
        private IDevicesDataInterface? _devicesDataInterface;

        public DataInterfaceType Type => DevicesDataInterfaceIdentifier.DataInterfaceType;

        public DeviceTypeInformationProvider DeviceTypeInformationProvider;

        internal DevicesDataInterfaceFactory()
        {
            if (!ApplicationSettingsManager.Instance.TryGetSettings(NETWORK_NODE_CONFIG_NAME,
                    out string idsAsString))
            {
                throw new InvalidOperationException("Cannot build DeviceTypeInformationProvider as no settings were found");
            }
            // Entries that do not parse as GUIDs are skipped without error, so "x;;" followed by
            // one valid GUID gives a list of one id.
            var splits = idsAsString.Split(';');
            var ids = new List<Guid>();
            foreach (var split in splits)
            {
                if (Guid.TryParse(split, out var newSplit))
                {
                    ids.Add(newSplit);
                }
            }
            DeviceTypeInformationProvider = new DeviceTypeInformationProvider(ids);
        }
        
        #region Implementation of IDataInterfaceFactory

        public IDataInterface? CreateDataInterface(XmlReader? xmlReader)
        {
            _devicesDataInterface = new DevicesDataInterface(xmlReader);
            return _devicesDataInterface;
        }

        public IDataInterface? CreateDataInterface(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            // Identifiers of any other type give null rather than an exception.
            if (dataInterfaceIdentifier is not DevicesDataInterfaceIdentifier devicesDataInterfaceIdentifier)
            {
                return null;
            }
            _devicesDataInterface = new DevicesDataInterface(devicesDataInterfaceIdentifier, true);
            return _devicesDataInterface;
        }

        public IDevicesDataInterface? CreateDataInterface(IEnumerable<NetworkDeviceIdentifier> networkDeviceIdentifiers,
            bool handleDeviceConflicts,
            bool startDataInterfacesDrivers,
            bool incrementConfigurationRevision = true,
            bool getProtectionConfigurationOnly = false)
        {
            var subSystemDevicesDataInterfaces = new List<ISubSystemDevicesDataInterface>();
            // Fills the list in place. An empty input leaves it empty, and the interface is then
            // built with no sub data interfaces.
            CreateSubSystemDevicesDataInterfaces(networkDeviceIdentifiers, subSystemDevicesDataInterfaces);
            return new DevicesDataInterface(subSystemDevicesDataInterfaces, handleDeviceConflicts, startDataInterfacesDrivers, incrementConfigurationRevision, getProtectionConfigurationOnly);
        }

        #endregion

        private void CreateSubSystemDevicesDataInterfaces<T>(IEnumerable<T> devices, List<ISubSystemDevicesDataInterface> subSystemDevicesDataInterfaces) where T : NetworkDeviceIdentifier
        {
            if (devices.Any())
            {
                // Devices of the same package are grouped first, so a factory used by two packages
                // yields two separate sub data interfaces.
                foreach (var devicesByPackage in devices.GroupBy(n => n.DeviceTypeInformation.Package))
                {
                    var subCommunicatorFactoryLists = GetSubDataInterfaceFactories(devicesByPackage);

                    foreach (var items in subCommunicatorFactoryLists)
                    {
                        // This throws if any device in the group cannot get a connector
                        // configuration, which stops the whole creation.
                        var connectorConfigurations = DevicesConfigurerHelper.GenerateConnectorConfigurations(items.Value);
                        subSystemDevicesDataInterfaces.Add(items.Key.CreateSubDataInterface(connectorConfigurations));
                    }
                }
            }
        }

        /// <summary>
        /// Devices for which the registry finds no factory are dropped here without logging.
        /// Devices share a list only when GetFactory returns factory objects that the dictionary's
        /// default equality treats as equal.
        /// </summary>
        private Dictionary<IDevicesSubDataInterfaceFactory, List<T>> GetSubDataInterfaceFactories<T>( IGrouping<PackageIdentifier, T> devicesByPackage) where T : NetworkDeviceIdentifier
        {
            var result = new Dictionary<IDevicesSubDataInterfaceFactory, List<T>>();
            foreach (var device in devicesByPackage)
            {
                var subDataInterfaceFactory = DevicesSubDataInterfaceFactoryFactoryProvider.GetFactory(device.DeviceTypeInformation);
                if (subDataInterfaceFactory != null)
                {
                    if (!result.TryGetValue(subDataInterfaceFactory, out var groupedByPackageDevices))
                    {
                        groupedByPackageDevices = new List<T>();
                        result.Add(subDataInterfaceFactory, groupedByPackageDevices);
                    }
                    groupedByPackageDevices.Add(device);
                }
            }
            return result;
        }


        public void Dispose()
        {
        }
    }
}
