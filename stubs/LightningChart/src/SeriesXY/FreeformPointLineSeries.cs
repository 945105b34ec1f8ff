// Stand-in for Arction LightningChart: a free-form point line series of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class FreeformPointLineSeries : PointLineSeriesBase
	{
		public FreeformPointLineSeries()
			: base(null, null, null)
		{
		}

		public FreeformPointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY)
			: base(owner, axisX, axisY)
		{
		}
	}
}
