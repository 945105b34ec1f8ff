/*
 * Adds a bindable UpdateRate property to a server processing block node. The node also inherits
 * the IsDisabled property and the Parent.IsDisabled dependency from ProcessingBlockGraphNode. The
 * base registration runs first, so UpdateRate is registered after IsDisabled.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

/// <summary>
/// Graph node for <see cref="ServerProcessingBlock"/>-derived hardware.
/// </summary>
/// <typeparam name="T">The type of <see cref="ServerProcessingBlock"/>.</typeparam>
public abstract class ServerProcessingBlockGraphNode<T> : ProcessingBlockGraphNode<T> where T : ServerProcessingBlock
{
    /// <summary>
    /// This public binding name resolves to the string UpdateRate. UpdateRateProperty uses it as
    /// its name, and other code can use it to refer to the property.
    /// </summary>
    public const string UPDATE_RATE = nameof(ServerProcessingBlock.UpdateRate);

    protected ServerProcessingBlockGraphNode(T serverProcessingBlock)
        : base(serverProcessingBlock)
    {
    }

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty(new UpdateRateProperty(this));
    }

    private class UpdateRateProperty : ConfiguratorGraphNodeBindableProperty<T, TimeSpan>
    {
        public UpdateRateProperty(BaseConfiguratorGraphNode<T> graphNode)
            : base(graphNode, UPDATE_RATE)
        {
        }

        protected override TimeSpan GetValue(T node) => node.UpdateRate;

        /// <summary>
        /// The TimeSpan is handed to the block's UpdateRate setter as is, with no range check at
        /// this level.
        /// </summary>
        protected override void SetValue(T node, TimeSpan value) => node.UpdateRate = value;
    }
}
