// Stand-in for Arction LightningChart: the chart control under its short name

namespace Arction.WinForms.Charting
{
	public class LightningChart : LightningChartUltimate
	{
	}
}
