// Stand-in for Arction LightningChart: a point line series of the polar view, holding its points
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewPolar;

namespace Arction.WinForms.Charting.SeriesPolar
{
	public class PointLineSeriesPolar : ChartNode
	{
		private PolarSeriesPoint[] m_points = new PolarSeriesPoint[0];

		public PointLineSeriesPolar()
		{
		}

		public PointLineSeriesPolar(ViewPolar owner, AxisPolar axis)
		{
			OwnerView = owner;
			if (owner != null)
			{
				AssignPolarAxisIndex = Math.Max(0, owner.Axes.IndexOf(axis));
			}
		}

		public ViewPolar OwnerView { get; }

		public int AssignPolarAxisIndex { get; set; }

		public LineStyle LineStyle { get; set; } = new LineStyle();

		public PointShapeStyle PointStyle { get; set; } = new PointShapeStyle();

		public bool PointsVisible { get; set; }

		public bool ClosedLine { get; set; }

		public bool ClipInsideGraph { get; set; } = true;

		public bool ShowInLegendBox { get; set; } = true;

		public bool AllowDragging { get; set; } = true;

		public PolarSeriesPoint[] Points
		{
			get => m_points;
			set => m_points = value ?? new PolarSeriesPoint[0];
		}

		public int PointCount => m_points.Length;

		public void AddPoints(PolarSeriesPoint[] points, bool invalidateChart)
		{
			PolarSeriesPoint[] all = new PolarSeriesPoint[m_points.Length + points.Length];
			Array.Copy(m_points, all, m_points.Length);
			Array.Copy(points, 0, all, m_points.Length, points.Length);
			m_points = all;
			if (invalidateChart)
			{
				InvalidateData();
			}
		}

		public void Clear()
		{
			m_points = new PolarSeriesPoint[0];
		}

		public void InvalidateData()
		{
			OwnerView?.OwnerChart.FullRepaint();
		}

		public bool SolveNearestDataPointByCoord(int x, int y, out double angle, out double amplitude)
		{
			angle = double.NaN;
			amplitude = double.NaN;
			if (OwnerView == null || m_points.Length == 0 || AssignPolarAxisIndex >= OwnerView.Axes.Count)
			{
				return false;
			}
			AxisPolar axis = OwnerView.Axes[AssignPolarAxisIndex];
			double best = double.MaxValue;
			int nearest = -1;
			for (int i = 0; i < m_points.Length; i++)
			{
				PointFloat coord = axis.ValueToCoord(new PointPolar(m_points[i].Angle, m_points[i].Amplitude));
				double dx = coord.X - x;
				double dy = coord.Y - y;
				double distance = dx * dx + dy * dy;
				if (distance < best)
				{
					best = distance;
					nearest = i;
				}
			}
			if (nearest < 0)
			{
				return false;
			}
			angle = m_points[nearest].Angle;
			amplitude = m_points[nearest].Amplitude;
			return true;
		}

		protected override void OnDisposed()
		{
			OwnerView?.PointLineSeries.Remove(this);
		}
	}

	public struct PolarSeriesPoint
	{
		public double Angle;

		public double Amplitude;

		public object Tag;

		public PolarSeriesPoint(double angle, double amplitude)
		{
			Angle = angle;
			Amplitude = amplitude;
			Tag = null;
		}

		public PolarSeriesPoint(double angle, double amplitude, object tag)
		{
			Angle = angle;
			Amplitude = amplitude;
			Tag = tag;
		}
	}
}
