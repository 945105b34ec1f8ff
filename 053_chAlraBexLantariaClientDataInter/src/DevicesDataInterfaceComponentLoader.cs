/*
 * Hooks device data interfaces into the client: one Initialize call registers the factory, the
 * persistence definitions for both identifier types and the generic device type information
 * provider.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    using static ch.AlraBex.Lantaria.Client.ClientPersistence;
    using ch.AlraBex.Lantaria.Client.DataInterfaces;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
    using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;

    internal class DevicesDataInterfaceComponentLoader : IDataInterfaceComponentLoader
    {
        /// <summary>
        /// Holds no state itself; every effect is a registration in the static registries reached
        /// through DataInterfaceProvider, PersistanceManager and
        /// DeviceTypeInformationProviderProvider.
        /// </summary>
        public void Initialize()
        {
            DataInterfaceProvider.Register(DevicesDataInterfaceFactoryFactory.Instance);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DevicesDataInterfaceIdentifier.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DeviceSubDataInterfaceIdentifier.PersistanceDefinition);
            DeviceTypeInformationProviderProvider.RegisterDeviceTypeInformationProvider(GenericDeviceTypeInformationProvider.Instance);
        }
    }
}
