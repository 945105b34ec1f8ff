using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes
{
    /// <summary>
    /// Represents an object that own properties and subnodes.
    /// </summary>
    public abstract class ExportedNodePropertiesOwner
    {
        /// <summary>
        /// Both dictionaries are keyed by property name, so adding the same name twice to one owner
        /// throws ArgumentException.
        /// </summary>
        private readonly Dictionary<string, ExportedNodeProperty>  _properties = new();
        private readonly Dictionary<string, ExportedSubNodesEntry> _subNodes   = new();

        /// <summary>
        /// Gets the exported properties
        /// </summary>
        /// <value>A <see cref="IEnumerable{T}"/> value that represents the exported properties.</value>
        public IEnumerable<ExportedNodeProperty> Properties => _properties.Values;

        /// <summary>
        /// Gets the sub nodes.
        /// </summary>
        /// <value>A <see cref="IReadOnlyDictionary{TKey,TValue}"/> value that represents the sub nodes.</value>
        public IReadOnlyDictionary<string, ExportedSubNodesEntry> SubNodes => new ReadOnlyDictionary<string, ExportedSubNodesEntry>(_subNodes);

        /// <summary>
        /// Adds a property to the node
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="propertyOwner">The instance owning the propertyNames.</param>
        /// <param name="propertyValue">The value.</param>
        public void AddProperty(string propertyName, object propertyOwner, object propertyValue)
        {
            // The display name is localized from the owner's runtime type. If no localized name is
            // found, the raw property name is used. A null owner throws here.
            if (!LantariaLocalizationHelper.TryGetPropertyDisplayName(propertyOwner.GetType(), propertyName, out var propertyDisplayName))
            {
                propertyDisplayName = propertyName;
            }

            _properties.Add(propertyName, new ExportedNodeProperty(propertyName, propertyDisplayName, propertyValue));
        }

        /// <summary>
        /// Adds a property to the node
        /// </summary>
        /// <param name="propertyName">The property name of the node.</param>
        /// <param name="propertyDisplayName">The display name.</param>
        /// <param name="propertyValue">The property value.</param>
        public void AddProperty(string propertyName, string propertyDisplayName, object propertyValue)
        {
            _properties.Add(propertyName, new ExportedNodeProperty(propertyName, propertyDisplayName, propertyValue));
        }

        /// <summary>
        /// Adds sub nodes to the node
        /// </summary>
        /// <param name="propertyName">The property name on which is defined the subnode list.</param>
        /// <param name="subNodes">The property value.</param>
        /// <param name="isGroup">Define if the value is a group.</param>
        public void AddSubNodes(string propertyName, IEnumerable<ExportedNode> subNodes, bool isGroup)
        {
            // Stores the enumerable as given. A lazy sequence is evaluated only when Items is
            // read.
            _subNodes.Add(propertyName, new ExportedSubNodesEntry(subNodes, isGroup));
        }
    }
}
