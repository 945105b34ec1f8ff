// Stand-in for Nevron UI tree items: dispose, clone, mouse and paint hooks of light items, tree nodes, tree views and tree list sub-items
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum MouseState
	{
		Normal = 0,
		Hot = 1,
		Pressed = 2
	}

	public class NLightUIObject
	{
		public object Tag { get; set; }

		public virtual void CopyFrom(NLightUIObject source)
		{
		}
	}

	public partial class NLightUIItem : NLightUIObject, IDisposable, ICloneable
	{
		private bool m_visible = true;

		public MouseState MouseState { get; private set; }

		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if (m_visible != value)
				{
					m_visible = value;
					OnNotify(UINotifyCode.VisibleChanged);
				}
			}
		}

		public override void CopyFrom(NLightUIObject source)
		{
			base.CopyFrom(source);
			if (source is NLightUIItem nLightUIItem)
			{
				Text = nLightUIItem.Text;
				Image = nLightUIItem.Image;
				ImageIndex = nLightUIItem.ImageIndex;
				Enabled = nLightUIItem.Enabled;
				Tag = nLightUIItem.Tag;
				TooltipText = nLightUIItem.TooltipText;
				ForeColor = nLightUIItem.ForeColor;
				Font = nLightUIItem.Font;
				Visible = nLightUIItem.Visible;
			}
		}

		protected void SetMouseState(MouseState state)
		{
			MouseState = state;
		}

		public virtual object Clone()
		{
			NLightUIItem nLightUIItem = (NLightUIItem)Activator.CreateInstance(GetType());
			nLightUIItem.CopyFrom(this);
			return nLightUIItem;
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public partial class NTreeNode
	{
		public NContextMenu ContextMenu { get; set; }

		public new NTreeNode RootParent => Parent == null ? this : Parent.RootParent;

		public int Depth => TreeView == null ? -1 : Level;

		public NRectangle ViewBounds => Native.TreeView == null ? default(NRectangle) : new NRectangle(Native.Bounds);

		public bool IsVisible => Visible && Native.TreeView != null && Native.IsVisible;

		protected virtual void SetBounds(NLightUIPaintContext context, NRectangle bounds)
		{
		}

		protected internal virtual void OnContextMenuRequested(NPoint pt)
		{
			if (ContextMenu != null && TreeView != null)
			{
				ContextMenu.Show(TreeView, new Point(pt.X, pt.Y));
			}
		}

		protected internal virtual void OnCheckBoxClick()
		{
			CheckState = CheckState == ItemCheckState.Checked ? ItemCheckState.Unchecked : ItemCheckState.Checked;
		}

		protected internal virtual void OnLabelMouseDown(MouseEventArgs e)
		{
			if (TreeView != null)
			{
				TreeView.SelectedNode = this;
			}
		}

		protected internal virtual void ProcessMouseMove(MouseEventArgs e)
		{
			SetMouseState(MouseState.Hot);
		}

		protected internal virtual void ProcessMouseLeave(EventArgs e)
		{
			SetMouseState(MouseState.Normal);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (NTreeNode node in Nodes)
				{
					node.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}

	public partial class NTreeViewEx
	{
		private NTreeNode m_hotNode;

		public ItemDragDropMode ItemDragDropMode { get; set; }

		public NLightUIItemVisualState HotSelectedState { get; set; }

		public void RefreshItem(NTreeNode node)
		{
			node?.RefreshNative();
			Invalidate();
		}

		protected virtual void RaiseItemNotify(NLightUIItemNotifyData data)
		{
			if (data.NotifyCode == NLightUIItemNotifyData.CheckStateChanged)
			{
				UpdateCheckState(data);
			}
			else if (data.NotifyCode == NLightUIItemNotifyData.Selected)
			{
				UpdateSelection(data);
			}
			OnItemNotify(data);
		}

		protected virtual void UpdateCheckState(NLightUIItemNotifyData data)
		{
			if (AutoUpdateCheckState && data.Sender is NTreeNode nTreeNode)
			{
				AutoUpdateCheckState = false;
				try
				{
					SetChildrenCheckState(nTreeNode.Nodes, nTreeNode.CheckState);
					for (NTreeNode parent = nTreeNode.Parent; parent != null; parent = parent.Parent)
					{
						parent.CheckState = parent.Nodes.Cast<NTreeNode>().All(n => n.CheckState == ItemCheckState.Checked) ? ItemCheckState.Checked : parent.Nodes.Cast<NTreeNode>().All(n => n.CheckState == ItemCheckState.Unchecked) ? ItemCheckState.Unchecked : ItemCheckState.Indeterminate;
					}
				}
				finally
				{
					AutoUpdateCheckState = true;
				}
			}
		}

		private static void SetChildrenCheckState(NTreeNodeCollection nodes, ItemCheckState checkState)
		{
			foreach (NTreeNode node in nodes)
			{
				node.CheckState = checkState;
				SetChildrenCheckState(node.Nodes, checkState);
			}
		}

		protected virtual void UpdateSelection(NLightUIItemNotifyData data)
		{
		}

		protected virtual void TryEditItem(NLightUIItem item)
		{
			if (LabelEdit && item is NTreeNode nTreeNode)
			{
				nTreeNode.Native.BeginEdit();
			}
		}

		protected virtual void PostPaint(NLightUIPaintContext context)
		{
		}

		protected virtual void OnScroll(ScrollBarEventArgs e)
		{
		}

		protected NVScrollBar VScroll { get; } = new NVScrollBar();

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == 0x115 || m.Msg == 0x20A)
			{
				int oldValue = VScroll.Value;
				int num = Array.IndexOf(VisibleNodes, TopNode?.Tag as NTreeNode);
				VScroll.Maximum = Math.Max(VScroll.Maximum, num);
				VScroll.Value = Math.Max(0, num);
				if (oldValue != VScroll.Value)
				{
					OnScroll(new ScrollBarEventArgs(VScroll, oldValue, VScroll.Value));
				}
			}
		}

		protected virtual NLightUIItemDragDropEventArgs CreateDragDropArgs(NLightUIItem item, NPoint mousePos)
		{
			return new NLightUIItemDragDropEventArgs(item, mousePos);
		}

		protected virtual void ApplyDragDrop(NLightUIItemDragDropEventArgs e)
		{
			if (!(e.Item is NTreeNode nTreeNode) || !(e.Target is NTreeNode nTreeNode2) || nTreeNode == nTreeNode2)
			{
				return;
			}
			NTreeNode nTreeNode3 = ItemDragDropMode == ItemDragDropMode.DragCopy ? (NTreeNode)nTreeNode.Clone() : nTreeNode;
			if (nTreeNode3 == nTreeNode)
			{
				if (nTreeNode.Parent != null)
				{
					nTreeNode.Parent.Nodes.Remove(nTreeNode);
				}
				else
				{
					Nodes.Remove(nTreeNode);
				}
			}
			nTreeNode2.Nodes.Add(nTreeNode3);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			NTreeNode nTreeNode = ItemFromPoint(e.Location);
			if (nTreeNode == null)
			{
				return;
			}
			if (e.Button == MouseButtons.Right)
			{
				nTreeNode.OnContextMenuRequested(new NPoint(e.Location));
			}
			else
			{
				nTreeNode.OnLabelMouseDown(e);
				RaiseItemNotify(new NLightUIItemNotifyData(nTreeNode, NTVNotifyCode.ItemMouseDown));
				if (e.Button == MouseButtons.Left)
				{
					RaiseItemNotify(new NLightUIItemNotifyData(nTreeNode, (int)NLightUINotifyCode.LeftMouseDown));
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ProcessMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_hotNode?.ProcessMouseLeave(e);
			m_hotNode = null;
		}

		public virtual void ProcessMouseMove(MouseEventArgs e)
		{
			NTreeNode nTreeNode = ItemFromPoint(e.Location);
			if (nTreeNode != m_hotNode)
			{
				m_hotNode?.ProcessMouseLeave(EventArgs.Empty);
				m_hotNode = nTreeNode;
			}
			m_hotNode?.ProcessMouseMove(e);
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			base.OnDrawNode(e);
			if (e.Node?.Tag is NTreeNode nTreeNode)
			{
				nTreeNode.SetBoundsFromHost(new NLightUIPaintContext(e.Graphics, e.Bounds), new NRectangle(e.Bounds));
			}
		}
	}

	public partial class NTreeNode
	{
		internal void SetBoundsFromHost(NLightUIPaintContext context, NRectangle bounds)
		{
			SetBounds(context, bounds);
		}
	}

	public partial class NTreeList
	{
		public NRectangle ViewRectangle => new NRectangle(ClientRectangle);

		protected virtual void ProcessItemNotify(NLightUIItemNotifyData data)
		{
			RaiseItemNotify(data);
		}

		protected virtual void UpdateAfterResume()
		{
			RebuildNative();
		}

		protected virtual void ProcessColumnNotify(NTreeListColumnNotifyData data)
		{
			ColumnNotify?.Invoke(this, data);
		}

		protected virtual void ProcessItemRemoved(NLightUIItem item)
		{
			RemoveSelectedNode(item as NTreeNode);
		}
	}

	public partial class NTreeListColumn
	{
		public bool IsVisible => Visible && TreeList != null;
	}

	public partial class NTreeListColumnHeader
	{
		public bool HitTest(NPoint point)
		{
			return false;
		}
	}

	public abstract partial class NTreeListNodeSubItem : IDisposable
	{
		public NRectangle ViewBounds
		{
			get
			{
				NRectangle viewBounds = Owner?.ViewBounds ?? default(NRectangle);
				if (Column?.TreeList == null)
				{
					return viewBounds;
				}
				int num = 0;
				foreach (NTreeListColumn column in Column.TreeList.Columns)
				{
					if (column == Column)
					{
						break;
					}
					if (column.Visible)
					{
						num += column.Width;
					}
				}
				return new NRectangle(num, viewBounds.Y, Column.Width, viewBounds.Height);
			}
		}

		public virtual void PrePaint(NTreeListPaintContext context)
		{
		}

		public virtual void PostPaint(NTreeListPaintContext context)
		{
		}

		public virtual object GetValue()
		{
			return ValueObject;
		}

		protected virtual void SetRawData(object data)
		{
			Changed();
		}

		protected virtual int CompareCore(NTreeListNodeSubItem item, bool ascending)
		{
			int num = System.Collections.Comparer.Default.Compare(GetValue(), item?.GetValue());
			return ascending ? num : -num;
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
