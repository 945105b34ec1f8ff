// Stand-in for Arction LightningChart: the polar view
using System.Windows.Forms;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesPolar;
using Arction.WinForms.Charting.Views;
using Arction.WinForms.Charting.Views.ViewRound;

namespace Arction.WinForms.Charting.Views.ViewPolar
{
	public class ViewPolar
	{
		public ViewPolar(LightningChartUltimate owner)
		{
			OwnerChart = owner;
			Axes.Add(new AxisPolar(this));
		}

		public LightningChartUltimate OwnerChart { get; }

		public List<AxisPolar> Axes { get; } = new List<AxisPolar>();

		public List<PointLineSeriesPolar> PointLineSeries { get; } = new List<PointLineSeriesPolar>();

		public List<PolarEventMarker> Markers { get; } = new List<PolarEventMarker>();

		public List<AnnotationPolar> Annotations { get; } = new List<AnnotationPolar>();

		public List<Sector> Sectors { get; } = new List<Sector>();

		public Fill GraphBackground { get; } = new Fill();

		public LegendBox LegendBox { get; } = new LegendBox();

		public Padding Margins { get; set; } = new Padding(30);

		public PointUnitCircle ZoomCenter { get; set; }

		public double ZoomScale { get; set; } = 1.0;

		public ZoomPanOptionsPolar ZoomPanOptions { get; } = new ZoomPanOptionsPolar();
	}
}
