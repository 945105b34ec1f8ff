/*
 * Graph node for any configuration node type that exposes the members every IConfigurationNode
 * has: Name and Description as editable bindable properties, and ActivationState as a read-only
 * one. Each property class only maps between the typed node and the value. Notifications and
 * dependency handling come from the base property classes.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

public class ConfigurationNodeGraphNode<T> : BaseConfiguratorGraphNode<T> where T : IConfigurationNode
{
    #region Properties

    private class NameProperty(BaseConfiguratorGraphNode<T> graphNode) : ConfiguratorGraphNodeBindableProperty<T, string>(graphNode, nameof(IConfigurationNode.Name))
    {
        protected override string GetValue(T node)
        {
            return node.Name;
        }

        protected override void SetValue(T node, string value)
        {
            node.Name = value;
        }
    }

    protected class DescriptionProperty(BaseConfiguratorGraphNode<T> graphNode) : ConfiguratorGraphNodeBindableProperty<T, string>(graphNode, nameof(IConfigurationNode.Description))
    {
        protected override string GetValue(T node)
        {
            return node.Description;
        }

        protected override void SetValue(T node, string value)
        {
            node.Description = value;
        }
    }

    /// <summary>
    /// Built on the read-only base, so any attempt to set this value throws NotSupportedException.
    /// </summary>
    protected class ActivationStateProperty(BaseConfiguratorGraphNode<T> graphNode) : ReadonlyConfiguratorGraphNodeBindableProperty<T, ActivationState>(graphNode, nameof(IConfigurationNode.ActivationState))
    {
        protected override ActivationState GetValue(T node)
        {
            return node.ActivationState;
        }
    }
    #endregion

    #region Public Constructors

    public ConfigurationNodeGraphNode(T configurationObject) : base(configurationObject)
    {
    }
    #endregion

    #region Overridden Methods

    protected override void RegisterProperties()
    {
        // Base registration runs first. Subclasses that override this should also call base, and
        // must not register Name, Description or ActivationState again, because duplicate names
        // throw.
        base.RegisterProperties();
        RegisterProperty(new NameProperty(this));
        RegisterProperty(new DescriptionProperty(this));
        RegisterProperty(new ActivationStateProperty(this));
    }
    #endregion
}
