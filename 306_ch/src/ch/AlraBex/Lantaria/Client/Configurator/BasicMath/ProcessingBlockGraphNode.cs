/*
 * Graph node for a BasicMath ProcessingBlock, relying entirely on the server processing-block
 * graph node behaviour of its base.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    class ProcessingBlockGraphNode : ServerProcessingBlockGraphNode<ProcessingBlock>
    {
        public ProcessingBlockGraphNode(ProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }
    }
}
