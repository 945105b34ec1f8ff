// Stand-in for DevExpress.XtraBars: the alignment of a bar item's link within its bar (right-aligned links stand at the bar's right end)
namespace DevExpress.XtraBars
{
	public enum BarItemLinkAlignment
	{
		Default,
		Left,
		Right
	}

	public partial class BarItem
	{
		public BarItemLinkAlignment Alignment { get; set; }
	}
}
