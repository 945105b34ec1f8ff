/*
 * Registers the Belrevia device support with the client's shared registries when Initialize is
 * called. It registers the device type through a new configurer, then the sub data interface
 * factory provider, and then the discovered and manual connector configuration factories. Each of
 * those two factories goes both to the general provider and to the provider for its own kind.
 * Last, it declares the protobuf subtypes so that these connector configurations can be serialized
 * through their base type.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    internal class Telvodex2DataInterfaceComponentLoader : IDataInterfaceComponentLoader
    {
        /// <summary>
        /// Kept only so that the configurer exists once RegisterDeviceTypes has run.
        /// </summary>
        private Telvodex2DeviceConfigurer m_telvodex2DeviceConfigurer;

        public void Initialize()
        {
            m_telvodex2DeviceConfigurer = new Telvodex2DeviceConfigurer();
            m_telvodex2DeviceConfigurer.RegisterDeviceTypes();
            DevicesSubDataInterfaceFactoryFactoryProvider.Register(Telvodex2DevicesSubDataInterfaceFactoryFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2DiscoveredConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2ManualConnectorConfigurationFactory.Instance);
            // Each factory instance is registered twice, once with the general provider and once
            // with the provider for its kind.
            DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2DiscoveredConnectorConfigurationFactory.Instance);
            ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2ManualConnectorConfigurationFactory.Instance);
            RegisterProto();
        }

        private void RegisterProto()
        {
            // The subtype tags come out as 170000 for the Belrevia base configuration and 170001
            // and 170002 for the discovered and manual forms. Protobuf writes these numbers into
            // serialized data, so changing them changes how stored data is read.
            int num = 170000;
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ConnectorConfigurationBase)].AddSubType(num++, typeof(Telvodex2ConnectorConfiguration));
            // The discovered and manual forms hang under the Belrevia base configuration, not
            // directly under ConnectorConfigurationBase.
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(Telvodex2ConnectorConfiguration)].AddSubType(num++, typeof(Telvodex2DiscoveredConnectorConfiguration));
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(Telvodex2ConnectorConfiguration)].AddSubType(num++, typeof(Telvodex2ManualConnectorConfiguration));
        }
    }
}
