using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class Vm600DataInterfaceConnectorConfiguration : DataInterfaceConnectorConfiguration
    {
        public static readonly PersistedElementDefinition<Vm600DataInterfaceConnectorConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<Vm600DataInterfaceConnectorConfiguration>(
                "vm600_dataif_connector_config",
                new IPropertyDefinition<Vm600DataInterfaceConnectorConfiguration>[0],
                ConnectorConfigurationBase.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected Vm600DataInterfaceConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
            : base(networkDeviceIdentifier)
        {
        }

        protected Vm600DataInterfaceConnectorConfiguration()
        {
        }
    }
}
