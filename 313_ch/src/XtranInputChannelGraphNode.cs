/// <summary>
/// Shared base for Xtran input channel graph nodes. It registers the base node's properties and
/// then one bindable property that reads and writes the channel's sensor-OK check delay as a
/// Duration.
/// </summary>
internal abstract class XtranInputChannelGraphNode<D> : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfigurationNodeGraphNode<D> where D : ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranInputChannel
{
	private class SensorOkCheckDelayProperty : ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.ConfiguratorGraphNodeBindableProperty<D, ch.AlraBex.Lantaria.Duration>
	{
		public SensorOkCheckDelayProperty(ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes.BaseConfiguratorGraphNode<D> graphNode)
			: base(graphNode, StringTable.Get(43418))
		{
		}

		protected override ch.AlraBex.Lantaria.Duration GetValue(D node)
		{
			return node.SensorOkCheckDelay;
		}

		protected override void SetValue(D node, ch.AlraBex.Lantaria.Duration value)
		{
            node.SensorOkCheckDelay = value;
		}
	}

	protected XtranInputChannelGraphNode(D inputChannel)
		: base(inputChannel)
	{
	}

	protected override void RegisterProperties()
	{
		// Base properties are registered first, so the delay property comes after them.
		base.RegisterProperties();
		// The property receives this node so it can reach the wrapped channel.
		base.RegisterProperty(new SensorOkCheckDelayProperty(this));
	}
}
