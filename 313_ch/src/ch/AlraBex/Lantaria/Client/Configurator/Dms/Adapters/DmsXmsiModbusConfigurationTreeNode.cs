/*
 * Builds a configuration tree reduced to the branch that leads to one Modbus port, skipping every
 * other Xmsi port. Each node passes the same port to its children and remembers the descendant
 * that represents it, which PortNode looks up through the children when not cached. The public
 * methods rebuild, extend or shrink that port node's children and do nothing without one.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using DmsXmsiCommunicationInterface = ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.CommunicationInterface;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class DmsXmsiModbusConfigurationTreeNode : DmsXmsiCommunicationInterfaceConfigurationTreeNode
    {
        private readonly DmsXmsiModbusPort _port;
        private DmsXmsiModbusConfigurationTreeNode _portNode;

        /// <summary>
        /// Asks each child of this type in order and caches the first port node found; null is not
        /// cached, so later calls search again.
        /// </summary>
        private DmsXmsiModbusConfigurationTreeNode PortNode
        {
            get
            {
                if (_portNode == null)
                {
                    DmsXmsiModbusConfigurationTreeNode node = Children.OfType<DmsXmsiModbusConfigurationTreeNode>()
                        .FirstOrDefault(c => c.PortNode != null);
                    _portNode = node?.PortNode;
                }

                return _portNode;
            }
        }

        public DmsXmsiModbusConfigurationTreeNode(
            ConfigurationTreeRootNode root,
            IConfigurationNode configurationNode,
            ConfigurationView configurationView,
            DmsXmsiModbusPort port)
            : base(root, configurationNode, configurationView)
        {
            _port = port;
            // Runs after _port is assigned, since AddChildNode uses it to filter ports while
            // children are built.
            InitializeChildren(configurationView);
        }

        public void UpdateModbusPort()
        {
            if (PortNode != null)
            {
                // Clears and refills the port node, adding its sign-of-life item before the nodes
                // from the view.
                PortNode.Children.Clear();
                PortNode.AddChildLeaf(new DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(_port), ConfigurationView);
                PortNode.AddChildren(ConfigurationView);
            }
        }

        public void AddNodeToModbusPort(IConfigurationNode node)
        {
            PortNode?.AddChildNode(node);
        }

        public void RemoveNodeFromModbusPort(IConfigurationNode node)
        {
            if (PortNode != null)
            {
                // First throws when no direct child of the port node wraps the given node.
                ConfigurationTreeNode mappable = PortNode.Children.First(c => c.ConfigurationNode.Equals(node));
                PortNode.Children.Remove(mappable);
            }
        }

        protected override void AddChildNode(IConfigurationNode childNode)
        {
            // Ports other than this one get no tree node at all.
            if (childNode is DmsXmsiPort)
            {
                if (childNode.Equals(_port))
                {
                    _portNode = new DmsXmsiModbusConfigurationTreeNode(Root, childNode, ConfigurationView, _port);
                    Children.Add(_portNode);
                }
            }
            else
            {
                var node = new DmsXmsiModbusConfigurationTreeNode(Root, childNode, ConfigurationView, _port);
                Children.Add(node);
                // Only set when the child leads to the port node, so an earlier result is kept.
                _portNode = node.PortNode ?? _portNode;
            }
        }
    }
}
