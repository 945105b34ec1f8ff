using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

/// <summary>
/// Defines a node for a <see cref="LantariaStateEntity"/>.
/// </summary>
public abstract class StateEntityGraphNode<T> : ConfigurationNodeGraphNode<T> where T : LantariaStateEntity
{
    protected StateEntityGraphNode(T dataEntity)
        : base(dataEntity)
    {
    }

    ///<inheritdoc/>
    protected override void RegisterProperties()
    {
        // Unlike the other nodes, the disabled flag is registered before the base properties, so
        // it comes first in registration order.
        RegisterProperty(new IsDisabledProperty(this));
        base.RegisterProperties();
    }

    ///<inheritdoc/>
    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();

        // Makes the node refresh when IsStateCondition changes on the entity.
        RegisterDependency(nameof(LantariaStateEntity.IsDisabled), "Parent.IsDisabled");
    }

    /// <summary>
    /// Reads and writes IsDisabled on the wrapped entity. The binding name is taken from
    /// LantariaStateEntity.IsDisabled.
    /// </summary>
    private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<T, bool>
    {
        public IsDisabledProperty(BaseConfiguratorGraphNode<T> graphNode)
            : base(graphNode, nameof(LantariaStateEntity.IsDisabled))
        {
        }

        protected override bool GetValue(T node) => node.IsDisabled;

        protected override void SetValue(T node, bool value) => node.IsDisabled = value;
    }
}
