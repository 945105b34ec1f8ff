// Stand-in for Arction LightningChart: the base of the point line series of the XY view, holding their points
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public abstract class PointLineSeriesBase : ChartNode
	{
		private SeriesPoint[] m_points = new SeriesPoint[0];

		protected PointLineSeriesBase(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			if (owner != null)
			{
				AssignXAxisIndex = Math.Max(0, owner.XAxes.IndexOf(axisX));
				AssignYAxisIndex = Math.Max(0, owner.YAxes.IndexOf(axisY));
			}
		}

		public ViewXY OwnerView { get; }

		public int AssignXAxisIndex { get; set; }

		public int AssignYAxisIndex { get; set; }

		public EventMarkerTitle Title { get; } = new EventMarkerTitle();

		public LineStyle LineStyle { get; set; } = new LineStyle();

		public PointShapeStyle PointStyle { get; set; } = new PointShapeStyle();

		public bool LineVisible { get; set; } = true;

		public bool PointsVisible { get; set; }

		public bool LimitYToStackSegment { get; set; }

		public DataBreakingOptions DataBreaking { get; } = new DataBreakingOptions();

		public List<SeriesEventMarker> SeriesEventMarkers { get; } = new List<SeriesEventMarker>();

		public ValueRangePalette ValueRangePalette { get; set; }

		public SeriesPoint[] Points
		{
			get => m_points;
			set => m_points = value ?? new SeriesPoint[0];
		}

		public int PointCount => m_points.Length;

		public void AddPoints(SeriesPoint[] points, bool invalidateChart)
		{
			SeriesPoint[] all = new SeriesPoint[m_points.Length + points.Length];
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
			m_points = new SeriesPoint[0];
		}

		public double[] GetYValues()
		{
			return m_points.Select(point => point.Y).ToArray();
		}

		public void InvalidateData()
		{
			OwnerView?.OwnerChart.FullRepaint();
		}

		public bool SolveNearestDataPointByCoord(int x, int y, out double nearestX, out double nearestY, out int nearestIndex)
		{
			nearestX = double.NaN;
			nearestY = double.NaN;
			nearestIndex = -1;
			if (OwnerView == null || m_points.Length == 0 || AssignXAxisIndex >= OwnerView.XAxes.Count || AssignYAxisIndex >= OwnerView.YAxes.Count)
			{
				return false;
			}
			AxisX axisX = OwnerView.XAxes[AssignXAxisIndex];
			AxisY axisY = OwnerView.YAxes[AssignYAxisIndex];
			double best = double.MaxValue;
			for (int i = 0; i < m_points.Length; i++)
			{
				if (double.IsNaN(m_points[i].Y))
				{
					continue;
				}
				double dx = axisX.ValueToCoord(m_points[i].X) - x;
				double dy = axisY.ValueToCoord(m_points[i].Y) - y;
				double distance = dx * dx + dy * dy;
				if (distance < best)
				{
					best = distance;
					nearestIndex = i;
				}
			}
			if (nearestIndex < 0)
			{
				return false;
			}
			nearestX = m_points[nearestIndex].X;
			nearestY = m_points[nearestIndex].Y;
			return true;
		}
	}

	public class DataBreakingOptions
	{
		public bool Enabled { get; set; }

		public double Value { get; set; } = double.NaN;
	}
}
