/*
 * Exposes a Profinet port to the configurator's binding layer with a single bindable disabled
 * flag, plus one dependency added after the inherited ones, its names taken from StringTable.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

internal class DmsXmsiProfinetPortGraphNode : ConfigurationNodeGraphNode<DmsXmsiProfinetPort>
{
	public const string IS_DISABLED = "IsDisabled";

	public DmsXmsiProfinetPortGraphNode(DmsXmsiProfinetPort port)
		: base(port)
	{
	}

	protected override void RegisterProperties()
	{
		base.RegisterProperties();
		RegisterProperty(new IsDisabledProperty(this));
	}

	protected override void RegisterDependencies()
	{
		base.RegisterDependencies();
		RegisterDependency(StringTable.Get(53090), StringTable.Get(53060));
	}

	/// <summary>
	/// Reads and writes the port's IsDisabled flag directly; the base class drives both calls.
	/// </summary>
	private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiProfinetPort, bool>
	{
		public IsDisabledProperty(BaseConfiguratorGraphNode<DmsXmsiProfinetPort> graphNode)
			: base(graphNode, StringTable.Get(53183))
		{
		}

		protected override bool GetValue(DmsXmsiProfinetPort node)
		{
			return node.IsDisabled;
		}

		protected override void SetValue(DmsXmsiProfinetPort node, bool value)
		{
			node.IsDisabled = value;
		}
	}
}
