/*
 * Abstract generic base for graph nodes that wrap a DmsXtranProcessingBlock. It constrains the
 * type parameter D and hands the block straight to ProcessingBlockGraphNode, adding no properties
 * or state of its own.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

#pragma warning disable 1591

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes
{
    internal abstract class DmsXtranProcessingBlockGraphNode<D> : ProcessingBlockGraphNode<D> where D : DmsXtranProcessingBlock
    {
        protected DmsXtranProcessingBlockGraphNode(D serverProcessingBlock)
            : base(serverProcessingBlock)
        {
        }
    }
}
