/*
 * Builds a configuration tree reduced to the path to one Profibus slot: only the port holding that
 * slot and only that slot itself are kept. Nodes share the slot, record the descendant
 * representing it, and SlotNode finds that descendant through the children when not cached. The
 * public methods rebuild, extend or shrink the slot node's children and do nothing when no slot
 * node exists.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class DmsXmsiProfibusConfigurationTreeNode : DmsXmsiCommunicationInterfaceConfigurationTreeNode
    {
        private readonly DmsXmsiProfibusSlot _slot;
        private DmsXmsiProfibusConfigurationTreeNode _slotNode;

        /// <summary>
        /// Searches children of this type in order, caching the first slot node found; a null
        /// result is searched again on the next access.
        /// </summary>
        private DmsXmsiProfibusConfigurationTreeNode SlotNode
        {
            get
            {
                if (_slotNode == null)
                {
                    DmsXmsiProfibusConfigurationTreeNode node = Children.OfType<DmsXmsiProfibusConfigurationTreeNode>()
                        .FirstOrDefault(c => c.SlotNode != null);
                    _slotNode = node?.SlotNode;
                }

                return _slotNode;
            }
        }

        public DmsXmsiProfibusConfigurationTreeNode(
            ConfigurationTreeRootNode root,
            IConfigurationNode configurationNode,
            ConfigurationView configurationView,
            DmsXmsiProfibusSlot slot)
            : base(root, configurationNode, configurationView)
        {
            _slot = slot;

            InitializeChildren(configurationView);
        }

        public void UpdateProfibusSlot()
        {
            if (SlotNode != null)
            {
                // Rebuilds only from the view; no sign-of-life item is added here.
                SlotNode.Children.Clear();
                SlotNode.AddChildren(ConfigurationView);
            }
        }

        public void AddNodeToProfibusSlot(IConfigurationNode node)
        {
            SlotNode?.AddChildNode(node);
        }

        public void RemoveNodeFromProfibusSlot(IConfigurationNode node)
        {
            if (SlotNode != null)
            {
                // Throws through First when no direct child of the slot node wraps the given node.
                ConfigurationTreeNode mappable = SlotNode.Children.First(c => c.ConfigurationNode.Equals(node));
                SlotNode.Children.Remove(mappable);
            }
        }

        protected override void AddChildNode(IConfigurationNode childNode)
        {
            // Ports other than the slot's own port are dropped with their whole subtree, so slots
            // under them never appear.
            if (childNode is DmsXmsiPort && !childNode.Equals(_slot.Port))
            {
                return;
            }

            if (childNode is DmsXmsiProfibusSlot)
            {
                if (childNode.Equals(_slot))
                {
                    _slotNode = new DmsXmsiProfibusConfigurationTreeNode(Root, childNode, ConfigurationView, _slot);
                    Children.Add(_slotNode);
                }
            }
            else
            {
                var node = new DmsXmsiProfibusConfigurationTreeNode(Root, childNode, ConfigurationView, _slot);
                Children.Add(node);
                // A child leading to the slot sets the cached value; other children leave it as is.
                _slotNode = node.SlotNode ?? _slotNode;
            }
        }
    }
}
