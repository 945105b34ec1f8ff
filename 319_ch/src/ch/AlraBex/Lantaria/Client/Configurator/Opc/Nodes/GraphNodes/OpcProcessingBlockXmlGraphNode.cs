using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Nodes.GraphNodes
{
    internal class OpcProcessingBlockXmlGraphNode : ProcessingBlockGraphNode<OpcProcessingBlock>
    {
        public OpcProcessingBlockXmlGraphNode(OpcProcessingBlock opcProcessingBlock) : base(opcProcessingBlock)
        {
        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<OpcProcessingBlock, TimeSpan>(this, nameof(OpcProcessingBlock.SynchronousUpdateRate),
                pb => pb.SynchronousUpdateRate, (pb, v) => pb.SynchronousUpdateRate = v));
            RegisterProperty(new GenericProperty<OpcProcessingBlock, OpcReadMode>(this, nameof(OpcProcessingBlock.ReadMode),
                pb => pb.ReadMode, (pb, v) => pb.ReadMode = v));
        }
    }
}
