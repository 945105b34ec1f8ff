/*
 * Exposes an Xmsi module's connection and redundancy settings to the configurator's binding layer
 * and reports changes to the redundancy switch. RegisterProperties adds seven bindable properties
 * on top of the inherited module ones, and each nested property class reads and writes one field
 * of the module. Only the redundancy-enabled property carries a callback. When its value is set,
 * it writes the module first and then calls back into this node, which raises
 * RedundancyStateChanged for outside listeners.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

internal class DmsXmsiModuleGraphNode : DmsModuleGraphNode<DmsXmsiModule>
{
	public const string SERIAL_NUMBER = "SerialNumber";

	public const string HOST_NAME_OR_ADDRESS = "HostNameOrAddress";

	public const string CONNECTION_MODE = "ConnectionMode";

	public const string REDUNDANCY_ENABLED = "RedundancyEnabled";

	public const string REDUNDANCY_PRIMARY_MODULE = "RedundancyPrimaryModule";

	public const string REDUNDANCY_PRIMARY_MODULE_PROFIBUS_PORT0_BUS_ADDRESS = "RedundancyPrimaryModuleProfibusPort0BusAddress";

	public const string REDUNDANCY_PRIMARY_MODULE_PROFIBUS_PORT1_BUS_ADDRESS = "RedundancyPrimaryModuleProfibusPort1BusAddress";

	/// <summary>
	/// Raised with the new flag after RedundancyEnabled has been written through the bound
	/// property. The sender is this node, not the nested property.
	/// </summary>
	public event EventHandler<DmsXmsiModuleGraphNode, EventArgs<bool>> RedundancyStateChanged;

	public DmsXmsiModuleGraphNode(DmsXmsiModule module)
		: base(module)
	{
	}

	protected override void RegisterProperties()
	{
		base.RegisterProperties();
		RegisterProperty(new SerialNumberProperty(this));
		RegisterProperty(new HostNameOrAddressProperty(this));
		RegisterProperty(new ConnectionModeProperty(this));
		// The lambda drops the property sender and forwards only the args, so listeners see this
		// graph node as the source.
		RegisterProperty(new RedundancyEnabledProperty(this, (RedundancyEnabledProperty _, EventArgs<bool> args) => OnRedundancyStateChanged(args)));
		RegisterProperty(new RedundancyPrimaryModuleProperty(this));
		RegisterProperty(new RedundancyPrimaryModuleProfibusPort0BusAddressProperty(this));
		RegisterProperty(new RedundancyPrimaryModuleProfibusPort1BusAddressProperty(this));
	}

	private void OnRedundancyStateChanged(EventArgs<bool> args)
	{
		// The null-conditional invoke makes this a no-op when nothing has subscribed.
		this.RedundancyStateChanged?.Invoke(this, args);
	}

	/// <summary>
	/// Binds the serial number as a plain string; reads and writes go straight to the module.
	/// </summary>
	private class SerialNumberProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, string>
	{
		public SerialNumberProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode)
			: base(graphNode, StringTable.Get(53162))
		{
		}

		protected override string GetValue(DmsXmsiModule node)
		{
			return node.SerialNumber;
		}

		protected override void SetValue(DmsXmsiModule node, string value)
		{
			node.SerialNumber = value;
		}
	}

	private class HostNameOrAddressProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, string>
	{
		public HostNameOrAddressProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode)
			: base(graphNode, StringTable.Get(53242))
		{
		}

		protected override string GetValue(DmsXmsiModule node)
		{
			return node.HostNameOrAddress;
		}

		protected override void SetValue(DmsXmsiModule node, string value)
		{
			node.HostNameOrAddress = value;
		}
	}

	private class ConnectionModeProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, ConnectionMode>
	{
		public ConnectionModeProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode)
			: base(graphNode, StringTable.Get(53228))
		{
		}

		protected override ConnectionMode GetValue(DmsXmsiModule node)
		{
			return node.ConnectionMode;
		}

		protected override void SetValue(DmsXmsiModule node, ConnectionMode value)
		{
			node.ConnectionMode = value;
		}
	}

	/// <summary>
	/// Binds RedundancyEnabled. Unlike the other properties, it notifies the owning node through
	/// the handler supplied at construction.
	/// </summary>
	private class RedundancyEnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, bool>
	{
		/// <summary>
		/// Callback supplied by the owning node. If it is null, setting the value raises nothing.
		/// </summary>
		private readonly EventHandler<RedundancyEnabledProperty, EventArgs<bool>> m_redundancyStateChanged;

		public RedundancyEnabledProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode, EventHandler<RedundancyEnabledProperty, EventArgs<bool>> redundancyStateChangedHandler)
			: base(graphNode, StringTable.Get(53074))
		{
			m_redundancyStateChanged = redundancyStateChangedHandler;
		}

		protected override bool GetValue(DmsXmsiModule node)
		{
			return node.RedundancyEnabled;
		}

		/// <summary>
		/// Writes the module before invoking the handler, so a listener that reads
		/// RedundancyEnabled already sees the new value. Each call raises the notification with the
		/// value just written; for example, setting false sends EventArgs carrying false.
		/// </summary>
		protected override void SetValue(DmsXmsiModule node, bool value)
		{
			node.RedundancyEnabled = value;
			m_redundancyStateChanged?.Invoke(this, new EventArgs<bool>(value));
		}
	}

	/// <summary>
	/// Binds RedundancyPrimaryModule, a reference to another DmsXmsiModule held by this one.
	/// </summary>
	private class RedundancyPrimaryModuleProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, DmsXmsiModule>
	{
		public RedundancyPrimaryModuleProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode)
			: base(graphNode, StringTable.Get(51829))
		{
		}

		protected override DmsXmsiModule GetValue(DmsXmsiModule node)
		{
			return node.RedundancyPrimaryModule;
		}

		protected override void SetValue(DmsXmsiModule node, DmsXmsiModule value)
		{
			node.RedundancyPrimaryModule = value;
		}
	}

	/// <summary>
	/// The bus addresses of the primary module's port 1 and port 0 are separate int fields, each
	/// with its own nested class. Registration adds port 0 before port 1, whatever order the
	/// classes are declared in.
	/// </summary>
	private class RedundancyPrimaryModuleProfibusPort1BusAddressProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, int>
	{
		public RedundancyPrimaryModuleProfibusPort1BusAddressProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode)
			: base(graphNode, StringTable.Get(62766))
		{
		}

		protected override int GetValue(DmsXmsiModule node)
		{
			return node.RedundancyPrimaryModuleProfibusPort1BusAddress;
		}

		protected override void SetValue(DmsXmsiModule node, int value)
		{
			node.RedundancyPrimaryModuleProfibusPort1BusAddress = value;
		}
	}

	private class RedundancyPrimaryModuleProfibusPort0BusAddressProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiModule, int>
	{
		public RedundancyPrimaryModuleProfibusPort0BusAddressProperty(BaseConfiguratorGraphNode<DmsXmsiModule> graphNode)
			: base(graphNode, StringTable.Get(62845))
		{
		}

		protected override int GetValue(DmsXmsiModule node)
		{
			return node.RedundancyPrimaryModuleProfibusPort0BusAddress;
		}

		protected override void SetValue(DmsXmsiModule node, int value)
		{
			node.RedundancyPrimaryModuleProfibusPort0BusAddress = value;
		}
	}
}
