/*
 * Exposes a Profibus port's settings to the configurator's binding layer. RegisterProperties adds
 * four bindable properties: disabled flag, baud rate, port id and bus address. Each is a nested
 * class that reads and writes one field of the port. RegisterDependencies adds one dependency
 * whose names come from StringTable. Unlike the Modbus port node, this one binds the bus address
 * and has no slave id.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

internal class DmsXmsiProfibusPortGraphNode : ConfigurationNodeGraphNode<DmsXmsiProfibusPort>
{
	public const string IS_DISABLED = "IsDisabled";

	public const string PORT_ID = "PortId";

	public const string BUS_ADDRESS = "SerialInterfaceBusAddress";

	public const string BYTE_ORDER = "ByteOrder";

	public const string BAUD_RATE = "SerialInterfaceBaudRate";

	public DmsXmsiProfibusPortGraphNode(DmsXmsiProfibusPort port)
		: base(port)
	{
	}

	/// <summary>
	/// Base registration runs first, then the four port properties in the order listed.
	/// </summary>
	protected override void RegisterProperties()
	{
		base.RegisterProperties();
		RegisterProperty(new IsDisabledProperty(this));
		RegisterProperty(new BaudRateProperty(this));
		RegisterProperty(new PortIdProperty(this));
		RegisterProperty(new BusAddressProperty(this));
	}

	protected override void RegisterDependencies()
	{
		base.RegisterDependencies();
		// Adds a single dependency after the inherited ones; both names are looked up in
		// StringTable.
		RegisterDependency(StringTable.Get(52931), StringTable.Get(53043));
	}

	private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiProfibusPort, bool>
	{
		public IsDisabledProperty(BaseConfiguratorGraphNode<DmsXmsiProfibusPort> graphNode)
			: base(graphNode, StringTable.Get(53038))
		{
		}

		protected override bool GetValue(DmsXmsiProfibusPort node)
		{
			return node.IsDisabled;
		}

		protected override void SetValue(DmsXmsiProfibusPort node, bool value)
		{
			node.IsDisabled = value;
		}
	}

	/// <summary>
	/// Uses the Profibus-specific DmsXmsiProfibusPortBaudRate type, passed through unchanged.
	/// </summary>
	private class BaudRateProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiProfibusPort, DmsXmsiProfibusPortBaudRate>
	{
		public BaudRateProperty(BaseConfiguratorGraphNode<DmsXmsiProfibusPort> graphNode)
			: base(graphNode, StringTable.Get(53017))
		{
		}

		protected override DmsXmsiProfibusPortBaudRate GetValue(DmsXmsiProfibusPort node)
		{
			return node.SerialInterfaceBaudRate;
		}

		protected override void SetValue(DmsXmsiProfibusPort node, DmsXmsiProfibusPortBaudRate value)
		{
			node.SerialInterfaceBaudRate = value;
		}
	}

	/// <summary>
	/// Maps to SerialInterfacePortId on the port.
	/// </summary>
	private class PortIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiProfibusPort, int>
	{
		public PortIdProperty(BaseConfiguratorGraphNode<DmsXmsiProfibusPort> graphNode)
			: base(graphNode, StringTable.Get(52993))
		{
		}

		protected override int GetValue(DmsXmsiProfibusPort node)
		{
			return node.SerialInterfacePortId;
		}

		protected override void SetValue(DmsXmsiProfibusPort node, int value)
		{
			node.SerialInterfacePortId = value;
		}
	}

	/// <summary>
	/// Binds SerialInterfaceBusAddress as a plain int, written to the port with no conversion.
	/// </summary>
	private class BusAddressProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiProfibusPort, int>
	{
		public BusAddressProperty(BaseConfiguratorGraphNode<DmsXmsiProfibusPort> graphNode)
			: base(graphNode, StringTable.Get(53112))
		{
		}

		protected override int GetValue(DmsXmsiProfibusPort node)
		{
			return node.SerialInterfaceBusAddress;
		}

		protected override void SetValue(DmsXmsiProfibusPort node, int value)
		{
			node.SerialInterfaceBusAddress = value;
		}
	}
}
