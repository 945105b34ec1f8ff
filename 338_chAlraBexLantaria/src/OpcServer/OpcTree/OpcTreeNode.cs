/*
 * Forms the tree of published tag nodes built from configuration nodes. Each node takes its local
 * tag name from a published name or its configuration name and joins its ancestors' names with '.'
 * into a full tag name. That name is cached and cleared across the subtree whenever a parent or
 * name changes. Internal recursive passes prune branches without measurements and collect
 * measurement full tag names for UpdateConflictingNodes, which marks the nodes whose names collide
 * so that RemoveConflictingNodes can drop them. BuildProperties fills each node's property list
 * bottom-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public abstract class OpcTreeNode
    {
        /// <summary>
        /// Dots separate branches in full tag names, so a dot inside a single name is replaced by
        /// '_' to keep it within one branch.
        /// </summary>
        public const char BRANCH_DELIMITER = '.';
        public const char BRANCH_DELIMITER_REPLACEMENT = '_';
        public const string CONFIGURATION_PATH_SEPARATOR = " > ";
        private readonly ConfigurationView _view;
        private readonly IConfigurationNode _configuration;
        private OpcTreeNode _parent;
        private readonly List<OpcTreeNode> _children;
        private string _publishedName;
        private IEnumerable<PropertyInfo> _properties;
        /// <summary>
        /// Cache; a null or empty value means it is rebuilt on the next read.
        /// </summary>
        private string _fullTagName;

        /// <summary>
        /// Gets the unique identifier for this node.
        /// </summary>
        public abstract string Identifier { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a measurement.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is measurement; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsMeasurement { get; }
        public abstract PhysicalQuantity PhysicalQuantity { get; }
        public abstract Unit Unit { get; }
        public abstract Rectifier Rectifier { get; }
        public abstract Rectifier PreferredRectifier { get; }

        public abstract object GetValue(ILantariaDataItem dataItem);

        public abstract object GetInitialValue();

        public abstract object GetPropertyValue(int propertyId, ILantariaDataItem dataItem);

        public ConfigurationView View => _view;

        public OpcTreeNode Parent
        {
            get => _parent;
            internal set
            {
                _parent = value;
                ResetFullTagName();
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the child list through it; AddChild is the way
        /// to add.
        /// </summary>
        public OpcTreeNode[] Children => _children.ToArray();

        public string FullTagName
        {
            get
            {
                if (string.IsNullOrEmpty(_fullTagName))
                {
                    _fullTagName = BuildFullTagName();
                }

                return _fullTagName;
            }
        }

        public string LocalTagName
        {
            get
            {
                // A published name takes precedence over the configuration name, and either is
                // formatted, so "Motor.A" becomes "Motor_A". With neither, the node has no local
                // name.
                if (!string.IsNullOrEmpty(_publishedName))
                {
                    return FormatLocalTagName(_publishedName);
                }

                if (_configuration == null)
                {
                    return null;
                }

                return FormatLocalTagName(_configuration.GetName(_view));
            }
            set
            {
                // The name is embedded in this node's full tag name and in those of all
                // descendants, so their caches are cleared.
                _publishedName = value;
                ResetFullTagName();
            }
        }

        /// <summary>
        /// Reads through the configuration, so it throws NullReferenceException for a node built
        /// without one.
        /// </summary>
        public virtual ConfigurationNodeType ConfigurationNodeType => _configuration.Type;

        public string ConfigurationFullName => GetConfigurationFullPath(_view);

        public IConfigurationNode ConfigurationNode => _configuration;

        public OpcTreeNode[] ConflictingNodes { get; private set; }

        public IEnumerable<PropertyInfo> Properties => _properties;

        protected internal OpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, string publishedName)
        {
            _configuration = configuration;
            _view = view;
            _parent = parent;
            _children = new List<OpcTreeNode>();
            _publishedName = publishedName;

            if (_parent != null)
            {
                // AddChild sets Parent again, which clears the cached full tag names of this new
                // subtree.
                _parent.AddChild(this);
            }

            // Starts empty, so RemoveConflictingNodes removes nothing until UpdateConflictingNodes
            // has run.
            ConflictingNodes = new OpcTreeNode[0];
        }

        protected internal OpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent) : this(configuration, view, parent, null) { }

        public static string FormatLocalTagName(string name)
        {
            return name.Replace(BRANCH_DELIMITER, BRANCH_DELIMITER_REPLACEMENT);
        }

        public void AddChild(OpcTreeNode child)
        {
            _children.Add(child);
            child.Parent = this;
        }

        internal bool RemoveNodeWithoutMeasurments()
        {
            // Post-order: children are pruned first, so a non-measurement node whose descendants
            // all lacked measurements ends up empty and reports itself for removal. A true result
            // tells the parent to drop this node.
            _children.RemoveAll(c => c.RemoveNodeWithoutMeasurments());
            return !IsMeasurement && !_children.Any();
        }

        internal bool RemoveConflictingNodes()
        {
            // A child whose own ConflictingNodes is non-empty is dropped together with its whole
            // subtree. Only measurement nodes can have conflicts.
            _children.RemoveAll(c => c.RemoveConflictingNodes());
            return ConflictingNodes.Any();
        }

        internal void FindAllMeasurementPaths(Dictionary<string, List<OpcTreeNode>> fullTagNames)
        {
            if (IsMeasurement)
            {
                List<OpcTreeNode> nodes;
                // Nodes with identical full tag names share one list: two measurements named
                // "Plant.Pump" end up in a single two-entry list.
                if (!fullTagNames.TryGetValue(FullTagName, out nodes))
                {
                    nodes = new List<OpcTreeNode>(1);
                    fullTagNames.Add(FullTagName, nodes);
                }

                nodes.Add(this);
            }

            foreach (OpcTreeNode child in _children)
            {
                child.FindAllMeasurementPaths(fullTagNames);
            }
        }

        internal void UpdateConflictingNodes(Dictionary<string, List<OpcTreeNode>> fullTagNames, IEqualityComparer<string> tagNameComparer)
        {
            if (IsMeasurement)
            {
                // Get all entries matching the current instance full tag
                IEnumerable<OpcTreeNode> allTagMatches = 
                    fullTagNames.Where(p => tagNameComparer.Equals(p.Key, FullTagName))
                    .Aggregate(new List<OpcTreeNode>(), (l, p) => { l.AddRange(p.Value); return l; });
                // Remove current instance and exclude all nodes with same reference (even different Ids)
                ConflictingNodes = allTagMatches.Distinct().Where(n => !ReferenceEquals(n, this)).ToArray();
            }
            else
            {
                // Non-measurement nodes never conflict.
                ConflictingNodes = new OpcTreeNode[0];
            }

            foreach (OpcTreeNode child in _children)
            {
                child.UpdateConflictingNodes(fullTagNames, tagNameComparer);
            }
        }

        internal virtual void BuildProperties()
        {
            // Children are built before this node. Properties stays null until this pass has run.
            foreach (OpcTreeNode child in _children)
            {
                child.BuildProperties();
            }

            List<PropertyInfo> properties = new List<PropertyInfo>();
            BuildProperties(properties);
            _properties = properties.ToArray();
        }

        protected T GetConfigurationAs<T>()
        {
            // Plain cast: it throws InvalidCastException when the configuration is not a T, and a
            // null configuration yields null for a reference type.
            return (T)_configuration;
        }

        protected string GetConfigurationFullPath(ConfigurationView view)
        {
            return _configuration.GetStringHierarchy(view, " > ", true, false, false, false);
        }

        protected OpcTreeNode FindOpcTreeNode(IConfigurationNode configurationNode)
        {
            // Climbs to the root so the search covers the whole tree, not just this subtree.
            OpcTreeNode rootNode = this;
            while (rootNode.Parent != null)
            {
                rootNode = rootNode.Parent;
            }

            OpcTreeNode foundNode;
            TryFindOpcTreeNode(rootNode, configurationNode, out foundNode);
            return foundNode;
        }

        protected virtual void BuildProperties(List<PropertyInfo> properties)
        {

        }

        private string BuildFullTagName()
        {
            // Stops at the first ancestor without a local name: an unnamed root with child "Plant"
            // and grandchild "Pump" gives "Plant.Pump".
            if (_parent?.LocalTagName == null)
            {
                return LocalTagName;
            }

            // Rebuilds the ancestors' names directly rather than reading their caches.
            return _parent.BuildFullTagName() + BRANCH_DELIMITER + LocalTagName;
        }

        private void ResetFullTagName()
        {
            _fullTagName = null;
            _children.ForEach(c => c.ResetFullTagName());
        }

        private static bool TryFindOpcTreeNode(OpcTreeNode currentNode, IConfigurationNode configurationNode, out OpcTreeNode foundNode)
        {
            // Depth-first, pre-order search that compares with Equals. The first match wins when
            // several nodes share a configuration node, and the result is null when nothing
            // matches.
            if (Equals(currentNode.ConfigurationNode, configurationNode))
            {
                foundNode = currentNode;
                return true;
            }

            foreach (OpcTreeNode child in currentNode.Children)
            {
                if (TryFindOpcTreeNode(child, configurationNode, out foundNode))
                {
                    return true;
                }
            }

            foundNode = null;
            return false;
        }
    }
}
