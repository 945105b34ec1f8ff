using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	[ProtoContract(AsReferenceDefault = true)]
	public abstract class DmsDiscoveredDataInterfaceConnectorConfiguration : DmsDataInterfaceConnectorConfiguration, IDiscoveredDataInterfaceConnectorConfiguration
	{
		public new static readonly PersistedElementDefinition<DmsDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<DmsDiscoveredDataInterfaceConnectorConfiguration>(
			"DmsDiscoveredDataInterfaceConnectorConfiguration",
			new IPropertyDefinition<DmsDiscoveredDataInterfaceConnectorConfiguration>[]
			{
				new ObjectDefinition<DmsDiscoveredDataInterfaceConnectorConfiguration, string>(SERIAL_NUMBER_ATTRIBUTE, x => x.SerialNumber, (x, v) => x.ProtoSerialNumber = v)
			},
			DmsDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public INetworkNodeIdentifier NetworkNodeIdentifier { get; private set; }

		public string SerialNumber { get; private set; }

		[ProtoMember(1)]
		public string ProtoSerialNumber
		{
			get
			{
				return SerialNumber;
			}
			set
			{
				SerialNumber = value;
				NetworkNodeIdentifier = GenerateNetworkNodeIdentifier(value);
			}
		}

		public INetworkNode NetworkNode { get; }

		protected DmsDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
			: base(discoveredDeviceIdentifier)
		{
			NetworkNode = discoveredDeviceIdentifier.NetworkNode;
			if (NetworkNode != null)
			{
				SerialNumber = NetworkNode.SerialNumber ?? throw new ArgumentNullException();
				NetworkNodeIdentifier = NetworkNode.Identifier ?? throw new ArgumentNullException();
			}
			else
			{
				SerialNumber = discoveredDeviceIdentifier.SerialNumber ?? throw new ArgumentNullException();
				NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ?? throw new ArgumentNullException();
			}
		}

		protected DmsDiscoveredDataInterfaceConnectorConfiguration()
		{
		}

		protected abstract INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber);

		public override bool Equals(IConnectorConfiguration other)
		{
			return other is DmsDiscoveredDataInterfaceConnectorConfiguration o && o.GetType() == GetType() && o.SerialNumber == SerialNumber;
		}

		public override int GetHashCode()
		{
			return SerialNumber.GetHashCode();
		}

		protected override void ReadAttributes(System.Xml.XmlReader reader)
		{
			ProtoSerialNumber = reader.GetAttribute(SERIAL_NUMBER_ATTRIBUTE);
		}

		protected override void WriteAttributes(System.Xml.XmlWriter writer)
		{
			writer.WriteAttributeString(SERIAL_NUMBER_ATTRIBUTE, SerialNumber);
		}
	}
}
