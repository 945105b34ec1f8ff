/*
 * Builds a configuration tree that mirrors the configuration nodes but keeps only the branch
 * leading to one GOOSE interface, dropping every other communication interface. Each node gets the
 * same interface, builds its children in its constructor, and records which descendant represents
 * that interface; PortNode finds that descendant through the children when nothing is cached. The
 * public Update, Add and Remove methods edit that interface node's children in place and do
 * nothing when no such node exists.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class DmsXmsiGooseConfigurationTreeNode : DmsXmsiCommunicationInterfaceConfigurationTreeNode
    {
        /// <summary>
        /// Passed unchanged to every child node, so the whole subtree filters for the same
        /// interface.
        /// </summary>
        private readonly DmsXmsiGooseInterface _gooseInterface;
        private DmsXmsiGooseConfigurationTreeNode _portNode;

        /// <summary>
        /// Asks each child of this type in order, recursing through their own PortNode, takes the
        /// first that resolves and caches it; a null result is not cached, so the search repeats on
        /// each access until a port node appears.
        /// </summary>
        private DmsXmsiGooseConfigurationTreeNode PortNode
        {
            get
            {
                if (_portNode == null)
                {
                    DmsXmsiGooseConfigurationTreeNode node = Children.OfType<DmsXmsiGooseConfigurationTreeNode>()
                        .FirstOrDefault(c => c.PortNode != null);
                    _portNode = node?.PortNode;
                }

                return _portNode;
            }
        }

        public DmsXmsiGooseConfigurationTreeNode(
            ConfigurationTreeRootNode root,
            IConfigurationNode configurationNode,
            ConfigurationView configurationView,
            DmsXmsiGooseInterface gooseInterface) : base(root, configurationNode, configurationView)
        {
            // Assigned before InitializeChildren because AddChildNode reads it while the children
            // are built.
            _gooseInterface = gooseInterface;
            InitializeChildren(configurationView);
        }

        public void UpdateGooseInterface()
        {
            if (PortNode != null)
            {
                // Rebuilds from scratch, adding the sign-of-life item before re-adding the nodes
                // from the view.
                PortNode.Children.Clear();
                PortNode.AddChildLeaf(new DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(_gooseInterface),
                    ConfigurationView);
                PortNode.AddChildren(ConfigurationView);
            }
        }

        public void RemoveNodeFromGooseInterface(IConfigurationNode node)
        {
            if (PortNode != null)
            {
                // First throws if no direct child of the port node wraps this node, so only nodes
                // that are present can be removed.
                ConfigurationTreeNode mappable = PortNode.Children.First(c => c.ConfigurationNode.Equals(node));
                PortNode.Children.Remove(mappable);
            }
        }

        public void AddNodeToGooseInterface(IConfigurationNode node)
        {
            PortNode?.AddChildNode(node);
        }

        protected override void InitializeChildren(ConfigurationView view)
        {
            // A null node and Xtran scalar data entities get no children; static data entities get
            // one mappable leaf per scalar component before their child nodes.
            if (ConfigurationNode != null && !(ConfigurationNode is DmsXtranDeviceScalarDataEntity))
            {
                if (ConfigurationNode.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
                {
                    if (ConfigurationNode is IDmsStaticDataEntity storedDataEntity)
                    {
                        foreach (IDmsScalarComponent component in storedDataEntity.ScalarComponents)
                        {
                            AddChildLeaf(new DmsScalarComponentCommunicationInterfaceMappableItem(component), view);
                        }
                    }
                }

                AddChildren(view);
            }
        }

        protected override void AddChildNode(IConfigurationNode childNode)
        {
            if (childNode is ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.CommunicationInterface)
            {
                if (childNode.Equals(_gooseInterface))
                {
                    _portNode = new DmsXmsiGooseConfigurationTreeNode(Root, childNode, ConfigurationView,
                        _gooseInterface);
                    Children.Add(_portNode);
                }
            }
            else
            {
                var node = new DmsXmsiGooseConfigurationTreeNode(Root, childNode, ConfigurationView, _gooseInterface);
                Children.Add(node);
                // A sibling added later that reaches the interface overwrites an earlier port node;
                // the last child that reaches the interface wins.
                _portNode = node.PortNode ?? _portNode;
            }
        }
    }
}
