// Stand-in for DevExpress Utils: the appearance of a tooltip item
namespace DevExpress.Utils
{
	public partial class ToolTipItem
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
}
