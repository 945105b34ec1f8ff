/*
 * Adds two OPC UA settings of a processing block, the publishing interval and the timestamping
 * mode, to the properties that the generic processing block node registers. Both are pass-through
 * properties that read and write the wrapped block directly. Their keys are the model member
 * names.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Nodes.GraphNodes
{
    class OpcUaProcessingBlockGraphNode : ProcessingBlockGraphNode<OpcUaProcessingBlock>
    {
        #region Fields

        public const string PUBLISHING_INTERVAL = nameof(OpcUaProcessingBlock.PublishingInterval);
        public const string TIMESTAMPING = nameof(OpcUaProcessingBlock.Timestamping);

        #endregion

        #region Constructor

        public OpcUaProcessingBlockGraphNode(OpcUaProcessingBlock opcUaProcessingBlock) : base(opcUaProcessingBlock)
        {
        }

        #endregion

        #region Protected methods

        protected override void RegisterProperties()
        {
            // Skipping this call would drop whatever the base processing block class registers,
            // leaving only the two OPC UA keys.
            base.RegisterProperties();
            
            RegisterProperty(new GenericProperty<OpcUaProcessingBlock, Duration>(this, PUBLISHING_INTERVAL,
               pb => pb.PublishingInterval, (pb, v) => pb.PublishingInterval = v));

            RegisterProperty(new GenericProperty<OpcUaProcessingBlock, OpcUaTimestamping>(this, TIMESTAMPING,
                pb => pb.Timestamping, (pb, v) => pb.Timestamping = v));
        }

        #endregion
    }
}
