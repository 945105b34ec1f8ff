/*
 * Wires the Xmc device support into the client's shared registries when the component loads.
 * Initialize hands each Xmc device type to the sub data interface factory and registers the Xmcc,
 * Xmcv and Xmcvs connector descriptor factories, each in a discovered and a manual variant. It
 * then registers the device types, the type information provider and the definitions, and finally
 * extends the protobuf-net default model so the Xmc connector configuration classes can be
 * serialized through their common base. All of this is static, process-wide state, so the effects
 * last beyond the loader instance.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors;
	using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
	using ProtoBuf.Meta;

	internal class XmcDataInterfaceComponentLoader
		:
			ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterfaceComponentLoader
	{
		/// <summary>
		/// Runs the whole registration in one pass; nothing here removes entries or checks whether
		/// they already exist, so what a second call does depends on the registries being called.
		/// </summary>
		public void Initialize()
		{
			// For each entry in XmcDeviceTypeRegistration.XmcDeviceTypes, maps its TypeIdentifier
			// to the one shared XmcDeviceDataInterfacesProviderFactoryFactory instance, so every
			// Xmc device type is served by the same factory.
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.XmcDeviceTypeRegistration.XmcDeviceTypes.ForEach(t => ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesSubDataInterfaceFactoryFactoryProvider.Register(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.XmcDeviceDataInterfacesProviderFactoryFactory.Instance, t.TypeIdentifier));
			// All six descriptor factories go into the common ConnectorConfigurationsProvider
			// first; the next six calls add the same singletons again, split by kind into the
			// discovered-only and manual-only client providers.
			ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmccDiscoveredDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmccManualDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvDiscoveredDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvManualDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvsManualDataInterfaceConnectorDescriptorFactory.Instance);
			// Only the three Discovered factories go into the discovered provider, in the same
			// Xmcc, Xmcv, Xmcvs order as above.
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmccDiscoveredDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvDiscoveredDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory.Instance);
			// Only the three Manual factories go into the manual provider, mirroring the
			// discovered block.
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmccManualDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvManualDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvsManualDataInterfaceConnectorDescriptorFactory.Instance);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.XmcDeviceTypeRegistration.RegisterDeviceTypes();
			// Makes XmcDeviceTypeInformationProvider.Instance known to the provider registry that
			// answers device type information queries.
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformationProviderProvider.RegisterDeviceTypeInformationProvider(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.XmcDeviceTypeInformationProvider.Instance);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.XmcDefinitionsRegister.RegisterDefinitions();
			// Protobuf-net builds a serializer for a type from its model when the type is first
			// used, so these subtype entries have to be in place before any of these connector
			// configurations is serialized or deserialized.
			RegisterProto();
		}

		/// <summary>
		/// Builds a three-level inheritance tree in the default RuntimeTypeModel:
		/// ConnectorConfigurationBase, then XmcDataInterfaceConnectorConfiguration, then its
		/// Discovered and Manual branches, then the Xmcc, Xmcv and Xmcvs classes under each branch.
		/// </summary>
		private void RegisterProto()
		{
			// The number passed to AddSubType is the field tag that identifies the subtype in the
			// serialized data, so it has to stay unchanged for existing data to read back and has
			// to be unique among the subtypes of that base.
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationBase)].AddSubType(200000, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDataInterfaceConnectorConfiguration)].AddSubType(200001, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDiscoveredDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDataInterfaceConnectorConfiguration)].AddSubType(200002, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcManualDataInterfaceConnectorConfiguration));
			// Tags 200003 to 200008 alternate between the Discovered and Manual parents: Xmcc gets
			// 200003/200004, Xmcv gets 200005/200006 and Xmcvs gets 200007/200008, so each pair of
			// variants sits on neighbouring numbers.
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDiscoveredDataInterfaceConnectorConfiguration)].AddSubType(200003, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmccDiscoveredDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcManualDataInterfaceConnectorConfiguration)].AddSubType(200004, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmccManualDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDiscoveredDataInterfaceConnectorConfiguration)].AddSubType(200005, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvDiscoveredDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcManualDataInterfaceConnectorConfiguration)].AddSubType(200006, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvManualDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcDiscoveredDataInterfaceConnectorConfiguration)].AddSubType(200007, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvsDiscoveredDataInterfaceConnectorConfiguration));
			ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcManualDataInterfaceConnectorConfiguration)].AddSubType(200008, typeof(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors.XmcvsManualDataInterfaceConnectorConfiguration));
		}
	}
}
