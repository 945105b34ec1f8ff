using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	/// <summary>
	/// A node registers itself with its parent while being constructed, so creating a node is
	/// enough to put it in the tree.
	/// </summary>
	public abstract class SelectionTreeListNode : ISelectionTreeListNode, ISelectionTreeListNodesParent
	{
		/// <summary>
		/// Null marks a root node, which is not added to any parent.
		/// </summary>
		private readonly SelectionTreeListParentNode m_parentNode;

		public abstract string Text { get; }
		public abstract Image Icon { get; }
		public abstract object IconKey { get; }

		public abstract bool Expanded { get; set; }
		public abstract bool IsSameNode(ISelectionTreeListNode node);

		public abstract CheckState CheckState { get; set; }

		public abstract ISelectionTreeListNode[] Nodes { get; }

		protected SelectionTreeListNode(SelectionTreeListParentNode parentNode)
		{
			m_parentNode = parentNode;
			if (m_parentNode != null)
				m_parentNode.AddChildNode(this);
		}
	}

	/// <summary>
	/// Base class for a selection tree list node with children.
	/// </summary>
	public abstract class SelectionTreeListParentNode : SelectionTreeListNode
	{
		#region variables

		private readonly List<SelectionTreeListNode> m_children;
		private bool m_expanded = true;

		#endregion

		#region properties

		/// <summary>
		/// Gets or sets whether the node is expanded or not.
		/// </summary>
		public override bool Expanded
		{
			get { return m_expanded; }
			set { m_expanded = value; }
		}

		/// <summary>
		/// Derived from the children and has no setter. A node without children reports Unchecked.
		/// The loop stops as soon as the result must be Indeterminate.
		/// </summary>
		public override CheckState CheckState
		{
			get
			{
				var allUnchecked = true;
				var allChecked = true;

				foreach (var childNode in m_children)
				{
					switch (childNode.CheckState)
					{
						case CheckState.Checked:
							allUnchecked = false;
							break;

						case CheckState.Indeterminate:
							allUnchecked = false;
							allChecked = false;
							break;

						case CheckState.Unchecked:
							allChecked = false;
							break;

						default:
							// Any value outside the three CheckState members throws.
							throw new NotSupportedException();
					}

					if (!allUnchecked && !allChecked)
						break;
				}

				if (allUnchecked)
					return CheckState.Unchecked;

				if (allChecked)
					return CheckState.Checked;

				return CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// Gets the child nodes.
		/// </summary>
		public override ISelectionTreeListNode[] Nodes
		{
			get { return m_children.Cast<ISelectionTreeListNode>().ToArray(); }
		}

		#endregion

		#region constructors and finalizer

		/// <summary>
		/// Creates an instance of the <see cref="SelectionTreeListParentNode"/> class.
		/// </summary>
		/// <param name="parentNode">Parent node.</param>
		protected SelectionTreeListParentNode(SelectionTreeListParentNode parentNode)
			: base(parentNode)
		{
			// Runs after the base constructor, so this node's own registration with its parent
			// happens before its child list exists; that is fine because no child can exist yet.
			m_children = new List<SelectionTreeListNode>();
		}

		#endregion

		internal void AddChildNode(SelectionTreeListNode childNode)
		{
			m_children.Add(childNode);
		}
	}

	/// <summary>
	/// Base class for a selection tree list node without children.
	/// </summary>
	public abstract class SelectionTreeListLeafNode : SelectionTreeListNode
	{
		/// <summary>
		/// One shared empty array for all leaves, to avoid an allocation on every Nodes call.
		/// </summary>
		private static readonly ISelectionTreeListNode[] m_emptyNodeArray = new ISelectionTreeListNode[0];

		#region constructors and finalizer

		/// <summary>
		/// Creates an instance of the <see cref="SelectionTreeListLeafNode"/> class.
		/// </summary>
		/// <param name="parentNode">Parent node.</param>
		protected SelectionTreeListLeafNode(SelectionTreeListParentNode parentNode)
			: base(parentNode)
		{
		}

		#endregion

		#region properties

		public abstract SelectionTreeListItemWrapper ItemWrapper { get; }

		/// <summary>
		/// Gets or sets whether the node is expanded or not.
		/// </summary>
		public override bool Expanded
		{
			get { return false; }
			// Leaves cannot expand, so writes are ignored.
			set { }
		}

		public override CheckState CheckState
		{
			get { return ItemWrapper.Checked ? CheckState.Checked : CheckState.Unchecked; }
			set
			{
				switch (value)
				{
					case CheckState.Checked:
						ItemWrapper.Checked = true;
						break;

					case CheckState.Unchecked:
						ItemWrapper.Checked = false;
						break;
				}
			}
		}

		/// <summary>
		/// Gets the child nodes.
		/// </summary>
		public override ISelectionTreeListNode[] Nodes
		{
			get { return m_emptyNodeArray; }
		}

		#endregion
	}
}
