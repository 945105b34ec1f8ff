/*
 * Process-wide registry that maps a device type GUID to the sub data interface factory-factories
 * registered for it, in registration order. GetFactory picks the first registered entry whose
 * IsApplicable accepts the device type information and creates a factory from it. A lookup by
 * serialization name scans every registration.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    public static class DevicesSubDataInterfaceFactoryFactoryProvider
    {
        #region Static fields
        private static readonly Dictionary<Guid, List<IDevicesSubDataInterfaceFactoryFactory>> _factories = new ();
        #endregion

        #region Public methods
        public static void Register(IDevicesSubDataInterfaceFactoryFactory factory, Guid compatibleTypeIdentifier)
        {
            if (_factories.TryGetValue(compatibleTypeIdentifier, out var factories))
            {
                // Duplicates are not checked, so the same factory can sit twice under one GUID or
                // under several GUIDs.
                factories.Add(factory);
            }
            else
            {
                var newFactories = new List<IDevicesSubDataInterfaceFactoryFactory> { factory };
                _factories.Add(compatibleTypeIdentifier, newFactories);
            }
        }

        public static IDevicesSubDataInterfaceFactory? GetFactory(DeviceTypeInformation deviceTypeInformation)
        {
            if (_factories.TryGetValue(deviceTypeInformation.TypeIdentifier,
                    out var factories))
            {
                var factory = factories.FirstOrDefault(factory => factory.IsApplicable(deviceTypeInformation));
                // Null when the GUID has entries but none applies. DevicesDataInterfaceFactory
                // skips devices that get null.
                return factory?.Create();
            }
            return null;
        }
        public static IDevicesSubDataInterfaceFactoryFactory? GetFactoryByDevicesSubDataInterfaceSerializationName(string name)
        {
            // Returns the first match in the dictionary's enumeration order, or null when no
            // registration has that name.
            return _factories.SelectMany(factories => factories.Value).FirstOrDefault(factory => factory.DevicesSubDataInterfaceSerializationName == name);
        }
        #endregion
    }
}
