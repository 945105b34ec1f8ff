/*
 * Exposes an Xtran module's serial number, host, connection mode, safety flag and standard update
 * rate as bindable properties of a configurator graph node. Each nested property class gets a
 * localized label from StringTable and maps GetValue and SetValue directly onto one member of the
 * wrapped module. RegisterProperties adds the base node's properties and then these five in a
 * fixed order. The public constants hold the module member names as strings.
 */
using System;

internal class XtranModuleGraphNode : DmsModuleGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule>
{
	/// <summary>
	/// Each constant's text equals the name of the module member bound by the matching nested
	/// property class, for example SerialNumber.
	/// </summary>
	public const string SERIAL_NUMBER = "SerialNumber";

	public const string HOST_NAME_OR_ADDRESS = "HostNameOrAddress";

	public const string CONNECTION_MODE = "ConnectionMode";

	public const string APPLY_SAFETY_CONSTRAINTS = "ApplySafetyConstraints";

	public const string STANDARD_UPDATE_RATE = "StandardUpdateRate";

	/// <summary>
	/// Binds the module's serial number as a string, passing values through unchanged in both
	/// directions.
	/// </summary>
	private class SerialNumberProperty : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfiguratorGraphNodeBindableProperty<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule, string>
	{
		/// <summary>
		/// The displayed label is looked up in StringTable by numeric key, so changing the key
		/// changes the name shown for this property.
		/// </summary>
		public SerialNumberProperty(ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.BaseConfiguratorGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule> graphNode)
			: base(graphNode, StringTable.Get(43405))
		{
		}

		protected override string GetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node)
		{
			return node.SerialNumber;
		}

		protected override void SetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node, string value)
		{
            node.SerialNumber = value;
		}
	}

	/// <summary>
	/// Binds the text used to reach the module, which may be either a host name or an address,
	/// stored exactly as given.
	/// </summary>
	private class HostNameOrAddressProperty : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfiguratorGraphNodeBindableProperty<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule, string>
	{
		public HostNameOrAddressProperty(ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.BaseConfiguratorGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule> graphNode)
			: base(graphNode, StringTable.Get(43514))
		{
		}

		protected override string GetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node)
		{
			return node.HostNameOrAddress;
		}

		protected override void SetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node, string value)
		{
            node.HostNameOrAddress = value;
		}
	}

	/// <summary>
	/// Binds the module's connection mode enum value.
	/// </summary>
	private class ConnectionModeProperty : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfiguratorGraphNodeBindableProperty<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule, ch.AlraBex.Lantaria.ConnectionMode>
	{
		public ConnectionModeProperty(ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.BaseConfiguratorGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule> graphNode)
			: base(graphNode, StringTable.Get(43500))
		{
		}

		protected override ch.AlraBex.Lantaria.ConnectionMode GetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node)
		{
			return node.ConnectionMode;
		}

		protected override void SetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node, ch.AlraBex.Lantaria.ConnectionMode value)
		{
            node.ConnectionMode = value;
		}
	}

	/// <summary>
	/// Binds the flag for applying safety constraints. As a plain bool it has no unset state.
	/// </summary>
	private class ApplySafetyConstraintsProperty : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfiguratorGraphNodeBindableProperty<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule, bool>
	{
		public ApplySafetyConstraintsProperty(ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.BaseConfiguratorGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule> graphNode)
			: base(graphNode, StringTable.Get(43483))
		{
		}

		protected override bool GetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node)
		{
			return node.ApplySafetyConstraints;
		}

		protected override void SetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node, bool value)
		{
			node.ApplySafetyConstraints = value;
		}
	}

	/// <summary>
	/// Binds the standard update rate, held as a TimeSpan, unlike the input channel delay, which
	/// uses the Duration type.
	/// </summary>
	private class StandardUpdateRateProperty : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfiguratorGraphNodeBindableProperty<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule, TimeSpan>
	{
		public StandardUpdateRateProperty(ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.BaseConfiguratorGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule> graphNode)
			: base(graphNode, StringTable.Get(43458))
		{
		}

		protected override TimeSpan GetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node)
		{
			return node.StandardUpdateRate;
		}

		protected override void SetValue(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule node, TimeSpan value)
		{
            node.StandardUpdateRate = value;
		}
	}

	/// <summary>
	/// The module is passed unchanged to the base node.
	/// </summary>
	public XtranModuleGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule module)
		: base(module)
	{
	}

	/// <summary>
	/// Runs the base registration first and then adds the five module settings. The order of these
	/// calls is the order the properties are registered in.
	/// </summary>
	protected override void RegisterProperties()
	{
		base.RegisterProperties();
		// Each property receives this node so it can reach the wrapped module through it.
		base.RegisterProperty(new SerialNumberProperty(this));
		base.RegisterProperty(new HostNameOrAddressProperty(this));
		base.RegisterProperty(new ConnectionModeProperty(this));
		base.RegisterProperty(new ApplySafetyConstraintsProperty(this));
		base.RegisterProperty(new StandardUpdateRateProperty(this));
	}
}
