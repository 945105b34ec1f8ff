using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes
{
    /// <summary>
    /// Gathering the property names of a configuration node graph node.
    /// </summary>
    public static class ConfigurationNodeGraphNode
    {
        /// <summary>
        /// Name of the Name property.
        /// </summary>
        public const string NAME = "Name";

        /// <summary>
        /// Name of the Description property.
        /// </summary>
        public const string DESCRIPTION = "Description";

        /// <summary>
        /// Name of the ActivationState property.
        /// </summary>
        public const string ACTIVATION_STATE = "ActivationState";
    }

    /// <summary>
    /// A pattern for configurator graph node that is declared as a binding source.
    /// </summary>
    public interface IConfiguratorGraphNode : IBindingSource
    {
        /// <summary>
        /// Gets the configuration model object of the given @this instance.
        /// </summary>
        /// <value>The configuration object.</value>
        IConfigurationNode ConfigurationObject { get; }
    }
}
