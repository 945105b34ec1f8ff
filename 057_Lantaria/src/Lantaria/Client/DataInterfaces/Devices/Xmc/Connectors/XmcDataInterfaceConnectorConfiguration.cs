using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class XmcDataInterfaceConnectorConfiguration : DataInterfaceConnectorConfiguration
    {
        public static readonly PersistedElementDefinition<XmcDataInterfaceConnectorConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<XmcDataInterfaceConnectorConfiguration>(
                "xmc_dataif_connector_config",
                new IPropertyDefinition<XmcDataInterfaceConnectorConfiguration>[0],
                ConnectorConfigurationBase.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected XmcDataInterfaceConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
            : base(networkDeviceIdentifier)
        {
        }

        protected XmcDataInterfaceConnectorConfiguration()
        {
        }
    }
}
