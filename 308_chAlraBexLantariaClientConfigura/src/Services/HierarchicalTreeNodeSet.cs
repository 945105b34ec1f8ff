using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
	/// <summary>
	/// Holds at most one main node and any number of secondary nodes that stand for the same tree
	/// item.
	/// </summary>
	internal class HierarchicalTreeNodeSet
	{
		private IHierarchicalTreeNode m_mainNode;

		/// <summary>
		/// The HashSet ignores duplicates, so adding a secondary node twice keeps one entry.
		/// </summary>
		private readonly HashSet<IHierarchicalTreeNode> m_secondaryNodes = new HashSet<IHierarchicalTreeNode>();

		public IHierarchicalTreeNode MainNode
		{
			get
			{
				return m_mainNode;
			}
		}

		public IEnumerable<IHierarchicalTreeNode> SecondaryNodes
		{
			get
			{
				return m_secondaryNodes;
			}
		}

		/// <summary>
		/// Gets all the nodes within the node set, in order of Main then Secondary.
		/// </summary>
		/// <value>
		/// The nodes of the node set.
		/// </value>
		public IEnumerable<IHierarchicalTreeNode> AllNodes
		{
			get
			{
				// Sized for every secondary node plus the main node, which is left out when null.
				List<IHierarchicalTreeNode> list = new List<IHierarchicalTreeNode>(this.m_secondaryNodes.Count + 1);
				if (this.m_mainNode != null)
				{
					list.Add(this.m_mainNode);
				}
				list.AddRange(this.m_secondaryNodes);
				return list;
			}
		}

		/// <summary>
		/// Initializes a new instance of the node set.
		/// </summary>
		/// <param name="node">Node that seeds the set.</param>
		public HierarchicalTreeNodeSet(IHierarchicalTreeNode node)
		{
			// The seed goes to the main slot or the secondary set according to its IsMainNode
			// flag.
			if (node == null)
			{
				throw new ArgumentNullException(StringTable.Get(21833));
			}
			if (node.IsMainNode)
			{
				this.m_mainNode = node;
				return;
			}
			this.m_secondaryNodes.Add(node);
		}

		public void Add(IHierarchicalTreeNode node)
		{
			if (node.IsMainNode)
			{
				// A second, different main node is kept as secondary, so the first main node is
				// never replaced.
				if (this.m_mainNode == null || object.Equals(this.m_mainNode, node))
				{
					this.m_mainNode = node;
					return;
				}
				this.m_secondaryNodes.Add(node);
				return;
			}
			else
			{
				this.m_secondaryNodes.Add(node);
			}
		}

		public void Remove(IHierarchicalTreeNode node)
		{
			if (node.IsMainNode)
			{
				// A main-flagged node that is not the current main node is taken from the
				// secondary set, where Add would have put it.
				if (object.Equals(this.m_mainNode, node))
				{
					this.m_mainNode = null;
					return;
				}
				this.m_secondaryNodes.Remove(node);
				return;
			}
			this.m_secondaryNodes.Remove(node);
		}
	}
}
