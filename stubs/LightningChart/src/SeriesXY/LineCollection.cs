// Stand-in for Arction LightningChart: a collection of line segments of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class LineCollection : ChartNode
	{
		public LineCollection()
		{
		}

		public LineCollection(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			AxisX = axisX;
			AxisY = axisY;
		}

		public ViewXY OwnerView { get; }

		public AxisX AxisX { get; }

		public AxisY AxisY { get; }

		public SegmentLine[] Lines { get; set; } = new SegmentLine[0];

		public LineStyle LineStyle { get; set; } = new LineStyle();

		public bool Behind { get; set; }

		public bool ShowInLegendBox { get; set; } = true;

		public void InvalidateData()
		{
			OwnerView?.OwnerChart.FullRepaint();
		}
	}
}
