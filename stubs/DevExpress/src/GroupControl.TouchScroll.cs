// Stand-in for DevExpress XtraEditors: the group control's touch scrolling setting
namespace DevExpress.XtraEditors
{
	public partial class GroupControl
	{
		public bool AllowTouchScroll { get; set; }
	}
}
