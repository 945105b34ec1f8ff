using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	[ProtoContract(AsReferenceDefault = true)]
	public abstract class DmsManualDataInterfaceConnectorConfiguration : DmsDataInterfaceConnectorConfiguration, IManualDataInterfaceConnectorConfiguration
	{
		public new static readonly PersistedElementDefinition<DmsManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<DmsManualDataInterfaceConnectorConfiguration>(
			"DmsManualDataInterfaceConnectorConfiguration",
			new IPropertyDefinition<DmsManualDataInterfaceConnectorConfiguration>[]
			{
				new ObjectDefinition<DmsManualDataInterfaceConnectorConfiguration, string>(HOST_ATTRIBUTE, x => x.HostNameOrIpAddress, (x, v) => x.HostNameOrIpAddress = v)
			},
			DmsDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[ProtoMember(1)]
		public string HostNameOrIpAddress { get; private set; }

		protected DmsManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
			: base(manualDeviceIdentifier)
		{
			HostNameOrIpAddress = manualDeviceIdentifier.Address.ToString();
		}

		protected DmsManualDataInterfaceConnectorConfiguration()
		{
		}

		public override bool Equals(IConnectorConfiguration other)
		{
			return other is DmsManualDataInterfaceConnectorConfiguration o && o.GetType() == GetType() && o.HostNameOrIpAddress == HostNameOrIpAddress;
		}

		public override int GetHashCode()
		{
			return HostNameOrIpAddress.GetHashCode();
		}

		protected override void ReadAttributes(System.Xml.XmlReader reader)
		{
			HostNameOrIpAddress = reader.GetAttribute(HOST_ATTRIBUTE);
		}

		protected override void WriteAttributes(System.Xml.XmlWriter writer)
		{
			writer.WriteAttributeString(HOST_ATTRIBUTE, HostNameOrIpAddress);
		}
	}
}
