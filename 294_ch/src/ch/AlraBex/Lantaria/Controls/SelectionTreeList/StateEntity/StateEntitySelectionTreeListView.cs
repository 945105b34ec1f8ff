using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.StateEntity
{
	/// <summary>
	/// Displays a set of state entity items in a tree-view.
	/// </summary>
	public class StateEntitySelectionTreeListView : BaseConfigurationSelectionTreeListView<Common.Configuration.Items.States.ILantariaStateEntity>
	{
		#region constructors and finalizer

		/// <summary>
		/// Creates an instance of the <see cref="StateEntitySelectionTreeListView"/> class.
		/// </summary>
		/// <param name="itemWrappers">Item wrappers.</param>
		/// <param name="view">View.</param>
		public StateEntitySelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity>> itemWrappers, ConfigurationView view)
			: base(view, itemWrappers)
		{
		}

		#endregion

		/// <summary>
		/// Builds the hierarchy wrapper.
		/// </summary>
		/// <param name="configurationNode">Configuration node.</param>
		/// <param name="hierarchy">Hierarchy.</param>
		/// <param name="wrapper">Item wrapper being processed.</param>
		/// <returns>Whether to proceed with the hierarchy.</returns>
		protected override bool BuildHierarchyStack(IConfigurationNode configurationNode, Hierarchy hierarchy, SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity> wrapper)
		{
			// Pushes ancestors from the item upward, so the outermost ancestor ends up on top of
			// the stack.
			IConfigurationNode parent;
			if (configurationNode != null)
			{
				hierarchy.Stack.Push(configurationNode);
				parent = configurationNode.GetParent(ConfigurationView);
			}
			else
			{
				// On the first call the item itself is not pushed; its parent starts the chain.
				parent = wrapper.Item.Parent;
			}

			if (parent != null)
				BuildHierarchyStack(parent, hierarchy, null);

			return true;
		}

		/// <summary>
		/// Builds the tree.
		/// </summary>
		/// <param name="hierarchies">Configuration-item wrapper-pairs representing the <seealso cref="ConfigurationView"/>.</param>
		/// <param name="parentNode">Parent node.</param>
		/// <param name="rootNodes">List of root nodes.</param>
		protected override void BuildTree(IEnumerable<Hierarchy> hierarchies, ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
		{
			//container nodes

			foreach (var group in hierarchies.Where(h => h.Stack.Count > 0).GroupBy(h => h.Stack.Peek() != null ? (Guid?)h.Stack.Peek().Id : null))
			{
				var node = group.First().Stack.Peek();

				// The shared top ancestor is popped before recursing, so the next level groups by
				// the next ancestor down.
				group.ForEach(h => h.Stack.Pop());

				var newParentNode = new ConfigurationSelectionTreeListParentNode(node, parentNode);
				if (parentNode == null)
					rootNodes.Add(newParentNode);

				BuildTree(group, newParentNode, rootNodes);
			}

			//child nodes

			foreach (var wrapper in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
			{
				var node = new StateEntitySelectionTreeListLeafNode( wrapper.Wrapper, parentNode);
				if (parentNode == null)
					rootNodes.Add(node);
				wrapper.Done = true;
			}
		}
	}
}
