// Stand-in for Arction LightningChart: the event markers of the polar view and of XY series
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewPolar;

namespace Arction.WinForms.Charting.EventMarkers
{
	public class MarkerLabel : TitleBase
	{
		public double Angle { get; set; }

		public int Distance { get; set; }

		public AlignmentHorizontal HorizontalAlign { get; set; }

		public AlignmentVertical VerticalAlign { get; set; }

		public Border Border { get; set; } = new Border();

		public Fill Fill { get; set; } = new Fill();
	}

	public class PolarEventMarker : ChartNode
	{
		public enum MarkerSnapToType
		{
			None
		}

		public PolarEventMarker()
		{
		}

		public PolarEventMarker(ViewPolar owner, AxisPolar axis, PointShapeStyle symbol, double angleValue, double amplitude, EventMarkerTitle label, PointInt offset)
		{
			OwnerView = owner;
			if (owner != null)
			{
				AssignPolarAxisIndex = Math.Max(0, owner.Axes.IndexOf(axis));
			}
			Symbol = symbol ?? new PointShapeStyle();
			AngleValue = angleValue;
			Amplitude = amplitude;
			if (label != null)
			{
				Label.Text = label.Text;
			}
			Offset = new PointIntXY(this, offset.X, offset.Y);
		}

		public ViewPolar OwnerView { get; }

		public int AssignPolarAxisIndex { get; set; }

		public double AngleValue { get; set; }

		public double Amplitude { get; set; }

		public PointShapeStyle Symbol { get; set; } = new PointShapeStyle();

		public MarkerLabel Label { get; set; } = new MarkerLabel();

		public PointIntXY Offset { get; set; } = new PointIntXY();

		public bool AllowDragging { get; set; } = true;

		public bool ClipInsideGraph { get; set; } = true;

		public MarkerSnapToType SnapToClosestPoint { get; set; }

		protected override void OnDisposed()
		{
			OwnerView?.Markers.Remove(this);
		}
	}

	public class SeriesEventMarker : ChartNode
	{
		public SeriesEventMarker()
		{
		}

		public SeriesEventMarker(PointLineSeriesBase owner)
		{
			OwnerSeries = owner;
		}

		public PointLineSeriesBase OwnerSeries { get; }

		public double XValue { get; set; }

		public double YValue { get; set; }

		public SeriesEventMarkerHorizontalPosition HorizontalPosition { get; set; }

		public SeriesEventMarkerVerticalPosition VerticalPosition { get; set; }

		public SeriesMarkerPointShapeStyle Symbol { get; set; } = new SeriesMarkerPointShapeStyle();

		public MarkerLabel Label { get; set; } = new MarkerLabel();

		public bool AllowDragging { get; set; } = true;

		protected override void OnDisposed()
		{
			OwnerSeries?.SeriesEventMarkers.Remove(this);
		}
	}
}
