// Stand-in for Nevron UI WinForm: the tree view's item mouse down notify code, the enumeration of a tree list's nodes, the data grid's column context menu flag and the tab strip's selectable flag
using System.Collections;

namespace Nevron.UI.WinForm.Controls
{
	public static class NTVNotifyCode
	{
		public const int ItemMouseDown = 21;
	}

	public partial class NTreeList
	{
		public IEnumerator GetEnumerator()
		{
			return Nodes.GetEnumerator();
		}
	}

	public partial class NDataGridView
	{
		public bool UseColumnContextMenu { get; set; } = true;
	}

	public partial class NTabStrip
	{
		public bool Selectable { get; set; } = true;
	}
}
