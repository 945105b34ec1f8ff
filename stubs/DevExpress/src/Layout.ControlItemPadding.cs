// Stand-in for DevExpress.XtraLayout: a control item's padding
namespace DevExpress.XtraLayout
{
	public partial class LayoutControlItem
	{
		public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
	}
}
