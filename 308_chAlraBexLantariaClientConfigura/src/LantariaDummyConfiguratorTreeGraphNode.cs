using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	/// <summary>
	/// Created a dummy configurator tree graph node to bind specific properties to controls.
	/// </summary>
	internal class LantariaDummyConfiguratorTreeGraphNode : IConfiguratorGraphNode, IBindingSource
    {
        #region Public Properties

        /// <summary>
        /// Gets the configuration node of the current object.
        /// </summary>
        /// <value>
        /// The configuration node of the current object.
        /// </value>
        public IConfigurationNode ConfigurationObject { get; }

		/// <summary>
		/// Gets the <see cref="IBindableProperty"/> with the specified property name.
		/// </summary>
		/// <value>
		/// The indexer property.
		/// </value>
		public IBindableProperty this[string propertyName]
		{
			get
			{
				// The placeholder exposes no properties, so any lookup by name fails instead of
				// returning a missing-property result.
				throw new NotSupportedException();
			}
		}

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaDummyConfiguratorTreeGraphNode"/> class.
        /// </summary>
        /// <param name="configurationNode">The configuration node.</param>
        public LantariaDummyConfiguratorTreeGraphNode(IConfigurationNode configurationNode)
        {
            // The node is useless without a configuration item, so a null argument is rejected at
            // construction.
            if (configurationNode == null)
                throw new ArgumentNullException(nameof(configurationNode));

            // This is the only state the placeholder holds, and it is fixed for the object's
            // lifetime.
            this.ConfigurationObject = configurationNode;

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Checks if a property exist against a specified name.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        /// <returns></returns>
        public bool ExistsProperty(string propertyName)
		{
			// Callers must not probe this node for properties; it exists only to carry its
			// configuration item.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Tries to get a property as <see cref="IBindableProperty"/>.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="property"></param>
		/// <returns></returns>
		public bool TryGetProperty(string propertyName, out IBindableProperty property)
		{
			// Unlike the usual try pattern, this throws rather than returning false.
			throw new NotSupportedException();
		}
		#endregion
	}
}
