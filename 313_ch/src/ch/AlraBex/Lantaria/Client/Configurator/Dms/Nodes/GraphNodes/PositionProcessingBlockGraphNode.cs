/*
 * Wraps a DmsXtranPositionProcessingBlock as a graph node and binds only its input channel as a
 * property. Of the three key constants, INPUT_CHANNEL feeds that property, and the other two are
 * used only in RegisterDependencies. That method pairs MIN_SAMPLING_DELAY with SAMPLING_DELAY
 * after the base registrations.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

#pragma warning disable 1591

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes
{
    internal class PositionProcessingBlockGraphNode : DmsXtranProcessingBlockGraphNode<DmsXtranPositionProcessingBlock>
    {
        #region Public Constants

        public const string INPUT_CHANNEL = "InputChannel";

        public const string SAMPLING_DELAY = "SamplingDelay";

        public const string MIN_SAMPLING_DELAY = "MinSamplingDelay";

        #endregion Public Constants

        #region Construction

        public PositionProcessingBlockGraphNode(DmsXtranPositionProcessingBlock serverProcessingBlock)
            : base(serverProcessingBlock)
        {
        }

        #endregion Construction
        #region Protected methods

        /// <summary>
        /// Calls the base first, so inherited properties are registered before the input channel
        /// property.
        /// </summary>
        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(new InputChannelProperty(this));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();
            // Uses the same string keys as the constants above, so renaming either constant
            // changes which properties are paired.
            RegisterDependency(MIN_SAMPLING_DELAY, SAMPLING_DELAY);
        }

        #endregion Protected methods

        #region BindableProperty classes
        private class InputChannelProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranPositionProcessingBlock, DmsXtranInputChannel>
        {
            public InputChannelProperty(BaseConfiguratorGraphNode<DmsXtranPositionProcessingBlock> graphNode) : base(graphNode, INPUT_CHANNEL) { }

            /// <summary>
            /// Pass-through to the block's InputChannel, typed DmsXtranInputChannel rather than the
            /// DmsXtranDynamicInputChannel used by the Nb node.
            /// </summary>
            protected override DmsXtranInputChannel GetValue(DmsXtranPositionProcessingBlock node) { return node.InputChannel; }
            protected override void SetValue(DmsXtranPositionProcessingBlock node, DmsXtranInputChannel value) { node.InputChannel = value; }
        }
        #endregion BindableProperty classes
    }
}
