/*
 * Keeps a stack of configurator tree nodes and lists them in a navigation list box, with the most
 * recently pushed node first. NavigationCommandContext fills the list from its
 * ConfiguratorNodeStack, tagging each item with its node. It turns a committed selection into a
 * SelectionCommited event that carries the selection count. The stack subscribes to each node's
 * NodeDeleting on Push and unsubscribes on Pop and Clear. When a node is deleted, the stack
 * removes it from every position.
 */
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
    public class NavigationCommandContext : NListBoxCommandContext
    {
        /// <summary>
        /// The stack can be replaced through the setter; the list is filled from whichever stack is
        /// set when PopulateList runs.
        /// </summary>
        private ConfiguratorNodeStack m_configuratorNodes;

        public event EventHandler<SelectionCommitedEventArgs> SelectionCommited;

        public ConfiguratorNodeStack ConfiguratorNodes
        {
            get { return m_configuratorNodes; }
            set { m_configuratorNodes = value; }
        }

        public NavigationCommandContext()
        {
            m_configuratorNodes = new ConfiguratorNodeStack();
        }

        protected override void PopulateList(NListBox list)
        {
            // Enumeration yields the top of the stack first, so the newest node becomes the first
            // item.
            foreach (IConfiguratorTreeNode node in m_configuratorNodes)
            {
                NListBoxItem item = new NListBoxItem
                                    {
                                        Text = node.Name,
                                        Tag = node
                                    };
                list.Items.Add(item);
            }
        }

        protected override void OnSelectionCommited(int selectionCount)
        {
            if (SelectionCommited != null)
            {
                SelectionCommited(this, new SelectionCommitedEventArgs(selectionCount));
            }
        }
    }

    public class ConfiguratorNodeStack : IEnumerable<IConfiguratorTreeNode>
    {
        /// <summary>
        /// The end of this list is the top of the stack.
        /// </summary>
        private readonly List<IConfiguratorTreeNode> m_nodes = new List<IConfiguratorTreeNode>();

        public int Count
        {
            get { return m_nodes.Count; }
        }

        public void Push(IConfiguratorTreeNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            // Subscribing here lets the stack drop the node when it is deleted. The same node may
            // be pushed more than once, and each push adds its own subscription.
            node.NodeDeleting += OnNodeDeleting;
            m_nodes.Add(node);
        }


        public IConfiguratorTreeNode Pop()
        {
            if (m_nodes.Count <= 0)
            {
                throw new InvalidOperationException("Cannot pop empty stack");
            }
            IConfiguratorTreeNode node = m_nodes[m_nodes.Count - 1];
            m_nodes.RemoveAt(m_nodes.Count - 1);
            // Each pop removes one subscription, matching the one added by the corresponding push.
            node.NodeDeleting -= OnNodeDeleting;
            return node;
        }

        public void Clear()
        {
            foreach (IConfiguratorTreeNode node in m_nodes)
            {
                node.NodeDeleting -= OnNodeDeleting;
            }
            m_nodes.Clear();
        }

        #region IEnumerable<IConfiguratorNode> Members

        public IEnumerator<IConfiguratorTreeNode> GetEnumerator()
        {
            // Enumerates a reversed copy, so pushing A, B and C yields C, B, A. Changing the stack
            // during enumeration does not affect the walk.
            var reverseOrderedList = new List<IConfiguratorTreeNode>(m_nodes);
            reverseOrderedList.Reverse();
            return reverseOrderedList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private void OnNodeDeleting(object sender, EventArgs e)
        {
            IConfiguratorTreeNode node = sender as IConfiguratorTreeNode;
            if (node != null)
            {
                // Every occurrence is removed, because the same node may sit in the stack several
                // times.
                while(m_nodes.Contains(node))
                {
                    m_nodes.Remove(node);
                }
            }
        }
    }

    public class SelectionCommitedEventArgs : EventArgs
    {
        private int m_selectionCount;

        public int SelectionCount
        {
            get { return m_selectionCount; }
            set { m_selectionCount = value; }
        }

        public SelectionCommitedEventArgs(int selectionCount)
        {
            m_selectionCount = selectionCount;
        }
    }
}
