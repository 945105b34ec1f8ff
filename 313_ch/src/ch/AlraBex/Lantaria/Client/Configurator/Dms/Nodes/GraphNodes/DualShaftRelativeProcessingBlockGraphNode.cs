/*
 * Graph node for a DmsXtranDualShaftRelativeProcessingBlock that passes the block to the shared
 * base and declares no properties or dependencies itself.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes
{
    internal class DualShaftRelativeProcessingBlockGraphNode : DmsXtranProcessingBlockGraphNode<DmsXtranDualShaftRelativeProcessingBlock>
    {
        public DualShaftRelativeProcessingBlockGraphNode(DmsXtranDualShaftRelativeProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

    }
}
