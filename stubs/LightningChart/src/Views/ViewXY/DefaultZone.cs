// Stand-in for Arction LightningChart: the default zone of the XY view's axis layout

namespace Arction.WinForms.Charting.Views.ViewXY
{
	public class DefaultZone
	{
	}
}
