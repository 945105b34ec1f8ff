// Stand-in for Nevron UI WinForm: the notes of tree list nodes, header size modes, column sorting and sizing flags, the items control's cell notify codes and plain tree nodes added to a tree view
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum TreeListNodeNotesStyle
	{
		None,
		Summary,
		Full
	}

	public enum TreeListHeaderSizeMode
	{
		Default,
		Fixed,
		Auto
	}

	public partial class NTreeList
	{
		public bool EnableGroupBy { get; set; } = true;

		public TreeListNodeNotesStyle NotesStyle { get; set; }
	}

	public partial class NTreeListNode
	{
		public string Notes
		{
			get { return TooltipText; }
			set { TooltipText = value; }
		}
	}

	public partial class NTreeListColumnHeader
	{
		public bool Selectable { get; set; } = true;

		public TreeListHeaderSizeMode SizeMode { get; set; }
	}

	public partial class NTreeListColumn
	{
		public bool Sortable
		{
			get { return CanSort; }
			set { CanSort = value; }
		}

		public bool AutoSizable { get; set; } = true;
	}

	public partial class NTreeNodeCollection
	{
		public void Add(TreeNode node)
		{
			((TreeView)m_ownerView)?.Nodes.Add(node);
		}
	}

	public class NItemsControl
	{
		public static class eItemNotifyCodes
		{
			public const int CellContentClick = 13;
		}
	}
}
