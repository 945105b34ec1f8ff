/*
 * Wires DMS device support into the client at start-up. Initialize registers the DMS device types
 * and then a sub-data-interface factory for each one. It adds the Xmsi, Xstat and Xtran connector
 * configuration factories to the general, discovered and manual providers, and registers
 * persistence definitions. Last, it declares the connector configuration class tree to the
 * protobuf-net default type model. The factory loop reads the static DmsDeviceTypes list only
 * after RegisterDeviceTypes has been called on the new instance.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal class DmsDataInterfaceComponentLoader : ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterfaceComponentLoader
    {
        /// <summary>
        /// Holds the object whose RegisterDeviceTypes call runs in Initialize; no other member of
        /// this class reads it.
        /// </summary>
        private DmsDeviceRegistrations m_dmsDeviceConfigurer;


        public void Initialize()
        {
            m_dmsDeviceConfigurer = new DmsDeviceRegistrations();

            m_dmsDeviceConfigurer.RegisterDeviceTypes();

            // Every listed device type gets the same singleton factory, keyed by its
            // TypeIdentifier, so the devices factory provider resolves each DMS type to
            // DmsSubDataInterfaceFactoryFactory.
            DmsDeviceRegistrations.DmsDeviceTypes.ForEach(t => DevicesSubDataInterfaceFactoryFactoryProvider.Register(DmsSubDataInterfaceFactoryFactory.Instance, t.TypeIdentifier));

            // The general provider receives both the discovered and the manual factory of each of
            // the three module families, six registrations in all.
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmsiDiscoveredConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmsiManualConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XstatDiscoveredConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XstatManualConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XtranDiscoveredConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XtranManualConnectorConfigurationFactory.Instance);

            // The discovered provider receives the three discovered factories.
            DiscoveredDataInterfaceConnectorConfigurationsProvider
                .RegisterConnectorConfigurationFactory(XmsiDiscoveredConnectorConfigurationFactory.Instance);
            DiscoveredDataInterfaceConnectorConfigurationsProvider
                .RegisterConnectorConfigurationFactory(XstatDiscoveredConnectorConfigurationFactory.Instance);
            DiscoveredDataInterfaceConnectorConfigurationsProvider
                .RegisterConnectorConfigurationFactory(XtranDiscoveredConnectorConfigurationFactory.Instance);
            
            // The manual provider receives the Xmsi and Xtran manual factories.
            ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmsiManualConnectorConfigurationFactory.Instance);
            ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XtranManualConnectorConfigurationFactory.Instance);

            DmsPersistenceRegistrations.RegisterDefinitions();

            RegisterProto();
        }
        
        /// <summary>
        /// Declares the inheritance tree to protobuf-net so that a ConnectorConfigurationBase can
        /// be serialized and restored as its concrete DMS subclass. Field numbers come from a
        /// counter that starts at 190000 and grows by one per call, so the order of the statements
        /// fixes them. DmsDataInterfaceConnectorConfiguration gets 190000, the discovered and
        /// manual bases get 190001 and 190002, then Xmsi gets 190003/190004, Xstat 190005/190006
        /// and Xtran 190007/190008. Inserting or reordering a call shifts every later number and
        /// changes the wire format of data already serialized.
        /// </summary>
        private void RegisterProto()
        {
            int id = 190000;
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ConnectorConfigurationBase)]
                .AddSubType(id++, typeof(DmsDataInterfaceConnectorConfiguration));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDataInterfaceConnectorConfiguration)]
                .AddSubType(id++,
                    typeof(DmsDiscoveredDataInterfaceConnectorConfiguration));
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDataInterfaceConnectorConfiguration)]
                .AddSubType(id++,
                    typeof(DmsManualDataInterfaceConnectorConfiguration));

            // Each concrete module type hangs under either the discovered or the manual base; in
            // every pair the discovered variant takes the first number.
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDiscoveredDataInterfaceConnectorConfiguration)]
                .AddSubType(id++, typeof(XmsiDmsDiscoveredDataInterfaceConnectorConfiguration));
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsManualDataInterfaceConnectorConfiguration)]
                .AddSubType(id++, typeof(XmsiDmsManualDataInterfaceConnectorConfiguration));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDiscoveredDataInterfaceConnectorConfiguration)]
                .AddSubType(id++, typeof(XstatDmsDiscoveredDataInterfaceConnectorConfiguration));
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsManualDataInterfaceConnectorConfiguration)]
                .AddSubType(id++, typeof(XstatDmsManualDataInterfaceConnectorConfiguration));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDiscoveredDataInterfaceConnectorConfiguration)]
                .AddSubType(id++, typeof(XtranDmsDiscoveredDataInterfaceConnectorConfiguration));
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsManualDataInterfaceConnectorConfiguration)]
                .AddSubType(id++, typeof(XtranDmsManualDataInterfaceConnectorConfiguration));
        }
    }
}
