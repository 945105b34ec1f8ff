using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	/// <summary>
	/// Holds the selection options and forwards each change to the UI, which reads the new values
	/// back through the model.
	/// </summary>
	public abstract class SelectionTreeListModel : ISelectionTreeListModel
	{
		#region variables

		private bool m_multiSelect;
		private bool m_showCheckBoxes;
		private bool m_leafSelectionOnly;

		protected readonly ISelectionTreeListUI UserInterface;

		#endregion

		#region events

		/// <summary>
		/// Occurs when the selection has been changed.
		/// </summary>
		public event EventHandler SelectedItemsChanged;

		#endregion

		#region properties

		/// <summary>
		/// Gets or sets whether multiselect is allowed.
		/// </summary>
		public virtual bool MultiSelect
		{
			get { return m_multiSelect; }
			set
			{
				m_multiSelect = value;
				// The field is set before notifying, so the UI sees the new value when it queries
				// the model.
				UserInterface.UpdateMultiSelect();
			}
		}

		/// <summary>
		/// Gets or sets whether checkboxes should be displayed to be able to select items by checking them.
		/// </summary>
		public virtual bool ShowCheckBoxes
		{
			get { return m_showCheckBoxes; }
			set
			{
				m_showCheckBoxes = value;
				UserInterface.UpdateCheckBoxSelection();
			}
		}

		/// <summary>
		/// Gets or sets whether selection is allowed everywhere or only on leaf nodes.
		/// </summary>
		public virtual bool LeafSelectionOnly
		{
			get { return m_leafSelectionOnly; }
			set
			{
				m_leafSelectionOnly = value;
				UserInterface.UpdateLeafSelection();
			}
		}

		/// <summary>
		/// Gets the selected items.
		/// </summary>
		/// <value>The selected items.</value>
		object[] ISelectionTreeListModel.SelectedItems
		{
			get { return GetSelectedItems(); }
			set { SetSelectedItems(value); }
		}

		/// <summary>
		/// Gets the checked items.
		/// </summary>
		/// <value>The checked items.</value>
		object[] ISelectionTreeListModel.CheckedItems
		{
			get { return GetCheckedItems(); }
			set { SetCheckedItems(value); }
		}

		/// <summary>
		/// Gets the available views.
		/// </summary>
		/// <value>The available views.</value>
		ISelectionTreeListView[] ISelectionTreeListModel.AvailableViews
		{
			get { return GetAvailableViews(); }
		}

		#endregion

		#region constructors and finalizer

		/// <summary>
		/// The UI is required because every option setter calls into it.
		/// </summary>
		protected SelectionTreeListModel(ISelectionTreeListUI userInterface)
		{
			if (userInterface == null)
				throw new ArgumentNullException("userInterface");
			UserInterface = userInterface;
		}

		#endregion

		/// <summary>
		/// Really notifies that the selection has been changed.
		/// </summary>
		void ISelectionTreeListModel.NotifySelectedNodesChanged()
		{
			if (SelectedItemsChanged != null)
				SelectedItemsChanged(this, EventArgs.Empty);
		}

		#region protected utility methods

		/// <summary>
		/// Only sets nodes to Checked and never clears them, so nodes checked earlier stay checked.
		/// The whole subtree is visited even after a match.
		/// </summary>
		protected static void CheckNodeAndChildNodes(IEnumerable<ISelectionTreeListNode> checkedNodes, ISelectionTreeListNode node)
		{
			foreach (var checkedNode in checkedNodes)
			{
				if (node.IsSameNode(checkedNode))
				{
					node.CheckState = System.Windows.Forms.CheckState.Checked;
					break;
				}
			}

			foreach (var child in node.Nodes)
				CheckNodeAndChildNodes(checkedNodes, child);
		}

		/// <summary>
		/// Collects the node itself and every descendant whose state is Checked, depth first;
		/// parent states come from their children.
		/// </summary>
		protected static void GetAllCheckedNodes(ICollection<ISelectionTreeListNode> nodes, ISelectionTreeListNode node)
		{
			if (node.CheckState == System.Windows.Forms.CheckState.Checked)
				nodes.Add(node);

			foreach (var child in node.Nodes)
				GetAllCheckedNodes(nodes, child);
		}

		#endregion

		/// <summary>
		/// Gets an array of selected items.
		/// </summary>
		/// <returns>Selected items.</returns>
		protected abstract object[] GetSelectedItems();

		/// <summary>
		/// Sets the selected nodes.
		/// </summary>
		/// <param name="value">Selection.</param>
		protected abstract void SetSelectedItems(object[] value);

		/// <summary>
		/// Gets an array of checked items.
		/// </summary>
		/// <returns>Checked items.</returns>
		protected abstract object[] GetCheckedItems();

		/// <summary>
		/// Sets the checked items.
		/// </summary>
		/// <param name="value">Checked items.</param>
		protected abstract void SetCheckedItems(object[] value);

		/// <summary>
		/// Gets the available views.
		/// </summary>
		/// <returns>Available views.</returns>
		protected abstract ISelectionTreeListView[] GetAvailableViews();
	}

	/// <summary>
	/// Base class for one or multiple views.
	/// </summary>
	/// <typeparam name="T">Type of the items that are selected.</typeparam>
	public abstract class SelectionTreeListModel<T> : SelectionTreeListModel
	{
		#region properties

		/// <summary>
		/// Gets the wrapped items.
		/// </summary>
		/// <value>Item wrappers.</value>
		public T[] Items
		{
			// Items are rewrapped on every set, so check marks held by old wrappers are lost.
			get { return m_itemWrappers.Select(w => w.Item).ToArray(); }
			set
			{
				m_itemWrappers = value != null ? value.Select(i => new SelectionTreeListItemWrapper<T>(i)).ToArray() : new SelectionTreeListItemWrapper<T>[0];
				// With no items, no views are built at all, and BuildViews is never called with an
				// empty array.
				m_views = m_itemWrappers.Length > 0 ? BuildViews(m_itemWrappers) : new SelectionTreeListView[0];
				UserInterface.UpdateAvailableViews();
			}
		}

		/// <summary>
		/// Gets or sets the selected items.
		/// </summary>
		/// <value>The selected items.</value>
		public T[] SelectedItems
		{
			// Selection is always read back as leaf items only; container nodes add their leaves
			// only when IncludeChildrenInSelection is set.
			get { return ExtractSelectedItems(UserInterface.SelectedNodes, IncludeChildrenInSelection); }
			set { UserInterface.SelectedNodes = ExtractSelectionTreeListNode(value); }
		}

		/// <summary>
		/// Gets or sets the checked items.
		/// </summary>
		/// <value>The checked items.</value>
		public T[] CheckedItems
		{
			get
			{
				var res = new List<T>();
				var availableViews = GetAvailableViews();
				foreach (var view in availableViews)
				{
					// Every Checked leaf node below each root contributes its item, once across all views.
					var nonNilViews = view.Nodes.Where(n => n != null);
					foreach (var n in nonNilViews)
					{
						var allCheckedNodesInTree = new List<ISelectionTreeListNode>();
						GetAllCheckedNodes(allCheckedNodesInTree, n);
						foreach (var leaf in allCheckedNodesInTree.OfType<SelectionTreeListLeafNode>())
							res.Add(((SelectionTreeListItemWrapper<T>)leaf.ItemWrapper).Item);
					}
				}
				return res.Distinct().ToArray();


			}
			set
			{
				var availableViews = GetAvailableViews();
				foreach (var view in availableViews)
				{
					foreach (var node in view.Nodes)
						CheckNodeAndChildNodes(ExtractSelectionTreeListNode(value), node);
				}

			}
		}

		/// <summary>
		/// Gets or sets whether children of a selected node should be part of the selection as well (works for multiselection only).
		/// </summary>
		public virtual bool IncludeChildrenInSelection { get; set; }

		#endregion

		#region variables

		private SelectionTreeListItemWrapper<T>[] m_itemWrappers;
		private SelectionTreeListView[] m_views = new SelectionTreeListView[0];

		#endregion

		#region constructors and finalizer

		protected SelectionTreeListModel(ISelectionTreeListUI userInterface)
			: base(userInterface)
		{
		}

		#endregion

		#region protected methods

		protected override object[] GetSelectedItems()
		{
			// Boxes the typed selection for the untyped interface.
			return SelectedItems.Cast<object>().ToArray();
		}

		protected override void SetSelectedItems(object[] value)
		{
			// A null value clears the selection; each element must be a T or the cast throws.
			SelectedItems = value != null ? value.Cast<T>().ToArray() : new T[0];
		}

		protected override object[] GetCheckedItems()
		{
			return CheckedItems.Cast<object>().ToArray();
		}

		protected override void SetCheckedItems(object[] value)
		{
			// A null value passes an empty array, which checks nothing and leaves existing checks
			// in place.
			CheckedItems = value != null ? value.Cast<T>().ToArray() : new T[0];
		}

		protected override ISelectionTreeListView[] GetAvailableViews()
		{
			return m_views.Cast<ISelectionTreeListView>().ToArray();
		}

		#endregion

		/// <summary>
		/// Builds the views given all available item wrappers.
		/// </summary>
		/// <param name="itemWrappers">Item wrappers.</param>
		/// <returns>Views.</returns>
		protected abstract SelectionTreeListView[] BuildViews(SelectionTreeListItemWrapper<T>[] itemWrappers);

		/// <summary>
		/// Extracts the selected items out of the selected nodes.
		/// </summary>
		/// <param name="selectedNodes">Selected nodes.</param>
		/// <param name="recursive">Whether child nodes are included as well.</param>
		/// <returns>Selected items.</returns>
		protected virtual T[] ExtractSelectedItems(ISelectionTreeListNode[] selectedNodes, bool recursive)
		{
			var leafNodes = new List<SelectionTreeListLeafNode>();
			ExtractLeafNodes(selectedNodes, leafNodes, recursive);

			// Leaf order follows the traversal of the selected nodes, and the same leaf node
			// appears once.
			return leafNodes.Select(n => n.ItemWrapper).Cast<SelectionTreeListItemWrapper<T>>().Select(w => w.Item).ToArray();
		}

		/// <summary>
		/// Extracts the selected nodes out of the selected items.
		/// </summary>
		/// <param name="selectedItems">Selected item.</param>
		/// <returns>Selected nodes.</returns>
		protected virtual ISelectionTreeListNode[] ExtractSelectionTreeListNode(T[] selectedItems)
		{
			// Searches every leaf of every view; an item shown in several views yields one node
			// per view.
			var leafNodes = new List<SelectionTreeListLeafNode>();
			foreach (var view in m_views)
				ExtractLeafNodes(view.Nodes, leafNodes, true);
			return leafNodes.Where(n => FilterLeafNodes(n, selectedItems)).OfType<ISelectionTreeListNode>().ToArray();
		}

		private static void ExtractLeafNodes(IEnumerable<ISelectionTreeListNode> nodes, List<SelectionTreeListLeafNode> leafNodes, bool recursive)
		{
			foreach (var node in nodes)
			{
				var leafNode = node as SelectionTreeListLeafNode;
				// List.Contains makes this quadratic in the number of leaves, but it keeps
				// duplicates out when selected nodes overlap.
				if (leafNode != null && !leafNodes.Contains(leafNode))
					leafNodes.Add(leafNode);

				if (recursive)
					ExtractLeafNodes(node.Nodes, leafNodes, true);
			}
		}

		private static bool FilterLeafNodes(SelectionTreeListLeafNode node, T[] selectedItems)
		{
			// A null item passes this test, so a null entry in the selection matches leaves whose
			// item is null.
			if (node.ItemWrapper.Item is T || node.ItemWrapper.Item == null)
			{
				var item = (T)node.ItemWrapper.Item;
				for (var i = 0; i < selectedItems.Length; i++)
				{
					if (object.Equals(selectedItems[i], item))
						return true;
				}
			}
			return false;
		}
	}
}
