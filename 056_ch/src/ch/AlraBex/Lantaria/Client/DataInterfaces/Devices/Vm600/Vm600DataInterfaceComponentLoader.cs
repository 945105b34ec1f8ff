using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Vm600.Cpu;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;

using ProtoBuf.Meta;

using DevicesSubDataInterfaceFactoryFactoryProvider = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesSubDataInterfaceFactoryFactoryProvider;
using IDevicesSubDataInterfaceFactoryFactory = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.IDevicesSubDataInterfaceFactoryFactory;

using ConnectorConfigurationsProvider = ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationsProvider;
using IConnectorConfigurationFactory = ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.IConnectorConfigurationFactory;

using DiscoveredDataInterfaceConnectorConfigurationsProvider = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DiscoveredDataInterfaceConnectorConfigurationsProvider;
using IDiscoveredDataInterfaceConnectorConfigurationFactory = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.IDiscoveredDataInterfaceConnectorConfigurationFactory;

using ManualDataInterfaceConnectorConfigurationsProvider = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.ManualDataInterfaceConnectorConfigurationsProvider;
using IManualDataInterfaceConnectorConfigurationFactory = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.IManualDataInterfaceConnectorConfigurationFactory;

using DeviceTypeInformationProviderProvider = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformationProviderProvider;
using IDeviceTypeInformationProvider = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.IDeviceTypeInformationProvider;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;

internal class Vm600DataInterfaceComponentLoader : IDataInterfaceComponentLoader
{
    /// <summary>
    /// Runs once when the plug-in loads. Definitions are registered first, then each device family
    /// in turn: device types, then the sub-interface factory for each network-node identifier of
    /// that family, then connector factories. Serialization subtypes come last.
    /// </summary>
    public void Initialize()
    {
        SerializationDefinitions.RegisterDefinitions();
        // Device types of a family are registered before the factories that refer to them by
        // network-node identifier.
        Mpc4g2DeviceTypes.RegisterDeviceTypes();
        // The same sub-interface factory factory instance serves every family; only the
        // network-node identifier differs per registration.
        DevicesSubDataInterfaceFactoryFactoryProvider.Register(Vm600DevicesSubDataInterfaceFactoryFactory.Instance, Lantaria.Mpc4g2.Discovery.Mpc4g2StandardNetworkNodeProvider.Identifier);
        // Each connector factory goes into the general provider and also into the discovered or
        // manual provider matching its kind, so the two lists here must stay in step; a factory
        // left out of one is missing from that lookup.
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2StandardDiscoveredConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2StandardManualConnectorConfigurationFactory.Instance);
        DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2StandardDiscoveredConnectorConfigurationFactory.Instance);
        ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2StandardManualConnectorConfigurationFactory.Instance);
        DevicesSubDataInterfaceFactoryFactoryProvider.Register(Vm600DevicesSubDataInterfaceFactoryFactory.Instance, Lantaria.Mpc4g2.Discovery.Mpc4g2SilNetworkNodeProvider.Identifier);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2SilDiscoveredConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2SilManualConnectorConfigurationFactory.Instance);
        DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2SilDiscoveredConnectorConfigurationFactory.Instance);
        ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Mpc4g2SilManualConnectorConfigurationFactory.Instance);
        CpuDeviceTypes.RegisterDeviceTypes();
        DevicesSubDataInterfaceFactoryFactoryProvider.Register(Vm600DevicesSubDataInterfaceFactoryFactory.Instance, Lantaria.Vm600.Cpu.Discovery.CpuNetworkNodeProvider.Identifier);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(CpuDiscoveredConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(CpuManualConnectorConfigurationFactory.Instance);
        DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(CpuDiscoveredConnectorConfigurationFactory.Instance);
        ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(CpuManualConnectorConfigurationFactory.Instance);
        XmxDeviceTypes.RegisterDeviceTypes();
        // The Xmx family covers three node kinds (Xmc, Xmv, Xmvs), each needing its own identifier
        // registration and its own discovered and manual connector factories below.
        DevicesSubDataInterfaceFactoryFactoryProvider.Register(Vm600DevicesSubDataInterfaceFactoryFactory.Instance, Lantaria.Vm600.Xmx.Discovery.XmcDeviceNetworkNodeProvider.Identifier);
        DevicesSubDataInterfaceFactoryFactoryProvider.Register(Vm600DevicesSubDataInterfaceFactoryFactory.Instance, Lantaria.Vm600.Xmx.Discovery.XmvDeviceNetworkNodeProvider.Identifier);
        DevicesSubDataInterfaceFactoryFactoryProvider.Register(Vm600DevicesSubDataInterfaceFactoryFactory.Instance, Lantaria.Vm600.Xmx.Discovery.XmvsDeviceNetworkNodeProvider.Identifier);
        // Only the Xmx family registers a device-type information provider here.
        DeviceTypeInformationProviderProvider.RegisterDeviceTypeInformationProvider(Vm600.Xmx.XmxDeviceTypeInformationProvider.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmcDiscoveredDataInterfaceConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmcManualDataInterfaceConnectorConfigurationFactory.Instance);
        DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmcDiscoveredDataInterfaceConnectorConfigurationFactory.Instance);
        ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmcManualDataInterfaceConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvDiscoveredDataInterfaceConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvManualDataInterfaceConnectorConfigurationFactory.Instance);
        DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvDiscoveredDataInterfaceConnectorConfigurationFactory.Instance);
        ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvManualDataInterfaceConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvsDiscoveredDataInterfaceConnectorConfigurationFactory.Instance);
        ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvsManualDataInterfaceConnectorConfigurationFactory.Instance);
        DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvsDiscoveredDataInterfaceConnectorConfigurationFactory.Instance);
        ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(XmvsManualDataInterfaceConnectorConfigurationFactory.Instance);

        // Register proto.
        RegisterProto();
    }

    /// <summary>
    /// Subtypes must be added before the first serialize or deserialize of any connector
    /// configuration, since protobuf-net freezes a type's metadata once it has been used.
    /// </summary>
    private void RegisterProto()
    {
        // protobuf-net subtype field numbers assigned sequentially from 220000 and persisted in
        // serialized connector settings, so each type's number depends on its position in this
        // list. Append new subtypes at the end only; inserting, removing or reordering a line
        // shifts every later number and stored settings would then deserialize as the wrong type
        // or fail. Example: the base Vm600 type gets 220000, the CPU base 220001, CpuDiscovered
        // 220002, CpuManual 220003.
        int id = 220000;

        // Numbers only need to be unique under one base type, but a single counter keeps them
        // unique across the whole tree, which avoids clashes with numbers other plug-ins pick
        // under ConnectorConfigurationBase.
        RuntimeTypeModel.Default[typeof(Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationBase)].AddSubType(id++, typeof(Vm600.Vm600DataInterfaceConnectorConfiguration));

        // Each parent type is registered under its own base before its children, so the
        // inheritance chain reaches ConnectorConfigurationBase.
        RuntimeTypeModel.Default[typeof(Vm600.Vm600DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Cpu.CpuConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Cpu.CpuConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Cpu.CpuDiscoveredConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Cpu.CpuConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Cpu.CpuManualConnectorConfiguration));

        RuntimeTypeModel.Default[typeof(Vm600.Vm600DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Mpc4g2.Mpc4g2DataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Mpc4g2.Mpc4g2DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Mpc4g2.Mpc4g2Standard.Connectors.Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration));
        // Named without namespace, unlike its discovered sibling; resolved through the usings of
        // this file, so it still sits under the Mpc4g2 base.
        RuntimeTypeModel.Default[typeof(Vm600.Mpc4g2.Mpc4g2DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Mpc4g2StandardManualDataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Mpc4g2.Mpc4g2DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Mpc4g2.Mpc4g2Sil.Connectors.Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Mpc4g2.Mpc4g2DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Mpc4g2SilManualDataInterfaceConnectorConfiguration));

        RuntimeTypeModel.Default[typeof(Vm600.Vm600DataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmcDiscoveredDataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmcManualDataInterfaceConnectorConfiguration));

        RuntimeTypeModel.Default[typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmvDiscoveredDataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmvManualDataInterfaceConnectorConfiguration));

        RuntimeTypeModel.Default[typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmvsDiscoveredDataInterfaceConnectorConfiguration));
        RuntimeTypeModel.Default[typeof(Vm600.Xmx.Connectors.XmxDataInterfaceConnectorConfiguration)].AddSubType(id++, typeof(Vm600.Xmx.Connectors.XmvsManualDataInterfaceConnectorConfiguration));
    }
}
