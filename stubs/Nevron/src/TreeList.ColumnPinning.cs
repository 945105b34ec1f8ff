// Stand-in for Nevron UI: the tree view's border, the tree list's column pinning and expansion to the right, the value change notify code
namespace Nevron.UI.WinForm.Controls
{
	public enum TreeListColumnPinMode
	{
		None,
		Left,
		Right
	}

	public static class ENLightUINotifyCode
	{
		public const int ID_VALUE_CHANGE = 20;
	}

	public partial class NTreeView
	{
		public NBorder Border { get; } = new NBorder();
	}

	public partial class NTreeList
	{
		public bool ExpandToRight { get; set; }
	}

	public partial class NTreeListColumn
	{
		public TreeListColumnPinMode PinMode { get; set; }
	}
}
