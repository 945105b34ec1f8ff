/*
 * Initialize registers the devices factory-factory singleton with the data interface provider,
 * then registers two persistence definitions with the client persistence element registry. The
 * registrations happen in that order on each call, and no result is checked.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
  internal class DevicesComponentLoader : IDataInterfaceComponentLoader
  {
    public void Initialize()
    {
      global::ch.AlraBex.Lantaria.Client.DataInterfaces.Factory.DataInterfaceProvider.Register((global::ch.AlraBex.Lantaria.Client.DataInterfaces.Factory.IDataInterfaceFactoryFactory) global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesDataInterfaceFactoryFactory.Instance);
      // Definitions for the top-level devices identifier and the per-device sub identifier go into
      // the same registry.
      global::ch.AlraBex.Lantaria.Client.ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.DevicesDataInterfaceIdentifier.PersistanceDefinition);
      global::ch.AlraBex.Lantaria.Client.ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.DeviceSubDataInterfaceIdentifier.PersistanceDefinition);
    }
  }
}
