using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
    using CommunicationInterfaceBase;
    using ch.AlraBex.Lantaria.Common.Configuration;

    /// <summary>
    /// Профиневый подключ.
    /// </summary>
    public sealed class DmsXmsiProfinetConfigurationTreeNode : DmsXmsiCommunicationInterfaceConfigurationTreeNode
    {
        /// <summary>
        /// The slot this node and every descendant filter against; it is passed unchanged to each
        /// child node.
        /// </summary>
        private readonly DmsXmsiProfinetSlot _slot;
        private DmsXmsiProfinetConfigurationTreeNode _slotNode;

        /// <summary>
        /// Получить Node с <see cref="DmsXmsiProfinetSlot"/>.
        /// </summary>
        private DmsXmsiProfinetConfigurationTreeNode SlotNode
        {
            get { 
                // The result is cached once found; a null result is not cached, so the search
                // repeats on every call until a slot node exists.
                if (_slotNode is not null) return _slotNode;
                // Each child's SlotNode either returns its own cached slot node or searches its
                // children, so this recurses to any depth until a node holding the slot is found.
                var result = Children.OfType<DmsXmsiProfinetConfigurationTreeNode>()
                .FirstOrDefault(c => c.SlotNode != null);
                _slotNode = result?.SlotNode;
                return _slotNode;
            }
        }

        /// <summary>
        /// Создать экземпляр класса <see cref="DmsXmsiProfinetConfigurationTreeNode"/>.
        /// </summary>
        /// <param name="root">Корневой узел.</param>
        /// <param name="configurationNode">Узел конфигурации.</param>
        /// <param name="configurationView">Признак режима просмотра конфигурации.</param>
        /// <param name="slot">Слот.</param>
        public DmsXmsiProfinetConfigurationTreeNode(ConfigurationTreeRootNode root, IConfigurationNode configurationNode, 
            ConfigurationView configurationView, DmsXmsiProfinetSlot slot) : 
            base(root, configurationNode, configurationView)
        {
            _slot = slot;
            // Children are built here, so _slot must be set first; AddChildNode reads it while
            // filtering.
            InitializeChildren(configurationView);
        }

        /// <summary>
        /// Обновить Profinet слот.
        /// </summary>
        public void UpdateProfinetSlot()
        {
            // Without a slot node in the tree there is nothing to rebuild, so this returns
            // quietly.
            if (SlotNode == null) return;
            // Children are cleared before they are added again from the configuration, so repeated
            // calls do not duplicate entries.
            SlotNode.Children.Clear();
            SlotNode.AddChildren(ConfigurationView);
        }

        /// <summary>
        /// Добавление узла в Profinet слот.
        /// </summary>
        /// <param name="node">Узел конфигурации.</param>
        public void AddNodeToProfinetSlot(IConfigurationNode node)
        {
            SlotNode?.AddChildNode(node);
        }

        /// <summary>
        /// Удаление узла из слота.
        /// </summary>
        /// <param name="node">Узел конфигурации.</param>
        public void RemoveNodeFromProfinetSlot(IConfigurationNode node)
        {
            if (SlotNode != null)
            {
                // First throws if no child wraps the node, so the caller must only pass nodes that
                // are in the slot.
                var child = SlotNode.Children.First(c => c.ConfigurationNode.Equals(node));
                SlotNode.Children.Remove(child);
            }
        }

        /// <summary>
        /// Подключает дочерний узел.
        /// </summary>
        /// <param name="childNode">Дочерний узел.</param>
        protected override void AddChildNode(IConfigurationNode childNode)
        {
            // Если порт - вершина вложенности - остальное игнорится
            if (childNode is DmsXmsiPort && !childNode.Equals(_slot.Port)) return;
            
            // Если слот - вершина вложенности - остальное игнорится
            if (childNode is DmsXmsiProfinetSlot)
            {
                // A slot other than this node's own is skipped with all its subtree.
                if (!childNode.Equals(_slot)) return;
            
                // The slot node is cached directly, so SlotNode does not have to search for it
                // later.
                _slotNode = new DmsXmsiProfinetConfigurationTreeNode(Root, childNode, ConfigurationView, _slot);
                Children.Add(_slotNode);
                return;
            }
         
            var node = new DmsXmsiProfinetConfigurationTreeNode(Root, childNode, ConfigurationView, _slot);
            Children.Add(node);
            // A child built over this slot's subtree may already hold the slot node; picking it up
            // keeps the cache current. A cache already set is kept when a later child's subtree
            // has no slot.
            _slotNode ??= node.SlotNode;
        }
    }
}
