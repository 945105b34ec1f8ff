// Stand-in for Arction LightningChart: the 3D view
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Series3D;
using Arction.WinForms.Charting.Views;

namespace Arction.WinForms.Charting.Views.View3D
{
	public class View3D
	{
		public delegate void CameraViewChangedHandler(Camera3D newCameraViewPoint, View3D view, LightningChart chart);

		public delegate void DimensionsChangedHandler(double newWidth, double newHeight, double newDepth, View3D view, LightningChart chart);

		public View3D(LightningChartUltimate owner)
		{
			OwnerChart = owner;
			Camera = new Camera3D(this);
			Dimensions = new Dimensions3D(this);
			XAxisPrimary3D = new AxisX3D(this);
			YAxisPrimary3D = new AxisY3D(this);
			ZAxisPrimary3D = new AxisZ3D(this);
		}

		public LightningChartUltimate OwnerChart { get; }

		public Camera3D Camera { get; }

		public Dimensions3D Dimensions { get; }

		public bool ClipContents { get; set; }

		public LegendBox LegendBox { get; } = new LegendBox();

		public Padding Margins { get; set; } = new Padding(10);

		public List<PointLineSeries3D> PointLineSeries3D { get; } = new List<PointLineSeries3D>();

		public List<Rectangle3D> Rectangles { get; } = new List<Rectangle3D>();

		public WallXY WallOnBack { get; } = new WallXY();

		public WallXY WallOnFront { get; } = new WallXY();

		public WallXZ WallOnBottom { get; } = new WallXZ();

		public WallXZ WallOnTop { get; } = new WallXZ();

		public WallYZ WallOnLeft { get; } = new WallYZ();

		public WallYZ WallOnRight { get; } = new WallYZ();

		public AxisX3D XAxisPrimary3D { get; }

		public AxisY3D YAxisPrimary3D { get; }

		public AxisZ3D ZAxisPrimary3D { get; }

		public ZoomPanOptions3D ZoomPanOptions { get; } = new ZoomPanOptions3D();

		public event CameraViewChangedHandler CameraViewChanged;

		public event DimensionsChangedHandler DimensionsChanged;

		internal void OnCameraViewChanged()
		{
			CameraViewChanged?.Invoke(Camera, this, OwnerChart as LightningChart);
		}

		internal void OnDimensionsChanged()
		{
			DimensionsChanged?.Invoke(Dimensions.Width, Dimensions.Height, Dimensions.Depth, this, OwnerChart as LightningChart);
		}
	}
}
