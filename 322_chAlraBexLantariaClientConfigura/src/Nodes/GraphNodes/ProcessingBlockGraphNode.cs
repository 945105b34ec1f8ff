/*
 * Exposes the IsDisabled flag of a ProcessingBlock as a bindable property on its graph node and
 * ties it to the parent's IsDisabled path. Both overrides call the base first, so these entries
 * are added after everything the base class registers.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

/// <summary>
/// Graph node for <see cref="ProcessingBlock"/>-derived hardware.
/// </summary>
/// <typeparam name="T">The type of <see cref="ProcessingBlock"/>.</typeparam>
public abstract class ProcessingBlockGraphNode<T> : ConfigurationNodeGraphNode<T> where T : ProcessingBlock
{
    protected ProcessingBlockGraphNode(T serverProcessingBlock)
        : base(serverProcessingBlock)
    {
    }

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        base.RegisterProperties();

        // The property's accessors read and write IsDisabled on the T instance they are handed.
        RegisterProperty(new IsDisabledProperty(this));
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();

        // The key comes from nameof, the same string the property registers under, so a rename
        // keeps the key and the binding name matched.
        RegisterDependency(nameof(ProcessingBlock.IsDisabled), "Parent.IsDisabled");
    }

    private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<T, bool>
    {
        public IsDisabledProperty(BaseConfiguratorGraphNode<T> graphNode)
            : base(graphNode, nameof(ProcessingBlock.IsDisabled))
        {
        }

        protected override bool GetValue(T node) => node.IsDisabled;

        protected override void SetValue(T node, bool value) => node.IsDisabled = value;
    }
}
