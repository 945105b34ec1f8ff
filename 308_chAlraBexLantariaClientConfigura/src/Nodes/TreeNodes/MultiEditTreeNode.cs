/*
 * Groups configuration objects for editing together in a grid. A node's descriptor lists content
 * entries, and each entry can match configuration objects. GetObjects walks the whole
 * configuration from its root and collects the matches. GetPropertyDescriptors builds grid columns
 * from the multi-edit properties of entries whose type fits the requested type. Child nodes are
 * linked through AddChildNode, which also sets the child's parent. A second class keeps an untyped
 * parent for XML child nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
    public class MultiEditTreeNode : ConfiguratorTreeNode
    {
        private MultiEditTreeNode _parent;
        private readonly MultiEditNodeDescriptor _descriptor;
        private readonly IConfigurationRootNode _configuration;
        private readonly List<MultiEditTreeNode> _children = new List<MultiEditTreeNode>();

        public override string Name => _descriptor.DisplayName;

        public override Image Icon => _descriptor.Icon;

        public override string DocumentTypeKey => typeof(MultiEditGrid).FullName;

        public override int SortIndex => _descriptor.SortIndex;

        public IEnumerable<Type> ContentTypes => _descriptor.Contents.Select(d => d.Type);

        public override bool IsExpandedByDefault => true;

        public MultiEditTreeNode(MultiEditNodeDescriptor descriptor, ConfigurationView view, IConfigurationRootNode configuration) : base(view)
        {
            // Both the descriptor and the configuration are required; null throws
            // ArgumentNullException with a message taken from the string table.
            _descriptor = descriptor ?? throw new ArgumentNullException(StringTable.Get(36611));
            _configuration = configuration ?? throw new ArgumentNullException(StringTable.Get(36724));
        }

        public override ConfiguratorDocumentClientControl CreateDocumentClient()
        {
            return new MultiEditGridContainer { Node = this };
        }

        public IConfigurationNode[] GetObjects()
        {
            var foundNodes = new List<IConfigurationNode>();
            FindContentObjects(_configuration, foundNodes);
            return foundNodes.ToArray();
        }

        public bool IsConfigurationObjectMatched(IConfigurationNode currentNode)
        {
            return _descriptor.Contents.Any(d => d.Match(currentNode));
        }

        public LantariaConfiguratorPropertyDescriptor[] GetPropertyDescriptors(Type type, bool shownInDocumentGrid, bool shownInPropertyGrid)
        {
            var descriptors = new List<LantariaConfiguratorPropertyDescriptor>();
            // Configuration node types use their localized properties; any other type uses the
            // standard TypeDescriptor properties.
            var myCollection = (typeof(IConfigurationNode).IsAssignableFrom(type)
                    ? ConfigurationNode.GetLocalizedProperties(type).Cast<PropertyDescriptor>()
                    : TypeDescriptor.GetProperties(type).Cast<PropertyDescriptor>())
                .ToArray();
            // Sources from every matching entry are concatenated. For example, with entries for
            // Base and Derived and type Derived, both entries' sources are used.
            IEnumerable<MultiEditPropertyDescriptorSource> propertyDescriptorSources =
                new List<MultiEditPropertyDescriptorSource>();
            foreach (var c in _descriptor.Contents.Where(c => c.Type.IsAssignableFrom(type)))
            {
                propertyDescriptorSources = propertyDescriptorSources.Concat(c.MultiEditProperties);
            }

            var nodeDescriptor = DescriptorProvider.GetMultiEditPropertyDescriptors(type, propertyDescriptorSources);
            foreach (var customPropertyDescriptor in nodeDescriptor)
            {
                // A property is kept if a requested grid shows it. With document grid true and
                // property grid false, a property shown only in the property grid is skipped.
                if (!(shownInDocumentGrid && customPropertyDescriptor.ShowInDocumentGrid ||
                      shownInPropertyGrid && customPropertyDescriptor.ShowInPropertyGrid))
                    continue;
                // A dotted name such as "A.B" becomes a ChainedPropertyDescriptor; a plain name
                // must match one of the type's properties exactly, or the property is dropped.
                var propertyDescriptor = customPropertyDescriptor.Property.Contains('.')
                    ? new ChainedPropertyDescriptor(customPropertyDescriptor.DeclaringType, customPropertyDescriptor)
                    : myCollection.FirstOrDefault(p => p.Name == customPropertyDescriptor.Property);
                if (propertyDescriptor != null)
                    descriptors.Add(new LantariaConfiguratorPropertyDescriptor(propertyDescriptor, customPropertyDescriptor));
            }

            return descriptors.ToArray();
        }

        /// <summary>
        /// Linking goes both ways: the child is stored, and it gets this node as its parent.
        /// </summary>
        public void AddChildNode(MultiEditTreeNode childNode)
        {
            _children.Add(childNode);
            childNode.SetParent(this);
        }

        protected override T GetParent<T>()
        {
            return (T)(object)_parent;
        }

        protected void SetParent(MultiEditTreeNode parentNode)
        {
            _parent = parentNode;
        }

        protected override IEnumerable<T> GetChildren<T>()
        {
            return _children.Cast<T>();
        }

        private void FindContentObjects(IConfigurationNode currentNode, List<IConfigurationNode> foundNodes)
        {
            // Only matched nodes are recorded, so this check skips matched nodes already found.
            // Unmatched nodes are walked again each time they are reached.
            if (foundNodes.Contains(currentNode))
            {
                return;
            }

            if (_descriptor.Contents.Any(d => d.Match(currentNode)))
            {
                foundNodes.Add(currentNode);
            }

            foreach (var childNode in currentNode.GetChildren())
            {
                FindContentObjects(childNode, foundNodes);
            }
        }
    }

    /// <summary>
    /// Unlike the typed generic variant, which rejects SetParent, this node stores whatever
    /// HierarchicalTreeNode is passed. GetParent casts it to the requested type.
    /// </summary>
    public abstract class XmlChildHierarchicalTreeNode<TGraphNode, TObject> : BaseHierarchicalTreeNode<TGraphNode, TObject>
        where TGraphNode : BaseConfiguratorGraphNode<TObject>
        where TObject : IConfigurationNode
    {
        private HierarchicalTreeNode _parent;

        protected XmlChildHierarchicalTreeNode(TGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory) : base(graphNode, view, factory)
        {
        }

        protected override TParent GetParent<TParent>()
        {
            return (TParent)(object)_parent;
        }

        protected internal override void SetParent(HierarchicalTreeNode parentNode)
        {
            _parent = parentNode;
        }
    }
}
