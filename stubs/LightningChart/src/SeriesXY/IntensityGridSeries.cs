// Stand-in for Arction LightningChart: an intensity grid series of the XY view, holding its value grid
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class IntensityGridSeries : ChartNode
	{
		public IntensityGridSeries(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			AxisX = axisX;
			AxisY = axisY;
			ValueRangePalette = new ValueRangePalette(this);
		}

		public ViewXY OwnerView { get; }

		public AxisX AxisX { get; }

		public AxisY AxisY { get; }

		public EventMarkerTitle Title { get; } = new EventMarkerTitle();

		public ValueRangePalette ValueRangePalette { get; set; }

		public ContourLineTypeXY ContourLineType { get; set; }

		public SurfaceWireframeType WireframeType { get; set; }

		public bool PixelRendering { get; set; }

		public double[][] Data { get; set; }

		public double RangeMinX { get; private set; }

		public double RangeMaxX { get; private set; }

		public double RangeMinY { get; private set; }

		public double RangeMaxY { get; private set; }

		public void SetRangesXY(double minX, double maxX, double minY, double maxY)
		{
			RangeMinX = minX;
			RangeMaxX = maxX;
			RangeMinY = minY;
			RangeMaxY = maxY;
		}

		public IntensityGridValuesDataOrder DataOrder { get; private set; }

		public void SetValuesData(double[][] data)
		{
			Data = data;
			OwnerView?.OwnerChart.FullRepaint();
		}

		public void SetValuesData(double[][] data, IntensityGridValuesDataOrder dataOrder)
		{
			DataOrder = dataOrder;
			SetValuesData(data);
		}

		public void InvalidateColorsOnly()
		{
			OwnerView?.OwnerChart.FullRepaint();
		}
	}

	public enum IntensityGridValuesDataOrder
	{
		YSeries,
		YSeries_ZLowToHigh_XLeftToRight
	}
}
