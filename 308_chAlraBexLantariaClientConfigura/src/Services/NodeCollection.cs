/*
 * Groups the tree nodes registered for one configuration object and one view, holding at most one
 * main node plus a set of secondary ones. ConfiguratorTreeFactory creates one collection per key
 * when the first node registers, then adds and removes later nodes through it. Its MainNode is
 * what the factory's tree lookups return.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    internal class NodeCollection
    {
        /// <summary>
        /// Because this is a HashSet, adding the same secondary node twice keeps only one copy.
        /// </summary>
        private readonly HashSet<IHierarchicalTreeNode> m_secondaryNodes = new HashSet<IHierarchicalTreeNode>();

        #region Properties

        public IHierarchicalTreeNode MainNode { get; private set; }

        public IEnumerable<IHierarchicalTreeNode> SecondaryNodes => m_secondaryNodes;

        public IEnumerable<IHierarchicalTreeNode> AllNodes
        {
            get
            {
                // Builds a new list on each call, with the main node first when it is set and then
                // the secondary nodes; the capacity leaves room for both.
                var result = new List<IHierarchicalTreeNode>(m_secondaryNodes.Count + 1);
                if (MainNode != null)
                {
                    result.Add(MainNode);
                }

                result.AddRange(m_secondaryNodes);

                return result;
            }
        }
        

        #endregion


        public NodeCollection(IHierarchicalTreeNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            if (node.IsMainNode)
            {
                MainNode = node;
            }
            else
            {
                m_secondaryNodes.Add(node);
            }
        }

        public void Add(IHierarchicalTreeNode node)
        {
            if (node.IsMainNode)
            {
                // A second, different node marked as main does not replace the current main node;
                // it is stored as a secondary node instead.
                if (MainNode == null || object.Equals(MainNode, node))
                {
                    MainNode = node;
                }
                else
                {
                    m_secondaryNodes.Add(node);
                }
            }
            else
            {
                m_secondaryNodes.Add(node);
            }
        }

        public void Remove(IHierarchicalTreeNode node)
        {
            if (node.IsMainNode)
            {
                // A main-marked node that isn't the current main node was stored as secondary by
                // Add, so it is removed from that set instead. Removing the main node leaves
                // MainNode null, and no secondary node takes its place.
                if (object.Equals(MainNode, node))
                {
                    MainNode = null;
                }
                else
                {
                    m_secondaryNodes.Remove(node);
                }
            }
            else
            {
                m_secondaryNodes.Remove(node);
            }
        }
    }
}
