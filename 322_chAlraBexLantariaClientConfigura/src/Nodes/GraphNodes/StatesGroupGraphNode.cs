/*
 * Makes the IsDisabled flag of a StatesGroup bindable on its graph node and registers a dependency
 * from it to Parent.IsDisabled. Both overrides extend the base class's registration rather than
 * replace it, and each calls the base first.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.States;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

/// <summary>
/// Graph node for <see cref="StatesGroup"/>-derived configuration nodes.
/// </summary>
/// <typeparam name="T">The type of <see cref="StatesGroup"/>.</typeparam>
public abstract class StatesGroupGraphNode<T> : ConfigurationNodeGraphNode<T> where T : StatesGroup
{
    protected StatesGroupGraphNode(T serverStatesGroup)
        : base(serverStatesGroup)
    {
    }

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty(new IsDisabledProperty(this));
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();

        // The property name and this dependency key both come from nameof(StatesGroup.IsDisabled),
        // so they resolve to the same string.
        RegisterDependency(nameof(StatesGroup.IsDisabled), "Parent.IsDisabled");
    }

    /// <summary>
    /// The base class is given the binding name, and these two accessors read and write IsDisabled
    /// on the T instance passed in.
    /// </summary>
    private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<T, bool>
    {
        public IsDisabledProperty(BaseConfiguratorGraphNode<T> graphNode)
            : base(graphNode, nameof(StatesGroup.IsDisabled))
        {
        }

        protected override bool GetValue(T node) => node.IsDisabled;

        protected override void SetValue(T node, bool value) => node.IsDisabled = value;
    }
}
