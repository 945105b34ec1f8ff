/*
 * Nevron tree view that adds keyed lookup and removal of root nodes, wildcard text search over
 * visible nodes, and events for selection, check state, expand and collapse, label edits, the
 * first paint and drag-drop commits. Most overrides let the base act first and then raise the
 * matching event. TryEditItem and ApplyDragDrop decide before they call the base. Clicks on expand
 * boxes can spread the new state to a subtree or to siblings. Copy and paste go to the single
 * selected node when it implements IClipboardEditable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class LantariaTreeView : NTreeViewEx, IClipboardEditable
	{
		/// <summary>
		/// RaiseItemNotify treats this notify code as a finished label edit and raises
		/// NodeLabelEdited for it.
		/// </summary>
		private const int EditorValueChangedNotifyCode = 10;

		/// <summary>
		/// Cleared by the first paint that has a PaintCompleted subscriber, so the event fires
		/// once. Paints that happen before anyone subscribes leave the flag set.
		/// </summary>
		private bool m_firstTimePainting = true;
		private bool m_cascadeHidingNodes = true;

		private bool m_isReadOnly;

		private LantariaTreeNode m_cutNode;
		/// <summary>
		/// When false, the base still updates the check state, but NodeCheckStateChanged is not
		/// raised.
		/// </summary>
		private bool m_canUpdateCheckState = true;

		public bool CanUpdateCheckState
		{
			get { return m_canUpdateCheckState; }
			set { m_canUpdateCheckState = value; }
		}

		public event EventHandler NodeSelectionChanged;
		public event EventHandler<LantariaTreeListNodeEventArgs> NodeStateChanged;
		public event EventHandler<CheckCancelEventArgs> BeforeNodeCheckStateChanged;
		public event EventHandler NodeCheckStateChangeCanceled;
		public event NLightUIItemEventHandler NodeCheckStateChanged;
		public event EventHandler PaintCompleted;
		public event EventHandler<LantariaTreeListNodeEditEventArgs> NodeLabelEdited;
		public event EventHandler<LantariaTreeViewCommitDragEventArgs> ItemDragDropCommitting;

		public LantariaTreeNode CutNode
		{
			get { return m_cutNode; }
			set
			{
				// Replacing the cut node resets IsCut on the previous node. Setting the same node
				// again leaves it marked. IsCut on the new node is not set here.
				if ((m_cutNode != null) && (m_cutNode != value))
				{
					m_cutNode.IsCut = false;
				}
				m_cutNode = value;
			}
		}

		public bool ReadOnly
		{
			get { return m_isReadOnly; }
			set { m_isReadOnly = value; }
		}

		public virtual LantariaTreeNode this[string key]
		{
			get
			{
				// Searches the root nodes only and returns the first whose Key is equal, or null.
				// Every root must be a LantariaTreeNode, because the loop casts each one.
				foreach (LantariaTreeNode node in Nodes)
				{
					if (node.Key == key)
					{
						return node;
					}
				}
				return null;
			}
		}

		public NTreeNode SelectedNode
		{
			get
			{
				// A node is returned only when exactly one is selected and it is not disposed.
				// With zero or several selected nodes the result is null.
				if (SelectedNodes.Length == 1)
				{
					if (SelectedNodes[0].IsDisposed)
					{
						return null;
					}
					return SelectedNodes[0];
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					// A node that belongs to another tree is ignored and the selection is left as
					// it was. Assigning null clears the selection.
					if (value.TreeView == this)
					{
						foreach (NTreeNode selectedNode in new List<NTreeNode>(SelectedNodes))
						{
							selectedNode.Selected = false;
						}

						value.Selected = true;
					}
				}
				else
				{
					foreach (NTreeNode selectedNode in SelectedNodes)
					{
						selectedNode.Selected = false;
					}
				}
			}
		}

		[DefaultValue(true)]
		public bool CascadeHidingNode
		{
			get { return m_cascadeHidingNodes; }
			set { m_cascadeHidingNodes = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NTreeNodeCollection AllNodes
		{
			get
			{
				// Builds a new flat collection on every get: each root followed by its
				// AllChildNodes.
				NTreeNodeCollection result = new NTreeNodeCollection();
				foreach (LantariaTreeNode root in Nodes)
				{
					result.Add(root);
					result.AddRange(root.AllChildNodes.ToArray());
				}

				return result;
			}
		}

		public void ClearSelectedNodes()
		{
			foreach (NTreeNode node in SelectedNodes)
			{
				node.Selected = false;
			}
		}

		public void RemoveNode(string key)
		{
			// Matching roots are gathered first and removed afterwards, so Nodes is not changed
			// while it is being enumerated. Every root with the key is removed, not just the
			// first.
			List<LantariaTreeNode> nodes = new List<LantariaTreeNode>();
			foreach (LantariaTreeNode node in Nodes)
			{
				if (node.Key == key)
				{
					nodes.Add(node);
				}
			}
			foreach (LantariaTreeNode node in nodes)
			{
				Nodes.Remove(node);
			}
		}

		public static void DeleteNode(LantariaTreeNode leaf)
		{
			// Removes the node, then removes each parent left with no children, working upward. A
			// root is removed from its tree view. Example: deleting the only leaf under B, where B
			// is the only child of root A, removes the leaf, then B, then A.
			if (leaf != null)
			{
				if (leaf.Parent is LantariaTreeNode)
				{
					LantariaTreeNode parent = leaf.Parent as LantariaTreeNode;
					parent.Nodes.Remove(leaf);
					if (parent.Nodes.Count == 0)
					{
						DeleteNode(parent);
					}
				}
				else if ((leaf.TreeView != null) && leaf.TreeView.Nodes.Contains(leaf))
				{
					leaf.TreeView.Nodes.Remove(leaf);
				}
			}
		}

		public IList<LantariaTreeNode> GetLeaves()
		{
			List<LantariaTreeNode> result = new List<LantariaTreeNode>();
			foreach (LantariaTreeNode root in Nodes)
			{
				result.AddRange(root.GetLeaves());
			}
			return result;
		}

		public Dictionary<LantariaTreeNode, LantariaTreeNode> GetSelectedBranches()
		{
			List<LantariaTreeNode> result = new List<LantariaTreeNode>();
			foreach (LantariaTreeNode node in SelectedNodes)
			{
				result.Add(node);
			}

			// Each selected node maps to its ClonePath result through GetNodePaths.
			return GetNodePaths(result);
		}

		public void StartNodeEdit(LantariaTreeNode node)
		{
			if (node != null)
			{
				// Only nodes of this tree are edited. TryEditItem runs first, so its HideText and
				// Editable handling happens before StartEditItem.
				if (node.TreeView == this)
				{
					TryEditItem(node);
					StartEditItem(node);
				}
			}
		}

		public Dictionary<LantariaTreeNode, LantariaTreeNode> GetNodePaths(IEnumerable<LantariaTreeNode> nodes)
		{
			Dictionary<LantariaTreeNode, LantariaTreeNode> result = new Dictionary<LantariaTreeNode, LantariaTreeNode>();

			foreach (LantariaTreeNode node in nodes)
			{
				// Assigning through the indexer means a node listed twice keeps a single entry
				// holding the later clone, instead of throwing.
				result[node] = node.ClonePath();
			}

			return result;
		}

		public void NotifyCheckStateIsAboutToChange(CheckCancelEventArgs e)
		{
			if (BeforeNodeCheckStateChanged != null)
			{
				// Handlers receive the caller's own args object, so any change they make to e is
				// visible to the caller after this returns.
				BeforeNodeCheckStateChanged(this, e);
			}
		}

		public void NotifyCheckStateChangeCanceled()
		{
			if (NodeCheckStateChangeCanceled != null)
			{
				NodeCheckStateChangeCanceled(this, EventArgs.Empty);
			}
		}

		public IList<LantariaTreeNode> GetNodes(string criteria)
		{
			List<LantariaTreeNode> result = new List<LantariaTreeNode>();

			// Walks every node from AllNodes and keeps the visible ones whose Text passes IsMatch.
			// Results follow AllNodes order.
			foreach (LantariaTreeNode node in AllNodes)
			{
				if (node.Visible)
				{
					if (IsMatch(criteria, node.Text))
					{
						result.Add(node);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks whether the target matches the criteria, where * stands for any word characters.
		/// </summary>
		/// <param name="criteria"> The criteria for matching</param>
		/// <param name="target"> The target for the match</param>
		/// <returns>True if matching and false if not</returns>
		public static bool IsMatch(string criteria, string target)
		{
			const string letter = @"\w";

			// With a wildcard, the text before the first * must start the target and the text
			// after the last * must end it, ignoring case, before the regex runs.
			if (criteria.Contains("*"))
			{
				if (!criteria.StartsWith("*"))
				{
					int index = criteria.IndexOf("*");
					if (!target.StartsWith(criteria.Substring(0, index), StringComparison.OrdinalIgnoreCase))
					{
						return false;
					}
				}

				if (!criteria.EndsWith("*"))
				{
					int index = criteria.LastIndexOf("*");
					if (!target.EndsWith(criteria.Substring(index + 1), StringComparison.OrdinalIgnoreCase))
					{
						return false;
					}
				}
			}

			// Each * becomes \w*, and the pattern is unanchored, so a criteria without * matches
			// anywhere in the target. Other characters keep their regex meaning. Example: for
			// "ab*z", the target "abcz" passes the prefix and suffix checks and then matches
			// ab\w*z. The target "ab-z" passes both checks but fails the regex, because - is not a
			// word character.
			Regex regex = new Regex(criteria.Replace("*", letter + "*"), RegexOptions.IgnoreCase);
			return regex.IsMatch(target);
		}

		protected override void UpdateCheckState(NLightUIItemNotifyData data)
		{
			base.UpdateCheckState(data);

			if (CanUpdateCheckState && (NodeCheckStateChanged != null))
			{
				// The event carries the item that sent the notification, after the base has
				// applied the change.
				NodeCheckStateChanged(this, new NLightUIItemEventArgs(data.Sender));
			}
		}

		protected override void UpdateSelection(NLightUIItemNotifyData data)
		{
            // The base selection update and the NodeSelectionChanged handlers both run inside the
            // WaitCursor using block.
            using (new WaitCursor())
            {
			    base.UpdateSelection(data);

			    if (NodeSelectionChanged != null)
			    {
				    NodeSelectionChanged(this, new EventArgs());
			    }
            }
		}

		protected override void TryEditItem(NLightUIItem item)
		{
			LantariaTreeNode node = item as LantariaTreeNode;
			if (node != null)
			{
				// For a LantariaTreeNode, HideText is set even when the node is not Editable and
				// the base edit is skipped. Any other item goes straight to the base.
				node.HideText = true;

				if (node.Editable)
				{
					base.TryEditItem(item);
				}
			}
			else
			{
				base.TryEditItem(item);
			}
		}

		protected override void PostPaint(NLightUIPaintContext context)
		{
			base.PostPaint(context);

			if ((PaintCompleted != null) && m_firstTimePainting)
			{
				PaintCompleted(this, EventArgs.Empty);
				m_firstTimePainting = false;
			}
		}

		protected override void RaiseItemNotify(NLightUIItemNotifyData data)
		{
			base.RaiseItemNotify(data);

			LantariaTreeNode node = data.Sender as LantariaTreeNode;
			if (node != null)
			{
				// Only a LantariaTreeNode notification that is not cancelled and carries the
				// editor-value-changed code raises NodeLabelEdited.
				if (!data.Cancel)
				{
					if (data.NotifyCode == EditorValueChangedNotifyCode)
					{
						if (NodeLabelEdited != null)
						{
							NodeLabelEdited(this, new LantariaTreeListNodeEditEventArgs(node));
						}
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Keys modifiers = Control.ModifierKeys;
			NPoint position = new NPoint(e.X, e.Y);

			NTreeNode visibleNode = VisibleNodeFromY(e.Y);
			if (visibleNode != null)
			{
				// The expansion state is read before and after the base handles the click.
				// NodeStateChanged is raised for this node only when the click toggled it.
				bool originExpanded = visibleNode.IsExpanded;
				base.OnMouseDown(e);

				if (originExpanded != visibleNode.IsExpanded)
				{
					NotifyNodeStateChanged(new[] { visibleNode });
				}
			}
			else
			{
				// When there is no row at this Y, the base acts first. Then, on an expand box,
				// Ctrl applies the box's new state to the node's whole subtree, and Shift applies
				// it to its siblings. Ctrl is checked first, so Ctrl+Shift behaves like Ctrl, and
				// the Ctrl branch raises no NodeStateChanged.
				base.OnMouseDown(e);
				if (BoxHitTest(position) != null)
				{
					// Is Shift key pressed?
					bool shiftKeyDown = (modifiers & Keys.Shift) == Keys.Shift;

					// Is Control key pressed?
					bool controlKeyDown = (modifiers & Keys.Control) == Keys.Control;

					visibleNode = BoxHitTest(position);

					if (controlKeyDown)
					{
						if (visibleNode.IsExpanded)
						{
							visibleNode.ExpandAll();
						}
						else
						{
							visibleNode.CollapseAll();
						}
					}
					else if (shiftKeyDown)
					{
						// Siblings come from the parent node or, for a root of this tree, from the
						// root collection. A node that is neither gets an empty list, and
						// NodeStateChanged is still raised with that list.
						List<NTreeNode> siblings = new List<NTreeNode>();

						if (visibleNode.Parent is NTreeNode)
						{
							foreach (NTreeNode siblingNode in visibleNode.Parent.Nodes)
							{
								if (siblingNode != visibleNode)
								{
									siblings.Add(siblingNode);
								}
							}
						}
						else if ((visibleNode.TreeView == this) && Nodes.Contains(visibleNode))
						{
							foreach (NTreeNode siblingNode in Nodes)
							{
								if (siblingNode != visibleNode)
								{
									siblings.Add(siblingNode);
								}
							}
						}

						foreach (NTreeNode siblingNode in siblings)
						{
							if (visibleNode.IsExpanded)
							{
								siblingNode.Expand();
							}
							else
							{
								siblingNode.Collapse();
							}
						}
						NotifyNodeStateChanged(siblings.ToArray());
					}
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Ctrl+A selects every visible node when the mode allows more than one selection. The
			// mode is switched to Multiple for the loop and then set back to its previous value.
			if ((e.KeyCode == Keys.A) && e.Control && (SelectionMode != ItemSelectionMode.None) && (SelectionMode != ItemSelectionMode.Single))
			{
				ItemSelectionMode oldSelectionMode = SelectionMode;

				SelectionMode = ItemSelectionMode.Multiple;
				foreach (NTreeNode node in VisibleNodes)
				{
					node.Selected = true;
				}

				SelectionMode = oldSelectionMode;
			}
		}

		protected override NLightUIItemDragDropEventArgs CreateDragDropArgs(NLightUIItem item, NPoint mousePos)
		{
			return base.CreateDragDropArgs(item , mousePos);
		}

		protected override void ApplyDragDrop(NLightUIItemDragDropEventArgs e)
		{
			LantariaTreeNode node = e.Item as LantariaTreeNode;
			if (node == null)
			{
				return;
			}

			// The target is null when the item under the mouse is not a LantariaTreeNode.
			LantariaTreeNode targetNode = e.DragOverItem as LantariaTreeNode;

			LantariaTreeViewCommitDragEventArgs args = new LantariaTreeViewCommitDragEventArgs(node, targetNode, e.MousePosition);

			if (ItemDragDropCommitting != null)
			{
				ItemDragDropCommitting(this, args);
			}

			if (!args.Cancel)
			{
				if ((base.ItemDragDropMode == ItemDragDropMode.Bring) || (e.Item.RootParent != node.RootParent))
				{
					base.ApplyDragDrop(e);
					return;
				}
			}

			// A commit cancelled by a handler, or one turned down by the mode check, is marked
			// Handled, and base.ApplyDragDrop is not called.
			e.Handled = true;
		}

		protected void NotifyNodeStateChanged(IEnumerable<NTreeNode> nodes)
		{
			if (NodeStateChanged != null)
			{
				NodeStateChanged(this, new LantariaTreeListNodeEventArgs(nodes));
			}
		}

		public bool CanCopyToClipboard
		{
			get { return true; }
		}

		public bool CanPasteFromClipboard
		{
			get { return true; }
		}

		public void CopyToClipboard()
		{
			// Copy and paste act only when exactly one node is selected and it implements
			// IClipboardEditable. CanCopyToClipboard and CanPasteFromClipboard report true
			// whatever is selected.
			if (SelectedNode is IClipboardEditable)
			{
				IClipboardEditable copier = SelectedNode as IClipboardEditable;
				if (copier.CanCopyToClipboard)
				{
					copier.CopyToClipboard();
				}
			}
		}

		public bool PasteFromCliboard()
		{
			if (SelectedNode is IClipboardEditable)
			{
				IClipboardEditable copier = SelectedNode as IClipboardEditable;
				if (copier.CanPasteFromClipboard)
				{
					return copier.PasteFromCliboard();
				}
			}

			// False when there is no single clipboard-capable node or that node refuses to paste;
			// otherwise the node's own result is returned.
			return false;
		}
	}
}
