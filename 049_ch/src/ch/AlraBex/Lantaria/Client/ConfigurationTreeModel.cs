/*
 * Holds the selection state of a configuration tree view: the current root node, the selected
 * configuration nodes and the selected entities, each selection kept beside a parallel list of
 * Guid ids. Setting the root or a selection raises the matching event, though the node selection
 * fires only when the set of nodes differs. After a configuration swap,
 * AdaptModelToNewConfiguration maps each selected item to its counterpart through
 * ConfigurationNodeHelper and reassigns the selections. The class also round-trips through
 * IXmlSerializable: WriteXml stores the view id and selected ids, and ReadXml restores the view
 * and fills only the id lists, not the node objects.
 */
namespace ch.AlraBex.Lantaria.Client
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Matching;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    using JetBrains.Annotations;

    public class ConfigurationTreeModel : IXmlSerializable
    {
        #region XML Element names

        private const string XML_ELEMENT_CONFIGURATION_TREE_MODEL = "ConfigurationTreeModel";
        private const string XML_ELEMENT_SELECTED_CONFIGURATION_NODES = "SelectedConfigurationNodes";
        private const string XML_ELEMENT_SELECTED_ENTITIES = "SelectedEntities";
        private const string XML_ELEMENT_CONFIGURATION_NODE_ITEM = "Item";
        private const string XML_ATTRIBUTE_CONFIGURATION_NODE_ID = "Id";
        private const string XML_ELEMENT_ENTITY_ITEM = "Item";
        private const string XML_ATTRIBUTE_ENTITY_ID = "Id";
        private const string XML_ATTRIBUTE_CONFIGURATION_VIEW = "ConfigurationViewId";

        #endregion

        #region Fields

        /// <summary>
        /// The node and entity lists are kept in step with the two id lists by the property
        /// setters. ReadXml fills only the id lists, so after deserialization the ids can be
        /// non-empty while these lists are empty.
        /// </summary>
        private List<IConfigurationNode> _selectedConfigurationNodes;
        private List<ILantariaEntity> _selectedEntities;
        private IConfigurationRootNode _configurationRootNode;
        /// <summary>
        /// Readonly, so the id getters always hand out these same list instances; the setters and
        /// ReadXml change them in place.
        /// </summary>
        private readonly List<Guid> _selectedConfigurationNodeIds;
        private readonly List<Guid> _selectedEntityIds;

        #endregion

        #region Events

        /// <summary>
        /// The configuration root node changed.
        /// </summary>
        public event EventHandler<ConfigurationTreeModel, EventArgs> ConfigurationRootNodeChanged;

        /// <summary>
        /// The configuration node selection changed.
        /// </summary>
        public event EventHandler<ConfigurationTreeModel, ConfigurationTreeModelNodeSelectionChangedEventArgs> ConfigurationNodeSelectionChanged;

        /// <summary>
        /// The data entity selection changed.
        /// </summary>
        public event EventHandler<ConfigurationTreeModel, ConfigurationTreeModelDataEntitySelectionChangedEventArgs> DataEntitySelectionChanged;

        #endregion

        #region Properties

        public ConfigurationView ConfigurationView { get; private set; }

        public IConfigurationRootNode ConfigurationRootNode
        {
            get
            {
                return _configurationRootNode;
            }

            set
            {
                // Reference comparison: assigning the same root again raises no event, and null is
                // accepted like any other value.
                if (value == _configurationRootNode)
                {
                    return;
                }

                _configurationRootNode = value;
                NotifyConfigurationRootNodeChanged();
            }
        }

        public IEnumerable<IConfigurationNode> SelectedConfigurationNodes
        {
            get
            {
                return this._selectedConfigurationNodes;
            }

            set
            {
                // Compared as sets, so order and duplicates are ignored. Replacing [A, B] with [B,
                // A, A] raises no event and keeps the old list. A null value throws from the
                // HashSet constructor.
                var inputNodes = new HashSet<IConfigurationNode>(value);
                var existingNodes =
                    new HashSet<IConfigurationNode>(_selectedConfigurationNodes);
                if (!inputNodes.SetEquals(existingNodes))
                {
                    // Copies value, so the stored list keeps the input's order and duplicates and
                    // does not follow later changes to the caller's collection.
                    _selectedConfigurationNodes = new List<IConfigurationNode>(value);

                    _selectedConfigurationNodeIds.Clear();
                    // Ids are rebuilt from the stored nodes in the same order before the event
                    // fires, so handlers see matching ids.
                    _selectedConfigurationNodeIds.AddRange(_selectedConfigurationNodes.Select(n => n.Id).ToArray());
                    NotifyConfigurationNodeSelectionChanged();
                }
            }
        }

        public IEnumerable<ILantariaEntity> SelectedEntities
        {
            get
            {
                return _selectedEntities;
            }

            set
            {
                // Only entities that are also IConfigurationNode are kept, because each id is read
                // through that interface; other entities are dropped. Unlike the node setter,
                // there is no equality check, and the event fires on every assignment.
                var serializableEntities =
                    value.Where(entity => entity is IConfigurationNode);
                _selectedEntities = new List<ILantariaEntity>(serializableEntities);

                _selectedEntityIds.Clear();
                _selectedEntityIds.AddRange(_selectedEntities.Select(entity => ((IConfigurationNode)entity).Id).ToArray());

                NotifyDataEntitySelectionChanged();
            }
        }

        public IEnumerable<Guid> SelectedConfigurationNodeIds
        {
            get
            {
                return this._selectedConfigurationNodeIds;
            }
        }

        public IEnumerable<Guid> SelectedEntityIds
        {
            get
            {
                return this._selectedEntityIds;
            }
        }

        /// <summary>
        /// Null when the constructor's optional argument is omitted.
        /// </summary>
        public Dictionary<ConfigurationView, ConfigurationNodeType[]> NodeTypesForView { get; }

        public IEnumerable<ConfigurationNodeType> HiddenConfigurationNodeTypes { get; }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves ConfigurationView null until ReadXml sets it. WriteXml and the adapt methods read
        /// ConfigurationView.Id or Name, so a view must be set first.
        /// </summary>
        public ConfigurationTreeModel(IEnumerable<ConfigurationNodeType> hiddenConfigurationNodeTypes, Dictionary<ConfigurationView, ConfigurationNodeType[]> nodeTypeForViews = null)
        {
            this._selectedConfigurationNodeIds = new List<Guid>();
            this._selectedEntityIds = new List<Guid>();
            this._selectedConfigurationNodes = new List<IConfigurationNode>();
            this._selectedEntities = new List<ILantariaEntity>();
            HiddenConfigurationNodeTypes = hiddenConfigurationNodeTypes;
            NodeTypesForView = nodeTypeForViews;
        }

        public ConfigurationTreeModel(ConfigurationView configurationView, IEnumerable<ConfigurationNodeType> hiddenConfigurationNodeTypes, Dictionary<ConfigurationView, ConfigurationNodeType[]> nodeTypeForViews = null)
            : this(hiddenConfigurationNodeTypes, nodeTypeForViews)
        {
            this.ConfigurationView = configurationView ?? throw new ArgumentNullException(nameof(configurationView));
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Nodes are adapted before entities. Each step rebuilds its list from the matches found in
        /// the new configuration and assigns it through the property setter, so the setters' change
        /// rules and events apply.
        /// </summary>
        public void AdaptModelToNewConfiguration(IConfigurationRootNode previousConfiguration,
            IConfigurationRootNode activeConfiguration,
            Dictionary<Guid, ConfigurationNodeMatchingInfo> matchingDictionary)
        {
            this.AdaptSelectedConfigurationNodes(
                previousConfiguration,
                activeConfiguration,
                matchingDictionary);
            this.AdaptSelectedEntities(
                previousConfiguration,
                activeConfiguration,
                matchingDictionary);
        }

        #endregion

        #region Explicit Interface Methods

        /// <inheritdoc />
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <inheritdoc />
        public void ReadXml(XmlReader reader)
        {
            // A do-while is used so the node the reader is on when called is inspected before the
            // first Read. For example, if the reader is already on the ConfigurationTreeModel
            // element, its view attribute is read. The loop runs until Read returns false, not
            // merely until the end of this element.
            do
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (reader.LocalName)
                {
                    case XML_ELEMENT_CONFIGURATION_TREE_MODEL:
                        var configurationViewAttributeValue = reader.GetAttribute(XML_ATTRIBUTE_CONFIGURATION_VIEW);

                        // A missing or empty attribute is rejected here; a present value that is
                        // not a Guid makes Guid.Parse throw a FormatException.
                        if (string.IsNullOrEmpty(configurationViewAttributeValue))
                        {
                            throw new InvalidOperationException("No Configuration View is set in the Formatter!");
                        }
                        this.ConfigurationView = ConfigurationView.GetConfigurationView(Guid.Parse(configurationViewAttributeValue));

                        break;
                    case XML_ELEMENT_SELECTED_CONFIGURATION_NODES:
                        // ReadSubtree limits the helper to this element and its descendants.
                        // Disposing it leaves the outer reader on this element's end tag, so the
                        // outer loop resumes after it.
                        using (var subReader = reader.ReadSubtree())
                        {
                            // Ids are appended to any ids already in the list, and the node
                            // objects are not restored.
                            this._selectedConfigurationNodeIds.AddRange(ReadConfigurationNodeIds(subReader));
                        }

                        break;
                    case XML_ELEMENT_SELECTED_ENTITIES:
                        using (var subReader = reader.ReadSubtree())
                        {
                            this._selectedEntityIds.AddRange(ReadEntityIds(subReader));
                        }

                        break;
                }
            }
            while (reader.Read());
        }

        /// <inheritdoc />
        public void WriteXml(XmlWriter writer)
        {
            // Writes the root element with the view id as an attribute, then two child elements,
            // each holding one Item element with an Id attribute per selected id.
            writer.WriteStartElement(XML_ELEMENT_CONFIGURATION_TREE_MODEL);
            // Throws if ConfigurationView is null; ReadXml parses this value as a Guid to resolve
            // the view.
            writer.WriteAttributeString(XML_ATTRIBUTE_CONFIGURATION_VIEW, this.ConfigurationView.Id);

            writer.WriteStartElement(XML_ELEMENT_SELECTED_CONFIGURATION_NODES);
            // Ids come from the node objects, not from _selectedConfigurationNodeIds, so ids
            // loaded by ReadXml without nodes are not written out.
            foreach (var selectedConfigurationNodeId in _selectedConfigurationNodes.Select(n => n.Id))
            {
                writer.WriteStartElement(XML_ELEMENT_CONFIGURATION_NODE_ITEM);
                writer.WriteAttributeString(XML_ATTRIBUTE_CONFIGURATION_NODE_ID, selectedConfigurationNodeId.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_SELECTED_ENTITIES);
            foreach (var selectedEntityId in _selectedEntities.OfType<IConfigurationNode>().Select(d => d.Id))
            {
                writer.WriteStartElement(XML_ELEMENT_ENTITY_ITEM);
                writer.WriteAttributeString(XML_ATTRIBUTE_ENTITY_ID, selectedEntityId.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each selected node is looked up by its id. A node with no match, or whose match is null,
        /// is dropped, so the selection can shrink but never grow. The view name plus a suffix is
        /// passed as a context label; entity adaptation uses a different suffix.
        /// </summary>
        private void AdaptSelectedConfigurationNodes(IConfigurationRootNode previousConfiguration,
            IConfigurationRootNode activeConfiguration, IDictionary<Guid, ConfigurationNodeMatchingInfo> matchingDictionary)
        {
            var nodes = new List<IConfigurationNode>();
            foreach (var nodeId in this._selectedConfigurationNodes.Select(d => d.Id))
            {
                if (ConfigurationNodeHelper.TryGetMatchingConfigurationNode(
                        previousConfiguration,
                        activeConfiguration,
                        matchingDictionary,
                        ConfigurationView.Name + ".Selected",
                        nodeId,
                        out IConfigurationNode newNode)
                    && newNode != null)
                {
                    nodes.Add(newNode);
                }
            }

            // The setter compares the matched nodes with the old ones by set equality, so the
            // event fires only if they differ under the nodes' equality.
            this.SelectedConfigurationNodes = nodes;
        }

        private void AdaptSelectedEntities(IConfigurationRootNode previousConfiguration,
            IConfigurationRootNode activeConfiguration, IDictionary<Guid, ConfigurationNodeMatchingInfo> matchingDictionary)
        {
            var entities = new List<ILantariaEntity>();
            // Entities that are not IConfigurationNode have no id to look up and are dropped; the
            // setter would filter them out anyway.
            foreach (var node in this._selectedEntities.OfType<IConfigurationNode>())
            {
                var oldGuid = node.Id;
                var found = ConfigurationNodeHelper.TryGetMatchingConfigurationNode(
                        previousConfiguration,
                        activeConfiguration,
                        matchingDictionary,
                        ConfigurationView.Name + ".SelectedEntities",
                        oldGuid,
                        out IConfigurationNode newNode);

                if (found)
                {
                    // A successful match that gives null, or a node that is not an ILantariaEntity, is
                    // dropped here.
                    var lantariaNode = newNode as ILantariaEntity;
                    if (lantariaNode != null)
                    {
                        entities.Add(lantariaNode);
                    }
                }
            }

            // The entity setter raises DataEntitySelectionChanged on every call, even when the
            // matched entities equal the old ones.
            this.SelectedEntities = entities;
        }

        /// <summary>
        /// Scans every Item element at any depth in the subtree. An entry whose Id is missing,
        /// empty or not a Guid is skipped without an error. For example, three Items with a valid
        /// Guid, an empty Id and "abc" yield a list with just that one Guid.
        /// </summary>
        private static IEnumerable<Guid> ReadConfigurationNodeIds(XmlReader reader)
        {
            List<Guid> requestEntities = new List<Guid>();
            // The first Read moves the subtree reader onto the wrapping element itself; that
            // element is not named Item, so it is skipped.
            while (reader.Read())
            {
                if (reader.NodeType.Equals(XmlNodeType.Element)
                    && reader.LocalName.Equals(XML_ELEMENT_CONFIGURATION_NODE_ITEM))
                {
                    var nodeIdString = reader.GetAttribute(XML_ATTRIBUTE_CONFIGURATION_NODE_ID);
                    if (!string.IsNullOrEmpty(nodeIdString) && Guid.TryParse(nodeIdString, out var nodeGuid))
                    {
                        requestEntities.Add(nodeGuid);
                    }
                }
            }

            return requestEntities;
        }

        /// <summary>
        /// Same scan as ReadConfigurationNodeIds. Both element names are Item, so the two methods
        /// differ only in which constants they read.
        /// </summary>
        private static IEnumerable<Guid> ReadEntityIds(XmlReader reader)
        {
            List<Guid> requestEntities = new List<Guid>();
            while (reader.Read())
            {
                if (reader.NodeType.Equals(XmlNodeType.Element)
                    && reader.LocalName.Equals(XML_ELEMENT_ENTITY_ITEM))
                {
                    var entityIdString = reader.GetAttribute(XML_ATTRIBUTE_ENTITY_ID);
                    if (!string.IsNullOrEmpty(entityIdString) && Guid.TryParse(entityIdString, out var entityGuid))
                    {
                        requestEntities.Add(entityGuid);
                    }
                }
            }

            return requestEntities;
        }

        private void NotifyConfigurationRootNodeChanged()
        {
            this.ConfigurationRootNodeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyConfigurationNodeSelectionChanged()
        {
            // Handlers get the stored list itself, not a copy. The setter always replaces the list
            // with a new one, so a list a handler keeps is not changed by later selections.
            this.ConfigurationNodeSelectionChanged?.Invoke(this, new ConfigurationTreeModelNodeSelectionChangedEventArgs(this._selectedConfigurationNodes));
        }

        private void NotifyDataEntitySelectionChanged()
        {
            this.DataEntitySelectionChanged?.Invoke(this, new ConfigurationTreeModelDataEntitySelectionChangedEventArgs(this._selectedEntities));
        }

        #endregion
    }

    /// <summary>
    /// Carries the selection passed at construction without copying it; ConfigurationTreeModel
    /// passes its current entity list.
    /// </summary>
    public class ConfigurationTreeModelDataEntitySelectionChangedEventArgs : EventArgs
    {
        #region Public Properties

        /// <summary>Selected entities. </summary>
        public IEnumerable<ILantariaEntity> SelectedEntities { get; }

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the ConfigurationTreeModelDataEntitySelectionChangedEventArgs class.</summary>
        /// <param name="selectedEntities"> The selected entities. </param>
        public ConfigurationTreeModelDataEntitySelectionChangedEventArgs([NotNull] IEnumerable<ILantariaEntity> selectedEntities)
        {
            this.SelectedEntities = selectedEntities;
        }

        #endregion
    }

    public class ConfigurationTreeModelNodeSelectionChangedEventArgs : EventArgs
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the ConfigurationTreeModelNodeSelectionChangedEventArgs
        ///     class.
        /// </summary>
        /// <param name="selectedConfigurationNodes">The selected entities.</param>
        public ConfigurationTreeModelNodeSelectionChangedEventArgs(
            IEnumerable<IConfigurationNode> selectedConfigurationNodes)
        {
            // The setter is private, so the value stays fixed after construction; the collection
            // is kept as given, without copying.
            this.SelectedConfigurationNodes = selectedConfigurationNodes;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the selected configuration nodes.
        /// </summary>
        /// <value>The selected configuration nodes.</value>
        public IEnumerable<IConfigurationNode> SelectedConfigurationNodes { get; private set; }

        #endregion
    }
}
