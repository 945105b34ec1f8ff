/*
 * Exposes a Modbus port's settings to the configurator's binding layer as named graph-node
 * properties. The constructor hands the port to the base node. RegisterProperties then adds four
 * bindable properties, each a nested class whose GetValue and SetValue read and write one field of
 * the port. RegisterDependencies adds one named dependency. The property names passed to the base
 * come from StringTable lookups, not from the public constants declared here.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

internal class DmsXmsiModbusPortGraphNode : ConfigurationNodeGraphNode<DmsXmsiModbusPort>
{
	public const string IS_DISABLED = "IsDisabled";

	public const string PORT_ID = "PortId";

	public const string BUS_ADDRESS = "SerialInterfaceBusAddress";

	public const string BYTE_ORDER = "ByteOrder";

	public const string BAUD_RATE = "SerialInterfaceBaudRate";

	public const string SLAVE_ID = "SerialInterfaceSlaveId";

	public DmsXmsiModbusPortGraphNode(DmsXmsiModbusPort port)
		: base(port)
	{
	}

	/// <summary>
	/// Calls the base first, so the inherited properties are registered before the slave id,
	/// disabled flag, baud rate and port id.
	/// </summary>
	protected override void RegisterProperties()
	{
		base.RegisterProperties();
		RegisterProperty(new SlaveIdProperty(this));
		RegisterProperty(new IsDisabledProperty(this));
		RegisterProperty(new BaudRateProperty(this));
		RegisterProperty(new PortIdProperty(this));
	}

	protected override void RegisterDependencies()
	{
		base.RegisterDependencies();
		// Adds one dependency on top of the inherited ones; both of its names are StringTable
		// lookups.
		RegisterDependency(StringTable.Get(52387), StringTable.Get(52487));
	}

	/// <summary>
	/// Binds SerialInterfaceSlaveId. The base class reads through GetValue and writes through
	/// SetValue, with no conversion or range check in between.
	/// </summary>
	private class SlaveIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModbusPort, int>
	{
		public SlaveIdProperty(BaseConfiguratorGraphNode<DmsXmsiModbusPort> graphNode)
			: base(graphNode, StringTable.Get(51209))
		{
		}

		protected override int GetValue(DmsXmsiModbusPort node)
		{
			return node.SerialInterfaceSlaveId;
		}

		protected override void SetValue(DmsXmsiModbusPort node, int value)
		{
			node.SerialInterfaceSlaveId = value;
		}
	}

	private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModbusPort, bool>
	{
		public IsDisabledProperty(BaseConfiguratorGraphNode<DmsXmsiModbusPort> graphNode)
			: base(graphNode, StringTable.Get(52875))
		{
		}

		protected override bool GetValue(DmsXmsiModbusPort node)
		{
			return node.IsDisabled;
		}

		protected override void SetValue(DmsXmsiModbusPort node, bool value)
		{
			node.IsDisabled = value;
		}
	}

	/// <summary>
	/// Binds the baud rate as a DmsXmsiModbusPortBaudRate value, passed through unchanged in both
	/// directions.
	/// </summary>
	private class BaudRateProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModbusPort, DmsXmsiModbusPortBaudRate>
	{
		public BaudRateProperty(BaseConfiguratorGraphNode<DmsXmsiModbusPort> graphNode)
			: base(graphNode, StringTable.Get(52964))
		{
		}

		protected override DmsXmsiModbusPortBaudRate GetValue(DmsXmsiModbusPort node)
		{
			return node.SerialInterfaceBaudRate;
		}

		protected override void SetValue(DmsXmsiModbusPort node, DmsXmsiModbusPortBaudRate value)
		{
			node.SerialInterfaceBaudRate = value;
		}
	}

	/// <summary>
	/// Maps to SerialInterfacePortId on the port, not to a field named PortId.
	/// </summary>
	private class PortIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModbusPort, int>
	{
		public PortIdProperty(BaseConfiguratorGraphNode<DmsXmsiModbusPort> graphNode)
			: base(graphNode, StringTable.Get(52940))
		{
		}

		protected override int GetValue(DmsXmsiModbusPort node)
		{
			return node.SerialInterfacePortId;
		}

		protected override void SetValue(DmsXmsiModbusPort node, int value)
		{
			node.SerialInterfacePortId = value;
		}
	}
}
