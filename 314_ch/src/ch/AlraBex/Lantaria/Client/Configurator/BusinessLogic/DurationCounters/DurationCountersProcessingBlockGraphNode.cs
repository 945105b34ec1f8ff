/*
 * Wraps a duration-counters processing block as a server processing block graph node, adding no
 * properties or dependencies of its own.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Configurator.BusinessLogic.DurationCounters
{
	internal class DurationCountersProcessingBlockGraphNode : ServerProcessingBlockGraphNode<DurationCountersProcessingBlock>
	{
	    public DurationCountersProcessingBlockGraphNode(DurationCountersProcessingBlock serverProcessingBlock)
			: base(serverProcessingBlock)
		{
		}
	}
}
