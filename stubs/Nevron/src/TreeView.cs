// Stand-in for Nevron UI tree view: light tree nodes shown through a Windows Forms TreeView
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum ItemSelectionAction
	{
		SelectOnly
	}

	public partial class NTreeNode : NLightUIItem
	{
		private ItemCheckState m_checkState;

		public NTreeNode()
		{
			Native = new TreeNode
			{
				Tag = this
			};
			Nodes = new NTreeNodeCollection(this);
		}

		public NTreeNode(string text)
			: this()
		{
			Text = text;
		}

		internal TreeNode Native { get; }

		public NTreeNodeCollection Nodes { get; }

		public void Dispose()
		{
			Dispose(disposing: true);
			Native.ContextMenuStrip = null;
			Native.Remove();
			IsDisposed = true;
		}

		public bool IsDisposed { get; private set; }

		public bool Selectable { get; set; } = true;

		public ItemCheckStyle CheckStyle { get; set; }

		public ItemTextProcessMode TextProcessMode { get; set; }

		public int Index
		{
			get
			{
				if (Parent != null)
				{
					return Parent.Nodes.IndexOf(this);
				}
				if (OwnerView != null)
				{
					return OwnerView.Nodes.IndexOf(this);
				}
				return -1;
			}
		}

		internal override NLightUIItem GetRootParent()
		{
			return RootParent;
		}

		public NTreeNode Parent { get; internal set; }

		public NTreeViewEx TreeView
		{
			get
			{
				if (Parent != null)
				{
					return Parent.TreeView;
				}
				return OwnerView;
			}
		}

		internal NTreeViewEx OwnerView { get; set; }

		internal override Control HostControl => TreeView;

		public bool Checked
		{
			get
			{
				return m_checkState == ItemCheckState.Checked;
			}
			set
			{
				CheckState = value ? ItemCheckState.Checked : ItemCheckState.Unchecked;
			}
		}

		public ItemCheckState CheckState
		{
			get
			{
				return m_checkState;
			}
			set
			{
				if (m_checkState != value)
				{
					m_checkState = value;
					if (Native.Checked != (value == ItemCheckState.Checked))
					{
						Native.Checked = value == ItemCheckState.Checked;
					}
					OnNotify(NLightUIItemNotifyData.CheckStateChanged);
				}
			}
		}

		public bool Expanded => Native.IsExpanded;

		public bool IsExpanded => Native.IsExpanded;

		public bool Selected
		{
			get
			{
				return TreeView != null && TreeView.IsNodeSelected(this);
			}
			set
			{
				if (TreeView != null && (Selectable || !value))
				{
					TreeView.SetNodeSelected(this, value, clearOthers: false);
				}
			}
		}

		public void RequestSelection(bool select, ItemSelectionAction action)
		{
			if (TreeView != null && (Selectable || !select))
			{
				TreeView.SetNodeSelected(this, select, select && action == ItemSelectionAction.SelectOnly);
			}
		}

		public void ToggleState()
		{
			if (Native.IsExpanded)
			{
				Native.Collapse();
			}
			else
			{
				Native.Expand();
			}
		}

		public void CollapseAll()
		{
			Native.Collapse(ignoreChildren: false);
		}

		public void SetVisualState(NLightUIItemVisualState state, ItemVisualState visualState)
		{
			if (state != null)
			{
				Native.BackColor = state.BackColor;
				Native.ForeColor = state.ForeColor.IsEmpty ? (Enabled ? ForeColor : SystemColors.GrayText) : state.ForeColor;
			}
		}

		public int Level => Parent == null ? 0 : Parent.Level + 1;

		public void Expand()
		{
			Native.Expand();
		}

		public void ExpandAll()
		{
			Native.ExpandAll();
		}

		public void Collapse()
		{
			Native.Collapse();
		}

		public NTooltipContent TooltipInfo { get; } = new NTooltipContent();

		public void EnsureVisible()
		{
			Native.EnsureVisible();
		}

		internal virtual string DisplayText
		{
			get
			{
				string text = Text;
				if (((int)TextProcessMode & (int)ItemTextProcessMode.Trim) != 0)
				{
					text = text.Trim();
				}
				if (((int)TextProcessMode & (int)ItemTextProcessMode.Uppercase) != 0)
				{
					text = text.ToUpper();
				}
				if (TreeView != null && TreeView.ItemTextProcessMode == ItemTextProcessMode.Markup)
				{
					text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
				}
				return text;
			}
		}

		internal void RefreshNative()
		{
			string displayText = DisplayText;
			if (Native.Text != displayText)
			{
				Native.Text = displayText;
			}
			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			if (Native.ForeColor != color)
			{
				Native.ForeColor = color;
			}
			if (Native.ImageIndex != ImageIndex)
			{
				Native.ImageIndex = ImageIndex;
			}
		}

		public int SelectedImageIndex
		{
			get
			{
				return Native.SelectedImageIndex;
			}
			set
			{
				Native.SelectedImageIndex = value;
			}
		}

		protected override void OnNotify(int notifyCode)
		{
			RefreshNative();
			base.OnNotify(notifyCode);
		}
	}

	public partial class NTreeNodeCollection : NLightUIItemCollection
	{
		private readonly NTreeNode m_ownerNode;

		private readonly NTreeViewEx m_ownerView;

		internal NTreeNodeCollection(NTreeNode owner)
		{
			m_ownerNode = owner;
		}

		internal NTreeNodeCollection(NTreeViewEx owner)
		{
			m_ownerView = owner;
		}

		public void AddRange(NTreeNode[] nodes)
		{
			base.AddRange(nodes);
		}

		public NTreeNode[] GetItemsByCheckState(ItemCheckState checkState)
		{
			List<NTreeNode> list = new List<NTreeNode>();
			Collect(this, checkState, list);
			return list.ToArray();
		}

		private static void Collect(NTreeNodeCollection nodes, ItemCheckState checkState, List<NTreeNode> list)
		{
			foreach (NTreeNode node in nodes)
			{
				if (node.CheckState == checkState)
				{
					list.Add(node);
				}
				Collect(node.Nodes, checkState, list);
			}
		}

		private NTreeViewEx View => m_ownerView ?? m_ownerNode?.TreeView;

		protected override void InsertItem(int index, NTreeNode item)
		{
			item.Parent = m_ownerNode;
			item.OwnerView = m_ownerView;
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, NTreeNode item)
		{
			Detach(this[index]);
			item.Parent = m_ownerNode;
			item.OwnerView = m_ownerView;
			base.SetItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			Detach(this[index]);
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (NTreeNode item in this)
			{
				Detach(item);
			}
			base.ClearItems();
		}

		private static void Detach(NTreeNode item)
		{
			item.Parent = null;
			item.OwnerView = null;
		}

		protected override void OnChanged()
		{
			base.OnChanged();
			View?.RebuildNative();
		}
	}

	public partial class NTreeViewEx : TreeView, INLightUIItemHost
	{
		private readonly List<NTreeNode> m_selectedNodes = new List<NTreeNode>();

		private bool m_rebuilding;

		private bool m_settingSelection;

		private int m_updateCount;

		private ItemCheckStyle m_itemCheckStyle;

		public NTreeViewEx()
		{
			Nodes = new NTreeNodeCollection(this);
			HideSelection = false;
		}

		public new NTreeNodeCollection Nodes { get; }

		public NTreeNode[] SelectedNodes => m_selectedNodes.ToArray();

		public bool EnableItemEdit
		{
			get
			{
				return LabelEdit;
			}
			set
			{
				LabelEdit = value;
			}
		}

		public event EventHandler<NLightUIItemDragDropEventArgs> ItemDragAction;

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (ItemDragAction != null && (e.Item as TreeNode)?.Tag is NTreeNode node)
			{
				Point position = PointToClient(Cursor.Position);
				ItemDragAction(this, CreateDragDropArgs(node, new NPoint(position.X, position.Y)));
			}
		}

		public NPalette Palette { get; set; } = new NPalette();

		public bool EnableHiddenItemTooltips { get; set; }

		public bool EnableItemTooltips
		{
			get
			{
				return ShowNodeToolTips;
			}
			set
			{
				ShowNodeToolTips = value;
			}
		}

		public bool EnableVisualStateComposition { get; set; }

		public NLightUIItemVisualState NormalState { get; set; } = new NLightUIItemVisualState();

		public NLightUIItemVisualState SelectedState { get; set; } = new NLightUIItemVisualState
		{
			BackColor = SystemColors.Highlight,
			ForeColor = SystemColors.HighlightText
		};

		public bool AutoUpdateCheckState { get; set; } = true;

		public NTreeNode[] VisibleNodes
		{
			get
			{
				List<NTreeNode> list = new List<NTreeNode>();
				for (TreeNode treeNode = base.Nodes.Count > 0 ? base.Nodes[0] : null; treeNode != null; treeNode = treeNode.NextVisibleNode)
				{
					if (treeNode.Tag is NTreeNode item)
					{
						list.Add(item);
					}
				}
				return list.ToArray();
			}
		}

		internal bool IsNodeSelected(NTreeNode node)
		{
			return m_selectedNodes.Contains(node);
		}

		internal void RemoveSelectedNode(NTreeNode node)
		{
			if (node != null && m_selectedNodes.Remove(node))
			{
				node.SetVisualState(NormalState, ItemVisualState.Default);
			}
		}

		internal void SetNodeSelected(NTreeNode node, bool selected, bool clearOthers)
		{
			if (selected)
			{
				if (SelectionMode == ItemSelectionMode.None)
				{
					return;
				}
				if (clearOthers || SelectionMode == ItemSelectionMode.One)
				{
					foreach (NTreeNode item in m_selectedNodes.Where(n => n != node).ToArray())
					{
						RemoveSelectedNode(item);
					}
				}
				if (!m_selectedNodes.Contains(node))
				{
					m_selectedNodes.Add(node);
					node.SetVisualState(SelectedState, ItemVisualState.Selected);
					m_settingSelection = true;
					try
					{
						base.SelectedNode = node.Native.TreeView == this ? node.Native : base.SelectedNode;
					}
					finally
					{
						m_settingSelection = false;
					}
					RaiseItemNotify(new NLightUIItemNotifyData(node, NLightUIItemNotifyData.Selected));
				}
			}
			else if (m_selectedNodes.Contains(node))
			{
				RemoveSelectedNode(node);
				RaiseItemNotify(new NLightUIItemNotifyData(node, NLightUIItemNotifyData.Selected));
			}
		}

		public void ClearSelection()
		{
			foreach (NTreeNode item in m_selectedNodes.ToArray())
			{
				SetNodeSelected(item, selected: false, clearOthers: false);
			}
		}

		public NTreeNode VisibleNodeFromY(int y)
		{
			return VisibleNodes.FirstOrDefault(n => n.Native.Bounds.Top <= y && y < n.Native.Bounds.Bottom);
		}

		public NTreeNode BoxHitTest(NPoint point)
		{
			TreeViewHitTestInfo treeViewHitTestInfo = HitTest(point.X, point.Y);
			if (treeViewHitTestInfo.Location == TreeViewHitTestLocations.PlusMinus)
			{
				return treeViewHitTestInfo.Node?.Tag as NTreeNode;
			}
			return null;
		}

		public void StartEditItem(NLightUIItem item)
		{
			if (item is NTreeNode nTreeNode && nTreeNode.Native.TreeView == this)
			{
				LabelEdit = true;
				nTreeNode.Native.BeginEdit();
			}
		}

		public new NTreeNode SelectedNode
		{
			get
			{
				return m_selectedNodes.FirstOrDefault();
			}
			set
			{
				base.SelectedNode = value?.Native;
			}
		}

		public ItemCheckStyle ItemCheckStyle
		{
			get
			{
				return m_itemCheckStyle;
			}
			set
			{
				m_itemCheckStyle = value;
				CheckBoxes = value != ItemCheckStyle.None;
			}
		}

		public ItemSelectionMode SelectionMode { get; set; } = ItemSelectionMode.One;

		public ItemTextProcessMode ItemTextProcessMode { get; set; }

		public bool EnsureFocusedItemVisible { get; set; } = true;

		public bool TrackHotState { get; set; }

		public bool ShowFocusedItemCues { get; set; }

		public NLightUIItemComparer Comparer { get; set; }

		public event NLightUIItemNotifyEventHandler ItemNotify;

		public NTreeNode ItemFromPoint(NPoint point)
		{
			return GetNodeAt(point.X, point.Y)?.Tag as NTreeNode;
		}

		public NTreeNode ItemFromPoint(Point point)
		{
			return GetNodeAt(point)?.Tag as NTreeNode;
		}

		public void ClearAllNodes()
		{
			Nodes.Clear();
			m_selectedNodes.Clear();
		}

		public new void BeginUpdate()
		{
			m_updateCount++;
			base.BeginUpdate();
		}

		public new void EndUpdate()
		{
			if (m_updateCount > 0)
			{
				m_updateCount--;
			}
			if (m_updateCount == 0)
			{
				RebuildNative();
			}
			base.EndUpdate();
		}

		public new void Sort()
		{
			RebuildNative();
		}

		protected virtual bool IsNodeVisible(NTreeNode node)
		{
			return true;
		}

		internal void RebuildNative()
		{
			if (m_updateCount > 0 || m_rebuilding)
			{
				return;
			}
			m_rebuilding = true;
			base.BeginUpdate();
			try
			{
				base.Nodes.Clear();
				AddRootNative(base.Nodes);
				m_selectedNodes.RemoveAll(n => n.TreeView != this);
			}
			finally
			{
				base.EndUpdate();
				m_rebuilding = false;
			}
		}

		internal virtual void AddRootNative(TreeNodeCollection target)
		{
			AddNative(Nodes, target);
		}

		internal IEnumerable<NTreeNode> SortedVisible(IEnumerable<NTreeNode> nodes)
		{
			if (Comparer != null)
			{
				nodes = nodes.OrderBy(n => n, Comparer);
			}
			return nodes.Where(IsNodeVisible);
		}

		internal void AddNative(IEnumerable<NTreeNode> nodes, TreeNodeCollection target)
		{
			foreach (NTreeNode item in SortedVisible(nodes))
			{
				item.Native.Nodes.Clear();
				item.RefreshNative();
				item.Native.Checked = item.CheckState == ItemCheckState.Checked;
				target.Add(item.Native);
				AddNative(item.Nodes, item.Native.Nodes);
			}
		}

		void INLightUIItemHost.OnItemNotify(NLightUIItemNotifyData data)
		{
			RaiseItemNotify(data);
		}

		protected virtual void OnItemNotify(NLightUIItemNotifyData data)
		{
			ItemNotify?.Invoke(this, data);
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			if (!m_rebuilding && e.Node?.Tag is NTreeNode nTreeNode)
			{
				nTreeNode.CheckState = e.Node.Checked ? ItemCheckState.Checked : ItemCheckState.Unchecked;
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (!m_settingSelection && e.Node?.Tag is NTreeNode nTreeNode && nTreeNode.Selectable)
			{
				bool flag = SelectionMode == ItemSelectionMode.MultiExtended || SelectionMode == ItemSelectionMode.MultiSimple || SelectionMode == ItemSelectionMode.MultiGroup;
				if (!flag || (ModifierKeys & (Keys.Control | Keys.Shift)) == Keys.None)
				{
					foreach (NTreeNode item in m_selectedNodes.Where(n => n != nTreeNode).ToArray())
					{
						RemoveSelectedNode(item);
					}
				}
				if (!m_selectedNodes.Contains(nTreeNode))
				{
					m_selectedNodes.Add(nTreeNode);
					nTreeNode.SetVisualState(SelectedState, ItemVisualState.Selected);
				}
				RaiseItemNotify(new NLightUIItemNotifyData(nTreeNode, NLightUIItemNotifyData.Selected));
			}
		}
	}

	public partial class NTreeView : NTreeViewEx
	{
	}
}
