/*
 * Shows a loaded configuration as a read-only tree and tells listeners which configuration node
 * gets the focus. SetConfiguration clears the tree and rebuilds it from
 * ConfigurationView.CreateConfigurationTree, sorted by name at every level and fully expanded,
 * with one icon per node type. SaveLayout records each node's Id, expanded and selected state as a
 * ConfigurationViewControlLayout, which can be written to and read from XML. RestoreLayout applies
 * such a layout to whatever tree is loaded, matching nodes by Id, so it should run after
 * SetConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public partial class ConfigurationViewControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Raised from OnFocusedNodeChanged with the ConfigurationTreeNode that CreateTreeListNode
        /// stored in the focused node's Tag.
        /// </summary>
        public event EventHandler<ConfigurationViewControl, EventArgs<ConfigurationTreeNode>> SelectedNodeChanged;


        public ConfigurationViewControl()
        {
            InitializeComponent();
        }


        #region Implementation

        public void SetConfiguration(LantariaConfiguration configuration)
        {
            // ConstructTree clears the old nodes itself, so calling this again replaces the tree
            // rather than adding to it.
            ConstructTree(ConfigurationView.CreateConfigurationTree(configuration));
            m_tlistConfigurationView.ExpandAll();
        }


        public void ClearConfiguration()
        {
            m_tlistConfigurationView.ClearNodes();
        }

        #endregion


        #region Layout

        /// <summary>
        /// Returns the same fixed Guid on every call, so saved layouts for this control can be
        /// found again by this key.
        /// </summary>
        public Guid LayoutIdentifier
        {
            get { return new Guid("5926BEE7-C167-45A8-8A89-3E3F350C6607"); }
        }


        /// <summary>
        /// Expanded and Selected are captured here, at save time, so later changes to the tree do
        /// not alter the layout. Every
        /// ConfigurationNode must implement IIdentifiableDefinedObject, or the cast throws.
        /// </summary>
        public ConfigurationViewControlLayout SaveLayout()
        {
            // Nodes whose Tag is not a ConfigurationTreeNode are skipped, and entries keep the
            // depth-first order from GetAllNodes.
            return new ConfigurationViewControlLayout(GetAllNodes(m_tlistConfigurationView)
                                                        .Where(n => n.Tag is ConfigurationTreeNode)
                                                        .Select(n => new TreeListNodeInfo(((ConfigurationTreeNode)n.Tag).ConfigurationNode.Id, n.Expanded, n.Selected))
                                                        .ToList());
        }


        public void RestoreLayout(ConfigurationViewControlLayout layout)
        {
            // GetAllNodes runs once, but the Where filter is applied again on each FirstOrDefault
            // below.
            var sourceNodes = GetAllNodes(m_tlistConfigurationView).Where(n => n.Tag is ConfigurationTreeNode);
            foreach (var nodeInfo in layout.TreeNodes)
            {
                // Layout entries whose Id matches no loaded node are ignored, and loaded nodes
                // with no entry keep their current state. If two nodes share an Id, only the first
                // in depth-first order is changed.
                var sourceNode = sourceNodes.FirstOrDefault(n => ((ConfigurationTreeNode)n.Tag).ConfigurationNode.Id == nodeInfo.ConfigurationNodeId);
                if (sourceNode != null)
                {
                    sourceNode.Expanded = nodeInfo.Expanded;
                    sourceNode.Selected = nodeInfo.Selected;
                }
            }
        }


        /// <summary>
        /// Collects every node in depth-first pre-order, each parent before its children: root A
        /// with children B and C, where B has child D, gives A, B, D, C.
        /// </summary>
        private static IEnumerable<TreeListNode> GetAllNodes(TreeList treeList)
        {
            var nodes = new List<TreeListNode>();
            foreach (TreeListNode node in treeList.Nodes)
            {
                nodes.Add(node);
                AddAllChildNodes(node, nodes);
            }

            return nodes.AsReadOnly();
        }


        private static void AddAllChildNodes(TreeListNode node, List<TreeListNode> nodes)
        {
            foreach (TreeListNode childNode in node.Nodes)
            {
                nodes.Add(childNode);
                AddAllChildNodes(childNode, nodes);
            }
        }

        #endregion


        #region Internals

        /// <summary>
        /// Top-level nodes are added in name order; each one's subtree is then built by the
        /// recursive overload before the next root is added.
        /// </summary>
        private void ConstructTree(IEnumerable<ConfigurationTreeNode> treeNodes)
        {
            m_tlistConfigurationView.ClearNodes();
            foreach (var rootNode in treeNodes
                .OrderBy(n => n.ConfigurationNode.Name)
                .ToArray())
            {
                var rootTreeNode = CreateTreeListNode(rootNode, null);
                ConstructTree(rootNode, rootTreeNode);
            }
        }


        /// <summary>
        /// Adds the children of treeNode under parentNode, sorted by name, recursing until a node
        /// has no children.
        /// </summary>
        private void ConstructTree(ConfigurationTreeNode treeNode, TreeListNode parentNode)
        {
            if (treeNode.HasChildren)
            {
                foreach (var childNode in treeNode.Children
                    .OrderBy(n => n.ConfigurationNode.Name)
                    .ToArray())
                {
                    var childTreeNode = CreateTreeListNode(childNode, parentNode);
                    ConstructTree(childNode, childTreeNode);
                }
            }
        }


        private TreeListNode CreateTreeListNode(ConfigurationTreeNode treeNode, TreeListNode parentNode)
        {
            // A null parentNode makes the new node a root.
            var createdNode = m_tlistConfigurationView.AppendNode(treeNode, parentNode);
            createdNode.Tag = treeNode;
            // Column 0 is m_colNodeName, the tree's only column, so this is the text shown for the
            // node.
            createdNode.SetValue(0, treeNode.ConfigurationNode.Name);
            var nodeType = treeNode.ConfigurationNode.Type;
            var nodeTypeImage = nodeType.Icon;
            int nodeTypeIndex;
            // Each node type's icon is added to m_treeImages only the first time that type is
            // seen; later nodes of the type reuse its index.
            if (!_treeImagesIndexes.TryGetValue(nodeType, out nodeTypeIndex))
            {
                nodeTypeIndex = m_treeImages.Images.Add(nodeTypeImage);
                _treeImagesIndexes.Add(nodeType, nodeTypeIndex);
            }

            createdNode.ImageIndex = nodeTypeIndex;
            // Using the same index for the selected image keeps the icon unchanged when the node
            // is selected.
            createdNode.SelectImageIndex = nodeTypeIndex;
            return createdNode;
        }

        /// <summary>
        /// Maps a node type to its image index in m_treeImages. Neither this map nor the image
        /// collection is cleared when the tree is rebuilt, so stored indexes stay valid across
        /// SetConfiguration calls.
        /// </summary>
        private readonly Dictionary<object, int> _treeImagesIndexes = new Dictionary<object, int>();

        #endregion


        #region Event handling

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Nothing is raised when there are no subscribers or no node has the focus.
            if (SelectedNodeChanged != null && e.Node != null)
            {
                SelectedNodeChanged(this, new EventArgs<ConfigurationTreeNode>((ConfigurationTreeNode) e.Node.Tag));
            }
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns m_treeImages, which the designer code creates with this
                // container.
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }


    /// <summary>
    /// Holds the saved state of a ConfigurationViewControl's nodes and converts it to and from XML.
    /// WriteXml writes one Node element per entry inside a ConfigurationViewControl element.
    /// </summary>
    public class ConfigurationViewControlLayout : IXmlSerializable
    {
        public IEnumerable<TreeListNodeInfo> TreeNodes { get; private set; }


        /// <summary>
        /// Leaves TreeNodes null until ReadXml assigns it.
        /// </summary>
        protected ConfigurationViewControlLayout()
        {
        }


        internal ConfigurationViewControlLayout(IEnumerable<TreeListNodeInfo> treeNodes)
        {
            TreeNodes = treeNodes;
        }


        #region IXmlSerializable Implementation

        // these constant strings define the element and attribute names used for serializing the object's data
        private const string CONFIGURATION_VIEW_CONTROL_ELEMENT_NAME = "ConfigurationViewControl"; // element for controller's state information
        private const string NODE_ELEMENT_NAME = "Node"; // element for node 
        private const string NODE_ID_ATTRIBUTE_NAME = "Id"; // attribute name of the node identifier
        private const string NODE_EXPANDED_ATTRIBUTE_NAME = "Expanded"; // attribute name of IsExpanded property
        private const string NODE_SELECTED_ATTRIBUTE_NAME = "Selected"; // attribute name of IsSelected property


        public XmlSchema GetSchema()
        {
            return null;
        }


        public void ReadXml(XmlReader reader)
        {
            var nodeInfoInstances = new List<TreeListNodeInfo>();
            // Reads until the reader has no more nodes and takes each Node element at any depth,
            // without checking the name of the surrounding element.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == NODE_ELEMENT_NAME)
                {
                    // read attributes
                    var id = Guid.Empty;
                    var idString = reader.GetAttribute(NODE_ID_ATTRIBUTE_NAME);
                    if (!string.IsNullOrEmpty(idString))
                    {
                        try
                        {
                            id = Guid.Parse(idString);
                        }
                        catch (FormatException ex)
                        {
                            _logger.Error(ex, "Failed to parse id");
                            // An entry with an unparsable attribute is logged and left out, while
                            // the other entries are still read. A missing or empty attribute keeps
                            // its default instead, false for the two flags.
                            continue;
                        }
                    }

                    var expanded = false;
                    var expandedString = reader.GetAttribute(NODE_EXPANDED_ATTRIBUTE_NAME);
                    if (!string.IsNullOrEmpty(expandedString))
                    {
                        try
                        {
                            expanded = bool.Parse(expandedString);
                        }
                        catch (FormatException ex)
                        {
                            _logger.Error(ex, "Failed to parse expanded");
                            continue;
                        }
                    }

                    var selected = false;
                    var selectedString = reader.GetAttribute(NODE_SELECTED_ATTRIBUTE_NAME);
                    if (!string.IsNullOrEmpty(selectedString))
                    {
                        try
                        {
                            selected = bool.Parse(selectedString);
                        }
                        catch (FormatException ex)
                        {
                            _logger.Error(ex, "Failed to parse selected");
                            continue;
                        }
                    }

                    nodeInfoInstances.Add(new TreeListNodeInfo(id, expanded, selected));
                }
            }

            // TreeNodes is replaced, not merged, with the entries read here.
            TreeNodes = nodeInfoInstances;
        }


        public void WriteXml(XmlWriter writer)
        {
            // serialize the state of the control
            writer.WriteStartElement(CONFIGURATION_VIEW_CONTROL_ELEMENT_NAME);

            foreach (var data in TreeNodes)
            {
                writer.WriteStartElement(NODE_ELEMENT_NAME);
                writer.WriteAttributeString(NODE_ID_ATTRIBUTE_NAME, data.ConfigurationNodeId.ToString());
                // bool.ToString writes "True" or "False", which bool.Parse in ReadXml accepts.
                writer.WriteAttributeString(NODE_EXPANDED_ATTRIBUTE_NAME, data.Expanded.ToString());
                writer.WriteAttributeString(NODE_SELECTED_ATTRIBUTE_NAME, data.Selected.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion


        /// <summary>
        /// Used only by ReadXml to report attributes that fail to parse.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ConfigurationViewControlLayout));
    }


    /// <summary>
    /// The state of one tree node, its configuration node's Id and whether it is expanded and
    /// selected; values are set once by the constructor.
    /// </summary>
    public class TreeListNodeInfo
    {
        public Guid ConfigurationNodeId { get; private set; }
        public bool Expanded { get; private set; }
        public bool Selected { get; private set; }


        public TreeListNodeInfo(Guid configurationNodeId, bool expanded, bool selected)
        {
            ConfigurationNodeId = configurationNodeId;
            Expanded = expanded;
            Selected = selected;
        }
    }
}
