// Stand-in for Arction LightningChart: a point line series of the 3D view, holding its points
using Arction.WinForms.Charting.Views.View3D;

namespace Arction.WinForms.Charting.Series3D
{
	public class PointLineSeries3D : ChartNode
	{
		private SeriesPoint3D[] m_points = new SeriesPoint3D[0];

		private SeriesPointCompact3D[] m_pointsCompact = new SeriesPointCompact3D[0];

		public PointLineSeries3D(View3D owner, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding)
		{
			OwnerView = owner;
			XAxisBinding = xAxisBinding;
			YAxisBinding = yAxisBinding;
			ZAxisBinding = zAxisBinding;
		}

		public View3D OwnerView { get; }

		public Axis3DBinding XAxisBinding { get; }

		public Axis3DBinding YAxisBinding { get; }

		public Axis3DBinding ZAxisBinding { get; }

		public LineStyle3D LineStyle { get; set; } = new LineStyle3D();

		public PointStyle3D PointStyle { get; set; } = new PointStyle3D();

		public Material3D Material { get; set; } = new Material3D();

		public bool LineVisible { get; set; } = true;

		public bool PointsVisible { get; set; }

		public bool ShowInLegendBox { get; set; } = true;

		public PointsType3D PointsType { get; set; }

		public PointsRenderOptimization3D PointsOptimization { get; set; }

		public SeriesPoint3D[] Points
		{
			get => m_points;
			set => m_points = value ?? new SeriesPoint3D[0];
		}

		public SeriesPointCompact3D[] PointsCompact
		{
			get => m_pointsCompact;
			set => m_pointsCompact = value ?? new SeriesPointCompact3D[0];
		}

		public int PointCount => PointsType == PointsType3D.PointsCompact ? m_pointsCompact.Length : m_points.Length;

		public void AddPoints(SeriesPoint3D[] points, bool invalidateChart)
		{
			m_points = m_points.Concat(points).ToArray();
			if (invalidateChart)
			{
				InvalidateData();
			}
		}

		public void AddPoints(SeriesPointCompact3D[] points, bool invalidateChart)
		{
			m_pointsCompact = m_pointsCompact.Concat(points).ToArray();
			if (invalidateChart)
			{
				InvalidateData();
			}
		}

		public void Clear()
		{
			m_points = new SeriesPoint3D[0];
			m_pointsCompact = new SeriesPointCompact3D[0];
		}

		public void InvalidateData()
		{
			OwnerView?.OwnerChart.FullRepaint();
		}

		protected override void OnDisposed()
		{
			OwnerView?.PointLineSeries3D.Remove(this);
		}
	}

	public class LineStyle3D
	{
		public Color Color { get; set; } = Color.Black;

		public float Width { get; set; } = 1f;

		public LinePattern Pattern { get; set; }

		public LineAntialias AntiAliasing { get; set; }

		public LineOptimization LineOptimization { get; set; }
	}

	public class PointStyle3D
	{
		public PointShape3D Shape3D { get; set; }

		public SizeDoubleXYZ Size3D { get; set; } = new SizeDoubleXYZ(1.0, 1.0, 1.0);
	}
}
