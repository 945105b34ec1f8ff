// Stand-in for Arction LightningChart: the chart control of the full edition

namespace Arction.WinForms.Charting
{
	public class LightningChartUltimate : LightningChart
	{
	}
}
