// Stand-in for Arction LightningChart: a point line series of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class PointLineSeries : PointLineSeriesBase
	{
		public PointLineSeries()
			: base(null, null, null)
		{
		}

		public PointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY)
			: base(owner, axisX, axisY)
		{
		}
	}
}
