// Stand-in for Arction LightningChart: the XY view
using System.Windows.Forms;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views;

namespace Arction.WinForms.Charting.Views.ViewXY
{
	public class ViewXY
	{
		public ViewXY(LightningChartUltimate owner)
		{
			OwnerChart = owner;
			XAxes.Add(new AxisX(this));
			YAxes.Add(new AxisY(this));
		}

		public LightningChartUltimate OwnerChart { get; }

		public List<AxisX> XAxes { get; } = new List<AxisX>();

		public List<AxisY> YAxes { get; } = new List<AxisY>();

		public List<PointLineSeries> PointLineSeries { get; } = new List<PointLineSeries>();

		public List<FreeformPointLineSeries> FreeformPointLineSeries { get; } = new List<FreeformPointLineSeries>();

		public List<IntensityGridSeries> IntensityGridSeries { get; } = new List<IntensityGridSeries>();

		public List<BarSeries> BarSeries { get; } = new List<BarSeries>();

		public List<ConstantLine> ConstantLines { get; } = new List<ConstantLine>();

		public List<LineCollection> LineCollections { get; } = new List<LineCollection>();

		public List<LineSeriesCursor> LineSeriesCursors { get; } = new List<LineSeriesCursor>();

		public List<Band> Bands { get; } = new List<Band>();

		public List<AnnotationXY> Annotations { get; } = new List<AnnotationXY>();

		public List<LegendBoxXY> LegendBoxes { get; } = new List<LegendBoxXY> { new LegendBoxXY() };

		public AxisLayout AxisLayout { get; } = new AxisLayout();

		public ZoomPanOptionsXY ZoomPanOptions { get; } = new ZoomPanOptionsXY();

		public BarViewOptions BarViewOptions { get; } = new BarViewOptions();

		public Fill GraphBackground { get; } = new Fill();

		public Padding Margins { get; set; } = new Padding(60, 30, 30, 50);

		public event BeforeZoomingXYEventHandler BeforeZooming;

		public event ZoomedXYEventHandler Zoomed;

		public event BeforePanningXYEventHandler BeforePanning;

		public Rectangle GetGraphArea()
		{
			Size size = OwnerChart.ClientSize;
			return new Rectangle(Margins.Left, Margins.Top, Math.Max(0, size.Width - Margins.Horizontal), Math.Max(0, size.Height - Margins.Vertical));
		}

		public bool IsPositionOverGraphArea(int x, int y)
		{
			return GetGraphArea().Contains(x, y);
		}

		public bool IsMouseOverGraphArea(int x, int y)
		{
			return IsPositionOverGraphArea(x, y);
		}

		public void Zoom(List<RangeInfo> xRanges, List<RangeInfo> yRanges)
		{
			BeforeZoomingXYEventArgs before = new BeforeZoomingXYEventArgs(xRanges, yRanges);
			BeforeZooming?.Invoke(this, before);
			if (before.Cancel)
			{
				return;
			}
			foreach (RangeInfo range in xRanges.Concat(yRanges))
			{
				range.Axis.SetRange(range.NewMin, range.NewMax);
			}
			Zoomed?.Invoke(this, new ZoomedXYEventArgs(xRanges, yRanges));
		}

		public void Pan(List<RangeChangeInfo> xRanges, List<RangeChangeInfo> yRanges)
		{
			BeforePanningXYEventArgs before = new BeforePanningXYEventArgs(xRanges, yRanges);
			BeforePanning?.Invoke(this, before);
			if (before.Cancel)
			{
				return;
			}
			foreach (RangeChangeInfo range in xRanges.Concat(yRanges))
			{
				range.Axis.SetRange(range.NewMin, range.NewMax);
			}
		}
	}
}
